using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// One page of folder history. Count and Offset come back from the server alongside the
    /// Entries list.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class FolderProvenanceResponse : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the count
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
        /// Keeps undeclared members from the response so that a round trip does not lose them.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
