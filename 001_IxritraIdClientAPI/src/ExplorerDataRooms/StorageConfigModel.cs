using System;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// The cloud storage account linked to the data rooms.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class StorageConfigModel : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the provider name, such as OneDrive
        /// </summary>
        [DataMember(Order = 1)]
        public string Provider { get; set; }

        /// <summary>
        /// Gets or sets whether an account is linked
        /// </summary>
        [DataMember(Order = 2)]
        public bool Configured { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
