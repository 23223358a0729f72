using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// A room with the folders and files selected by the details call.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class RoomDetails : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the room
        /// </summary>
        [DataMember(Order = 1)]
        public Room Room { get; set; }

        /// <summary>
        /// Gets or sets the room's folders
        /// </summary>
        [DataMember(Order = 2)]
        public List<Folder> Folders { get; set; }

        /// <summary>
        /// Gets or sets the selected files
        /// </summary>
        [DataMember(Order = 3)]
        public List<File> Files { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
