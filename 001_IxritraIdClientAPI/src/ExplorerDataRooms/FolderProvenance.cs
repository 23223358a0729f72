using System;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// One history entry: a change to a room, folder or file.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class FolderProvenance : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the change made
        /// </summary>
        [DataMember(Order = 1)]
        public string Action { get; set; }

        /// <summary>
        /// Gets or sets the identifier of the room, folder or file changed
        /// </summary>
        [DataMember(Order = 2)]
        public string ItemId { get; set; }

        /// <summary>
        /// Gets or sets the name of the item after the change
        /// </summary>
        [DataMember(Order = 3)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the account that made the change
        /// </summary>
        [DataMember(Order = 4)]
        public string XID { get; set; }

        /// <summary>
        /// Gets or sets the change date/time
        /// </summary>
        [DataMember(Order = 5)]
        public DateTime Date { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
