/*
 * Defines the argument and result records for several service calls, and each record serializes
 * itself field by field through an IProtocol. Every record keeps private fields plus a public
 * Isset struct of flags, and each setter raises the matching flag. Write emits only fields whose
 * flag is set (reference fields must also be non-null), then ends with a Stop marker. Read loops
 * over field headers until it meets that Stop marker, dispatches on the numeric field ID, checks
 * the wire type and skips anything unexpected with SkipHelper. Both Read and Write bracket their
 * work with IncrementRecursionDepth and DecrementRecursionDepth, so nested records add to the same
 * depth counter.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QualeRo
{
  internal sealed partial class LocalService {
    /// <summary>
    /// Arguments record with four string fields carried on the wire under IDs 1 to 4: productName,
    /// version, type and id.
    /// </summary>
    [Serializable]
    internal sealed class navigateToMXDeposit_args : RecordBase, IRecord
    {
      private string _productName;
      private string _version;
      private string _type;
      private string _id;

      /// <summary>
      /// Presence flags. Write and ToString test these together with a null check, so a field that
      /// was never assigned is left out instead of being sent as an empty value.
      /// </summary>
      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool productName;
        public bool version;
        public bool type;
        public bool id;
      }

      /// <summary>
      /// All string fields start as null and all flags as false, so a new instance writes an empty
      /// struct (only the Stop marker).
      /// </summary>
      public navigateToMXDeposit_args() {
      }

      public string GetProductName()
      {
        return _productName;
      }

      /// <summary>
      /// The flag is raised even when the argument is null; Write still leaves the field out
      /// because it also requires a non-null value.
      /// </summary>
      public void SetProductName(string productName)
      {
        __isset.productName = true;
        this._productName = productName;
      }

      public string GetVersion()
      {
        return _version;
      }

      public void SetVersion(string version)
      {
        __isset.version = true;
        this._version = version;
      }

      /// <summary>
      /// Backed by _type, which goes on the wire as "type" with ID 3.
      /// </summary>
      public string GetDepositType()
      {
        return _type;
      }

      public void SetDepositType(string type)
      {
        __isset.type = true;
        this._type = type;
      }

      public string GetId()
      {
        return _id;
      }

      public void SetId(string id)
      {
        __isset.id = true;
        this._id = id;
      }

      /// <summary>
      /// Fields may arrive in any order. A repeated ID overwrites the earlier value, so the last
      /// one wins. Fields absent from the stream keep whatever value and flag the instance already
      /// had, because nothing is reset before reading.
      /// </summary>
      public void Read (IProtocol iprot)
      {
        // Called before the try block, so a throw from the increment itself never reaches the
        // matching decrement in finally.
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            // The Stop header closes the struct and carries no value, so the loop exits before
            // ReadFieldEnd is called for it.
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == TypeCode.String) {
                  SetProductName(iprot.ReadString());
                } else { 
                  // A known ID with the wrong wire type is consumed and discarded, leaving the
                  // property and its flag untouched and keeping the stream aligned with the next
                  // header.
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == TypeCode.String) {
                  SetVersion(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == TypeCode.String) {
                  SetDepositType(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 4:
                if (field.Type == TypeCode.String) {
                  SetId(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              // Unknown field IDs are skipped over, so a sender with extra fields can still be
              // read.
              default: 
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            // Every field other than Stop is closed here, whichever branch handled it.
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
      /// Writes fields in ascending ID order, and the closing WriteFieldStop is what ends the
      /// receiving Read loop.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("navigateToMXDeposit_args");
          oprot.WriteStructBegin(struc);
          // One FieldHeader is reused for every field, so each block must set Name, Type and ID
          // before calling WriteFieldBegin.
          FieldHeader field = new FieldHeader();
          // Both conditions are required. After SetProductName(null) the flag is true but the
          // value is null, so nothing is written for ID 1.
          if (GetProductName() != null && __isset.productName) {
            field.Name = "productName";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetProductName());
            oprot.WriteFieldEnd();
          }
          if (GetVersion() != null && __isset.version) {
            field.Name = "version";
            field.Type = TypeCode.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetVersion());
            oprot.WriteFieldEnd();
          }
          if (GetDepositType() != null && __isset.type) {
            field.Name = "type";
            field.Type = TypeCode.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetDepositType());
            oprot.WriteFieldEnd();
          }
          if (GetId() != null && __isset.id) {
            field.Name = "id";
            field.Type = TypeCode.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetId());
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
      /// Lists only set, non-null fields, and __first decides whether a separator is needed. With
      /// productName "A" and id "7" set, the output is navigateToMXDeposit_args(ProductName: A, Id:
      /// 7).
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("navigateToMXDeposit_args(");
        bool __first = true;
        if (GetProductName() != null && __isset.productName) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ProductName: ");
          __sb.Append(GetProductName());
        }
        if (GetVersion() != null && __isset.version) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Version: ");
          __sb.Append(GetVersion());
        }
        if (GetDepositType() != null && __isset.type) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Type: ");
          __sb.Append(GetDepositType());
        }
        if (GetId() != null && __isset.id) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Id: ");
          __sb.Append(GetId());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }
    /// <summary>
    /// Result record whose only field is an optional error struct at ID 1. It has no success value.
    /// </summary>
    [Serializable]
    internal sealed class navigateToMXDeposit_result : RecordBase, IRecord
    {
      private QualeRoError _error;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool error;
      }

      public navigateToMXDeposit_result() {
      }

      public QualeRoError GetError()
      {
        return _error;
      }

      public void SetError(QualeRoError error)
      {
        __isset.error = true;
        this._error = error;
      }

      public void Read (IProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == TypeCode.Struct) {
                  // A fresh QualeRoError is created and registered through SetError, then reads
                  // its own nested struct from the same protocol, so its recursion depth stacks on
                  // this one.
                  SetError(new QualeRoError());
                  GetError().Read(iprot);
                } else { 
                  // An ID 1 field with a non-struct type is skipped and the error flag stays
                  // false.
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
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("navigateToMXDeposit_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();

          // The flag is tested before the value here. The outcome matches the args records, since
          // both must hold.
          if (this.__isset.error && GetError() != null) {
            field.Name = "Error";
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

      public override string ToString() {
        // The error is rendered through its own ToString when it is present and set.
        StringBuilder __sb = new StringBuilder("navigateToMXDeposit_result(");
        bool __first = true;
        if (GetError() != null && __isset.error) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Error: ");
          __sb.Append(GetError()== null ? "<null>" : GetError().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }
    internal sealed partial class logActivity_result : RecordBase, IRecord
    {
      [Serializable]
      public struct Isset {
        public bool error;
      }

      /// <summary>
      /// Reads the same wire layout as navigateToMXDeposit_result: an optional error struct at ID
      /// 1, with every other field skipped.
      /// </summary>
      public void Read (IProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == TypeCode.Struct) {
                  // The nested error replaces any error object held before this Read.
                  SetError(new QualeRoError());
                  GetError().Read(iprot);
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
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// The error is written only when its flag is set and the object is non-null; otherwise the
      /// struct contains only the Stop marker.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("logActivity_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();

          if (this.__isset.error && GetError() != null) {
            field.Name = "Error";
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
      /// Produces logActivity_result() when no error is held, and logActivity_result(Error: …)
      /// otherwise.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("logActivity_result(");
        bool __first = true;
        if (GetError() != null && __isset.error) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Error: ");
          __sb.Append(GetError()== null ? "<null>" : GetError().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Arguments record holding two strings: productCode at ID 1 and computerId at ID 2.
    /// </summary>
    [Serializable]
    internal sealed class registerAsCurrent_args : RecordBase, IRecord
    {
      private string _productCode;
      private string _computerId;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool productCode;
        public bool computerId;
      }

      public registerAsCurrent_args() {
      }

      public string GetProductCode()
      {
        return _productCode;
      }

      public void SetProductCode(string productCode)
      {
        __isset.productCode = true;
        this._productCode = productCode;
      }

      public string GetComputerId()
      {
        return _computerId;
      }

      public void SetComputerId(string computerId)
      {
        __isset.computerId = true;
        this._computerId = computerId;
      }

      /// <summary>
      /// Same read loop as the other records. A mismatched type or unknown ID is skipped, and
      /// missing fields keep their current values.
      /// </summary>
      public void Read (IProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == TypeCode.String) {
                  SetProductCode(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == TypeCode.String) {
                  SetComputerId(iprot.ReadString());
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
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Writes productCode and then computerId, each only when set and non-null, followed by the
      /// Stop marker.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("registerAsCurrent_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (GetProductCode() != null && __isset.productCode) {
            field.Name = "productCode";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetProductCode());
            oprot.WriteFieldEnd();
          }
          if (GetComputerId() != null && __isset.computerId) {
            field.Name = "computerId";
            field.Type = TypeCode.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetComputerId());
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
      /// With both fields set to "P" and "C", the result is registerAsCurrent_args(ProductCode: P,
      /// ComputerId: C).
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("registerAsCurrent_args(");
        bool __first = true;
        if (GetProductCode() != null && __isset.productCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ProductCode: ");
          __sb.Append(GetProductCode());
        }
        if (GetComputerId() != null && __isset.computerId) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ComputerId: ");
          __sb.Append(GetComputerId());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }
    /// <summary>
    /// Result record with a string return value at ID 0 and an optional error struct at ID 1.
    /// </summary>
    [Serializable]
    internal sealed class registerAsCurrent_result : RecordBase, IRecord
    {
      private string _success;
      private QualeRoError _error;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      public registerAsCurrent_result() {
      }

      public string GetSuccess()
      {
        return _success;
      }

      public void SetSuccess(string success)
      {
        __isset.success = true;
        this._success = success;
      }

      public QualeRoError GetError()
      {
        return _error;
      }

      public void SetError(QualeRoError error)
      {
        __isset.error = true;
        this._error = error;
      }

      public void Read (IProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              // ID 0 holds the call's return value, which arrives as a string.
              case 0:
                if (field.Type == TypeCode.String) {
                  SetSuccess(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 1:
                // The error struct is read in place into a newly created QualeRoError.
                if (field.Type == TypeCode.Struct) {
                  SetError(new QualeRoError());
                  GetError().Read(iprot);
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
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("registerAsCurrent_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();

          // Success and error are exclusive on the wire. If the success flag is set, the error is
          // never written, even when its flag is also set. If success is flagged but null, neither
          // field is written; for example, SetSuccess(null) followed by SetError(e) sends only the
          // Stop marker.
          if (this.__isset.success) {
            if (GetSuccess() != null) {
              field.Name = "Success";
              field.Type = TypeCode.String;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(GetSuccess());
              oprot.WriteFieldEnd();
            }
          } else if (this.__isset.error && GetError() != null) {
            field.Name = "Error";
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
      /// Unlike Write, this lists both success and error when both are set and non-null.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("registerAsCurrent_result(");
        bool __first = true;
        if (GetSuccess() != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(GetSuccess());
        }
        if (GetError() != null && __isset.error) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Error: ");
          __sb.Append(GetError()== null ? "<null>" : GetError().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Arguments record with productCode at ID 1 and a string-to-string parameters map at ID 2.
    /// </summary>
    [Serializable]
    internal sealed class logApplicationIsAlive_args : RecordBase, IRecord
    {
      private string _productCode;
      private Dictionary<string, string> _parameters;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool productCode;
        public bool parameters;
      }

      public logApplicationIsAlive_args() {
      }

      public string GetProductCode()
      {
        return _productCode;
      }

      public void SetProductCode(string productCode)
      {
        __isset.productCode = true;
        this._productCode = productCode;
      }

      public Dictionary<string, string> GetParameters()
      {
        return _parameters;
      }

      /// <summary>
      /// The dictionary reference is stored as given, so later changes the caller makes to it
      /// appear in what Write sends.
      /// </summary>
      public void SetParameters(Dictionary<string, string> parameters)
      {
        __isset.parameters = true;
        this._parameters = parameters;
      }

      public void Read (IProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == TypeCode.String) {
                  SetProductCode(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 2:
                // Reading a map always installs a new dictionary, replacing any earlier one, and
                // sets the parameters flag even when the count is zero.
                if (field.Type == TypeCode.Map) {
                  {
                    SetParameters(new Dictionary<string, string>());
                    MapHeader _map0 = iprot.ReadMapBegin();
                    // Reads exactly Count key/value pairs, each as two strings in key-then-value
                    // order.
                    for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                    {
                      string _key2;
                      string _val3;
                      _key2 = iprot.ReadString();
                      _val3 = iprot.ReadString();
                      // The indexer assignment means a key repeated inside one map overwrites its
                      // earlier value instead of throwing. For example, pairs (a,1),(a,2) leave a
                      // → 2.
                      GetParameters()[_key2] = _val3;
                    }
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
        }
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("logApplicationIsAlive_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (GetProductCode() != null && __isset.productCode) {
            field.Name = "productCode";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetProductCode());
            oprot.WriteFieldEnd();
          }
          if (GetParameters() != null && __isset.parameters) {
            field.Name = "parameters";
            field.Type = TypeCode.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            {
              // The map header declares string keys, string values and the entry count, which must
              // equal the number of pairs that follow.
              oprot.WriteMapBegin(new MapHeader(TypeCode.String, TypeCode.String, GetParameters().Count));
              // Pairs are written in the dictionary's key enumeration order, each value looked up
              // by its key.
              foreach (string _iter4 in GetParameters().Keys)
              {
                oprot.WriteString(_iter4);
                oprot.WriteString(GetParameters()[_iter4]);
              }
              oprot.WriteMapEnd();
            }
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

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("logApplicationIsAlive_args(");
        bool __first = true;
        if (GetProductCode() != null && __isset.productCode) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ProductCode: ");
          __sb.Append(GetProductCode());
        }
        if (GetParameters() != null && __isset.parameters) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Parameters: ");
          // StringBuilder.Append(object) calls the dictionary's ToString, which gives its type
          // name rather than its entries.
          __sb.Append(GetParameters());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }
    /// <summary>
    /// Result record with no fields; it carries only the fact that the call completed.
    /// </summary>
    [Serializable]
    internal sealed class logApplicationIsAlive_result : RecordBase, IRecord
    {

      public logApplicationIsAlive_result() {
      }

      public void Read (IProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              // With no known IDs, every incoming field is skipped until the Stop marker.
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

      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("logApplicationIsAlive_result");
          oprot.WriteStructBegin(struc);

          // The written struct consists of nothing but the Stop marker.
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("logApplicationIsAlive_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Arguments record with applicationName (ID 1), applicationVersion (ID 2) and an int pid (ID
    /// 3).
    /// </summary>
    [Serializable]
    internal sealed class openCompliance_args : RecordBase, IRecord
    {
      private string _applicationName;
      private string _applicationVersion;
      /// <summary>
      /// A value type, so it defaults to 0 and can never be null; only its flag tells an unset pid
      /// from an explicit 0.
      /// </summary>
      private int _pid;

      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool applicationName;
        public bool applicationVersion;
        public bool pid;
      }

      public openCompliance_args() {
      }

      public string GetApplicationName()
      {
        return _applicationName;
      }

      public void SetApplicationName(string applicationName)
      {
        __isset.applicationName = true;
        this._applicationName = applicationName;
      }

      public string GetApplicationVersion()
      {
        return _applicationVersion;
      }

      public void SetApplicationVersion(string applicationVersion)
      {
        __isset.applicationVersion = true;
        this._applicationVersion = applicationVersion;
      }

      public int GetPid()
      {
        return _pid;
      }

      public void SetPid(int pid)
      {
        __isset.pid = true;
        this._pid = pid;
      }

      public void Read (IProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == TypeCode.String) {
                  SetApplicationName(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == TypeCode.String) {
                  SetApplicationVersion(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == TypeCode.I32) {
                  // Only an I32-typed field is accepted for pid; any other type at ID 3 is
                  // skipped.
                  SetPid(iprot.ReadI32());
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
        finally
        {
          iprot.DecrementRecursionDepth();
        }
      }

      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("openCompliance_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (GetApplicationName() != null && __isset.applicationName) {
            field.Name = "applicationName";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetApplicationName());
            oprot.WriteFieldEnd();
          }
          if (GetApplicationVersion() != null && __isset.applicationVersion) {
            field.Name = "applicationVersion";
            field.Type = TypeCode.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetApplicationVersion());
            oprot.WriteFieldEnd();
          }
          // Only the flag is tested because an int cannot be null. SetPid(0) writes 0 at ID 3,
          // while a pid that was never set is omitted.
          if (__isset.pid) {
            field.Name = "pid";
            field.Type = TypeCode.I32;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteI32(GetPid());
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

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("openCompliance_args(");
        bool __first = true;
        if (GetApplicationName() != null && __isset.applicationName) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ApplicationName: ");
          __sb.Append(GetApplicationName());
        }
        if (GetApplicationVersion() != null && __isset.applicationVersion) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ApplicationVersion: ");
          __sb.Append(GetApplicationVersion());
        }
        // Mirrors Write, so a set pid of 0 appears as Pid: 0.
        if (__isset.pid) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Pid: ");
          __sb.Append(GetPid());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }
    /// <summary>
    /// Result record with no fields. Read skips all input up to Stop, and Write sends an empty
    /// struct.
    /// </summary>
    [Serializable]
    internal sealed class openCompliance_result : RecordBase, IRecord
    {

      public openCompliance_result() {
      }

      public void Read (IProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              // Every field is unknown here, so each one is consumed by SkipHelper.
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

      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("openCompliance_result");
          oprot.WriteStructBegin(struc);

          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Always returns openCompliance_result().
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("openCompliance_result(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [Serializable]
    internal sealed partial class renderServerImage_args : RecordBase, IRecord
    {
      /// <summary>
      /// The eleven fields map to wire IDs 1 to 11 in declaration order: three strings, four
      /// doubles, two more strings and two ints.
      /// </summary>
      private string _type;
      private string _url;
      private string _layerId;
      /// <summary>
      /// Four doubles at IDs 4 to 7. No code here checks that a min value is at most its max, or
      /// that the values are finite.
      /// </summary>
      private double _minx;
      private double _miny;
      private double _maxx;
      private double _maxy;
      private string _coordSystem;
      private string _imageType;
      /// <summary>
      /// Width and height are ints with 0 defaults, so, as with pid, only their flags show whether
      /// they were supplied.
      /// </summary>
      private int _width;
      private int _height;

      /// <summary>
      /// One flag per field. The double and int flags are the only record of whether a numeric
      /// value was received, since their defaults are valid numbers.
      /// </summary>
      public Isset __isset;
      [Serializable]
      public struct Isset {
        public bool type;
        public bool url;
        public bool layerId;
        public bool minx;
        public bool miny;
        public bool maxx;
        public bool maxy;
        public bool coordSystem;
        public bool imageType;
        public bool width;
        public bool height;
      }

      public renderServerImage_args() {
      }

      /// <summary>
      /// Backed by _type, which is field ID 1 on the wire.
      /// </summary>
      public string GetServiceType()
      {
        return _type;
      }

      public void SetServiceType(string type)
      {
        __isset.type = true;
        this._type = type;
      }

      public string GetUrl()
      {
        return _url;
      }

      public void SetUrl(string url)
      {
        __isset.url = true;
        this._url = url;
      }

      public string GetLayerId()
      {
        return _layerId;
      }

      public void SetLayerId(string layerId)
      {
        __isset.layerId = true;
        this._layerId = layerId;
      }

      public double GetMinX()
      {
        return _minx;
      }

      public void SetMinX(double minx)
      {
        __isset.minx = true;
        this._minx = minx;
      }

      public double GetMinY()
      {
        return _miny;
      }

      public void SetMinY(double miny)
      {
        __isset.miny = true;
        this._miny = miny;
      }

      public double GetMaxX()
      {
        return _maxx;
      }

      public void SetMaxX(double maxx)
      {
        __isset.maxx = true;
        this._maxx = maxx;
      }

      public double GetMaxY()
      {
        return _maxy;
      }

      public void SetMaxY(double maxy)
      {
        __isset.maxy = true;
        this._maxy = maxy;
      }

      public string GetCoordSystem()
      {
        return _coordSystem;
      }

      public void SetCoordSystem(string coordSystem)
      {
        __isset.coordSystem = true;
        this._coordSystem = coordSystem;
      }

      public string GetImageType()
      {
        return _imageType;
      }

      public void SetImageType(string imageType)
      {
        __isset.imageType = true;
        this._imageType = imageType;
      }

      public int GetWidth()
      {
        return _width;
      }

      public void SetWidth(int width)
      {
        __isset.width = true;
        this._width = width;
      }

      public int GetHeight()
      {
        return _height;
      }

      public void SetHeight(int height)
      {
        __isset.height = true;
        this._height = height;
      }

      /// <summary>
      /// Expects strings at IDs 1–3 and 8–9, doubles at 4–7 and I32 at 10–11. A value of any other
      /// type is skipped, so a width sent as a 64-bit integer leaves width unset at 0.
      /// </summary>
      public void Read (IProtocol iprot)
      {
        iprot.IncrementRecursionDepth();
        try
        {
          FieldHeader field;
          iprot.ReadStructBegin();
          while (true)
          {
            field = iprot.ReadFieldBegin();
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              case 1:
                if (field.Type == TypeCode.String) {
                  SetServiceType(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == TypeCode.String) {
                  SetUrl(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == TypeCode.String) {
                  SetLayerId(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 4:
                // Only Double-typed fields are accepted for the bounds.
                if (field.Type == TypeCode.Double) {
                  SetMinX(iprot.ReadDouble());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 5:
                if (field.Type == TypeCode.Double) {
                  SetMinY(iprot.ReadDouble());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 6:
                if (field.Type == TypeCode.Double) {
                  SetMaxX(iprot.ReadDouble());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 7:
                if (field.Type == TypeCode.Double) {
                  SetMaxY(iprot.ReadDouble());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 8:
                if (field.Type == TypeCode.String) {
                  SetCoordSystem(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 9:
                if (field.Type == TypeCode.String) {
                  SetImageType(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 10:
                // The width must arrive as I32. Any other type goes to SkipHelper and the width
                // flag stays false.
                if (field.Type == TypeCode.I32) {
                  SetWidth(iprot.ReadI32());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 11:
                if (field.Type == TypeCode.I32) {
                  SetHeight(iprot.ReadI32());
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
        finally
        {
          // Restores the recursion depth even if reading fails partway, leaving fields read before
          // the failure set on the instance.
          iprot.DecrementRecursionDepth();
        }
      }
    }
  }
}
