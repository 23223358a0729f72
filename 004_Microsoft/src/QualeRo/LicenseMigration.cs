/*
 * Holds a boolean result and an optional text message, and reads, writes and prints them as a
 * record over an IProtocol stream. Each setter also raises a matching flag in __isset. Write and
 * ToString emit a field only when its flag is raised, so a field that was never assigned stays
 * absent both on the wire and in the text. Read fills the fields through the same setters, so
 * after a Read the flags show which known fields arrived with the expected type.
 */
using System;
using System.Text;

namespace QualeRo {
  [Serializable]
  internal sealed class LicenseMigration : RecordBase, IRecord {
    public LicenseMigration() {
    }

    public bool ReturnCode() {
      return this._returnCode;
    }

    public void ReturnCode(bool value) {
      this.__isset.returnCode = true;
      this._returnCode = value;
    }

    public string ErrorMessage() {
      return this._errorMessage;
    }

    public void ErrorMessage(string value) {
      this.__isset.errorMessage = true;
      this._errorMessage = value;
    }

    private bool _returnCode;
    private string _errorMessage;

    /// <summary>
    /// Tracks which fields were assigned through a setter, because the backing fields alone cannot
    /// tell "never set" apart from a default such as false or null.
    /// </summary>
    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool returnCode;
      public bool errorMessage;
    }

    /// <summary>
    /// Reads field headers until a header of type zero ends the record. Field 1 must be Bool and
    /// field 2 must be String; any other ID, or a known ID with the wrong type, is skipped rather
    /// than rejected, so input with extra fields still reads. The depth counter is decremented in
    /// finally, so a throw mid-record leaves it balanced.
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
            if (field.Type==TypeCode.Bool) {
              this.ReturnCode(iprot.ReadBool());
            } else {
              SkipHelper.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type==TypeCode.String) {
              this.ErrorMessage(iprot.ReadString());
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
    /// Field 1 is written whenever its flag is set, even when the value is false. Field 2 also
    /// needs a non-null value, so ErrorMessage(null) raises the flag but writes nothing.
    /// WriteFieldStop marks the end of the fields.
    /// </summary>
    public void Write(IProtocol oprot) {
      oprot.IncrementRecursionDepth();
      try {
        StructHeader struc = new StructHeader("LicenseMigration");
        oprot.WriteStructBegin(struc);
        FieldHeader field = default(FieldHeader);
        if (__isset.returnCode) {
          field.Name = "returnCode";
          field.Type = TypeCode.Bool;
          field.ID = 1;
          oprot.WriteFieldBegin(field);
          oprot.WriteBool(this.ReturnCode());
          oprot.WriteFieldEnd();
        }
        if (this.ErrorMessage() != null && __isset.errorMessage) {
          field.Name = "errorMessage";
          field.Type = TypeCode.String;
          field.ID = 2;
          oprot.WriteFieldBegin(field);
          oprot.WriteString(this.ErrorMessage());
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
    /// With only ReturnCode(true) set, the result is "LicenseMigration(ReturnCode: True)"; with
    /// nothing set, it is "LicenseMigration()".
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("LicenseMigration(");
      bool __first = true;
      if (__isset.returnCode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReturnCode: ");
        __sb.Append(ReturnCode());
      }
      if (ErrorMessage() != null && __isset.errorMessage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ErrorMessage: ");
        __sb.Append(ErrorMessage());
      }
      __sb.Append(")");
      return __sb.ToString();
    }
  }
}
