using System;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// Room record as the data-room service returns it.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class Room : IExtensibleDataObject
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
        /// Gets or sets the identifier of the account that created the room
        /// </summary>
        [DataMember(Order = 3)]
        public string Owner { get; set; }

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
