/*
 * Defines the request and response records for five service calls (email, entitlement,
 * script-install entitlement, external-app run permission and external id), plus the request
 * record for the deposit-info call. Each record can read itself from an IProtocol and write itself
 * back to one. Every record has the same shape: private fields, an Isset struct with one flag per
 * field that each setter raises, a Read loop that takes field headers until a Stop type and
 * dispatches on field ID, a Write that emits set fields and then a field stop, and a ToString.
 * Requests number their fields from 1, while responses put the success value at ID 0 and, where
 * one exists, a QualeRoError at ID 1. Read and Write raise the protocol's recursion depth and
 * lower it in a finally block. Nested records are handled by calling their own Read or Write
 * inside the parent's body, so the depth counter rises with each level of nesting.
 */
using System;
using System.Text;
using QualeRo;

namespace QualeRo
{
  internal sealed partial class LocalService
  {
    internal sealed partial class getEmail_args : RecordBase, IRecord
    {
      /// <summary>
      /// Consumes a getEmail_args body from the protocol. The record declares no fields, so each
      /// field header that arrives before the Stop marker is passed to SkipHelper and nothing is
      /// stored.
      /// </summary>
      public void Read(IProtocol iprot)
      {
         // Raised before any reading and lowered in the finally block, so the depth counter is
         // restored even when ReadStructBegin, a skip or ReadFieldEnd throws.
         iprot.IncrementRecursionDepth();
         try
         {
           FieldHeader field;
           iprot.ReadStructBegin();
           // The loop has no count limit. It ends only when ReadFieldBegin returns a header whose
           // Type is Stop.
           while (true)
           {
             field = iprot.ReadFieldBegin();
             if (field.Type == TypeCode.Stop) { 
               break;
             }
             switch (field.ID)
             {
               // With no case labels, every field ID lands here. Skipping by the declared type
               // moves the protocol past the value, so the next ReadFieldBegin starts at a field
               // header rather than in the middle of data.
               default: 
                 SkipHelper.Skip(iprot, field.Type);
                 break;
             }
             // Paired with the ReadFieldBegin at the top of each pass, whether the field was
             // stored or skipped.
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
      /// Writes an empty body (struct begin, an immediate field stop, struct end), which is what
      /// Read above consumes without skipping anything.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getEmail_args");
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
      /// Returns "getEmail_args()" every time, since there are no fields to print.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getEmail_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Response for the email call: a string at field 0 on success or a QualeRoError at field 1.
    /// </summary>
    [Serializable]
    internal sealed class getEmail_result : RecordBase, IRecord
    {
      private string _success;
      private QualeRoError _error;

      /// <summary>
      /// One flag per field, so "never set" can be told apart from "set to null". Only the setters
      /// raise these flags, and nothing in this class lowers them.
      /// </summary>
      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      /// <summary>
      /// Public and mutable, so callers can change a flag directly. Write and ToString test it
      /// before the field value.
      /// </summary>
      public Isset __isset;

      public getEmail_result() {
      }

      public string GetSuccess()
      {
        return _success;
      }

      /// <summary>
      /// Raises the flag even when value is null. Write then sees the field as set but has no value
      /// to emit.
      /// </summary>
      public void SetSuccess(string value)
      {
        __isset.success = true;
        this._success = value;
      }

      public QualeRoError GetError()
      {
        return _error;
      }

      public void SetError(QualeRoError value)
      {
        __isset.error = true;
        this._error = value;
      }

      /// <summary>
      /// Fills the record from a response body. It does not clear earlier values or flags, so
      /// reading into a reused instance keeps any field the new body leaves out.
      /// </summary>
      public void Read(IProtocol iprot)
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
               case 0:
                 // Field 0 is read only when it is tagged String. Any other type under ID 0 is
                 // skipped instead of being decoded as the wrong kind of value.
                 if (field.Type == TypeCode.String) {
                   // If ID 0 appears twice, the later string replaces the earlier one.
                   SetSuccess(iprot.ReadString());
                 } else { 
                   SkipHelper.Skip(iprot, field.Type);
                 }
                 break;
               case 1:
                 if (field.Type == TypeCode.Struct) {
                   // The error object is stored first and then filled by its own Read. Its depth
                   // increment therefore stacks on top of this record's.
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
      /// Emits at most one of the two fields. When the success flag is set, the error branch is not
      /// reached, so a record with both flags raised writes only Success.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getEmail_result");
          oprot.WriteStructBegin(struc);
          // A single FieldHeader instance is reused. Each branch assigns Name, Type and ID before
          // calling WriteFieldBegin.
          FieldHeader field = new FieldHeader();
          if (this.__isset.success) {
            if (GetSuccess() != null) {
              field.Name = "Success";
              field.Type = TypeCode.String;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(GetSuccess());
              oprot.WriteFieldEnd();
            }
          } else if (this.__isset.error) {
            // A raised flag alone is not enough. A null error object is left out rather than
            // passed to Write.
            if (GetError() != null) {
              field.Name = "Error";
              field.Type = TypeCode.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              GetError().Write(oprot);
              oprot.WriteFieldEnd();
            }
          }
          // The stop is written whether or not a field was, so even an empty result forms a
          // complete body for Read to end on.
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Prints only fields whose flag is set and whose value is non-null. __first decides whether
      /// ", " goes in front, so with both present the output is "getEmail_result(Success: x, Error:
      /// ...)".
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getEmail_result(");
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
    /// Request for the entitlement call: product name at ID 1, version at ID 2 and a pool-selection
    /// bool at ID 3.
    /// </summary>
    [Serializable]
    internal sealed class getEntitlement_args : RecordBase, IRecord
    {
      private string _productName;
      private string _version;
      /// <summary>
      /// A bool cannot be null, so its Isset flag is the only record of whether it was supplied. An
      /// unset value reads back as false.
      /// </summary>
      private bool _alwaysShowPoolSelection;

      [Serializable]
      public struct Isset {
        public bool productName;
        public bool version;
        public bool alwaysShowPoolSelection;
      }

      public Isset __isset;

      public getEntitlement_args() {
      }

      public string GetProductName()
      {
        return _productName;
      }

      public void SetProductName(string value)
      {
        __isset.productName = true;
        this._productName = value;
      }

      public string GetVersion()
      {
        return _version;
      }

      public void SetVersion(string value)
      {
        __isset.version = true;
        this._version = value;
      }

      public bool GetAlwaysShowPoolSelection()
      {
        return _alwaysShowPoolSelection;
      }

      public void SetAlwaysShowPoolSelection(bool value)
      {
        __isset.alwaysShowPoolSelection = true;
        this._alwaysShowPoolSelection = value;
      }

      /// <summary>
      /// Accepts IDs 1 to 3 in any order. Each ID is stored only when its type matches (String,
      /// String, Bool), and everything else is skipped.
      /// </summary>
      public void Read(IProtocol iprot)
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
                   SetProductName(iprot.ReadString());
                 } else { 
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
                 // Only a Bool header is accepted for ID 3. For example, ID 3 tagged as a String
                 // is skipped, and the flag keeps its previous state.
                 if (field.Type == TypeCode.Bool) {
                   SetAlwaysShowPoolSelection(iprot.ReadBool());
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
      /// Writes the fields in ascending ID order. Each field is decided on its own, so any subset,
      /// including none, may appear before the stop.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getEntitlement_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          // Needs both the flag and a non-null value. A product name set to null is left out
          // entirely, so the reader will see it as never set.
          if (GetProductName() != null && __isset.productName) {
            field.Name = "ProductName";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetProductName());
            oprot.WriteFieldEnd();
          }
          if (GetVersion() != null && __isset.version) {
            field.Name = "Version";
            field.Type = TypeCode.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetVersion());
            oprot.WriteFieldEnd();
          }
          // Guarded only by the flag. Calling SetAlwaysShowPoolSelection(false) still writes field
          // 3 with false, whereas never calling it leaves field 3 out.
          if (__isset.alwaysShowPoolSelection) {
            field.Name = "AlwaysShowPoolSelection";
            field.Type = TypeCode.Bool;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(GetAlwaysShowPoolSelection());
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
      /// For example, with ProductName "App", Version unset and the bool set to true, this returns
      /// "getEntitlement_args(ProductName: App, AlwaysShowPoolSelection: True)".
      /// StringBuilder.Append(bool) prints True or False.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getEntitlement_args(");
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
        if (__isset.alwaysShowPoolSelection) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("AlwaysShowPoolSelection: ");
          __sb.Append(GetAlwaysShowPoolSelection());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Response for the entitlement call. It has a single Entitlement at ID 0 and no error field,
    /// so an ID 1 in the body is skipped like any unknown field.
    /// </summary>
    [Serializable]
    internal sealed class getEntitlement_result : RecordBase, IRecord
    {
      private Entitlement _success;

      [Serializable]
      public struct Isset {
        public bool success;
      }

      public Isset __isset;

      public getEntitlement_result() {
      }

      public Entitlement GetSuccess()
      {
        return _success;
      }

      public void SetSuccess(Entitlement value)
      {
        __isset.success = true;
        this._success = value;
      }

      /// <summary>
      /// Same loop as the other results, but with only ID 0 recognised, and only when the field is
      /// tagged Struct.
      /// </summary>
      public void Read(IProtocol iprot)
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
               case 0:
                 if (field.Type == TypeCode.Struct) {
                   // A fresh Entitlement is created on each occurrence of ID 0, so a repeated
                   // field replaces the earlier object instead of merging into it.
                   SetSuccess(new Entitlement());
                   GetSuccess().Read(iprot);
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
          StructHeader struc = new StructHeader("getEntitlement_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();

          // The nested Entitlement writes its own struct header and stop between this field's
          // begin and end. A set flag with a null value writes no field.
          if (this.__isset.success) {
            if (GetSuccess() != null) {
              field.Name = "Success";
              field.Type = TypeCode.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              GetSuccess().Write(oprot);
              oprot.WriteFieldEnd();
            }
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
      /// The null check inside the Append repeats the outer condition, so this branch always prints
      /// the Entitlement's own ToString.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getEntitlement_result(");
        bool __first = true;
        if (GetSuccess() != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(GetSuccess()== null ? "<null>" : GetSuccess().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Request for the script-install entitlement call, carrying a single string at ID 1.
    /// </summary>
    [Serializable]
    internal sealed class getEntitlementForScriptInstall_args : RecordBase, IRecord
    {
      private string _fileName;

      [Serializable]
      public struct Isset {
        public bool fileName;
      }

      public Isset __isset;

      public getEntitlementForScriptInstall_args() {
      }

      public string GetFileName()
      {
        return _fileName;
      }

      public void SetFileName(string value)
      {
        __isset.fileName = true;
        this._fileName = value;
      }

      /// <summary>
      /// Stores ID 1 only when it is tagged String and skips everything else. A body with no ID 1
      /// leaves the flag false and the file name null.
      /// </summary>
      public void Read(IProtocol iprot)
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
                   SetFileName(iprot.ReadString());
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
          StructHeader struc = new StructHeader("getEntitlementForScriptInstall_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (GetFileName() != null && __isset.fileName) {
            // Read matches this field by ID 1 and the String type, not by the name assigned here.
            field.Name = "Filename";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetFileName());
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
      /// Prints "getEntitlementForScriptInstall_args()" when the file name is unset or null.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getEntitlementForScriptInstall_args(");
        bool __first = true;
        if (GetFileName() != null && __isset.fileName) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("FileName: ");
          __sb.Append(GetFileName());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Response for the script-install entitlement call. It has the same layout as
    /// getEntitlement_result: an Entitlement at ID 0 and nothing else.
    /// </summary>
    [Serializable]
    internal sealed class getEntitlementForScriptInstall_result : RecordBase, IRecord
    {
      private Entitlement _success;

      [Serializable]
      public struct Isset {
        public bool success;
      }

      public Isset __isset;

      public getEntitlementForScriptInstall_result() {
      }

      public Entitlement GetSuccess()
      {
        return _success;
      }

      public void SetSuccess(Entitlement value)
      {
        __isset.success = true;
        this._success = value;
      }

      /// <summary>
      /// Recognises only ID 0 with a Struct type. The nested Entitlement's Read consumes that
      /// struct up to its own stop before ReadFieldEnd runs here.
      /// </summary>
      public void Read(IProtocol iprot)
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
               case 0:
                 if (field.Type == TypeCode.Struct) {
                   SetSuccess(new Entitlement());
                   GetSuccess().Read(iprot);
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
          StructHeader struc = new StructHeader("getEntitlementForScriptInstall_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();

          // Written only when the flag is set and an Entitlement object exists. Otherwise the body
          // holds just the field stop.
          if (this.__isset.success) {
            if (GetSuccess() != null) {
              field.Name = "Success";
              field.Type = TypeCode.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              GetSuccess().Write(oprot);
              oprot.WriteFieldEnd();
            }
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
      /// Produces either "getEntitlementForScriptInstall_result()" or the same text with "Success:
      /// " and the Entitlement's ToString inside.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getEntitlementForScriptInstall_result(");
        bool __first = true;
        if (GetSuccess() != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(GetSuccess()== null ? "<null>" : GetSuccess().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Request for the external-app run permission call, with three strings at IDs 1, 2 and 3.
    /// </summary>
    [Serializable]
    internal sealed class getExternalAppRunPermission_args : RecordBase, IRecord
    {
      private string _progID;
      private string _appExeFile;
      private string _geoDistDll;

      [Serializable]
      public struct Isset {
        public bool progID;
        public bool appExeFile;
        public bool geoDistDll;
      }

      public Isset __isset;

      public getExternalAppRunPermission_args() {
      }

      public string GetProgID()
      {
        return _progID;
      }

      public void SetProgID(string value)
      {
        __isset.progID = true;
        this._progID = value;
      }

      public string GetAppExeFile()
      {
        return _appExeFile;
      }

      public void SetAppExeFile(string value)
      {
        __isset.appExeFile = true;
        this._appExeFile = value;
      }

      public string GetGeoDistDll()
      {
        return _geoDistDll;
      }

      public void SetGeoDistDll(string value)
      {
        __isset.geoDistDll = true;
        this._geoDistDll = value;
      }

      /// <summary>
      /// Each ID sets one string when it is tagged String. For example, a body with ID 2 as String
      /// "a.exe" and ID 3 as an integer sets appExeFile, skips ID 3 and leaves geoDistDll's flag
      /// false.
      /// </summary>
      public void Read(IProtocol iprot)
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
                   SetProgID(iprot.ReadString());
                 } else { 
                   SkipHelper.Skip(iprot, field.Type);
                 }
                 break;
               case 2:
                 if (field.Type == TypeCode.String) {
                   SetAppExeFile(iprot.ReadString());
                 } else { 
                   SkipHelper.Skip(iprot, field.Type);
                 }
                 break;
               case 3:
                 if (field.Type == TypeCode.String) {
                   SetGeoDistDll(iprot.ReadString());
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
      /// Emits the three strings in ID order. Any that are unset or null are left out and do not
      /// shift the IDs of the others.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getExternalAppRunPermission_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          // Each string needs both its flag and a non-null value. This matches the conditions
          // ToString uses, so the printed fields are the ones that would be written.
          if (GetProgID() != null && __isset.progID) {
            field.Name = "ProgID";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetProgID());
            oprot.WriteFieldEnd();
          }
          if (GetAppExeFile() != null && __isset.appExeFile) {
            field.Name = "appExeFile";
            field.Type = TypeCode.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetAppExeFile());
            oprot.WriteFieldEnd();
          }
          if (GetGeoDistDll() != null && __isset.geoDistDll) {
            field.Name = "geoDistDll";
            field.Type = TypeCode.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetGeoDistDll());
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
      /// The separator logic places ", " only between printed fields. With ProgID and GeoDistDll
      /// set, the result is "getExternalAppRunPermission_args(ProgID: p, GeoDistDll: g)".
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getExternalAppRunPermission_args(");
        bool __first = true;
        if (GetProgID() != null && __isset.progID) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ProgID: ");
          __sb.Append(GetProgID());
        }
        if (GetAppExeFile() != null && __isset.appExeFile) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("AppExeFile: ");
          __sb.Append(GetAppExeFile());
        }
        if (GetGeoDistDll() != null && __isset.geoDistDll) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("GeoDistDll: ");
          __sb.Append(GetGeoDistDll());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Response for the run-permission call: a RunPermission at ID 0 or a QualeRoError at ID 1.
    /// </summary>
    [Serializable]
    internal sealed class getExternalAppRunPermission_result : RecordBase, IRecord
    {
      private RunPermission _success;
      private QualeRoError _error;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      public Isset __isset;

      public getExternalAppRunPermission_result() {
      }

      public RunPermission GetSuccess()
      {
        return _success;
      }

      public void SetSuccess(RunPermission value)
      {
        __isset.success = true;
        this._success = value;
      }

      public QualeRoError GetError()
      {
        return _error;
      }

      public void SetError(QualeRoError value)
      {
        __isset.error = true;
        this._error = value;
      }

      /// <summary>
      /// Both IDs need a Struct type. Each creates a new nested object, stores it through the
      /// setter and lets that object read its own fields.
      /// </summary>
      public void Read(IProtocol iprot)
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
               case 0:
                 if (field.Type == TypeCode.Struct) {
                   // The success object is stored before its Read runs. If that Read throws, the
                   // flag is already raised and the object is only partly filled.
                   SetSuccess(new RunPermission());
                   GetSuccess().Read(iprot);
                 } else { 
                   SkipHelper.Skip(iprot, field.Type);
                 }
                 break;
               case 1:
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
          StructHeader struc = new StructHeader("getExternalAppRunPermission_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          // When the success flag is set, the error field is never written, even if an error
          // object is present. Only when success was never flagged does the error branch run.
          if (this.__isset.success) {
            if (GetSuccess() != null) {
              field.Name = "Success";
              field.Type = TypeCode.Struct;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              GetSuccess().Write(oprot);
              oprot.WriteFieldEnd();
            }
          } else if (this.__isset.error) {
            if (GetError() != null) {
              field.Name = "Error";
              field.Type = TypeCode.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              GetError().Write(oprot);
              oprot.WriteFieldEnd();
            }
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
      /// Can print both fields when both are flagged and non-null, even though Write sends only one
      /// of them.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getExternalAppRunPermission_result(");
        bool __first = true;
        if (GetSuccess() != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(GetSuccess()== null ? "<null>" : GetSuccess().ToString());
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
    /// Request for the external id call. It has no fields, so its body is just a struct begin, a
    /// stop and a struct end.
    /// </summary>
    [Serializable]
    internal sealed class getExternalId_args : RecordBase, IRecord
    {
      public getExternalId_args() {
      }

      /// <summary>
      /// Every incoming field is skipped by type, which keeps the protocol aligned until the Stop
      /// header ends the loop.
      /// </summary>
      public void Read(IProtocol iprot)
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
      /// No FieldHeader is needed, because only the field stop is written between struct begin and
      /// end.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getExternalId_args");
          oprot.WriteStructBegin(struc);
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getExternalId_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Response for the external id call: a string at ID 0 on success or a QualeRoError at ID 1.
    /// </summary>
    [Serializable]
    internal sealed class getExternalId_result : RecordBase, IRecord
    {
      private string _success;
      private QualeRoError _error;

      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      public Isset __isset;

      public getExternalId_result() {
      }

      public string GetSuccess()
      {
        return _success;
      }

      public void SetSuccess(string value)
      {
        __isset.success = true;
        this._success = value;
      }

      public QualeRoError GetError()
      {
        return _error;
      }

      public void SetError(QualeRoError value)
      {
        __isset.error = true;
        this._error = value;
      }

      /// <summary>
      /// Same dispatch as getEmail_result. Field 0 must be String and field 1 must be Struct, and
      /// any mismatched or unknown field is skipped.
      /// </summary>
      public void Read(IProtocol iprot)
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
               case 0:
                 if (field.Type == TypeCode.String) {
                   SetSuccess(iprot.ReadString());
                 } else { 
                   SkipHelper.Skip(iprot, field.Type);
                 }
                 break;
               case 1:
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

      /// <summary>
      /// Success takes precedence. If its flag is raised, the error is not considered, so at most
      /// one field sits before the stop.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getExternalId_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (this.__isset.success) {
            if (GetSuccess() != null) {
              field.Name = "Success";
              field.Type = TypeCode.String;
              field.ID = 0;
              oprot.WriteFieldBegin(field);
              oprot.WriteString(GetSuccess());
              oprot.WriteFieldEnd();
            }
          } else if (this.__isset.error) {
            if (GetError() != null) {
              field.Name = "Error";
              field.Type = TypeCode.Struct;
              field.ID = 1;
              oprot.WriteFieldBegin(field);
              GetError().Write(oprot);
              oprot.WriteFieldEnd();
            }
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
      /// Uses the same rule as Write for each field (flag raised and value non-null), but can print
      /// both fields.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getExternalId_result(");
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
    /// Request for the deposit-info call: a product name at ID 1 and a version at ID 2, both
    /// strings.
    /// </summary>
    [Serializable]
    internal sealed class getMXDepositInfo_args : RecordBase, IRecord
    {
      private string _productName;
      private string _version;

      [Serializable]
      public struct Isset {
        public bool productName;
        public bool version;
      }

      public Isset __isset;

      public getMXDepositInfo_args() {
      }

      public string GetProductName()
      {
        return _productName;
      }

      public void SetProductName(string value)
      {
        __isset.productName = true;
        this._productName = value;
      }

      public string GetVersion()
      {
        return _version;
      }

      public void SetVersion(string value)
      {
        __isset.version = true;
        this._version = value;
      }

      /// <summary>
      /// Stores IDs 1 and 2 only when they are tagged String. Repeats overwrite earlier values, and
      /// unknown IDs are skipped.
      /// </summary>
      public void Read(IProtocol iprot)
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
                   SetProductName(iprot.ReadString());
                 } else { 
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
      /// Writes ProductName before Version. Either one is left out when its flag is down or its
      /// value is null, and the stop is always written.
      /// </summary>
      public void Write(IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getMXDepositInfo_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (GetProductName() != null && __isset.productName) {
            field.Name = "ProductName";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetProductName());
            oprot.WriteFieldEnd();
          }
          if (GetVersion() != null && __isset.version) {
            field.Name = "Version";
            field.Type = TypeCode.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetVersion());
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
      /// For example, with only Version set to "2", this returns "getMXDepositInfo_args(Version:
      /// 2)", with no leading separator because __first is still true when Version is reached.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getMXDepositInfo_args(");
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
        __sb.Append(")");
        return __sb.ToString();
      }

    }

  }
}
