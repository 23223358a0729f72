/*
 * Holds the argument and result records for six named operations: getRights, getQuoteCost,
 * getPurchaseUrl, getProfileUrl, getName and getMXDepositInfo. Each `_args` record carries a
 * call's inputs, and each `_result` record carries a success value and a QualeRoError slot. Every
 * record reads itself from an IProtocol by pulling field headers until a Stop marker, choosing a
 * branch by field ID and type, and skipping anything it does not recognize. It writes itself as a
 * struct header, the fields it decides to emit, a stop marker and a struct end. Setters raise
 * per-field Isset flags that Write and ToString consult, and every Read and Write brackets its
 * work with the protocol's recursion-depth counter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QualeRo
{
  internal sealed partial class LocalService {
    [Serializable]
    internal sealed partial class getRights_result : RecordBase, IRecord {

      /// <summary>
      /// One flag per field, raised by the matching setter and by Read when it stores a value. A
      /// flag means "assigned" rather than "non-default", so it separates an explicit value from
      /// one never set.
      /// </summary>
      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      /// <summary>
      /// The Rights value returned on success. It starts null, and Read fills it by assigning a
      /// fresh Rights and then letting that instance read its own nested fields.
      /// </summary>
      private Rights _success;
      public Rights Success() {
        return this._success;
      }
      /// <summary>
      /// Raises the flag even when value is null, so a flag alone does not guarantee a non-null
      /// field; Write checks both.
      /// </summary>
      public void Success(Rights value) {
        __isset.success = true;
        this._success = value;
      }

      /// <summary>
      /// The QualeRoError carried in field 1. Read fills it the same way as the success field: a
      /// fresh instance first, then its own Read.
      /// </summary>
      private QualeRoError _error;
      public QualeRoError Error() {
        return this._error;
      }
      public void Error(QualeRoError value) {
        __isset.error = true;
        this._error = value;
      }

      /// <summary>
      /// Public mutable struct field. Callers can clear a flag directly, for example
      /// `__isset.success = false`, which makes Write omit the field while `_success` still holds
      /// its value.
      /// </summary>
      public Isset __isset;

      /// <summary>
      /// Leaves both fields null and both flags false until a setter or Read assigns them.
      /// </summary>
      public getRights_result() { }

      /// <summary>
      /// Fields may arrive in any order and any number of times; a repeated ID replaces the earlier
      /// value. If the stream has neither field, both flags stay false. If it has both, both flags
      /// end up true.
      /// </summary>
      public void Read(IProtocol iprot) {
        // Raising the depth before any nested Read means a Rights or QualeRoError read inside this
        // struct counts one level deeper. The finally block below lowers it again even if reading
        // throws.
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            // Each header gives the field's ID and wire type. A Stop type marks the end of the
            // struct and is the only exit from the loop.
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              // ID 0 is the success field. It is taken only when the wire type is Struct; any
              // other type is skipped by type, so the reader stays aligned with the stream instead
              // of misreading its bytes.
              case 0:
                if (field.Type == TypeCode.Struct) {
                  // The setter runs before the nested Read. If that Read throws partway, the
                  // success flag is already true and the field holds a partly filled Rights.
                  this.Success(new Rights());
                  this.Success().Read(iprot);
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              // ID 1 is the error field, handled with the same type check and skip fallback as ID
              // 0.
              case 1:
                if (field.Type == TypeCode.Struct) {
                  this.Error(new QualeRoError());
                  this.Error().Read(iprot);
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              // Unknown IDs are skipped according to their wire type. Extra fields from the other
              // side are therefore consumed and ignored rather than failing the read.
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            // Called after every field, whether it was stored or skipped, so each ReadFieldBegin
            // is paired with a ReadFieldEnd.
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          // Runs on every exit, including exceptions, so the depth counter returns to its value on
          // entry.
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Writes at most one field. If the success flag is set, only success is considered, and it
      /// is written only when non-null. Error is considered only when the success flag is clear.
      /// Example: both flags set gives only success. A success flag with a null value gives an
      /// empty struct, even if an error is present.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getRights_result");
          oprot.WriteStructBegin(struc);
          // One header object is reused, so each branch sets Name, Type and ID before it calls
          // WriteFieldBegin.
          FieldHeader field = new FieldHeader();
          if (this.__isset.success) {
            if (this.Success() != null) {
              field.Name = "success";
              field.Type = TypeCode.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              this.Success().Write(oprot);
              oprot.WriteFieldEnd();
            }
          } else if (this.__isset.error) {
            if (this.Error() != null) {
              field.Name = "error";
              field.Type = TypeCode.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              this.Error().Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          // The stop marker is what ends the reader's field loop on the other side, so it is
          // written even when no field was emitted.
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }
    }

    /// <summary>
    /// Input record for getRights. Its single string field uses ID 1.
    /// </summary>
    [Serializable]
    internal sealed class getRights_args : RecordBase, IRecord {
      /// <summary>
      /// Tracks whether ProductName was assigned; Write and ToString require this flag and a
      /// non-null value together.
      /// </summary>
      [Serializable]
      public struct Isset {
        public bool productName;
      }

      private string _productName;
      public string ProductName() {
        return this._productName;
      }
      /// <summary>
      /// Stores the value and raises the flag; passing null still raises the flag.
      /// </summary>
      public void ProductName(string value) {
        __isset.productName = true;
        this._productName = value;
      }

      public Isset __isset;


      public getRights_args() { }

      /// <summary>
      /// Only ID 1 with String wire type is stored. Any other ID, or ID 1 with another type, is
      /// skipped by type.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              case 1:
                if (field.Type == TypeCode.String) {
                  // A repeated ID 1 in the stream overwrites the earlier string, so the last
                  // occurrence wins.
                  this.ProductName(iprot.ReadString());
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Emits productName only when it is both flagged and non-null. Otherwise the output is an
      /// empty struct: header, stop marker, end.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getRights_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (this.ProductName() != null && __isset.productName) {
            field.Name = "productName";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(ProductName());
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Builds the text as the StringTable opening entry, then the label and value when
      /// productName is flagged and non-null, then ')'. The `first` flag decides whether a
      /// separator entry precedes a field.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895133));
        bool first = true;
        if (this.ProductName() != null && __isset.productName) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334889643));
          sb.Append(this.ProductName());
        }
        sb.Append(')');
        return sb.ToString();
      }
    }

    /// <summary>
    /// Result record for getQuoteCost. Success here is a 32-bit integer rather than a reference, so
    /// its presence rests on the flag alone.
    /// </summary>
    [Serializable]
    internal sealed class getQuoteCost_result : RecordBase, IRecord {

      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      /// <summary>
      /// Defaults to 0. Only `__isset.success` tells a returned 0 apart from a value never set.
      /// </summary>
      private int _success;
      public int Success() {
        return this._success;
      }
      public void Success(int value) {
        __isset.success = true;
        this._success = value;
      }

      /// <summary>
      /// The QualeRoError carried in field 1, read and written as a nested struct.
      /// </summary>
      private QualeRoError _error;
      public QualeRoError Error() {
        return this._error;
      }
      public void Error(QualeRoError value) {
        __isset.error = true;
        this._error = value;
      }

      public Isset __isset;

      public getQuoteCost_result() { }

      /// <summary>
      /// Same loop as the other records. ID 0 must have I32 wire type and ID 1 must have Struct;
      /// any other combination is skipped.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              case 0:
                if (field.Type == TypeCode.I32) {
                  // Reads the integer straight from the stream and raises the flag, so a wire
                  // value of 0 still counts as present.
                  this.Success(iprot.ReadI32());
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 1:
                if (field.Type == TypeCode.Struct) {
                  this.Error(new QualeRoError());
                  this.Error().Read(iprot);
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Because success is a value type, there is no null check. A flagged success is written even
      /// when it is 0, and error is written only when the success flag is clear and the error is
      /// non-null.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getQuoteCost_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (this.__isset.success) {
            field.Name = "success";
            field.Type = TypeCode.I32;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(Success());
            oprot.WriteFieldEnd();
          } else if (this.__isset.error) {
            if (this.Error() != null) {
              field.Name = "error";
              field.Type = TypeCode.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              this.Error().Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Unlike Write, this appends both parts when both are present. Example: success 5 with a
      /// flagged, non-null error gives the opening entry, success label, 5, separator, error label,
      /// the error's own text, then ')'.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895213));
        bool first = true;
        if (__isset.success) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892086));
          // Success is appended whenever its flag is set; an int needs no null check.
          sb.Append(this.Success());
        }
        if (this.Error() != null && __isset.error) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892230));
          // The null fallback uses a StringTable entry; the non-null case uses QualeRoError's own
          // ToString.
          sb.Append(this.Error() == null ? StringTable.Get(334892232) : this.Error().ToString());
        }
        sb.Append(')');
        return sb.ToString();
      }
    }

    /// <summary>
    /// Input record for getQuoteCost: a service name in field 1 and, in field 2, a map from string
    /// keys to lists of strings.
    /// </summary>
    [Serializable]
    internal sealed class getQuoteCost_args : RecordBase, IRecord {
      [Serializable]
      public struct Isset {
        public bool serviceName;
        public bool parameters;
      }

      private string _serviceName;
      public string ServiceName() {
        return this._serviceName;
      }
      public void ServiceName(string value) {
        __isset.serviceName = true;
        this._serviceName = value;
      }

      /// <summary>
      /// Reference to the caller's dictionary. The setter stores it without copying, so the
      /// caller's later changes to the dictionary or its lists show up in Write and ToString.
      /// </summary>
      private Dictionary<string, List<string>> _parameters;
      public Dictionary<string, List<string>> Parameters() {
        return this._parameters;
      }
      public void Parameters(Dictionary<string, List<string>> value) {
        __isset.parameters = true;
        this._parameters = value;
      }

      public Isset __isset;

      public getQuoteCost_args() { }

      /// <summary>
      /// ID 1 with String type fills ServiceName, and ID 2 with Map type fills Parameters. Anything
      /// else is skipped by type.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              case 1:
                if (field.Type == TypeCode.String) {
                  this.ServiceName(iprot.ReadString());
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 2:
                // The map is read as a header with an entry count. Each entry is a key string,
                // then a list header with its own count, then that many strings. Example: count 2
                // gives two key reads, each followed by a full list read.
                if (field.Type == TypeCode.Map) {
                  {
                    // A new dictionary is created on each ID 2 field, so a repeated field replaces
                    // the whole map. A count of 0 leaves Parameters empty but flagged.
                    this.Parameters(new Dictionary<string, List<string>>());
                    MapHeader _map4 = iprot.ReadMapBegin();
                    for (int _i5 = 0; _i5 < _map4.Count; ++_i5) {
                      string _key6;
                      List<string> _val7;
                      _key6 = iprot.ReadString();
                      {
                        // Each key gets its own new list, so entries never share list instances.
                        _val7 = new List<string>();
                        ListHeader _list8 = iprot.ReadListBegin();
                        for (int _i9 = 0; _i9 < _list8.Count; ++_i9) {
                          string _elem10;
                          _elem10 = iprot.ReadString();
                          _val7.Add(_elem10);
                        }
                        iprot.ReadListEnd();
                      }
                      // Indexer assignment means a repeated key overwrites the earlier list
                      // without throwing. Example: entries ("a",[x]) and ("a",[y]) give one key
                      // "a" mapped to [y], so Count is 1 although the header said 2.
                      this.Parameters()[_key6] = _val7;
                    }
                    // ReadMapEnd follows the last entry's ReadListEnd, keeping the begin/end calls
                    // nested the same way they were written.
                    iprot.ReadMapEnd();
                  }
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        } finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Writes serviceName and parameters independently. Each needs its flag and a non-null value,
      /// so zero, one or both fields may appear before the stop marker.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getQuoteCost_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (this.ServiceName() != null && __isset.serviceName) {
            field.Name = "serviceName";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(ServiceName());
            oprot.WriteFieldEnd();
          }
          if (this.Parameters() != null && __isset.parameters) {
            field.Name = "parameters";
            field.Type = TypeCode.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            {
              // The header declares String keys, List values and the dictionary's Count. The loop
              // below writes one entry per key, so the reader's count matches the entries that
              // follow.
              oprot.WriteMapBegin(new MapHeader(TypeCode.String, TypeCode.List, this.Parameters().Count));
              foreach (string _iter11 in this.Parameters().Keys) {
                oprot.WriteString(_iter11);
                {
                  // Each value list must be non-null, because its Count goes into the list header
                  // before its elements are written.
                  oprot.WriteListBegin(new ListHeader(TypeCode.String, this.Parameters()[_iter11].Count));
                  foreach (string _iter12 in this.Parameters()[_iter11]) {
                    oprot.WriteString(_iter12);
                  }
                  oprot.WriteListEnd();
                }
              }
              oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        } finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Appends serviceName and parameters when each is flagged and non-null, putting a separator
      /// entry between them when both appear.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895550));
        bool first = true;
        if (this.ServiceName() != null && __isset.serviceName) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892458));
          sb.Append(this.ServiceName());
        }
        if (this.Parameters() != null && __isset.parameters) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892102));
          // Cast to object, Append calls the dictionary's own ToString. For Dictionary that gives
          // its type name, not its keys and lists.
          sb.Append((object)this.Parameters());
        }
        sb.Append(')');
        return sb.ToString();
      }
    }

    /// <summary>
    /// Result record for getPurchaseUrl. Success is a string in field 0, and error is a
    /// QualeRoError in field 1.
    /// </summary>
    [Serializable]
    internal sealed class getPurchaseUrl_result : RecordBase, IRecord {

      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      private string _success;
      public string Success() {
        return this._success;
      }
      /// <summary>
      /// A null value still raises the flag. Write then emits nothing for success and does not fall
      /// through to error.
      /// </summary>
      public void Success(string value) {
        __isset.success = true;
        this._success = value;
      }

      private QualeRoError _error;
      public QualeRoError Error() {
        return this._error;
      }
      public void Error(QualeRoError value) {
        __isset.error = true;
        this._error = value;
      }

      public Isset __isset;

      public getPurchaseUrl_result() { }

      /// <summary>
      /// ID 0 must be String and ID 1 must be Struct. Other IDs, and known IDs with the wrong type,
      /// are consumed by SkipHelper.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              case 0:
                if (field.Type == TypeCode.String) {
                  this.Success(iprot.ReadString());
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 1:
                if (field.Type == TypeCode.Struct) {
                  this.Error(new QualeRoError());
                  this.Error().Read(iprot);
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Writes at most one field: success when flagged and non-null, otherwise error when only the
      /// error path is flagged and the error is non-null.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getPurchaseUrl_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (this.__isset.success) {
            if (this.Success() != null) {
              field.Name = "success";
              field.Type = TypeCode.String;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(Success());
              oprot.WriteFieldEnd();
            }
          } else if (this.__isset.error) {
            if (this.Error() != null) {
              field.Name = "error";
              field.Type = TypeCode.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              this.Error().Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Each part needs its flag and a non-null value. When both qualify, success comes first and
      /// the separator goes between them.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895493));
        bool first = true;
        if (this.Success() != null && __isset.success) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892086));
          sb.Append(this.Success());
        }
        if (this.Error() != null && __isset.error) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892230));
          sb.Append(this.Error() == null ? StringTable.Get(334892232) : this.Error().ToString());
        }
        sb.Append(')');
        return sb.ToString();
      }
    }

    /// <summary>
    /// Input record for getPurchaseUrl. Its single field, ID 1, is a string; Rights() here returns
    /// a string, not the Rights type used in getRights_result.
    /// </summary>
    [Serializable]
    internal sealed class getPurchaseUrl_args : RecordBase, IRecord {
      [Serializable]
      public struct Isset {
        public bool rights;
      }

      private string _rights;
      public string Rights() {
        return this._rights;
      }
      /// <summary>
      /// Stores the string and raises the flag; Write skips the field if the stored value is null.
      /// </summary>
      public void Rights(string value) {
        __isset.rights = true;
        this._rights = value;
      }

      public Isset __isset;


      public getPurchaseUrl_args() { }

      /// <summary>
      /// Only ID 1 with String wire type is kept. Every other field is skipped until the Stop
      /// marker.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              case 1:
                if (field.Type == TypeCode.String) {
                  this.Rights(iprot.ReadString());
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Emits rights only when flagged and non-null; otherwise the struct holds only the stop
      /// marker.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getPurchaseUrl_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (this.Rights() != null && __isset.rights) {
            field.Name = "rights";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(Rights());
            oprot.WriteFieldEnd();
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Opening entry, then the label and value when rights is present, then ')'.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895562));
        bool first = true;
        if (this.Rights() != null && __isset.rights) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334889844));
          sb.Append(this.Rights());
        }
        sb.Append(')');
        return sb.ToString();
      }
    }

    /// <summary>
    /// Result record for getProfileUrl, with the same string-success and QualeRoError layout as
    /// getPurchaseUrl_result.
    /// </summary>
    [Serializable]
    internal sealed class getProfileUrl_result : RecordBase, IRecord {

      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      /// <summary>
      /// Holds the returned string. Null here together with a raised flag makes Write emit no field
      /// at all.
      /// </summary>
      private string _success;
      public string Success() {
        return this._success;
      }
      public void Success(string value) {
        __isset.success = true;
        this._success = value;
      }

      private QualeRoError _error;
      public QualeRoError Error() {
        return this._error;
      }
      public void Error(QualeRoError value) {
        __isset.error = true;
        this._error = value;
      }

      public Isset __isset;

      public getProfileUrl_result() { }

      /// <summary>
      /// Field 0 must be String and field 1 must be Struct. Any other field, including a known ID
      /// with another type, is skipped.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              case 0:
                if (field.Type == TypeCode.String) {
                  this.Success(iprot.ReadString());
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 1:
                if (field.Type == TypeCode.Struct) {
                  this.Error(new QualeRoError());
                  this.Error().Read(iprot);
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Success takes precedence. When its flag is set, error is not considered, even if the
      /// success value is null.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getProfileUrl_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (this.__isset.success) {
            if (this.Success() != null) {
              field.Name = "success";
              field.Type = TypeCode.String;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(Success());
              oprot.WriteFieldEnd();
            }
          } else if (this.__isset.error) {
            if (this.Error() != null) {
              field.Name = "error";
              field.Type = TypeCode.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              this.Error().Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Appends each part that is flagged and non-null, with a separator only before the second
      /// part.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895376));
        bool first = true;
        if (this.Success() != null && __isset.success) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892086));
          sb.Append(this.Success());
        }
        if (this.Error() != null && __isset.error) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892230));
          sb.Append(this.Error() == null ? StringTable.Get(334892232) : this.Error().ToString());
        }
        sb.Append(')');
        return sb.ToString();
      }
    }

    /// <summary>
    /// Input record for getProfileUrl with no fields. It exists so the call still has a struct to
    /// read and write.
    /// </summary>
    [Serializable]
    internal sealed class getProfileUrl_args : RecordBase, IRecord {

      public getProfileUrl_args() { }

      /// <summary>
      /// With no known IDs, every incoming field is skipped by type until Stop, so a sender's extra
      /// fields are consumed harmlessly.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              // The only branch is default. Every field header therefore goes through SkipHelper
              // before its ReadFieldEnd.
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Output is just the struct header, the stop marker and the end, with no FieldHeader needed.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getProfileUrl_args");
          oprot.WriteStructBegin(struc);
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Only the opening entry and ')', since there are no fields to list.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895463));
        sb.Append(')');
        return sb.ToString();
      }
    }

    /// <summary>
    /// Result record for getName: a string success in field 0 and a QualeRoError in field 1,
    /// handled like the other string results.
    /// </summary>
    [Serializable]
    internal sealed class getName_result : RecordBase, IRecord {

      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      private string _success;
      public string Success() {
        return this._success;
      }
      /// <summary>
      /// Raises the flag even for null; Write then writes nothing for success and skips the error
      /// branch.
      /// </summary>
      public void Success(string value) {
        __isset.success = true;
        this._success = value;
      }

      private QualeRoError _error;
      public QualeRoError Error() {
        return this._error;
      }
      public void Error(QualeRoError value) {
        __isset.error = true;
        this._error = value;
      }

      public Isset __isset;

      public getName_result() { }

      /// <summary>
      /// Loops until Stop. ID 0 needs String type and ID 1 needs Struct; mismatches and unknown IDs
      /// are skipped so the stream stays aligned.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              case 0:
                if (field.Type == TypeCode.String) {
                  this.Success(iprot.ReadString());
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 1:
                if (field.Type == TypeCode.Struct) {
                  this.Error(new QualeRoError());
                  this.Error().Read(iprot);
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Emits the success field if its flag is set and its value is non-null. Only when the
      /// success flag is clear does it look at the error.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getName_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (this.__isset.success) {
            if (this.Success() != null) {
              field.Name = "success";
              field.Type = TypeCode.String;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(Success());
              oprot.WriteFieldEnd();
            }
          } else if (this.__isset.error) {
            if (this.Error() != null) {
              field.Name = "error";
              field.Type = TypeCode.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              this.Error().Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Same layout as the other string results: opening entry, optional success, separator,
      /// optional error, then ')'.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895796));
        bool first = true;
        if (this.Success() != null && __isset.success) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892086));
          sb.Append(this.Success());
        }
        if (this.Error() != null && __isset.error) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892230));
          sb.Append(this.Error() == null ? StringTable.Get(334892232) : this.Error().ToString());
        }
        sb.Append(')');
        return sb.ToString();
      }
    }

    /// <summary>
    /// Input record for getName with no fields; reading skips everything up to Stop, and writing
    /// emits an empty struct.
    /// </summary>
    [Serializable]
    internal sealed class getName_args : RecordBase, IRecord {

      public getName_args() { }

      /// <summary>
      /// The depth counter still goes up and down around this read, even though no nested struct is
      /// ever read here.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Writes the name header, then the stop marker and struct end, with nothing in between.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getName_args");
          oprot.WriteStructBegin(struc);
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Opening entry followed directly by ')'.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895759));
        sb.Append(')');
        return sb.ToString();
      }
    }

    /// <summary>
    /// Result record for getMXDepositInfo. Success is a nested MXDepositInfo struct, so both fields
    /// are read and written through the nested types' own Read and Write.
    /// </summary>
    [Serializable]
    internal sealed class getMXDepositInfo_result : RecordBase, IRecord {

      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      /// <summary>
      /// Starts null. Read assigns a new MXDepositInfo before calling its Read, so a failure
      /// partway leaves a flagged, partly filled value.
      /// </summary>
      private MXDepositInfo _success;
      public MXDepositInfo Success() {
        return this._success;
      }
      public void Success(MXDepositInfo value) {
        __isset.success = true;
        this._success = value;
      }

      private QualeRoError _error;
      public QualeRoError Error() {
        return this._error;
      }
      public void Error(QualeRoError value) {
        __isset.error = true;
        this._error = value;
      }

      public Isset __isset;

      public getMXDepositInfo_result() { }

      /// <summary>
      /// ID 0 and ID 1 both require Struct wire type. A field of another type is skipped rather
      /// than read into the nested struct.
      /// </summary>
      public void Read(IProtocol iprot) {
        iprot.IncrementRecursionDepth();
        try {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true) {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) {
              break;
            }
            switch (field.ID) {
              case 0:
                if (field.Type == TypeCode.Struct) {
                  // The nested Read runs at one more level of recursion depth because this method
                  // raised the counter first.
                  this.Success(new MXDepositInfo());
                  this.Success().Read(iprot);
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 1:
                if (field.Type == TypeCode.Struct) {
                  this.Error(new QualeRoError());
                  this.Error().Read(iprot);
                } else {
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              default:
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
          }
          iprot.ReadStructEnd();
        }
        finally {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// The success branch has priority. A flagged but null MXDepositInfo results in an empty
      /// struct, and the error is then not written.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try {
          StructHeader struc = new StructHeader("getMXDepositInfo_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (this.__isset.success) {
            if (this.Success() != null) {
              field.Name = "success";
              field.Type = TypeCode.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              // Delegates to MXDepositInfo.Write, which writes its own struct header and stop
              // marker inside this field.
              this.Success().Write(oprot);
              oprot.WriteFieldEnd();
            }
          } else if (this.__isset.error) {
            if (this.Error() != null) {
              field.Name = "error";
              field.Type = TypeCode.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              this.Error().Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Success and error are printed through their own ToString. The null fallback entry only
      /// applies if the guard above it lets a null through.
      /// </summary>
      public override string ToString() {
        StringBuilder sb = new StringBuilder(StringTable.Get(334895825));
        bool first = true;
        if (this.Success() != null && __isset.success) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892086));
          // The guard on the previous condition already requires a non-null Success, so here the
          // ternary picks the nested ToString branch.
          sb.Append(this.Success() == null ? StringTable.Get(334892232) : this.Success().ToString());
        }
        if (this.Error() != null && __isset.error) {
          if (!first) {
            sb.Append(StringTable.Get(334889800));
          }
          first = false;
          sb.Append(StringTable.Get(334892230));
          sb.Append(this.Error() == null ? StringTable.Get(334892232) : this.Error().ToString());
        }
        sb.Append(')');
        return sb.ToString();
      }
    }
  }
}
