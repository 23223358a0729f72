using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Ixritra.Id.Client.API
{
    #region Surrender messages

    [DataContract(Namespace = Constant.NS)]
    public class EntitlementRequestMessage : IExtensibleDataObject
    {
        /// <summary>
        /// Define the product wanting to acquire entitlement rights.
        /// </summary>
        [DataMember(Order = 1)]
        public string Product { get; set; }

        /// <summary>
        /// A list of versions that can be entitlement by a return EntitlementVersion 
        /// </summary>
        [DataMember(Order = 2)]
        public List<string> Versions { get; set; }

        /// <summary>
        /// The machine id asking for the entitlement
        /// </summary>
        [DataMember(Order = 3)]
        public string MachineId { get; set; }


        public ExtensionDataObject ExtensionData { get; set; }

        public EntitlementRequestMessage()
        {
            Versions = new List<string>();
        }
    }

    [DataContract(Namespace = Constant.NS)]
    public class EntitlementMessage: IExtensibleDataObject
    {
        public enum PoolType { NodeLocked, FlexLM, LicenseFile }

        /// <summary>
        /// Entitlement data for the machine id
        /// </summary>
        [DataMember]
        public string MachineData { get; set; }

        /// <summary>
        /// The type of entitlement being returned
        /// </summary>
        [DataMember]
        public PoolType Type { get; set; }

        /// <summary>
        /// The pools of entitlement being used, if more than one
        /// </summary>
        [DataMember]
        public List<EntitlementPool> Pools { get; set; }

        /// <summary>
        /// Extension data must be there for the compres/decompress
        /// </summary>
        public ExtensionDataObject ExtensionData { get; set; }

        public EntitlementMessage()
        {
            Pools = new List<EntitlementPool>();
        }
    }

    [DataContract(Namespace = Constant.NS)]
    public class EntitlementPool : IExtensibleDataObject
    {
        /// <summary>
        /// Pool name
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Entitlement being used for this pool
        /// </summary>
        [DataMember]
        public Entitlement Entitlement { get; set; }


        public ExtensionDataObject ExtensionData { get; set; }
    }

    [DataContract(Namespace = Constant.NS)]
    public class Entitlement: IExtensibleDataObject
    {
        /// <summary>
        /// The name of the entitlement.
        /// </summary>
        [DataMember(Order = 1)]
        public string Name { get; set; }

        /// <summary>
        /// The expity data of an indivual license
        /// </summary>
        [DataMember(Order = 2)]
        public DateTime CacheExpiryDate { get; set; }

        /// <summary>
        /// Expiry date of the contract
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Upgrade date of the contract
        /// </summary>
        [DataMember(Order = 4)]
        public DateTime? UpgradeDate { get; set; }

        [DataMember(Order = 5)]
        public Dictionary<string, string> Rights { get; set; }

        [DataMember(Order = 6)]
        public List<Tuple<string, string, DateTime?>> Items { get; set; }

        /// <summary>
        /// The expire dates of technology codes of an individual license
        /// </summary>
        [DataMember(Order = 7)]
        public List<EntitlementVersion> Versions { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

        public Entitlement()
        {
            Versions = new List<EntitlementVersion>();
            Rights = new Dictionary<string, string>();
            Items = new List<Tuple<string, string, DateTime?>>();
        }
    }

    /// <summary>
    /// This object holds the public codes, codes by date, and the digital signature.
    /// </summary>
    [DataContract(Namespace = Constant.NS)]
    public class EntitlementVersion : IExtensibleDataObject
    {
        [DataMember(Order = 1)]
        public string Version { get; set; }

        [DataMember(Order = 2)]
        public List<string> PublicCodes { get; set; }

        /// <summary>
        /// List of technology codes by expiry date
        /// </summary>
        [DataMember(Order = 3)]
        public List<RightsCodesByDate> CodesByDate { get; set; }

        /// <summary>
        /// A string computed by the server using the rest of the object. And the shared secret key
        /// </summary>
        [DataMember(Order = 4)]
        public String DigitalSignature { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

        public EntitlementVersion()
        {
            CodesByDate = new List<RightsCodesByDate>();
            PublicCodes = new List<string>();
        }
    }

    /// <summary>
    /// A rights code is valid up to an expiry date
    /// </summary>
    [DataContract(Namespace = Constant.NS)]
    public class RightsCodesByDate : IExtensibleDataObject
    {
        [DataMember(Order=1)]
        public DateTime? ExpiryDate { get; set; }

        [DataMember(Order = 1)]
        public List<string> Codes { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

        public RightsCodesByDate()
        {
            Codes = new List<string>();
        }
    }

    [DataContract(Namespace = Constant.NS)]
    public class EntitlementEmailRequest : IExtensibleDataObject
    {
        [DataMember]
        public EntitlementRequestMessage Request { get; set; }

        [DataMember]
        public List<string> ListOfLicenseKeysToSurrender { get; set; }

        /// <summary>
        /// Identifier given by Ixritra for the request
        /// </summary>
        [DataMember]
        public string RequestIdentifier { get; set; }


        public ExtensionDataObject ExtensionData { get; set; }
    }

    [DataContract(Namespace = Constant.NS)]
    public class TicketRequestMessage : IExtensibleDataObject
    {
        /// <summary>
        /// Define the product wanting to acquire entitlement rights.
        /// </summary>
        [DataMember(Order = 1)]
        public string ServiceName { get; set; }

        /// <summary>
        /// A dictionary of string parameters command
        /// </summary>
        [DataMember(Order = 2)]
        public Dictionary<string, string> Parameters { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }

        public TicketRequestMessage(string serviceName, Dictionary<string, string> parameters)
        {
            ServiceName = serviceName;
            Parameters = parameters;
        }
    }

    [DataContract(Namespace = Constant.NS)]
    public class TicketMessage : IExtensibleDataObject
    {
        [DataMember(Order=1)]
        public bool Issued { get; set; }

        /// <summary>
        /// The ticket identifier, that is, the encrypted data describing the eligibility context.
        /// </summary>
        [DataMember(Order = 2)]
        public string Identifier { get; set; }

        /// <summary>
        /// If a ticket is not issued because the user lacks rights for the service, this
        /// contains a list of the missing ones
        /// </summary>
        [DataMember(Order = 3)]
        public string MissingRights { get; set; }

        /// <summary>
        /// If a ticket is not issued because the user lacks rights for the service, this
        /// contains a url that the user can go purchase the needed rights.
        /// </summary>
        [DataMember(Order = 4)]
        public string PurchaseUrl { get; set; }

        /// <summary>
        /// A decription of the missing rights.
        /// </summary>
        [DataMember(Order = 5)]
        public string MissingRightsMessage { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }

    [DataContract(Namespace = Constant.NS)]
    public class ErrorResponse : IExtensibleDataObject
    {
        [DataMember(Order=1)]
        public string Message { get; set; }

        public ExtensionDataObject ExtensionData { get; set; }
    }
    #endregion


}
