/*
 * Holds a yes/no permission with an optional refusal reason and moves it through an IProtocol
 * stream as a record of numbered fields. Each setter also raises a flag in __isset, and Write and
 * ToString emit only flagged fields. A field that was never set is therefore left out rather than
 * written as a default. Read feeds values back through the same setters, so a round trip keeps the
 * flags as well as the values.
 */
using System;
using System.Linq;
using System.Text;

namespace QualeRo
{
  [Serializable]
  internal sealed class RunPermission : RecordBase, IRecord
  {
    private bool _isAllowed;
    private string _refusalReason;

    public Isset __isset;

    public RunPermission() {
    }

    public bool GetAllowed() {
      return _isAllowed;
    }

    public void SetAllowed(bool value) {
      __isset.isAllowed = true;
      _isAllowed = value;
    }

    public string GetRefusalReason() {
      return _refusalReason;
    }

    public void SetRefusalReason(string value) {
      __isset.refusalReason = true;
      _refusalReason = value;
    }

    /// <summary>
    /// Reads field headers until a Stop header arrives. Id 1 is accepted only as Bool and id 2 only
    /// as String; any other id or a mismatched type is skipped by type, so unknown fields don't
    /// stop the read. The depth counter is restored in the finally even when a read throws.
    /// </summary>
    public void Read(IProtocol protocol) {
      protocol.IncrementRecursionDepth();
      try {
        protocol.ReadStructBegin();
        while (true) {
          FieldHeader field = protocol.ReadFieldBegin();
          if (field.Type == TypeCode.Stop) {
            break;
          }

          switch (field.ID) {
            case 1:
              if (field.Type == TypeCode.Bool) {
                SetAllowed(protocol.ReadBool());
              }
              else {
                SkipHelper.Skip(protocol, field.Type);
              }
              break;
            case 2:
              if (field.Type == TypeCode.String) {
                SetRefusalReason(protocol.ReadString());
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
        protocol.WriteStructBegin(new StructHeader(StringTable.Get(334901049)));
        FieldHeader field = default(FieldHeader);
        if (__isset.isAllowed) {
          field.Name = StringTable.Get(334901205);
          field.Type = TypeCode.Bool;
          field.ID = 1;
          protocol.WriteFieldBegin(field);
          protocol.WriteBool(GetAllowed());
          protocol.WriteFieldEnd();
        }
        // A reason set to null still raises its flag but is not written, so after a round trip the
        // reader sees that field as never set.
        if (GetRefusalReason() != null && __isset.refusalReason) {
          field.Name = StringTable.Get(334901221);
          field.Type = TypeCode.String;
          field.ID = 2;
          protocol.WriteFieldBegin(field);
          protocol.WriteString(GetRefusalReason());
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
      StringBuilder result = new StringBuilder(StringTable.Get(334901233));
      bool first = true;
      if (__isset.isAllowed) {
        first = false;
        result.Append(StringTable.Get(334901130));
        result.Append(GetAllowed());
      }
      // The separator is added only after an earlier field has been appended, so a record with
      // just a reason gets no leading separator.
      if (GetRefusalReason() != null && __isset.refusalReason) {
        if (!first) {
          result.Append(StringTable.Get(334889800));
        }
        first = false;
        result.Append(StringTable.Get(334901144));
        result.Append(GetRefusalReason());
      }
      result.Append(')');
      return result.ToString();
    }

    [Serializable]
    public struct Isset {
      public bool isAllowed;
      public bool refusalReason;
    }

  }
}
