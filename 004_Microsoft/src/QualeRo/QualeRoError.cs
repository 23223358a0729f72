using System;
using System.Text;

namespace QualeRo {
  [Serializable]
  internal sealed class QualeRoError : ExceptionBase, RecordBase, IRecord {
    public QualeRoError() {
    }

    private string _invariantReason;

    public string Reason() {
      return this._invariantReason;
    }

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

    public Isset isSet;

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
            if (field.fn()==TypeCode.String) {
              this.Reason(iprot.__nc637a8cce02d27647e498dcc());
            } else {
              SkipHelper.jz(iprot, field.fn());
            }
            break;
          case 2:
            if (field.fn()==TypeCode.String) {
              this.ExtraInfo1(iprot.__nc637a8cce02d27647e498dcc());
            } else {
              SkipHelper.jz(iprot, field.fn());
            }
            break;
          case 3:
            if (field.fn()==TypeCode.String) {
              this.ExtraInfo2(iprot.__nc637a8cce02d27647e498dcc());
            } else {
              SkipHelper.jz(iprot, field.fn());
            }
            break;
          case 4:
            if (field.fn()==TypeCode.String) {
              this.ExtraInfo3(iprot.__nc637a8cce02d27647e498dcc());
            } else {
              SkipHelper.jz(iprot, field.fn());
            }
            break;
          case 5:
            if (field.fn()==TypeCode.String) {
              this.ExtraInfo4(iprot.__nc637a8cce02d27647e498dcc());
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
        StructHeader struc = new StructHeader("QualeRoError");
        oprot.__n2d03dd4bf377f98b6b132079(struc);
        FieldHeader field = default(FieldHeader);
        if (this.Reason() != null && isSet.invariantReason) {
          field.fm("invariantReason");
          field.fm(TypeCode.String);
          field.fm((short)1);
          oprot.__n2d03dd4bf377f98b6b132079(field);
          oprot.__n2d03dd4bf377f98b6b132079(this.Reason());
          oprot.__n048a25c02e01baf0c2ca5ecf();
        }
        if (this.ExtraInfo1() != null && isSet.extraInfo1) {
          field.fm("extraInfo1");
          field.fm(TypeCode.String);
          field.fm((short)2);
          oprot.__n2d03dd4bf377f98b6b132079(field);
          oprot.__n2d03dd4bf377f98b6b132079(this.ExtraInfo1());
          oprot.__n048a25c02e01baf0c2ca5ecf();
        }
        if (this.ExtraInfo2() != null && isSet.extraInfo2) {
          field.fm("extraInfo2");
          field.fm(TypeCode.String);
          field.fm((short)3);
          oprot.__n2d03dd4bf377f98b6b132079(field);
          oprot.__n2d03dd4bf377f98b6b132079(this.ExtraInfo2());
          oprot.__n048a25c02e01baf0c2ca5ecf();
        }
        if (this.ExtraInfo3() != null && isSet.extraInfo3) {
          field.fm("extraInfo3");
          field.fm(TypeCode.String);
          field.fm((short)4);
          oprot.__n2d03dd4bf377f98b6b132079(field);
          oprot.__n2d03dd4bf377f98b6b132079(this.ExtraInfo3());
          oprot.__n048a25c02e01baf0c2ca5ecf();
        }
        if (this.ExtraInfo4() != null && isSet.extraInfo4) {
          field.fm("extraInfo4");
          field.fm(TypeCode.String);
          field.fm((short)5);
          oprot.__n2d03dd4bf377f98b6b132079(field);
          oprot.__n2d03dd4bf377f98b6b132079(this.ExtraInfo4());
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
