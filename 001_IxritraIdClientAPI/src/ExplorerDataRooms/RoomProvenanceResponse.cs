using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// One page of room history, with the total count and the offset asked for.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class RoomProvenanceResponse : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the total number of entries
        /// </summary>
        [DataMember(Order = 1)]
        public int Count { get; set; }

        /// <summary>
        /// Gets or sets the offset
        /// </summary>
        [DataMember(Order = 2)]
        public int Offset { get; set; }

        /// <summary>
        /// Gets or sets the entries
        /// </summary>
        [DataMember(Order = 3)]
        public List<FolderProvenance> Entries { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
