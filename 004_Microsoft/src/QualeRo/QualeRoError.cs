/*
 * Carries one reason string and four extra strings as an error record that can be read from and
 * written to an IProtocol stream and rendered as text. Each setter raises a flag in isSet. Write
 * and ToString include a field only when its flag is raised and its value is non-null, so
 * unassigned or null fields are left out. Read routes IDs 1 to 5 to those setters in order and
 * skips anything else, so the field-to-ID mapping must be kept the same in Read and Write.
 */
using System;
using System.Text;

namespace QualeRo {
  [Serializable]
  internal sealed class QualeRoError : ExceptionBase, RecordBase, IRecord {
    public QualeRoError() {
    }

    /// <summary>
    /// Exposed as Reason, but written under the name invariantReason with ID 1.
    /// </summary>
    private string _invariantReason;

    public string Reason() {
      return this._invariantReason;
    }

    /// <summary>
    /// Raises the flag even for null; Write still omits the field, because it also checks the
    /// value.
    /// </summary>
    public void Reason(string value) {
      this.isSet.invariantReason = true;
      this._invariantReason = value;
    }

    private string _extraInfo1;

    public string ExtraInfo1() {
      return this._extraInfo1;
    }

    public void ExtraInfo1(string value) {
      this.isSet.extraInfo1 = true;
      this._extraInfo1 = value;
    }

    private string _extraInfo2;

    public string ExtraInfo2() {
      return this._extraInfo2;
    }

    public void ExtraInfo2(string value) {
      this.isSet.extraInfo2 = true;
      this._extraInfo2 = value;
    }

    private string _extraInfo3;

    public string ExtraInfo3() {
      return this._extraInfo3;
    }

    public void ExtraInfo3(string value) {
      this.isSet.extraInfo3 = true;
      this._extraInfo3 = value;
    }

    private string _extraInfo4;

    public string ExtraInfo4() {
      return this._extraInfo4;
    }

    public void ExtraInfo4(string value) {
      this.isSet.extraInfo4 = true;
      this._extraInfo4 = value;
    }

    [Serializable]
    public struct Isset {
      public bool invariantReason;
      public bool extraInfo1;
      public bool extraInfo2;
      public bool extraInfo3;
      public bool extraInfo4;
    }

    /// <summary>
    /// Holds one flag per field, raised only by the setters. Nothing in this class clears a flag,
    /// so once set, a field stays marked for the life of the object.
    /// </summary>
    public Isset isSet;

    /// <summary>
    /// IDs 1 to 5 map to Reason and ExtraInfo1 through ExtraInfo4, and each accepts only a String
    /// header. A wrong type or an unknown ID is skipped and leaves that field's flag unchanged. A
    /// header of type zero ends the loop. If an ID appears twice in the input, each occurrence is
    /// read, so the last value wins.
    /// </summary>
    public void Read(IProtocol iprot) {
      iprot.IncrementRecursionDepth();
      try {
        iprot.ReadStructBegin();
        while (true) {
          FieldHeader field = iprot.ReadFieldBegin();
          if ((byte) field.Type == 0) {
            break;
          }
          switch (field.ID) {
          case 1:
            if (field.Type==TypeCode.String) {
              this.Reason(iprot.ReadString());
            } else {
              SkipHelper.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type==TypeCode.String) {
              this.ExtraInfo1(iprot.ReadString());
            } else {
              SkipHelper.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type==TypeCode.String) {
              this.ExtraInfo2(iprot.ReadString());
            } else {
              SkipHelper.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type==TypeCode.String) {
              this.ExtraInfo3(iprot.ReadString());
            } else {
              SkipHelper.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type==TypeCode.String) {
              this.ExtraInfo4(iprot.ReadString());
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
        // Runs in finally so the depth counter is restored even if a read throws partway through
        // the record.
        iprot.DecrementRecursionDepth();
      }
    }

    /// <summary>
    /// Fields go out in ID order from 1 to 5. For example, after Reason("x") and ExtraInfo3("y"),
    /// only IDs 1 and 4 are written, followed by the stop marker.
    /// </summary>
    public void Write(IProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try {
        StructHeader struc = new StructHeader("QualeRoError");
        oprot.WriteStructBegin(struc);
        // One header value is reused for every field; Name, Type and ID are all overwritten before
        // each WriteFieldBegin, so nothing carries over between fields.
        FieldHeader field = default(FieldHeader);
        if (this.Reason() != null && isSet.invariantReason) {
          field.Name = "invariantReason";
          field.Type = TypeCode.String;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(this.Reason());
          oprot.WriteFieldEnd();
        }
        if (this.ExtraInfo1() != null && isSet.extraInfo1) {
          field.Name = "extraInfo1";
          field.Type = TypeCode.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(this.ExtraInfo1());
          oprot.WriteFieldEnd();
        }
        if (this.ExtraInfo2() != null && isSet.extraInfo2) {
          field.Name = "extraInfo2";
          field.Type = TypeCode.String;
          field.ID = 3;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(this.ExtraInfo2());
          oprot.WriteFieldEnd();
        }
        if (this.ExtraInfo3() != null && isSet.extraInfo3) {
          field.Name = "extraInfo3";
          field.Type = TypeCode.String;
          field.ID = 4;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(this.ExtraInfo3());
          oprot.WriteFieldEnd();
        }
        if (this.ExtraInfo4() != null && isSet.extraInfo4) {
          field.Name = "extraInfo4";
          field.Type = TypeCode.String;
          field.ID = 5;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(this.ExtraInfo4());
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
    /// Labels use the accessor names, so field 1 prints as InvariantReason rather than under its
    /// wire name. For example, Reason("x") and ExtraInfo2("z") give "QualeRoError(InvariantReason:
    /// x, ExtraInfo2: z)". __first suppresses the separator before the first printed field.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("QualeRoError(");
      bool __first = true;
      if (Reason() != null && isSet.invariantReason) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InvariantReason: ");
        __sb.Append(Reason());
      }
      if (ExtraInfo1() != null && isSet.extraInfo1) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraInfo1: ");
        __sb.Append(ExtraInfo1());
      }
      if (ExtraInfo2() != null && isSet.extraInfo2) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraInfo2: ");
        __sb.Append(ExtraInfo2());
      }
      if (ExtraInfo3() != null && isSet.extraInfo3) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraInfo3: ");
        __sb.Append(ExtraInfo3());
      }
      if (ExtraInfo4() != null && isSet.extraInfo4) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExtraInfo4: ");
        __sb.Append(ExtraInfo4());
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }

}
