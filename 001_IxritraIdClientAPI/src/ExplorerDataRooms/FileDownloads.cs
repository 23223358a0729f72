using System;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// One package in the download queue.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class FileDownloads : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the download identifier
        /// </summary>
        [DataMember(Order = 1)]
        public string DownloadId { get; set; }

        /// <summary>
        /// Gets or sets the room identifier
        /// </summary>
        [DataMember(Order = 2)]
        public string RoomId { get; set; }

        /// <summary>
        /// Gets or sets the file identifier
        /// </summary>
        [DataMember(Order = 3)]
        public string FileId { get; set; }

        /// <summary>
        /// Gets or sets the file name
        /// </summary>
        [DataMember(Order = 4)]
        public string Name { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
