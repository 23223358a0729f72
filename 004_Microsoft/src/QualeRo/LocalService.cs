/*
 * Defines the records that carry each licensing request's arguments and each reply's outcome, plus
 * a dispatch table and a holder for a pair of protocols. Each record keeps private fields behind
 * setters that also raise a matching flag in its Isset struct. Write emits only the fields whose
 * flag is raised, and for reference types only when the value is also non-null, then ends with a
 * stop marker. Read walks field headers until that stop marker and accepts a field only when both
 * its id and its wire type match; anything else is skipped and its flag stays false.
 * ServiceProcessor pairs keys from StringTable with per-request functions that take a sequence id
 * plus an input and an output protocol, the same iprot/oprot pair the records' Read and Write use.
 * Every Read and Write raises the protocol's recursion depth and lowers it in a finally block, so
 * nested records such as QualeRoError count against the same depth.
 */
using QualeRo;
using System;

namespace QualeRo
{
    internal sealed partial class LocalService
    {
        /// <summary>
        /// Has an empty body. Every member of LocalService shown here is a nested type, so an
        /// instance carries no state of its own.
        /// </summary>
        public LocalService()
        {
        }

        public sealed partial class DualProtocolBase : LocalService.ILicensingService, System.IDisposable
        {
            /// <summary>
            /// Input and output are kept as separate fields so that reading and writing can go
            /// through different protocol objects. The one-argument constructor makes both fields
            /// point at the same object.
            /// </summary>
            protected IProtocol InputProtocol;
            protected IProtocol OutputProtocol;
            /// <summary>
            /// Neither constructor assigns this field, so it starts at zero, the int default.
            /// </summary>
            protected int SeqId;

            /// <summary>
            /// Starts false because no constructor sets it.
            /// </summary>
            private bool disposed;

            /// <summary>
            /// Chains to the two-argument constructor with the same object twice. Reads and writes
            /// then share one protocol, and so share whatever transport that protocol wraps.
            /// </summary>
            public DualProtocolBase(IProtocol protocol) : this(protocol, protocol)
            {
            }

            /// <summary>
            /// Stores both references exactly as given. There is no null check here.
            /// </summary>
            public DualProtocolBase(IProtocol inputProtocol, IProtocol outputProtocol)
            {
                InputProtocol = inputProtocol;
                OutputProtocol = outputProtocol;
            }

            /// <summary>
            /// Forwards to the Dispose(bool) overload with true. This is the usual .NET disposal
            /// pattern, where true marks an explicit call rather than finalization.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
            }
        }

        public sealed partial class ServiceProcessor : IRequestProcessor
        {
            /// <summary>
            /// This is the handler given to the constructor. It is kept so that the process
            /// functions registered in ProcessMap can reach it when a request arrives.
            /// </summary>
            private LocalService.ILicensingService service;

            /// <summary>
            /// Maps each lookup key to the function that processes that kind of request. The map is
            /// created at declaration, so it already exists when the constructor fills it.
            /// Registration uses indexer assignment, so a key registered twice keeps only the last
            /// function.
            /// </summary>
            protected System.Collections.Generic.Dictionary<string, ProcessFunction> ProcessMap = new System.Collections.Generic.Dictionary<string, ProcessFunction>();

            /// <summary>
            /// Registers thirty-four entries, one for each request kind. Each key comes from
            /// StringTable.Get with a fixed number, and each is paired with the function named
            /// alongside it. Only creating the delegates happens here; none of the functions is
            /// called. A request whose key is not in the map therefore has no entry to dispatch to.
            /// </summary>
            public ServiceProcessor(LocalService.ILicensingService handler)
            {
                // Assigned before the registrations. Building delegates does not call them, so
                // this order is not required for the map to be filled.
                service = handler;
                ProcessMap[StringTable.Get(334891505)] = new ProcessFunction(acceptQuoteAndGetTicketId_Process);
                ProcessMap[StringTable.Get(334891442)] = new ProcessFunction(authenticateAndNavigate_Process);
                ProcessMap[StringTable.Get(334891115)] = new ProcessFunction(checkForSoftwareUpdates_Process);
                ProcessMap[StringTable.Get(334891054)] = new ProcessFunction(checkIfStillCurrent_Process);
                ProcessMap[StringTable.Get(334891149)] = new ProcessFunction(checkIsCompliant_Process);
                ProcessMap[StringTable.Get(334894864)] = new ProcessFunction(closeCompliance_Process);
                ProcessMap[StringTable.Get(334894885)] = new ProcessFunction(forceSignIn_Process);
                ProcessMap[StringTable.Get(334894903)] = new ProcessFunction(forceSignInForProductAndVersion_Process);
                ProcessMap[StringTable.Get(334895094)] = new ProcessFunction(forceSignInForProductAndVersionWithLicenseSurrender_Process);
                ProcessMap[StringTable.Get(334895011)] = new ProcessFunction(getAvailableTokens_Process);
                ProcessMap[StringTable.Get(334894686)] = new ProcessFunction(getEmail_Process);
                ProcessMap[StringTable.Get(334894631)] = new ProcessFunction(getEntitlement_Process);
                ProcessMap[StringTable.Get(334894808)] = new ProcessFunction(getEntitlementForScriptInstall_Process);
                ProcessMap[StringTable.Get(334894771)] = new ProcessFunction(getExternalAppRunPermission_Process);
                ProcessMap[StringTable.Get(334894442)] = new ProcessFunction(getExternalId_Process);
                ProcessMap[StringTable.Get(334894373)] = new ProcessFunction(getMXDepositInfo_Process);
                ProcessMap[StringTable.Get(334894572)] = new ProcessFunction(getName_Process);
                ProcessMap[StringTable.Get(334894515)] = new ProcessFunction(getProfileUrl_Process);
                ProcessMap[StringTable.Get(334894192)] = new ProcessFunction(getPurchaseUrl_Process);
                ProcessMap[StringTable.Get(334894289)] = new ProcessFunction(getQuoteCost_Process);
                ProcessMap[StringTable.Get(334894319)] = new ProcessFunction(getRights_Process);
                ProcessMap[StringTable.Get(334894211)] = new ProcessFunction(getSubscriptionsUrl_Process);
                ProcessMap[StringTable.Get(334893890)] = new ProcessFunction(getTicket_Process);
                ProcessMap[StringTable.Get(334893833)] = new ProcessFunction(isSignedIn_Process);
                ProcessMap[StringTable.Get(334894038)] = new ProcessFunction(isSiteOnline_Process);
                ProcessMap[StringTable.Get(334894056)] = new ProcessFunction(logActivity_Process);
                ProcessMap[StringTable.Get(334893647)] = new ProcessFunction(logApplicationIsAlive_Process);
                ProcessMap[StringTable.Get(334893590)] = new ProcessFunction(navigateToMXDeposit_Process);
                ProcessMap[StringTable.Get(334893608)] = new ProcessFunction(openCompliance_Process);
                ProcessMap[StringTable.Get(334893765)] = new ProcessFunction(registerAsCurrent_Process);
                ProcessMap[StringTable.Get(334893791)] = new ProcessFunction(renderServerImage_Process);
                ProcessMap[StringTable.Get(334893720)] = new ProcessFunction(signIn_Process);
                ProcessMap[StringTable.Get(334893421)] = new ProcessFunction(signOut_Process);
                ProcessMap[StringTable.Get(334893366)] = new ProcessFunction(surrenderLicenseKeys_Process);
            }

            /// <summary>
            /// Every registered function has this shape: the sequence id of the incoming call, then
            /// the protocol named iprot and the protocol named oprot. The names match the
            /// parameters that the records' Read and Write take.
            /// </summary>
            protected delegate void ProcessFunction(int seqId, IProtocol iprot, IProtocol oprot);
        }

        /// <summary>
        /// Argument record with two fields. Field 1 is a string service name. Field 2 is a map from
        /// string keys to lists of strings, so a single key can carry several values. The
        /// Serializable attribute also lets .NET's own serializers copy the record, separately from
        /// the wire protocol.
        /// </summary>
        [System.Serializable]
        internal sealed class acceptQuoteAndGetTicketId_args : RecordBase, IRecord
        {
            private string _serviceName;

            /// <summary>
            /// Held by reference. The record only sees the dictionary; the caller still owns it.
            /// </summary>
            private System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> _parameters;

            /// <summary>
            /// Public so that callers can test which fields were assigned. Isset is a struct of
            /// bools, so every flag on a newly created record is false.
            /// </summary>
            public acceptQuoteAndGetTicketId_args.Isset __isset;

            public acceptQuoteAndGetTicketId_args()
            {
            }

            public string GetServiceName()
            {
                return _serviceName;
            }

            /// <summary>
            /// The flag is raised even when value is null. Write and ToString still leave the field
            /// out in that case, because both also test for null before using it.
            /// </summary>
            public void SetServiceName(string value)
            {
                __isset.serviceName = true;
                _serviceName = value;
            }

            /// <summary>
            /// Returns the stored dictionary itself, so changes made through the returned reference
            /// affect what Write later emits.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> GetParameters()
            {
                return _parameters;
            }

            /// <summary>
            /// Stores the caller's reference, not a copy. Entries the caller adds after this call
            /// are still written out by Write.
            /// </summary>
            public void SetParameters(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> value)
            {
                __isset.parameters = true;
                _parameters = value;
            }

            /// <summary>
            /// Fills this record from iprot. Field headers are read until one has the Stop type.
            /// Field 1 is taken only when typed String, and field 2 only when typed Map. Any other
            /// id, and any mismatched type, goes to SkipHelper, which consumes the value and leaves
            /// that field's flag false. Fields are matched by id, so they may arrive in any order.
            /// </summary>
            public void Read(IProtocol iprot)
            {
                // The depth is raised before anything is read and lowered in the finally block.
                // The protocol's depth count therefore stays balanced even when a read throws
                // midway.
                iprot.IncrementRecursionDepth();
                try
                {
                    iprot.ReadStructBegin();
                    while (true)
                    {
                        FieldHeader field = iprot.ReadFieldBegin();
                        // Stop ends the struct. It is checked before the switch, so no
                        // ReadFieldEnd is issued for the stop marker.
                        if (field.Type == TypeCode.Stop)
                        {
                            break;
                        }
                        switch (field.ID)
                        {
                            case 1:
                                // The type check is needed because a field with the right id but
                                // another wire type must not be read as a string. Reading it as a
                                // string would misalign every later field.
                                if (field.Type == TypeCode.String)
                                {
                                    SetServiceName(iprot.ReadString());
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            case 2:
                                if (field.Type == TypeCode.Map)
                                {
                                    // A new dictionary replaces any earlier one, so reading into
                                    // the same record twice does not merge the two maps.
                                    SetParameters(new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>());
                                    MapHeader map = iprot.ReadMapBegin();
                                    // Runs exactly as many times as the map header's count. A
                                    // count of zero still leaves the field set, holding an empty
                                    // dictionary.
                                    for (int i = 0; i < map.Count; i++)
                                    {
                                        string key = iprot.ReadString();
                                        System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();
                                        // Each value is itself a framed list. Its own header gives
                                        // the number of strings to read before ReadListEnd.
                                        ListHeader list = iprot.ReadListBegin();
                                        for (int j = 0; j < list.Count; j++)
                                        {
                                            string element = iprot.ReadString();
                                            values.Add(element);
                                        }
                                        iprot.ReadListEnd();
                                        // Indexer assignment means a repeated key keeps its last
                                        // list. For example, entries ("a", [x]) then ("a", [y])
                                        // leave the map with a → [y] and a count of one.
                                        GetParameters()[key] = values;
                                    }
                                    iprot.ReadMapEnd();
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            default:
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                        }
                        // Called after every field, whether it was handled or skipped, so the
                        // protocol's per-field framing stays in step.
                        iprot.ReadFieldEnd();
                    }
                    iprot.ReadStructEnd();
                }
                finally
                {
                    iprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Writes the struct header, then each field whose flag is set and whose value is
            /// non-null, then the stop marker. A record with neither field set produces just the
            /// header and the stop marker, and a reader gets back a record with both flags false.
            /// </summary>
            public void Write(IProtocol oprot)
            {
                oprot.IncrementRecursionDepth();
                try
                {
                    StructHeader structHeader = new StructHeader(StringTable.Get(334892344));
                    oprot.WriteStructBegin(structHeader);
                    // One header value is reused for both fields. Each block sets name, type and
                    // id before WriteFieldBegin, so nothing left over from the previous field is
                    // sent.
                    FieldHeader field;
                    field = default(FieldHeader);
                    // Null is tested first, so a service name that was set to null is left out
                    // rather than handed to WriteString.
                    if (GetServiceName() != null && __isset.serviceName)
                    {
                        field.Name = StringTable.Get(334892517);
                        field.Type = TypeCode.String;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetServiceName());
                        oprot.WriteFieldEnd();
                    }
                    if (GetParameters() != null && __isset.parameters)
                    {
                        field.Name = StringTable.Get(334892531);
                        field.Type = TypeCode.Map;
                        field.ID = 2;
                        oprot.WriteFieldBegin(field);
                        // The map header declares String keys and List values, with the number of
                        // entries. Each list stored in the map must be non-null, because its Count
                        // is read when its own header is written.
                        oprot.WriteMapBegin(new MapHeader(TypeCode.String, TypeCode.List, GetParameters().Count));
                        // Entries follow the dictionary's enumeration order. The reader does not
                        // depend on that order, since it inserts each entry by key.
                        foreach (string key in GetParameters().Keys)
                        {
                            oprot.WriteString(key);
                            // Each list gets its own header with element type String and its
                            // length, which mirrors the nested loop in Read.
                            oprot.WriteListBegin(new ListHeader(TypeCode.String, GetParameters()[key].Count));
                            foreach (string value in GetParameters()[key])
                            {
                                oprot.WriteString(value);
                            }
                            oprot.WriteListEnd();
                        }
                        oprot.WriteMapEnd();
                        oprot.WriteFieldEnd();
                    }
                    // The stop marker is what ends the reader's field loop. Without it, Read on
                    // the other side would go on reading field headers past the end of this
                    // struct.
                    oprot.WriteFieldStop();
                    oprot.WriteStructEnd();
                }
                finally
                {
                    oprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Builds a debug string. It starts with a prefix from StringTable, then appends each
            /// set, non-null field as a label followed by its value, with a separator string from
            /// the table between fields, and closes with ')'. The parameters value goes through
            /// StringBuilder.Append(object), so it shows the dictionary's own ToString text and not
            /// its entries.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Get(334892416));
                bool first = true;
                if (GetServiceName() != null && __isset.serviceName)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334892458));
                    builder.Append(GetServiceName());
                }
                if (GetParameters() != null && __isset.parameters)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334892102));
                    builder.Append(GetParameters());
                }
                builder.Append(')');
                return builder.ToString();
            }

            /// <summary>
            /// Holds one flag per field. The setters raise the flags, and Read raises them by
            /// calling those setters. Write and ToString consult the flags so that a field that was
            /// never provided is told apart from one holding a default value.
            /// </summary>
            [System.Serializable]
            public struct Isset
            {
                public bool serviceName;

                public bool parameters;
            }
        }

        /// <summary>
        /// Reply record. It holds either an int in field 0, named success, or a QualeRoError in
        /// field 1. Field ids here start at 0, while the argument records number their fields from
        /// 1.
        /// </summary>
        [System.Serializable]
        internal sealed class acceptQuoteAndGetTicketId_result : RecordBase, IRecord
        {
            /// <summary>
            /// An int defaults to 0, so a GetSuccess result of 0 may be a real result or a field
            /// that never arrived. Only __isset.success tells the two apart.
            /// </summary>
            private int _success;

            private QualeRoError _error;

            public acceptQuoteAndGetTicketId_result.Isset __isset;

            public acceptQuoteAndGetTicketId_result()
            {
            }

            public int GetSuccess()
            {
                return _success;
            }

            public void SetSuccess(int value)
            {
                __isset.success = true;
                _success = value;
            }

            public QualeRoError GetError()
            {
                return _error;
            }

            public void SetError(QualeRoError value)
            {
                __isset.error = true;
                _error = value;
            }

            /// <summary>
            /// Accepts field 0 only when typed I32 and field 1 only when typed Struct. Read applies
            /// no either-or rule: if the stream carries both fields, both flags end up set.
            /// </summary>
            public void Read(IProtocol iprot)
            {
                iprot.IncrementRecursionDepth();
                try
                {
                    iprot.ReadStructBegin();
                    while (true)
                    {
                        FieldHeader field = iprot.ReadFieldBegin();
                        if (field.Type == TypeCode.Stop)
                        {
                            break;
                        }
                        switch (field.ID)
                        {
                            case 0:
                                if (field.Type == TypeCode.I32)
                                {
                                    SetSuccess(iprot.ReadI32());
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            case 1:
                                if (field.Type == TypeCode.Struct)
                                {
                                    // The error object is created and stored first, then filled by
                                    // QualeRoError.Read. That read consumes the nested struct
                                    // from the same protocol, one recursion level deeper.
                                    SetError(new QualeRoError());
                                    GetError().Read(iprot);
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            default:
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                        }
                        iprot.ReadFieldEnd();
                    }
                    iprot.ReadStructEnd();
                }
                finally
                {
                    iprot.DecrementRecursionDepth();
                }
            }

            public void Write(IProtocol oprot)
            {
                oprot.IncrementRecursionDepth();
                try
                {
                    StructHeader structHeader = new StructHeader(StringTable.Get(334892117));
                    oprot.WriteStructBegin(structHeader);
                    FieldHeader field;
                    field = default(FieldHeader);
                    // Success takes precedence over error. When both flags are set, only field 0
                    // goes on the wire and the error is dropped. For example, SetError(e) followed
                    // by SetSuccess(3) writes just 3. The error is written only when success was
                    // never set.
                    if (__isset.success)
                    {
                        field.Name = StringTable.Get(334892156);
                        field.Type = TypeCode.I32;
                        field.ID = 0;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteI32(GetSuccess());
                        oprot.WriteFieldEnd();
                    }
                    else if (__isset.error && GetError() != null)
                    {
                        field.Name = StringTable.Get(334893011);
                        field.Type = TypeCode.Struct;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        GetError().Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                    oprot.WriteFieldStop();
                    oprot.WriteStructEnd();
                }
                finally
                {
                    oprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Unlike Write, this lists both success and error when both flags are set. The text
            /// can therefore show more than the wire form would carry.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Get(334892046));
                bool first = true;
                if (__isset.success)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334892086));
                    builder.Append(GetSuccess());
                }
                if (GetError() != null && __isset.error)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334892230));
                    builder.Append(GetError() == null ? StringTable.Get(334892232) : GetError().ToString());
                }
                builder.Append(')');
                return builder.ToString();
            }

            [System.Serializable]
            public struct Isset
            {
                public bool success;

                public bool error;
            }
        }

        /// <summary>
        /// Argument record with a single string field, id 1.
        /// </summary>
        [System.Serializable]
        internal sealed class authenticateAndNavigate_args : RecordBase, IRecord
        {
            private string _url;

            public authenticateAndNavigate_args.Isset __isset;

            public authenticateAndNavigate_args()
            {
            }

            public string GetUrl()
            {
                return _url;
            }

            public void SetUrl(string value)
            {
                __isset.url = true;
                _url = value;
            }

            /// <summary>
            /// Uses an if/else where the other readers use a switch, but the rule is the same. Id 1
            /// typed String sets the url; any other id or type is skipped.
            /// </summary>
            public void Read(IProtocol iprot)
            {
                iprot.IncrementRecursionDepth();
                try
                {
                    iprot.ReadStructBegin();
                    while (true)
                    {
                        FieldHeader field = iprot.ReadFieldBegin();
                        if (field.Type == TypeCode.Stop)
                        {
                            break;
                        }
                        short fieldId = field.ID;
                        if (fieldId == 1)
                        {
                            if (field.Type == TypeCode.String)
                            {
                                SetUrl(iprot.ReadString());
                            }
                            else
                            {
                                SkipHelper.Skip(iprot, field.Type);
                            }
                        }
                        else
                        {
                            SkipHelper.Skip(iprot, field.Type);
                        }
                        iprot.ReadFieldEnd();
                    }
                    iprot.ReadStructEnd();
                }
                finally
                {
                    iprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// When url is unset or null, only the struct header and the stop marker are written.
            /// </summary>
            public void Write(IProtocol oprot)
            {
                oprot.IncrementRecursionDepth();
                try
                {
                    StructHeader structHeader = new StructHeader(StringTable.Get(334892253));
                    oprot.WriteStructBegin(structHeader);
                    FieldHeader field;
                    field = default(FieldHeader);
                    if (GetUrl() != null && __isset.url)
                    {
                        field.Name = StringTable.Get(334892280);
                        field.Type = TypeCode.String;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetUrl());
                        oprot.WriteFieldEnd();
                    }
                    oprot.WriteFieldStop();
                    oprot.WriteStructEnd();
                }
                finally
                {
                    oprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// With no url set, the result is just the table prefix followed by ')'.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Get(334892174));
                bool first = true;
                if (GetUrl() != null && __isset.url)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334892202));
                    builder.Append(GetUrl());
                }
                builder.Append(')');
                return builder.ToString();
            }

            [System.Serializable]
            public struct Isset
            {
                public bool url;
            }
        }

        /// <summary>
        /// Reply record with no success field, only an optional error in field 1. A reply without
        /// that field reads back with the error flag false and GetError returning null.
        /// </summary>
        [System.Serializable]
        internal sealed class authenticateAndNavigate_result : RecordBase, IRecord
        {
            private QualeRoError _error;

            public authenticateAndNavigate_result.Isset __isset;

            public authenticateAndNavigate_result()
            {
            }

            public QualeRoError GetError()
            {
                return _error;
            }

            public void SetError(QualeRoError value)
            {
                __isset.error = true;
                _error = value;
            }

            /// <summary>
            /// Only field 1 typed Struct is kept. Every other field is skipped, so extra fields
            /// from the other side are tolerated.
            /// </summary>
            public void Read(IProtocol iprot)
            {
                iprot.IncrementRecursionDepth();
                try
                {
                    iprot.ReadStructBegin();
                    while (true)
                    {
                        FieldHeader field = iprot.ReadFieldBegin();
                        if (field.Type == TypeCode.Stop)
                        {
                            break;
                        }
                        short fieldId = field.ID;
                        if (fieldId == 1)
                        {
                            if (field.Type == TypeCode.Struct)
                            {
                                SetError(new QualeRoError());
                                GetError().Read(iprot);
                            }
                            else
                            {
                                SkipHelper.Skip(iprot, field.Type);
                            }
                        }
                        else
                        {
                            SkipHelper.Skip(iprot, field.Type);
                        }
                        iprot.ReadFieldEnd();
                    }
                    iprot.ReadStructEnd();
                }
                finally
                {
                    iprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Writes the error only when the flag and the reference are both set. Otherwise the
            /// struct is empty: a header and a stop marker.
            /// </summary>
            public void Write(IProtocol oprot)
            {
                oprot.IncrementRecursionDepth();
                try
                {
                    StructHeader structHeader = new StructHeader(StringTable.Get(334892222));
                    oprot.WriteStructBegin(structHeader);
                    FieldHeader field;
                    field = default(FieldHeader);
                    if (__isset.error && GetError() != null)
                    {
                        field.Name = StringTable.Get(334893011);
                        field.Type = TypeCode.Struct;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        GetError().Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                    oprot.WriteFieldStop();
                    oprot.WriteStructEnd();
                }
                finally
                {
                    oprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Shows the error's own ToString when one is set. Otherwise the output is just the
            /// prefix and ')'.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Get(334891867));
                bool first = true;
                if (GetError() != null && __isset.error)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334892230));
                    builder.Append(GetError() == null ? StringTable.Get(334892232) : GetError().ToString());
                }
                builder.Append(')');
                return builder.ToString();
            }

            [System.Serializable]
            public struct Isset
            {
                public bool error;
            }
        }

        /// <summary>
        /// Argument record with three fields: a string install code (id 1), a string version (id 2)
        /// and a bool silent (id 3).
        /// </summary>
        [System.Serializable]
        internal sealed class checkForSoftwareUpdates_args : RecordBase, IRecord
        {
            private string _installCode;

            private string _version;

            /// <summary>
            /// A bool defaults to false, so GetSilent returns false both when silent was never set
            /// and when it was set to false. Only __isset.silent distinguishes the two cases.
            /// </summary>
            private bool _silent;

            public checkForSoftwareUpdates_args.Isset __isset;

            public checkForSoftwareUpdates_args()
            {
            }

            public string GetInstallCode()
            {
                return _installCode;
            }

            public void SetInstallCode(string value)
            {
                __isset.installCode = true;
                _installCode = value;
            }

            public string GetVersion()
            {
                return _version;
            }

            public void SetVersion(string value)
            {
                __isset.version = true;
                _version = value;
            }

            public bool GetSilent()
            {
                return _silent;
            }

            public void SetSilent(bool value)
            {
                __isset.silent = true;
                _silent = value;
            }

            /// <summary>
            /// Each of the three ids is accepted only with its own wire type: String, String and
            /// Bool. A missing field leaves its flag false and its value at the default.
            /// </summary>
            public void Read(IProtocol iprot)
            {
                iprot.IncrementRecursionDepth();
                try
                {
                    iprot.ReadStructBegin();
                    while (true)
                    {
                        FieldHeader field = iprot.ReadFieldBegin();
                        if (field.Type == TypeCode.Stop)
                        {
                            break;
                        }
                        switch (field.ID)
                        {
                            case 1:
                                if (field.Type == TypeCode.String)
                                {
                                    SetInstallCode(iprot.ReadString());
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            case 2:
                                if (field.Type == TypeCode.String)
                                {
                                    SetVersion(iprot.ReadString());
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            case 3:
                                if (field.Type == TypeCode.Bool)
                                {
                                    SetSilent(iprot.ReadBool());
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            default:
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                        }
                        iprot.ReadFieldEnd();
                    }
                    iprot.ReadStructEnd();
                }
                finally
                {
                    iprot.DecrementRecursionDepth();
                }
            }

            public void Write(IProtocol oprot)
            {
                oprot.IncrementRecursionDepth();
                try
                {
                    StructHeader structHeader = new StructHeader(StringTable.Get(334891781));
                    oprot.WriteStructBegin(structHeader);
                    FieldHeader field;
                    field = default(FieldHeader);
                    if (GetInstallCode() != null && __isset.installCode)
                    {
                        field.Name = StringTable.Get(334891808);
                        field.Type = TypeCode.String;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetInstallCode());
                        oprot.WriteFieldEnd();
                    }
                    if (GetVersion() != null && __isset.version)
                    {
                        field.Name = StringTable.Get(334891838);
                        field.Type = TypeCode.String;
                        field.ID = 2;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetVersion());
                        oprot.WriteFieldEnd();
                    }
                    // A bool cannot be null, so this field goes out whenever its flag is set.
                    // SetSilent(false) writes field 3 as false, while never calling SetSilent
                    // leaves field 3 out entirely.
                    if (__isset.silent)
                    {
                        field.Name = StringTable.Get(334891968);
                        field.Type = TypeCode.Bool;
                        field.ID = 3;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteBool(GetSilent());
                        oprot.WriteFieldEnd();
                    }
                    oprot.WriteFieldStop();
                    oprot.WriteStructEnd();
                }
                finally
                {
                    oprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Each field is shown only under the same conditions Write uses. silent is therefore
            /// printed whenever its flag is set, even when the value is false.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Get(334891989));
                bool first = true;
                if (GetInstallCode() != null && __isset.installCode)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334892017));
                    builder.Append(GetInstallCode());
                }
                if (GetVersion() != null && __isset.version)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334889287));
                    builder.Append(GetVersion());
                }
                if (__isset.silent)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334891917));
                    builder.Append(GetSilent());
                }
                builder.Append(')');
                return builder.ToString();
            }

            [System.Serializable]
            public struct Isset
            {
                public bool installCode;

                public bool version;

                public bool silent;
            }
        }

        /// <summary>
        /// Reply record with no fields. Its only content on the wire is an empty struct.
        /// </summary>
        [System.Serializable]
        internal sealed class checkForSoftwareUpdates_result : RecordBase, IRecord
        {
            public checkForSoftwareUpdates_result()
            {
            }

            /// <summary>
            /// Skips every field it meets until Stop. A reply that carries fields still reads
            /// without error, but keeps none of them.
            /// </summary>
            public void Read(IProtocol iprot)
            {
                iprot.IncrementRecursionDepth();
                try
                {
                    iprot.ReadStructBegin();
                    while (true)
                    {
                        FieldHeader field = iprot.ReadFieldBegin();
                        if (field.Type == TypeCode.Stop)
                        {
                            break;
                        }
                        SkipHelper.Skip(iprot, field.Type);
                        iprot.ReadFieldEnd();
                    }
                    iprot.ReadStructEnd();
                }
                finally
                {
                    iprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Always writes the same three things: header, stop marker, end. There is nothing to
            /// choose between.
            /// </summary>
            public void Write(IProtocol oprot)
            {
                oprot.IncrementRecursionDepth();
                try
                {
                    StructHeader structHeader = new StructHeader(StringTable.Get(334891932));
                    oprot.WriteStructBegin(structHeader);
                    oprot.WriteFieldStop();
                    oprot.WriteStructEnd();
                }
                finally
                {
                    oprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// The result is always the table prefix followed directly by ')'.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Get(334891961));
                builder.Append(')');
                return builder.ToString();
            }
        }

        /// <summary>
        /// Argument record with three string fields: product code (id 1), computer id (id 2) and
        /// session id (id 3).
        /// </summary>
        [System.Serializable]
        internal sealed class checkIfStillCurrent_args : RecordBase, IRecord
        {
            private string _productCode;

            private string _computerId;

            private string _sessionId;

            public checkIfStillCurrent_args.Isset __isset;

            public checkIfStillCurrent_args()
            {
            }

            public string GetProductCode()
            {
                return _productCode;
            }

            public void SetProductCode(string value)
            {
                __isset.productCode = true;
                _productCode = value;
            }

            public string GetComputerId()
            {
                return _computerId;
            }

            public void SetComputerId(string value)
            {
                __isset.computerId = true;
                _computerId = value;
            }

            public string GetSessionId()
            {
                return _sessionId;
            }

            public void SetSessionId(string value)
            {
                __isset.sessionId = true;
                _sessionId = value;
            }

            /// <summary>
            /// Each id from 1 to 3 is taken only when typed String. A mismatched type is skipped,
            /// and that field stays unset.
            /// </summary>
            public void Read(IProtocol iprot)
            {
                iprot.IncrementRecursionDepth();
                try
                {
                    iprot.ReadStructBegin();
                    while (true)
                    {
                        FieldHeader field = iprot.ReadFieldBegin();
                        if (field.Type == TypeCode.Stop)
                        {
                            break;
                        }
                        switch (field.ID)
                        {
                            case 1:
                                if (field.Type == TypeCode.String)
                                {
                                    SetProductCode(iprot.ReadString());
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            case 2:
                                if (field.Type == TypeCode.String)
                                {
                                    SetComputerId(iprot.ReadString());
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            case 3:
                                if (field.Type == TypeCode.String)
                                {
                                    SetSessionId(iprot.ReadString());
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            default:
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                        }
                        iprot.ReadFieldEnd();
                    }
                    iprot.ReadStructEnd();
                }
                finally
                {
                    iprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// The three fields are tested and written independently. Any combination of them may
            /// appear, and they always go out in id order.
            /// </summary>
            public void Write(IProtocol oprot)
            {
                oprot.IncrementRecursionDepth();
                try
                {
                    StructHeader structHeader = new StructHeader(StringTable.Get(334891619));
                    oprot.WriteStructBegin(structHeader);
                    FieldHeader field;
                    field = default(FieldHeader);
                    if (GetProductCode() != null && __isset.productCode)
                    {
                        field.Name = StringTable.Get(334891522);
                        field.Type = TypeCode.String;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetProductCode());
                        oprot.WriteFieldEnd();
                    }
                    if (GetComputerId() != null && __isset.computerId)
                    {
                        field.Name = StringTable.Get(334891536);
                        field.Type = TypeCode.String;
                        field.ID = 2;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetComputerId());
                        oprot.WriteFieldEnd();
                    }
                    if (GetSessionId() != null && __isset.sessionId)
                    {
                        field.Name = StringTable.Get(334891553);
                        field.Type = TypeCode.String;
                        field.ID = 3;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetSessionId());
                        oprot.WriteFieldEnd();
                    }
                    oprot.WriteFieldStop();
                    oprot.WriteStructEnd();
                }
                finally
                {
                    oprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// The separator goes only between fields. For example, with just computerId and
            /// sessionId set, computerId is appended without a separator and sessionId with one, so
            /// the output holds exactly one separator.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Get(334891569));
                bool first = true;
                if (GetProductCode() != null && __isset.productCode)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334891729));
                    builder.Append(GetProductCode());
                }
                if (GetComputerId() != null && __isset.computerId)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334891757));
                    builder.Append(GetComputerId());
                }
                if (GetSessionId() != null && __isset.sessionId)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334891768));
                    builder.Append(GetSessionId());
                }
                builder.Append(')');
                return builder.ToString();
            }

            [System.Serializable]
            public struct Isset
            {
                public bool productCode;

                public bool computerId;

                public bool sessionId;
            }
        }

        /// <summary>
        /// Reply record carrying a bool in field 0, named success, or a QualeRoError in field 1.
        /// </summary>
        [System.Serializable]
        internal sealed class checkIfStillCurrent_result : RecordBase, IRecord
        {
            /// <summary>
            /// false is both the default and a possible real answer, so check __isset.success
            /// before treating false as a reply.
            /// </summary>
            private bool _success;

            private QualeRoError _error;

            public checkIfStillCurrent_result.Isset __isset;

            public checkIfStillCurrent_result()
            {
            }

            public bool GetSuccess()
            {
                return _success;
            }

            public void SetSuccess(bool value)
            {
                __isset.success = true;
                _success = value;
            }

            public QualeRoError GetError()
            {
                return _error;
            }

            public void SetError(QualeRoError value)
            {
                __isset.error = true;
                _error = value;
            }

            /// <summary>
            /// Field 0 is accepted only when typed Bool and field 1 only when typed Struct.
            /// Anything else is skipped.
            /// </summary>
            public void Read(IProtocol iprot)
            {
                iprot.IncrementRecursionDepth();
                try
                {
                    iprot.ReadStructBegin();
                    while (true)
                    {
                        FieldHeader field = iprot.ReadFieldBegin();
                        if (field.Type == TypeCode.Stop)
                        {
                            break;
                        }
                        switch (field.ID)
                        {
                            case 0:
                                if (field.Type == TypeCode.Bool)
                                {
                                    SetSuccess(iprot.ReadBool());
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            case 1:
                                if (field.Type == TypeCode.Struct)
                                {
                                    SetError(new QualeRoError());
                                    GetError().Read(iprot);
                                    break;
                                }
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                            default:
                                SkipHelper.Skip(iprot, field.Type);
                                break;
                        }
                        iprot.ReadFieldEnd();
                    }
                    iprot.ReadStructEnd();
                }
                finally
                {
                    iprot.DecrementRecursionDepth();
                }
            }

            public void Write(IProtocol oprot)
            {
                oprot.IncrementRecursionDepth();
                try
                {
                    StructHeader structHeader = new StructHeader(StringTable.Get(334891670));
                    oprot.WriteStructBegin(structHeader);
                    FieldHeader field;
                    field = default(FieldHeader);
                    // As in the other result records, success wins. SetSuccess(false) still stops
                    // a set error from being written, because the test is the flag, not the value.
                    if (__isset.success)
                    {
                        field.Name = StringTable.Get(334892156);
                        field.Type = TypeCode.Bool;
                        field.ID = 0;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteBool(GetSuccess());
                        oprot.WriteFieldEnd();
                    }
                    else if (__isset.error && GetError() != null)
                    {
                        field.Name = StringTable.Get(334893011);
                        field.Type = TypeCode.Struct;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        GetError().Write(oprot);
                        oprot.WriteFieldEnd();
                    }
                    oprot.WriteFieldStop();
                    oprot.WriteStructEnd();
                }
                finally
                {
                    oprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Lists success and error independently. Both can appear even though Write would send
            /// only one of them.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Get(334891703));
                bool first = true;
                if (__isset.success)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334892086));
                    builder.Append(GetSuccess());
                }
                if (GetError() != null && __isset.error)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334892230));
                    builder.Append(GetError() == null ? StringTable.Get(334892232) : GetError().ToString());
                }
                builder.Append(')');
                return builder.ToString();
            }

            [System.Serializable]
            public struct Isset
            {
                public bool success;

                public bool error;
            }
        }

        /// <summary>
        /// Argument record with a single string field, id 1, named applicationName.
        /// </summary>
        [System.Serializable]
        internal sealed class checkIsCompliant_args : RecordBase, IRecord
        {
            private string _applicationName;

            public checkIsCompliant_args.Isset __isset;

            public checkIsCompliant_args()
            {
            }

            public string GetApplicationName()
            {
                return _applicationName;
            }

            public void SetApplicationName(string value)
            {
                __isset.applicationName = true;
                _applicationName = value;
            }

            /// <summary>
            /// Id 1 typed String sets applicationName. Any other field is skipped, and the flag
            /// stays false.
            /// </summary>
            public void Read(IProtocol iprot)
            {
                iprot.IncrementRecursionDepth();
                try
                {
                    iprot.ReadStructBegin();
                    while (true)
                    {
                        FieldHeader field = iprot.ReadFieldBegin();
                        if (field.Type == TypeCode.Stop)
                        {
                            break;
                        }
                        short fieldId = field.ID;
                        if (fieldId == 1)
                        {
                            if (field.Type == TypeCode.String)
                            {
                                SetApplicationName(iprot.ReadString());
                            }
                            else
                            {
                                SkipHelper.Skip(iprot, field.Type);
                            }
                        }
                        else
                        {
                            SkipHelper.Skip(iprot, field.Type);
                        }
                        iprot.ReadFieldEnd();
                    }
                    iprot.ReadStructEnd();
                }
                finally
                {
                    iprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Writes applicationName only when it is set and non-null. Otherwise the struct is
            /// empty.
            /// </summary>
            public void Write(IProtocol oprot)
            {
                oprot.IncrementRecursionDepth();
                try
                {
                    StructHeader structHeader = new StructHeader(StringTable.Get(334891349));
                    oprot.WriteStructBegin(structHeader);
                    FieldHeader field;
                    field = default(FieldHeader);
                    if (GetApplicationName() != null && __isset.applicationName)
                    {
                        field.Name = StringTable.Get(334891369);
                        field.Type = TypeCode.String;
                        field.ID = 1;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetApplicationName());
                        oprot.WriteFieldEnd();
                    }
                    oprot.WriteFieldStop();
                    oprot.WriteStructEnd();
                }
                finally
                {
                    oprot.DecrementRecursionDepth();
                }
            }

            /// <summary>
            /// Produces the table prefix, then the labelled name if one is present, then ')'.
            /// </summary>
            public override string ToString()
            {
                System.Text.StringBuilder builder = new System.Text.StringBuilder(StringTable.Get(334891267));
                bool first = true;
                if (GetApplicationName() != null && __isset.applicationName)
                {
                    if (!first)
                    {
                        builder.Append(StringTable.Get(334889800));
                    }
                    first = false;
                    builder.Append(StringTable.Get(334891300));
                    builder.Append(GetApplicationName());
                }
                builder.Append(')');
                return builder.ToString();
            }

            /// <summary>
            /// This single flag separates a name that was never provided from one that is merely
            /// null. The null check in Write and ToString treats both the same way.
            /// </summary>
            [System.Serializable]
            public struct Isset
            {
                public bool applicationName;
            }
        }
    }
}
