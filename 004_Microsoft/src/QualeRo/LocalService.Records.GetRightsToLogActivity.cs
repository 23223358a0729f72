/*
 * Converts the argument and result records of several remote calls to and from an IProtocol
 * stream, as a struct of numbered, typed fields ended by a stop marker. Each Set method stores a
 * value and raises its flag in the public __isset struct. Write and ToString emit a field only
 * when that flag is set and, for reference types, the value is non-null. Read keeps the field IDs
 * and types it expects and skips all others. Result records hold a success value under ID 0 and an
 * error under ID 1, and the result Write methods in this file send at most one of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;

namespace QualeRo
{
  internal sealed partial class LocalService {

    internal sealed partial class getRights_result : RecordBase, IRecord
    {
      /// <summary>
      /// Builds text such as "getRights_result(Success: ..., Error: ...)". A part appears only when
      /// its value is non-null and its __isset flag is set, and __first stops a ", " from leading
      /// the first part. When neither part qualifies, the text is "getRights_result()".
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getRights_result(");
        bool __first = true;
        if (Success() != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(Success() == null ? "<null>" : Success().ToString());
        }
        if (Error() != null && __isset.error) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Error: ");
          __sb.Append(Error() == null ? "<null>" : Error().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }
    }

    /// <summary>
    /// Arguments of a call that takes no parameters: the record has no fields, so it travels as an
    /// empty struct and prints as "getSubscriptionsUrl_args()".
    /// </summary>
    [Serializable]
    internal sealed class getSubscriptionsUrl_args : RecordBase, IRecord
    {

      public getSubscriptionsUrl_args() {
      }

      /// <summary>
      /// Reads a struct and keeps nothing: every field up to the stop marker goes to
      /// SkipHelper.Skip, so a stream that carries extra fields still decodes. The recursion depth
      /// is raised before reading and lowered in finally, so it is restored even when the protocol
      /// throws in the middle of a struct.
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
            // The Stop-typed header that a Write produces with WriteFieldStop is the only way out
            // of this loop.
            if (field.Type == TypeCode.Stop) { 
              break;
            }
            switch (field.ID)
            {
              default: 
                // The field's type is passed so Skip can consume the whole value and leave the
                // stream at the next field header.
                SkipHelper.Skip(iprot, field.Type);
                break;
            }
            // Each ReadFieldBegin that did not return the stop marker is paired with a
            // ReadFieldEnd.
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
      /// Writes only the struct header, the stop marker and the struct end, so the matching Read
      /// meets the stop at once.
      /// </summary>
      public void Write (IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getSubscriptionsUrl_args");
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
        StringBuilder __sb = new StringBuilder("getSubscriptionsUrl_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Result record holding a string success value under ID 0 or a QualeRoError under ID 1.
    /// </summary>
    [Serializable]
    internal sealed class getSubscriptionsUrl_result : RecordBase, IRecord
    {

       /// <summary>
       /// The flags record which fields were assigned through a Set method or by Read, and they
       /// start false. Because the field is public, a caller can also set or clear a flag directly,
       /// and that changes what Write and ToString emit.
       /// </summary>
       public Isset __isset = new Isset();
      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      private string _success;
      private QualeRoError _error;

      public getSubscriptionsUrl_result() {
      }

      public string GetSuccess()
      {
        return _success;
      }

      /// <summary>
      /// Raises the flag even for a null value. Write then treats a flagged but null success as
      /// nothing to send, and it still does not fall through to the error branch.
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
      /// Field 0 is taken only as a String and field 1 only as a Struct. A field with the right ID
      /// but another type is skipped, and its value and flag stay unchanged. If a stream holds both
      /// fields, both are stored and both flags are set.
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
              case 0:
                if (field.Type == TypeCode.String) {
                  // The string goes through SetSuccess, so the flag is raised together with the
                  // value.
                  SetSuccess(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 1:
                if (field.Type == TypeCode.Struct) {
                  // The error object is created and flagged before its own Read runs, so a nested
                  // read that throws leaves a partly filled QualeRoError in place.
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
      /// Success takes precedence: when its flag is set, the error is never written, even if its
      /// flag is also set. For example, after SetSuccess(null) and SetError(e), the struct holds
      /// only the stop marker.
      /// </summary>
      public void Write (IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getSubscriptionsUrl_result");
          oprot.WriteStructBegin(struc);
          // A single FieldHeader is reused, with Name, Type and ID overwritten before each
          // WriteFieldBegin.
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
          // The stop marker is what ends the reader's field loop, so it is written even when no
          // field was emitted.
          oprot.WriteFieldStop();
          oprot.WriteStructEnd();
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Unlike Write, this lists every field that is flagged and non-null. With both set, the text
      /// shows both parts, as in "getSubscriptionsUrl_result(Success: u, Error: ...)".
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getSubscriptionsUrl_result(");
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
          __sb.Append(GetError() == null ? "<null>" : GetError().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Arguments holding a service-name string under ID 1 and a map from string keys to string
    /// lists under ID 2.
    /// </summary>
    [Serializable]
    internal sealed class getTicket_args : RecordBase, IRecord
    {

       public Isset __isset = new Isset();
      [Serializable]
      public struct Isset {
        public bool serviceName;
        public bool parameters;
      }

      private string _serviceName;
      private Dictionary<string, List<string>> _parameters;

      public getTicket_args() {
      }

      public string GetServiceName()
      {
        return _serviceName;
      }

      public void SetServiceName(string value)
      {
        __isset.serviceName = true;
        this._serviceName = value;
      }

      /// <summary>
      /// Returns the stored reference itself. Read relies on this: it installs an empty dictionary
      /// with SetParameters and then fills it through this getter.
      /// </summary>
      public Dictionary<string, List<string>> GetParameters()
      {
        return _parameters;
      }

      /// <summary>
      /// Stores the caller's dictionary reference as given, so later changes the caller makes to it
      /// show up in the next Write.
      /// </summary>
      public void SetParameters(Dictionary<string, List<string>> value)
      {
        __isset.parameters = true;
        this._parameters = value;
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
                  SetServiceName(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 2:
                // Only a Map-typed field 2 is decoded. A new empty dictionary replaces the old one
                // before reading, so a repeated field 2 drops the earlier entries.
                if (field.Type == TypeCode.Map) {
                  {
                    SetParameters(new Dictionary<string, List<string>>());
                    MapHeader _map16 = iprot.ReadMapBegin();
                    // Reads exactly the header's Count entries, each a key string followed by a
                    // list header and that list's Count strings. A list count of zero yields an
                    // empty list for that key.
                    for( int _i17 = 0; _i17 < _map16.Count; ++_i17)
                    {
                      string _key18;
                      List<string> _val19;
                      _key18 = iprot.ReadString();
                      {
                        _val19 = new List<string>();
                        ListHeader _list20 = iprot.ReadListBegin();
                        for( int _i21 = 0; _i21 < _list20.Count; ++_i21)
                        {
                          string _elem22;
                          _elem22 = iprot.ReadString();
                          _val19.Add(_elem22);
                        }
                        iprot.ReadListEnd();
                      }
                      // The indexer assignment lets a later duplicate key overwrite the earlier
                      // list instead of throwing. For example, a header Count of 3 with one key
                      // repeated leaves 2 entries in the dictionary.
                      GetParameters()[_key18] = _val19;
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

      public void Write (IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getTicket_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          if (GetServiceName() != null && __isset.serviceName) {
            field.Name = "ServiceName";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetServiceName());
            oprot.WriteFieldEnd();
          }
          // The map header declares String keys, List values and the dictionary's count. Each key
          // is followed by its own list header and elements. Every list in the map must be
          // non-null, because its Count is read for the header.
          if (GetParameters() != null && __isset.parameters) {
            field.Name = "parameters";
            field.Type = TypeCode.Map;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            {
              oprot.WriteMapBegin(new MapHeader(TypeCode.String, TypeCode.List, GetParameters().Count));
              // Keys go out in the dictionary's enumeration order. The reader rebuilds the map by
              // key, so that order carries no meaning.
              foreach (string _iter23 in GetParameters().Keys)
              {
                oprot.WriteString(_iter23);
                {
                  // Each list header carries the String element type and that key's list length,
                  // and the elements follow in list order.
                  oprot.WriteListBegin(new ListHeader(TypeCode.String, GetParameters()[_iter23].Count));
                  foreach (string _iter24 in GetParameters()[_iter23])
                  {
                    oprot.WriteString(_iter24);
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
        }
        finally
        {
          oprot.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Append(object) calls the dictionary's own ToString, so the Parameters part shows the
      /// collection's type name rather than its keys and lists.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getTicket_args(");
        bool __first = true;
        if (GetServiceName() != null && __isset.serviceName) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("ServiceName: ");
          __sb.Append(GetServiceName());
        }
        if (GetParameters() != null && __isset.parameters) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Parameters: ");
          __sb.Append(GetParameters());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Result record holding a Ticket struct under ID 0 or a QualeRoError under ID 1, each read and
    /// written as a nested struct.
    /// </summary>
    [Serializable]
    internal sealed class getTicket_result : RecordBase, IRecord
    {

       public Isset __isset = new Isset();
      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      private Ticket _success;
      private QualeRoError _error;

      public getTicket_result() {
      }

      public Ticket GetSuccess()
      {
        return _success;
      }

      public void SetSuccess(Ticket value)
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
              case 0:
                if (field.Type == TypeCode.Struct) {
                  // The Ticket is created and flagged before its own Read fills it from the same
                  // protocol.
                  SetSuccess(new Ticket());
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

      /// <summary>
      /// Same precedence as the other results: a set success flag suppresses the error, and a null
      /// success under that flag writes no field at all.
      /// </summary>
      public void Write (IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("getTicket_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();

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
      /// Both parts use the nested records' own ToString, and each part appears only when it is
      /// flagged and non-null.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("getTicket_result(");
        bool __first = true;
        if (GetSuccess() != null && __isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(GetSuccess() == null ? "<null>" : GetSuccess().ToString());
        }
        if (GetError() != null && __isset.error) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Error: ");
          __sb.Append(GetError() == null ? "<null>" : GetError().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Empty argument record: Read discards every field, Write sends only the stop marker, and
    /// ToString yields "isSignedIn_args()".
    /// </summary>
    [Serializable]
    internal sealed class isSignedIn_args : RecordBase, IRecord
    {

      public isSignedIn_args() {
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

      public void Write (IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("isSignedIn_args");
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
        StringBuilder __sb = new StringBuilder("isSignedIn_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Result record holding a bool success value under ID 0 or a QualeRoError under ID 1.
    /// </summary>
    [Serializable]
    internal sealed class isSignedIn_result : RecordBase, IRecord
    {

       public Isset __isset = new Isset();
      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      /// <summary>
      /// A bool cannot be null, so only __isset.success tells an unset false apart from a false
      /// that was received.
      /// </summary>
      private bool _success;
      private QualeRoError _error;

      public isSignedIn_result() {
      }

      public bool GetSuccess()
      {
        return _success;
      }

      public void SetSuccess(bool value)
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
              case 0:
                if (field.Type == TypeCode.Bool) {
                  // Only a Bool-typed field 0 is accepted, and the value passes through SetSuccess
                  // so the flag is raised with it.
                  SetSuccess(iprot.ReadBool());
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

      public void Write (IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("isSignedIn_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();

          // There is no null check here, unlike the reference-typed results. Whenever the success
          // flag is set, the bool is written, false included, and the error is skipped.
          if (this.__isset.success) {
            field.Name = "Success";
            field.Type = TypeCode.Bool;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(GetSuccess());
            oprot.WriteFieldEnd();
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
      /// Success is shown whenever its flag is set. After SetSuccess(false) the text is
      /// "isSignedIn_result(Success: False)", because appending a bool uses bool.ToString.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("isSignedIn_result(");
        bool __first = true;
        if (__isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(GetSuccess());
        }
        if (GetError() != null && __isset.error) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Error: ");
          __sb.Append(GetError() == null ? "<null>" : GetError().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Empty argument record, handled like the other parameterless calls: every incoming field is
    /// skipped, and the output is an empty struct.
    /// </summary>
    [Serializable]
    internal sealed class isSiteOnline_args : RecordBase, IRecord
    {

      public isSiteOnline_args() {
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

      public void Write (IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("isSiteOnline_args");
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
        StringBuilder __sb = new StringBuilder("isSiteOnline_args(");
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    /// <summary>
    /// Result record with the same layout as isSignedIn_result: a bool under ID 0 and a
    /// QualeRoError under ID 1.
    /// </summary>
    [Serializable]
    internal sealed class isSiteOnline_result : RecordBase, IRecord
    {

       public Isset __isset = new Isset();
      [Serializable]
      public struct Isset {
        public bool success;
        public bool error;
      }

      private bool _success;
      private QualeRoError _error;

      public isSiteOnline_result() {
      }

      public bool GetSuccess()
      {
        return _success;
      }

      public void SetSuccess(bool value)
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
      /// Accepts field 0 only as Bool and field 1 only as Struct. Anything else, including a known
      /// ID with the wrong type, is skipped.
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
              case 0:
                if (field.Type == TypeCode.Bool) {
                  SetSuccess(iprot.ReadBool());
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

      public void Write (IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("isSiteOnline_result");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();

          // Writes success whenever it is flagged, even when false. The error is written only when
          // success is unflagged and the error is non-null.
          if (this.__isset.success) {
            field.Name = "Success";
            field.Type = TypeCode.Bool;
            field.ID = 0;
            oprot.WriteFieldBegin(field);
            oprot.WriteBool(GetSuccess());
            oprot.WriteFieldEnd();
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

      public override string ToString() {
        StringBuilder __sb = new StringBuilder("isSiteOnline_result(");
        bool __first = true;
        if (__isset.success) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Success: ");
          __sb.Append(GetSuccess());
        }
        if (GetError() != null && __isset.error) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Error: ");
          __sb.Append(GetError() == null ? "<null>" : GetError().ToString());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }

    /// <summary>
    /// Arguments holding four strings under IDs 1 to 4, a string-to-string map under ID 6 and a
    /// string list under ID 7.
    /// </summary>
    [Serializable]
    internal sealed class logActivity_args : RecordBase, IRecord
    {

       public Isset __isset = new Isset();
      [Serializable]
      public struct Isset {
        public bool eventClass;
        public bool eventType;
        public bool eventName;
        public bool version;
        public bool parameters;
        public bool filenames;
      }

      private string _eventClass;
      private string _eventType;
      private string _eventName;
      private string _version;
      private Dictionary<string, string> _parameters;
      private List<string> _filenames;

      public logActivity_args() {
      }

      public string GetEventClass()
      {
        return _eventClass;
      }

      public void SetEventClass(string value)
      {
        __isset.eventClass = true;
        this._eventClass = value;
      }

      public string GetEventType()
      {
        return _eventType;
      }

      public void SetEventType(string value)
      {
        __isset.eventType = true;
        this._eventType = value;
      }

      public string GetEventName()
      {
        return _eventName;
      }

      public void SetEventName(string value)
      {
        __isset.eventName = true;
        this._eventName = value;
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

      public Dictionary<string, string> GetParameters()
      {
        return _parameters;
      }

      public void SetParameters(Dictionary<string, string> value)
      {
        __isset.parameters = true;
        this._parameters = value;
      }

      /// <summary>
      /// Returns the stored list reference. Read appends into the list it installed through this
      /// getter.
      /// </summary>
      public List<string> GetFilenames()
      {
        return _filenames;
      }

      public void SetFilenames(List<string> value)
      {
        __isset.filenames = true;
        this._filenames = value;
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
            // No case handles ID 5, so a field with that ID falls to default and is skipped like
            // any unknown one.
            switch (field.ID)
            {
              case 1:
                if (field.Type == TypeCode.String) {
                  SetEventClass(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 2:
                if (field.Type == TypeCode.String) {
                  SetEventType(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 3:
                if (field.Type == TypeCode.String) {
                  SetEventName(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 4:
                if (field.Type == TypeCode.String) {
                  SetVersion(iprot.ReadString());
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 6:
                if (field.Type == TypeCode.Map) {
                  {
                    // A fresh dictionary replaces any earlier one, and keys and values are read in
                    // pairs. A repeated key keeps the value that arrived last, through the
                    // indexer.
                    SetParameters(new Dictionary<string, string>());
                    MapHeader _map25 = iprot.ReadMapBegin();
                    for( int _i26 = 0; _i26 < _map25.Count; ++_i26)
                    {
                      string _key27;
                      string _val28;
                      _key27 = iprot.ReadString();
                      _val28 = iprot.ReadString();
                      GetParameters()[_key27] = _val28;
                    }
                    iprot.ReadMapEnd();
                  }
                } else { 
                  SkipHelper.Skip(iprot, field.Type);
                }
                break;
              case 7:
                if (field.Type == TypeCode.List) {
                  {
                    // A fresh list replaces any earlier one. The header's Count strings are then
                    // appended in stream order, so order is kept and duplicates stay.
                    SetFilenames(new List<string>());
                    ListHeader _list29 = iprot.ReadListBegin();
                    for( int _i30 = 0; _i30 < _list29.Count; ++_i30)
                    {
                      string _elem31;
                      _elem31 = iprot.ReadString();
                      GetFilenames().Add(_elem31);
                    }
                    iprot.ReadListEnd();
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

      public void Write (IProtocol oprot) {
        oprot.IncrementRecursionDepth();
        try
        {
          StructHeader struc = new StructHeader("logActivity_args");
          oprot.WriteStructBegin(struc);
          FieldHeader field = new FieldHeader();
          // Each field is written only when flagged and non-null, in ascending ID order 1, 2, 3,
          // 4, 6, 7. An omitted field is simply absent, and the reader leaves its flag false.
          if (GetEventClass() != null && __isset.eventClass) {
            field.Name = "eventClass";
            field.Type = TypeCode.String;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetEventClass());
            oprot.WriteFieldEnd();
          }
          if (GetEventType() != null && __isset.eventType) {
            field.Name = "eventType";
            field.Type = TypeCode.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetEventType());
            oprot.WriteFieldEnd();
          }
          if (GetEventName() != null && __isset.eventName) {
            field.Name = "eventName";
            field.Type = TypeCode.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetEventName());
            oprot.WriteFieldEnd();
          }
          if (GetVersion() != null && __isset.version) {
            field.Name = "version";
            field.Type = TypeCode.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(GetVersion());
            oprot.WriteFieldEnd();
          }
          if (GetParameters() != null && __isset.parameters) {
            field.Name = "parameters";
            field.Type = TypeCode.Map;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            {
              // The map header declares String keys, String values and the entry count, and each
              // key is written directly before its value.
              oprot.WriteMapBegin(new MapHeader(TypeCode.String, TypeCode.String, GetParameters().Count));
              foreach (string _iter32 in GetParameters().Keys)
              {
                oprot.WriteString(_iter32);
                oprot.WriteString(GetParameters()[_iter32]);
              }
              oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
          }
          if (GetFilenames() != null && __isset.filenames) {
            field.Name = "filenames";
            field.Type = TypeCode.List;
            field.ID = 7;
            oprot.WriteFieldBegin(field);
            {
              // The list header declares String elements and the count, and the names follow in
              // list order.
              oprot.WriteListBegin(new ListHeader(TypeCode.String, GetFilenames().Count));
              foreach (string _iter33 in GetFilenames())
              {
                oprot.WriteString(_iter33);
              }
              oprot.WriteListEnd();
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

      /// <summary>
      /// Parts appear in ID order, separated by ", ". Parameters and Filenames go through
      /// Append(object), so they show the collection type names rather than their contents.
      /// </summary>
      public override string ToString() {
        StringBuilder __sb = new StringBuilder("logActivity_args(");
        bool __first = true;
        if (GetEventClass() != null && __isset.eventClass) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("EventClass: ");
          __sb.Append(GetEventClass());
        }
        if (GetEventType() != null && __isset.eventType) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("EventType: ");
          __sb.Append(GetEventType());
        }
        if (GetEventName() != null && __isset.eventName) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("EventName: ");
          __sb.Append(GetEventName());
        }
        if (GetVersion() != null && __isset.version) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Version: ");
          __sb.Append(GetVersion());
        }
        if (GetParameters() != null && __isset.parameters) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Parameters: ");
          __sb.Append(GetParameters());
        }
        if (GetFilenames() != null && __isset.filenames) {
          if(!__first) { __sb.Append(", "); }
          __first = false;
          __sb.Append("Filenames: ");
          __sb.Append(GetFilenames());
        }
        __sb.Append(")");
        return __sb.ToString();
      }

    }


    [Serializable]
    internal sealed partial class logActivity_result : RecordBase, IRecord
    {

       /// <summary>
       /// SetError raises __isset.error as it stores the error, which keeps the flag-and-value
       /// pairing that the other records' Write and ToString depend on.
       /// </summary>
       public Isset __isset = new Isset();

      private QualeRoError _error;

      public logActivity_result() {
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

    }

  }

}
