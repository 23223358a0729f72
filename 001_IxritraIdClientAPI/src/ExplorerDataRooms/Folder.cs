using System;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// Folder record as the data-room service returns it. The DataMember Order values fix the
    /// member order in DataContract serialization, so they should stay stable.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class Folder : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the room identifier
        /// </summary>
        [DataMember(Order = 1)]
        public string RoomId { get; set; }

        /// <summary>
        /// Gets or sets the folder identifier
        /// </summary>
        [DataMember(Order = 2)]
        public string FolderId { get; set; }

        /// <summary>
        /// Gets or sets the folder last modified date/time
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime LastModified { get; set; }

        /// <summary>
        /// Gets or sets the folder name
        /// </summary>
        [DataMember(Order = 4)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the folder created date/time
        /// </summary>
        [DataMember(Order = 5)]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare, so they are kept on a round trip
        /// instead of being dropped.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
