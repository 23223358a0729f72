using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// What the calling account may do in one room, and when it last looked at it.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class RoomAccess : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the room identifier
        /// </summary>
        [DataMember(Order = 1)]
        public string RoomId { get; set; }

        /// <summary>
        /// Gets or sets the room title
        /// </summary>
        [DataMember(Order = 2)]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the permissions of the calling account
        /// </summary>
        [DataMember(Order = 3)]
        public List<string> Permissions { get; set; }

        /// <summary>
        /// Gets or sets the room last accessed date/time
        /// </summary>
        [DataMember(Order = 4)]
        public DateTime LastAccessed { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
