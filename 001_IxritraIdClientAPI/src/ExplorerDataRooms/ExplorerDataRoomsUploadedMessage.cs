using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// A batch of uploaded files to record in a folder.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class ExplorerDataRoomsUploadedMessage : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the uploaded files
        /// </summary>
        [DataMember(Order = 1)]
        public List<File> Files { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
