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

    public Isset __isset;

    [Serializable]
    public struct Isset {
      public bool returnCode;
      public bool errorMessage;
    }

    public void __n5fe08e86838aedd74caa7ef0(IProtocol iprot) {
      iprot.jx();
      try {
        iprot.__nd958c21553522e2692fa1a5f();
        while (true) {
          FieldHeader field = iprot.__n34649c4298847c72d682052c();
          if ((byte) field.fn() == 0) {
            break;
          }
          switch (field.fo()) {
          case 1:
            if (field.fn()==TypeCode.Bool) {
              this.ReturnCode(iprot.__n5a9bcbebe4fe59b52a6219b4());
            } else {
              SkipHelper.jz(iprot, field.fn());
            }
            break;
          case 2:
            if (field.fn()==TypeCode.String) {
              this.ErrorMessage(iprot.__nc637a8cce02d27647e498dcc());
            } else {
              SkipHelper.jz(iprot, field.fn());
            }
            break;
          default:
            SkipHelper.jz(iprot, field.fn());
            break;
          }
          iprot.__n0e0a1d51d4e6ce0440d1b722();
        }
        iprot.__n5a222ac843060f4bdbd9f819();
      }
      finally {
        iprot.jy();
      }
    }

    public void Write(IProtocol oprot) {
      oprot.jx();
      try {
        StructHeader struc = new StructHeader("LicenseMigration");
        oprot.__n2d03dd4bf377f98b6b132079(struc);
        FieldHeader field = default(FieldHeader);
        if (__isset.returnCode) {
          field.fm("returnCode");
          field.fm(TypeCode.Bool);
          field.fm((short)1);
          oprot.__n2d03dd4bf377f98b6b132079(field);
          oprot.__nff338a2545d80675dc0f0308(this.ReturnCode());
          oprot.__n048a25c02e01baf0c2ca5ecf();
        }
        if (this.ErrorMessage() != null && __isset.errorMessage) {
          field.fm("errorMessage");
          field.fm(TypeCode.String);
          field.fm((short)2);
          oprot.__n2d03dd4bf377f98b6b132079(field);
          oprot.__n2d03dd4bf377f98b6b132079(this.ErrorMessage());
          oprot.__n048a25c02e01baf0c2ca5ecf();
        }
        oprot.__n5da664427ae35d4614e7f81c();
        oprot.__ne75bafe81b99a9931a623258();
      }
      finally {
        oprot.jy();
      }
    }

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
