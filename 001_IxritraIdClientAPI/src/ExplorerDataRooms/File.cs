using System;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// File record as the data-room service returns it.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class File : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the room identifier
        /// </summary>
        [DataMember(Order = 1)]
        public string RoomId { get; set; }

        /// <summary>
        /// Gets or sets the file identifier
        /// </summary>
        [DataMember(Order = 2)]
        public string FileId { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the folder holding the file; empty at the room's top
        /// </summary>
        [DataMember(Order = 3)]
        public string FolderId { get; set; }

        /// <summary>
        /// Gets or sets the file name
        /// </summary>
        [DataMember(Order = 4)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the file last modified date/time
        /// </summary>
        [DataMember(Order = 5)]
        public DateTime LastModified { get; set; }

        /// <summary>
        /// Gets or sets the file created date/time
        /// </summary>
        [DataMember(Order = 6)]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
