/*
 * Carries a validity flag, an identifier and two strings about missing rights, and reads and
 * writes them through an IProtocol as numbered fields 1 to 4. Setters mark each field in __isset,
 * and Write and ToString emit only marked fields, in id order. Strings that are null are skipped
 * even when marked. Read goes through the setters, so a record read from a stream has flags for
 * exactly the fields present in it.
 */
using System;
using System.Linq;
using System.Text;

namespace QualeRo
{
  [Serializable]
  internal sealed class Ticket : RecordBase, IRecord
  {
    private bool _valid;
    private string _identifier;
    private string _missingRights;
    private string _missingRightsMessage;

    /// <summary>
    /// Public and separate from the values: clearing a flag here hides a field from Write and
    /// ToString without touching its value, and nothing in this class ever clears one.
    /// </summary>
    public Isset __isset;

    public Ticket() {
    }

    public bool GetValid() {
      return _valid;
    }

    public void SetValid(bool value) {
      __isset.valid = true;
      _valid = value;
    }

    public string GetIdentifier() {
      return _identifier;
    }

    public void SetIdentifier(string value) {
      __isset.identifier = true;
      _identifier = value;
    }

    public string GetMissingRights() {
      return _missingRights;
    }

    public void SetMissingRights(string value) {
      __isset.missingRights = true;
      _missingRights = value;
    }

    public string GetMissingRightsMessage() {
      return _missingRightsMessage;
    }

    public void SetMissingRightsMessage(string value) {
      __isset.missingRightsMessage = true;
      _missingRightsMessage = value;
    }

    public void Read(IProtocol protocol) {
      protocol.IncrementRecursionDepth();
      try {
        protocol.ReadStructBegin();
        // Loops until a Stop header. Each id is accepted only with its expected type (1 Bool, 2 to
        // 4 String); otherwise the value is skipped by its type, which keeps the stream aligned
        // for the next header. A field that appears twice ends up with the later value.
        while (true) {
          FieldHeader field = protocol.ReadFieldBegin();
          if (field.Type == TypeCode.Stop) {
            break;
          }

          switch (field.ID) {
            case 1:
              if (field.Type == TypeCode.Bool) {
                SetValid(protocol.ReadBool());
              }
              else {
                SkipHelper.Skip(protocol, field.Type);
              }
              break;
            case 2:
              if (field.Type == TypeCode.String) {
                SetIdentifier(protocol.ReadString());
              }
              else {
                SkipHelper.Skip(protocol, field.Type);
              }
              break;
            case 3:
              if (field.Type == TypeCode.String) {
                SetMissingRights(protocol.ReadString());
              }
              else {
                SkipHelper.Skip(protocol, field.Type);
              }
              break;
            case 4:
              if (field.Type == TypeCode.String) {
                SetMissingRightsMessage(protocol.ReadString());
              }
              else {
                SkipHelper.Skip(protocol, field.Type);
              }
              break;
            default:
              SkipHelper.Skip(protocol, field.Type);
              break;
          }
          protocol.ReadFieldEnd();
        }
        protocol.ReadStructEnd();
      }
      finally {
        protocol.DecrementRecursionDepth();
      }
    }

    public void Write(IProtocol protocol) {
      protocol.IncrementRecursionDepth();
      try {
        protocol.WriteStructBegin(new StructHeader(StringTable.Get(334900741)));
        // One header value is reused for every field, and its name, type and id are all reset
        // before each WriteFieldBegin, so no stale id carries into the next field.
        FieldHeader field = default(FieldHeader);
        // The bool is written whenever its flag is set, including when it is false, so a ticket
        // marked invalid still carries field 1.
        if (__isset.valid) {
          field.Name = StringTable.Get(334890032);
          field.Type = TypeCode.Bool;
          field.ID = 1;
          protocol.WriteFieldBegin(field);
          protocol.WriteBool(GetValid());
          protocol.WriteFieldEnd();
        }
        if (GetIdentifier() != null && __isset.identifier) {
          field.Name = StringTable.Get(334900758);
          field.Type = TypeCode.String;
          field.ID = 2;
          protocol.WriteFieldBegin(field);
          protocol.WriteString(GetIdentifier());
          protocol.WriteFieldEnd();
        }
        if (GetMissingRights() != null && __isset.missingRights) {
          field.Name = StringTable.Get(334900775);
          field.Type = TypeCode.String;
          field.ID = 3;
          protocol.WriteFieldBegin(field);
          protocol.WriteString(GetMissingRights());
          protocol.WriteFieldEnd();
        }
        if (GetMissingRightsMessage() != null && __isset.missingRightsMessage) {
          field.Name = StringTable.Get(334900787);
          field.Type = TypeCode.String;
          field.ID = 4;
          protocol.WriteFieldBegin(field);
          protocol.WriteString(GetMissingRightsMessage());
          protocol.WriteFieldEnd();
        }
        protocol.WriteFieldStop();
        protocol.WriteStructEnd();
      }
      finally {
        protocol.DecrementRecursionDepth();
      }
    }

    public override string ToString() {
      StringBuilder result = new StringBuilder(StringTable.Get(334900950));
      // Tracks whether anything has been appended yet. For example, a ticket with only the
      // identifier and missing rights set gets the prefix, the identifier part, one separator, the
      // rights part and then ')'.
      bool first = true;
      if (__isset.valid) {
        first = false;
        result.Append(StringTable.Get(334889809));
        result.Append(GetValid());
      }
      if (GetIdentifier() != null && __isset.identifier) {
        if (!first) {
          result.Append(StringTable.Get(334889800));
        }
        first = false;
        result.Append(StringTable.Get(334900952));
        result.Append(GetIdentifier());
      }
      if (GetMissingRights() != null && __isset.missingRights) {
        if (!first) {
          result.Append(StringTable.Get(334889800));
        }
        first = false;
        result.Append(StringTable.Get(334900983));
        result.Append(GetMissingRights());
      }
      if (GetMissingRightsMessage() != null && __isset.missingRightsMessage) {
        if (!first) {
          result.Append(StringTable.Get(334889800));
        }
        first = false;
        result.Append(StringTable.Get(334900865));
        result.Append(GetMissingRightsMessage());
      }
      result.Append(')');
      return result.ToString();
    }

	/// <summary>
	/// Serializable so the flags travel with the record. The flags all default to false, so a new
	/// Ticket writes only the stop marker.
	/// </summary>
	[Serializable]
    public struct Isset {
      public bool valid;
      public bool identifier;
      public bool missingRights;
      public bool missingRightsMessage;
    }
  }
}
