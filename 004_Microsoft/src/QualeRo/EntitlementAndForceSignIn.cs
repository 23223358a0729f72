/*
 * Defines two serializable records, Entitlement and ForceSignIn, that each keep private field
 * values next to an Isset struct of per-field flags and move themselves to and from an IProtocol.
 * Each setter stores a value and raises its flag. Write then emits, in field-ID order, only the
 * fields whose flag is raised and, for reference types, whose value is non-null, and it closes the
 * struct with a stop marker. Read walks field headers until that stop marker, dispatching on field
 * ID and skipping any field whose ID is unknown or whose wire type does not match. ToString builds
 * a one-line summary under the same flag and null rules.
 */
namespace QualeRo
{
    /// <summary>
    /// Record of nine numbered fields, IDs 1 to 9. The ID and wire type each field uses in Write
    /// must match the case Read handles for that ID, or a round trip skips the value instead of
    /// restoring it.
    /// </summary>
    [global::System.Serializable]
    internal sealed class Entitlement : global::QualeRo.RecordBase, global::QualeRo.IRecord
    {
        /// <summary>
        /// Leaves every field at its default value and every __isset flag false, so a new record
        /// writes and prints no fields until setters are called.
        /// </summary>
        public Entitlement() {
        }
        
        /// <summary>
        /// Backing fields are private and reached through the Get/Set pairs, so each assignment
        /// made through a setter also raises the matching __isset flag.
        /// </summary>
        private bool _valid;
        private string _name;
        private global::System.Collections.Generic.Dictionary<string, string> _rights;
        /// <summary>
        /// Each key maps to its own list of strings; Read builds a separate list for every entry it
        /// reads.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> _codesByDate;
        private global::System.Collections.Generic.List<string> _publicCodes;
        private bool _isSupported;
        private string _errorMsg;
        private global::QualeRo.PoolType _pool;
        private string _expiryDate;
        
        /// <summary>
        /// Public presence flags, one per field. Setters raise them and nothing in this class
        /// lowers them, so once a field has been set it stays eligible for Write and ToString.
        /// Isset is a value type, so a new record starts with every flag false.
        /// </summary>
        public Entitlement.Isset __isset;
        
        /// <summary>
        /// Returns false both when the field was never set and when it was set to false; check
        /// __isset.valid to tell the two apart.
        /// </summary>
        public bool GetValid() {
            return _valid;
        }
        
        /// <summary>
        /// Raises the flag even when the value equals the default, so SetValid(false) still makes
        /// Write emit field 1.
        /// </summary>
        public void SetValid(bool list) {
            __isset.valid = true;
            this._valid = list;
        }
        
        public string GetName() {
            return _name;
        }
        
        /// <summary>
        /// Passing null still raises the flag, but Write and ToString leave the field out because
        /// they also require a non-null value.
        /// </summary>
        public void SetName(string list) {
            __isset.name = true;
            this._name = list;
        }
        
        /// <summary>
        /// Returns the stored dictionary itself, not a copy, so changes made through it change what
        /// Write later emits; Read fills the map through this getter.
        /// </summary>
        public global::System.Collections.Generic.Dictionary<string, string> GetRights() {
            return _rights;
        }
        
        public void SetRights(global::System.Collections.Generic.Dictionary<string, string> list) {
            __isset.rights = true;
            this._rights = list;
        }
        
        public global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> GetCodesByDate() {
            return _codesByDate;
        }
        
        public void SetCodesByDate(global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>> list) {
            __isset.codesByDate = true;
            this._codesByDate = list;
        }
        
        /// <summary>
        /// Returns the stored list itself; Read appends elements through this getter after
        /// installing a new list.
        /// </summary>
        public global::System.Collections.Generic.List<string> GetPublicCodes() {
            return _publicCodes;
        }
        
        public void SetPublicCodes(global::System.Collections.Generic.List<string> list) {
            __isset.publicCodes = true;
            this._publicCodes = list;
        }
        
        public bool GetIsSupported() {
            return _isSupported;
        }
        
        public void SetIsSupported(bool list) {
            __isset.isSupported = true;
            this._isSupported = list;
        }
        
        public string GetErrorMsg() {
            return _errorMsg;
        }
        
        public void SetErrorMsg(string list) {
            __isset.errorMsg = true;
            this._errorMsg = list;
        }
        
        public global::QualeRo.PoolType GetPool() {
            return _pool;
        }
        
        /// <summary>
        /// Raises the flag for any PoolType value, including the enum's default, so Write emits
        /// field 8 once this has been called.
        /// </summary>
        public void SetPool(global::QualeRo.PoolType list) {
            __isset.pool = true;
            this._pool = list;
        }
        
        public string GetExpiryDate() {
            return _expiryDate;
        }
        
        public void SetExpiryDate(string list) {
            __isset.expiryDate = true;
            this._expiryDate = list;
        }
        
        /// <summary>
        /// Fills this record from iprot. Fields missing from the input keep whatever values and
        /// flags they already had, since nothing is cleared first. A field that appears twice ends
        /// with the later value, and a repeated map or list field is replaced by a new collection
        /// rather than merged.
        /// </summary>
        public void Read(global::QualeRo.IProtocol iprot) {
            // Depth is raised before reading and lowered in the finally block, so it stays
            // balanced even when a read throws partway through.
            iprot.IncrementRecursionDepth();
            try
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    global::QualeRo.FieldHeader field = iprot.ReadFieldBegin();
                    // The stop marker ends the struct; Write always emits one after the last
                    // field, which is what lets this loop terminate.
                    if (field.Type == global::QualeRo.TypeCode.Stop) { 
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            // A known ID arriving with the wrong wire type is skipped rather than
                            // misread, leaving the field and its flag as they were.
                            if (field.Type == global::QualeRo.TypeCode.Bool) {
                                SetValid(iprot.ReadBool());
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == global::QualeRo.TypeCode.String) {
                                SetName(iprot.ReadString());
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        case 3:
                            if (field.Type == global::QualeRo.TypeCode.Map) {
                                {
                                    // The new dictionary is installed before any entry is read, so
                                    // a map of zero entries still marks rights as set and yields
                                    // an empty dictionary, not null.
                                    SetRights(new global::System.Collections.Generic.Dictionary<string, string>());
                                    global::QualeRo.MapHeader _map24 = iprot.ReadMapBegin();
                                    for( int _i25 = 0; _i25 < _map24.Count; ++_i25)
                                    {
                                        string _key26;
                                        string _val27;
                                        _key26 = iprot.ReadString();
                                        _val27 = iprot.ReadString();
                                        // Indexer assignment lets a repeated key keep only its
                                        // last value; entries (a, 1) then (a, 2) leave one entry,
                                        // a = 2.
                                        this.GetRights()[_key26] = _val27;
                                    }
                                    iprot.ReadMapEnd();
                                }
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        case 4:
                            if (field.Type == global::QualeRo.TypeCode.Map) {
                                {
                                    // As with rights, the empty map is installed first, so a
                                    // zero-count map still leaves codesByDate set and non-null.
                                    SetCodesByDate(new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.List<string>>());
                                    global::QualeRo.MapHeader _map28 = iprot.ReadMapBegin();
                                    for( int _i29 = 0; _i29 < _map28.Count; ++_i29)
                                    {
                                        string _key30;
                                        global::System.Collections.Generic.List<string> _val31;
                                        _key30 = iprot.ReadString();
                                        {
                                            // Each key gets a fresh list, so no two entries share
                                            // a list instance.
                                            _val31 = new global::System.Collections.Generic.List<string>();
                                            global::QualeRo.ListHeader _list32 = iprot.ReadListBegin();
                                            for( int _i33 = 0; _i33 < _list32.Count; ++_i33)
                                            {
                                                string _elem34;
                                                _elem34 = iprot.ReadString();
                                                _val31.Add(_elem34);
                                            }
                                            iprot.ReadListEnd();
                                        }
                                        // A repeated date key replaces its earlier list instead of
                                        // appending to it.
                                        this.GetCodesByDate()[_key30] = _val31;
                                    }
                                    iprot.ReadMapEnd();
                                }
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        case 5:
                            if (field.Type == global::QualeRo.TypeCode.List) {
                                {
                                    // Elements are added in wire order and duplicates are kept,
                                    // unlike repeated map keys.
                                    SetPublicCodes(new global::System.Collections.Generic.List<string>());
                                    global::QualeRo.ListHeader _list35 = iprot.ReadListBegin();
                                    for( int _i36 = 0; _i36 < _list35.Count; ++_i36)
                                    {
                                        string _elem37;
                                        _elem37 = iprot.ReadString();
                                        this.GetPublicCodes().Add(_elem37);
                                    }
                                    iprot.ReadListEnd();
                                }
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        case 6:
                            if (field.Type == global::QualeRo.TypeCode.Bool) {
                                SetIsSupported(iprot.ReadBool());
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        case 7:
                            if (field.Type == global::QualeRo.TypeCode.String) {
                                SetErrorMsg(iprot.ReadString());
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        case 8:
                            if (field.Type == global::QualeRo.TypeCode.I32) {
                                // The 32-bit integer is cast straight to PoolType with no check
                                // against the enum's named members.
                                SetPool(((global::QualeRo.PoolType)iprot.ReadI32()));
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        case 9:
                            if (field.Type == global::QualeRo.TypeCode.String) {
                                SetExpiryDate(iprot.ReadString());
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        default:
                            // Unknown IDs are skipped so that input carrying fields this class
                            // does not define still reads through to the stop marker.
                            global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            break;
                    }
                    // Called after every field, whether it was read or skipped, so the protocol
                    // sees matched begin and end calls.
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
        /// Emits fields in ID order 1 to 9. The bool and PoolType fields depend only on their
        /// flags; the string, map and list fields also need a non-null value. For example, after
        /// only SetValid(false) and SetName(null), just field 1 is written, followed by the stop
        /// marker.
        /// </summary>
        public void Write(global::QualeRo.IProtocol oprot) {
            // Depth bookkeeping mirrors Read, lowered in finally so a throwing write does not
            // leave it raised.
            oprot.IncrementRecursionDepth();
            try
            {
                global::QualeRo.StructHeader structHeader = new global::QualeRo.StructHeader("Entitlement");
                oprot.WriteStructBegin(structHeader);
                // One header object is reused for every field; each block overwrites Name, Type
                // and ID before WriteFieldBegin.
                global::QualeRo.FieldHeader field = new global::QualeRo.FieldHeader();
                if (__isset.valid) {
                    field.Name = "valid";
                    field.Type = global::QualeRo.TypeCode.Bool;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(GetValid());
                    oprot.WriteFieldEnd();
                }
                if (GetName() != null) {
                    if (__isset.name) {
                        field.Name = "name";
                        field.Type = global::QualeRo.TypeCode.String;
                        field.ID = 2;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetName());
                        oprot.WriteFieldEnd();
                    }
                }
                if (GetRights() != null) {
                    if (__isset.rights) {
                        field.Name = "rights";
                        field.Type = global::QualeRo.TypeCode.Map;
                        field.ID = 3;
                        oprot.WriteFieldBegin(field);
                        {
                            // The map header carries the dictionary's current Count, and each key
                            // is followed by its value, the key-then-value order Read expects.
                            oprot.WriteMapBegin(new global::QualeRo.MapHeader(global::QualeRo.TypeCode.String, global::QualeRo.TypeCode.String, GetRights().Count));
                            foreach (string _iter15 in GetRights().Keys)
                            {
                                oprot.WriteString(_iter15);
                                oprot.WriteString(GetRights()[_iter15]);
                            }
                            oprot.WriteMapEnd();
                        }
                        oprot.WriteFieldEnd();
                    }
                }
                if (GetCodesByDate() != null) {
                    if (__isset.codesByDate) {
                        field.Name = "codesByDate";
                        field.Type = global::QualeRo.TypeCode.Map;
                        field.ID = 4;
                        oprot.WriteFieldBegin(field);
                        {
                            // The header declares string keys and list values, matching the nested
                            // list read that Read performs for field 4.
                            oprot.WriteMapBegin(new global::QualeRo.MapHeader(global::QualeRo.TypeCode.String, global::QualeRo.TypeCode.List, GetCodesByDate().Count));
                            foreach (string _iter16 in GetCodesByDate().Keys)
                            {
                                oprot.WriteString(_iter16);
                                {
                                    // Each inner list gets its own header with its own element
                                    // count, so lists of different lengths round-trip separately.
                                    oprot.WriteListBegin(new global::QualeRo.ListHeader(global::QualeRo.TypeCode.String, GetCodesByDate()[_iter16].Count));
                                    foreach (string _iter17 in GetCodesByDate()[_iter16])
                                    {
                                        oprot.WriteString(_iter17);
                                    }
                                    oprot.WriteListEnd();
                                }
                            }
                            oprot.WriteMapEnd();
                        }
                        oprot.WriteFieldEnd();
                    }
                }
                if (GetPublicCodes() != null) {
                    if (__isset.publicCodes) {
                        field.Name = "publicCodes";
                        field.Type = global::QualeRo.TypeCode.List;
                        field.ID = 5;
                        oprot.WriteFieldBegin(field);
                        {
                            // The list header count is taken from the list before iterating it, so
                            // the number of strings written matches what Read loops over.
                            oprot.WriteListBegin(new global::QualeRo.ListHeader(global::QualeRo.TypeCode.String, GetPublicCodes().Count));
                            foreach (string _iter18 in GetPublicCodes())
                            {
                                oprot.WriteString(_iter18);
                            }
                            oprot.WriteListEnd();
                        }
                        oprot.WriteFieldEnd();
                    }
                }
                if (__isset.isSupported) {
                    field.Name = "isSupported";
                    field.Type = global::QualeRo.TypeCode.Bool;
                    field.ID = 6;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(GetIsSupported());
                    oprot.WriteFieldEnd();
                }
                if (GetErrorMsg() != null) {
                    if (__isset.errorMsg) {
                        field.Name = "errorMsg";
                        field.Type = global::QualeRo.TypeCode.String;
                        field.ID = 7;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetErrorMsg());
                        oprot.WriteFieldEnd();
                    }
                }
                if (__isset.pool) {
                    field.Name = "pool";
                    field.Type = global::QualeRo.TypeCode.I32;
                    field.ID = 8;
                    oprot.WriteFieldBegin(field);
                    // The enum is written as its underlying integer, which Read casts back to
                    // PoolType.
                    oprot.WriteI32(((int)GetPool()));
                    oprot.WriteFieldEnd();
                }
                if (GetExpiryDate() != null) {
                    if (__isset.expiryDate) {
                        field.Name = "expiryDate";
                        field.Type = global::QualeRo.TypeCode.String;
                        field.ID = 9;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetExpiryDate());
                        oprot.WriteFieldEnd();
                    }
                }
                // The stop marker is what ends the field loop in Read.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }
        
        /// <summary>
        /// Lists present fields in ID order under the same flag and null rules as Write. After
        /// SetValid(false) and SetName("a") it returns "Entitlement(valid: False, name: a)".
        /// </summary>
        public override string ToString() {
            global::System.Text.StringBuilder __sb = new global::System.Text.StringBuilder("Entitlement(");
            // __first suppresses the separator before the first field printed, whichever field
            // that turns out to be.
            bool __first = true;
            if (__isset.valid) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("valid: ");
                __sb.Append(GetValid());
            }
            if (GetName() != null && __isset.name) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("name: ");
                __sb.Append(GetName());
            }
            if (GetRights() != null && __isset.rights) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("rights: ");
                // Append(object) calls the dictionary's own ToString, which yields its type name
                // rather than its entries; codesByDate and publicCodes print the same way.
                __sb.Append(GetRights());
            }
            if (GetCodesByDate() != null && __isset.codesByDate) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("codesByDate: ");
                __sb.Append(GetCodesByDate());
            }
            if (GetPublicCodes() != null && __isset.publicCodes) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("publicCodes: ");
                __sb.Append(GetPublicCodes());
            }
            if (__isset.isSupported) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("isSupported: ");
                __sb.Append(GetIsSupported());
            }
            if (GetErrorMsg() != null && __isset.errorMsg) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("errorMsg: ");
                __sb.Append(GetErrorMsg());
            }
            if (__isset.pool) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("pool: ");
                // The enum appends as its member name, or as its number when no named member
                // matches.
                __sb.Append(GetPool());
            }
            if (GetExpiryDate() != null && __isset.expiryDate) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("expiryDate: ");
                __sb.Append(GetExpiryDate());
            }
            __sb.Append(")");
            return __sb.ToString();
        }
        
        /// <summary>
        /// One flag per field, named after it. A new field needs a flag here, a setter that raises
        /// it, and matching branches in Read, Write and ToString.
        /// </summary>
        [global::System.Serializable]
        public struct Isset {
            public bool valid;
            public bool name;
            public bool rights;
            public bool codesByDate;
            public bool publicCodes;
            public bool isSupported;
            public bool errorMsg;
            public bool pool;
            public bool expiryDate;
        }
    }
    
    /// <summary>
    /// Two-field record: a bool at ID 1 and a string at ID 2, handled with the same flag, skip and
    /// null rules as Entitlement.
    /// </summary>
    [global::System.Serializable]
    internal sealed class ForceSignIn : global::QualeRo.RecordBase, global::QualeRo.IRecord
    {
        private bool _returnCode;
        private string _errorMessage;
        
        /// <summary>
        /// Presence flags for the two fields; setters raise them and nothing here lowers them.
        /// </summary>
        public ForceSignIn.Isset __isset;
        
        /// <summary>
        /// Leaves both fields at their defaults and both flags false.
        /// </summary>
        public ForceSignIn() {
        }
        
        /// <summary>
        /// Returns false both when unset and when set to false; __isset.returnCode tells the two
        /// apart.
        /// </summary>
        public bool GetReturnCode() {
            return _returnCode;
        }
        
        /// <summary>
        /// Raises the flag even for false, so Write still emits field 1.
        /// </summary>
        public void SetReturnCode(bool list) {
            __isset.returnCode = true;
            this._returnCode = list;
        }
        
        public string GetErrorMessage() {
            return _errorMessage;
        }
        
        /// <summary>
        /// A null message still raises the flag, but Write and ToString skip the field while it is
        /// null.
        /// </summary>
        public void SetErrorMessage(string list) {
            __isset.errorMessage = true;
            this._errorMessage = list;
        }
        
        /// <summary>
        /// Same loop as Entitlement.Read: type mismatches and unknown IDs are skipped, and fields
        /// absent from the input keep their earlier values and flags.
        /// </summary>
        public void Read(global::QualeRo.IProtocol iprot) {
            // Raised before reading and lowered in finally, so the depth stays balanced even when
            // a read fails.
            iprot.IncrementRecursionDepth();
            try
            {
                iprot.ReadStructBegin();
                while (true)
                {
                    global::QualeRo.FieldHeader field = iprot.ReadFieldBegin();
                    if (field.Type == global::QualeRo.TypeCode.Stop) { 
                        break;
                    }
                    switch (field.ID)
                    {
                        case 1:
                            if (field.Type == global::QualeRo.TypeCode.Bool) {
                                SetReturnCode(iprot.ReadBool());
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        case 2:
                            if (field.Type == global::QualeRo.TypeCode.String) {
                                SetErrorMessage(iprot.ReadString());
                            } else { 
                                global::QualeRo.SkipHelper.Skip(iprot, field.Type);
                            }
                            break;
                        default:
                            global::QualeRo.SkipHelper.Skip(iprot, field.Type);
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
        /// A record with neither flag raised writes an empty struct: the struct header, the stop
        /// marker and the struct end.
        /// </summary>
        public void Write(global::QualeRo.IProtocol oprot) {
            oprot.IncrementRecursionDepth();
            try
            {
                global::QualeRo.StructHeader structHeader = new global::QualeRo.StructHeader("ForceSignIn");
                oprot.WriteStructBegin(structHeader);
                global::QualeRo.FieldHeader field = new global::QualeRo.FieldHeader();
                if (__isset.returnCode) {
                    field.Name = "returnCode";
                    field.Type = global::QualeRo.TypeCode.Bool;
                    field.ID = 1;
                    oprot.WriteFieldBegin(field);
                    oprot.WriteBool(GetReturnCode());
                    oprot.WriteFieldEnd();
                }
                // Both the non-null check and the flag must pass before field 2 is written.
                if (GetErrorMessage() != null) {
                    if (__isset.errorMessage) {
                        field.Name = "errorMessage";
                        field.Type = global::QualeRo.TypeCode.String;
                        field.ID = 2;
                        oprot.WriteFieldBegin(field);
                        oprot.WriteString(GetErrorMessage());
                        oprot.WriteFieldEnd();
                    }
                }
                // The stop marker is what lets the matching Read loop finish.
                oprot.WriteFieldStop();
                oprot.WriteStructEnd();
            }
            finally
            {
                oprot.DecrementRecursionDepth();
            }
        }
        
        /// <summary>
        /// Prints "ForceSignIn()" when nothing is set, and for example "ForceSignIn(returnCode:
        /// True, errorMessage: x)" once both fields are set.
        /// </summary>
        public override string ToString() {
            global::System.Text.StringBuilder __sb = new global::System.Text.StringBuilder("ForceSignIn(");
            bool __first = true;
            if (__isset.returnCode) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("returnCode: ");
                __sb.Append(GetReturnCode());
            }
            if (GetErrorMessage() != null && __isset.errorMessage) {
                if (!__first) {
                    __sb.Append(", ");
                }
                __first = false;
                __sb.Append("errorMessage: ");
                __sb.Append(GetErrorMessage());
            }
            __sb.Append(")");
            return __sb.ToString();
        }
        
        /// <summary>
        /// One flag per field; adding a field here needs the same matching changes in the setter,
        /// Read, Write and ToString.
        /// </summary>
        [global::System.Serializable]
        public struct Isset {
            public bool returnCode;
            public bool errorMessage;
        }
    }
}
