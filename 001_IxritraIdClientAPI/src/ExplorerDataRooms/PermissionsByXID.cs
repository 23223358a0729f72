using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API.ExplorerDataRooms
{
    /// <summary>
    /// The permissions one account (XID) holds on a room or a file.
    /// </summary>
    [DataContract(Namespace = "http://schemas.vendor.example/id/api")]
    public class PermissionsByXID : IExtensibleDataObject
    {
        /// <summary>
        /// Gets or sets the account identifier
        /// </summary>
        [DataMember(Order = 1)]
        public string XID { get; set; }

        /// <summary>
        /// Gets or sets the permissions
        /// </summary>
        [DataMember(Order = 2)]
        public List<string> Permissions { get; set; }

        /// <summary>
        /// Holds any members the contract does not declare.
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }
    }
}
