/*
 * Defines argument and reply records for several LocalService calls, which serialize themselves
 * field by field through an IProtocol. Each setter stores a value and raises a matching flag in
 * the record's Isset struct. Write emits only flagged fields, and reference fields only when they
 * are also non-null, between WriteStructBegin and WriteFieldStop/WriteStructEnd. Read loops over
 * incoming field headers, keeps known IDs that carry the expected type, and passes everything else
 * to SkipHelper.Skip. Reply records with a value use field 0 for it and field 1 for a
 * QualeRoError, while argument records number their fields from 1.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace QualeRo
{
  internal sealed partial class LocalService
  {
    /// <summary>
    /// Reply record carrying one bool at field 0 and no error field. Read keeps only that field and
    /// skips any other ID, so an error struct arriving at field 1 is consumed but not stored.
    /// </summary>
    [Serializable]
    internal sealed class checkIsCompliant_result : RecordBase, IRecord
    {
      /// <summary>
      /// Holds meaningful data only while __isset.success is true. Otherwise it keeps the bool
      /// default of false, which cannot be told apart from a received false without checking the
      /// flag.
      /// </summary>
      private bool _success;

      public checkIsCompliant_result()
      {
      }

      public bool GetSuccess()
      {
        return this._success;
      }

      /// <summary>
      /// The flag is raised before the value is stored, so even a false result counts as present.
      /// Write then emits field 0 rather than omitting it.
      /// </summary>
      public void SetSuccess( bool value )
      {
        this.__isset.success = true;
        this._success = value;
      }

      /// <summary>
      /// Fills this record from the protocol by reading field headers until one has type code zero.
      /// Fields that are unknown or carry the wrong type are consumed and dropped, so the stream
      /// stays positioned for whatever follows the struct.
      /// </summary>
      public void Read( IProtocol protocol )
      {
        // The increment comes before the try so the finally always undoes it. The depth counter
        // stays balanced even when a nested read throws partway through.
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            // The type code is compared as a raw byte. A zero ends the loop before ReadFieldEnd is
            // called, so the terminating header gets no matching end call.
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            short fieldId = field.ID;

            // Only field 0 with type Bool is stored. For example, a field 0 sent as I32 takes the
            // Skip branch, and __isset.success stays false.
            if ( fieldId == 0 )
            {
              if ( field.Type == TypeCode.Bool )
                this.SetSuccess( protocol.ReadBool() );
              else
                SkipHelper.Skip( protocol, field.Type );
            }
            else
              SkipHelper.Skip( protocol, field.Type );
            
            // Every accepted or skipped field is closed with ReadFieldEnd before the next header
            // is read, keeping begin and end calls paired.
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Serializes the record as a struct whose name comes from StringTable. It writes only
      /// flagged fields and then a field stop.
      /// </summary>
      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334891324 ) );
          protocol.WriteStructBegin( structHeader );
          FieldHeader fieldHeader;
          fieldHeader = default( FieldHeader );
          // With the flag false, the struct holds no fields and a reader sees only the stop
          // marker. The receiving Read would then leave its own success flag false.
          if ( this.__isset.success )
          {
            fieldHeader.Name = StringTable.Get( 334892156 );
            fieldHeader.Type = TypeCode.Bool;
            fieldHeader.ID = 0;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteBool( this.GetSuccess() );
            protocol.WriteFieldEnd();
          }
          // The field stop must come after the last field and before WriteStructEnd. It is what
          // ends the field loop in the matching Read on the other side.
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Builds a readable dump: a prefix from StringTable, each flagged field as a label followed
      /// by its value, and a closing ')'.
      /// </summary>
      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334891486 ) );
        // first decides whether a separator from StringTable goes in front of a field. It becomes
        // false once any field has been appended.
        bool first = true;
        if ( this.__isset.success )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334892086 ) );
          stringBuilder.Append( this.GetSuccess() );
        }
        // The closing ')' is always appended, so an unset record renders as the prefix followed
        // directly by ')'.
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }

      /// <summary>
      /// A freshly constructed record has every flag false, since the struct starts at its default
      /// value. The setters only ever set flags to true.
      /// </summary>
      public Isset __isset;

      [Serializable]
      public struct Isset
      {
        public bool success;
      }
    }

    /// <summary>
    /// Argument record with a string at field 1 and an int at field 2. Either may be absent on the
    /// wire, which the Isset flags reflect after Read.
    /// </summary>
    [Serializable]
    internal sealed class closeCompliance_args : RecordBase, IRecord
    {
      private string _applicationName;
      private int _pid;

      public closeCompliance_args()
      {
      }

      public string GetApplicationName()
      {
        return this._applicationName;
      }

      /// <summary>
      /// Passing null still raises the flag. Write and ToString check for non-null as well, so a
      /// null name is never emitted even though the flag reads true.
      /// </summary>
      public void SetApplicationName( string value )
      {
        this.__isset.applicationName = true;
        this._applicationName = value;
      }

      public int GetPid()
      {
        return this._pid;
      }

      /// <summary>
      /// The flag is what marks pid as present, so SetPid(0) is still written as 0 rather than
      /// treated as missing.
      /// </summary>
      public void SetPid( int value )
      {
        this.__isset.pid = true;
        this._pid = value;
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            short fieldId = field.ID;

            // Field IDs 1 and 2 are matched together with their expected types. A repeated ID
            // overwrites the earlier value, because the setter simply stores the latest one.
            switch ( fieldId )
            {
              case 1:
                // A field 1 that is not String-typed is skipped and leaves the application name
                // unset, even if a later field 2 is accepted.
                if ( field.Type == TypeCode.String )
                  this.SetApplicationName( protocol.ReadString() );
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              case 2:
                if ( field.Type == TypeCode.I32 )
                  this.SetPid( protocol.ReadI32() );
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              default:
                // Unknown IDs are skipped rather than rejected, so a sender with extra fields can
                // still be read.
                SkipHelper.Skip( protocol, field.Type );
                break;
            }
            
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334893516 ) );
          protocol.WriteStructBegin( structHeader );
          FieldHeader fieldHeader;
          fieldHeader = default( FieldHeader );
          // Both conditions are needed. The flag alone would let SetApplicationName(null) reach
          // WriteString with null, and non-null alone would send a value that was never set
          // through the setter.
          if ( this.GetApplicationName() != null && this.__isset.applicationName )
          {
            fieldHeader.Name = StringTable.Get( 334891369 );
            fieldHeader.Type = TypeCode.String;
            fieldHeader.ID = 1;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteString( this.GetApplicationName() );
            protocol.WriteFieldEnd();
          }
          // Value types need only the flag. A pid of 0 that was set is written, while an unset
          // pid, also 0, is not.
          if ( this.__isset.pid )
          {
            fieldHeader.Name = StringTable.Get( 334893539 );
            fieldHeader.Type = TypeCode.I32;
            fieldHeader.ID = 2;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteI32( this.GetPid() );
            protocol.WriteFieldEnd();
          }
          // Field order on the wire follows the code, ID 1 then ID 2. Read does not depend on that
          // order because it dispatches on each header's ID.
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334893545 ) );
        bool first = true;
        // Uses the same conditions as Write, so the dump lists exactly the fields that Write would
        // send.
        if ( this.GetApplicationName() != null && this.__isset.applicationName )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334891300 ) );
          stringBuilder.Append( this.GetApplicationName() );
        }
        if ( this.__isset.pid )
        {
          // For the second field, first is false whenever the name was appended. The separator
          // then sits between the two entries, for example prefix, name, separator, pid, ')'.
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334893453 ) );
          stringBuilder.Append( this.GetPid() );
        }
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }

      public Isset __isset;

      [Serializable]
      public struct Isset
      {
        public bool applicationName;
        public bool pid;
      }
    }

    /// <summary>
    /// Reply record with no fields. Read consumes and discards every incoming field, and Write
    /// produces an empty struct.
    /// </summary>
    [Serializable]
    internal sealed class closeCompliance_result : RecordBase, IRecord
    {
      public closeCompliance_result()
      {
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            // With no known IDs, every field is skipped by its declared type until the zero-type
            // header ends the loop.
            SkipHelper.Skip( protocol, field.Type );
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// The struct begin, the field stop and the struct end are all this record sends. A reader of
      /// this type needs nothing more.
      /// </summary>
      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334893457 ) );
          protocol.WriteStructBegin( structHeader );
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Renders as the StringTable prefix followed directly by ')', since there are no fields to
      /// list.
      /// </summary>
      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334893490 ) );
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }
    }

    /// <summary>
    /// Argument record for a call that takes no arguments. Like the empty reply above, it writes an
    /// empty struct and skips any field it receives.
    /// </summary>
    [Serializable]
    internal sealed class forceSignIn_args : RecordBase, IRecord
    {
      public forceSignIn_args()
      {
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            SkipHelper.Skip( protocol, field.Type );
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334893140 ) );
          protocol.WriteStructBegin( structHeader );
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334893167 ) );
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }
    }

    /// <summary>
    /// Reply record holding a bool result at field 0 or a QualeRoError at field 1. Write sends at
    /// most one of the two, while Read stores whichever arrive.
    /// </summary>
    [Serializable]
    internal sealed class forceSignIn_result : RecordBase, IRecord
    {
      private bool _success;
      /// <summary>
      /// Set only through SetError or by Read when field 1 arrives as a struct. Otherwise it stays
      /// null.
      /// </summary>
      private QualeRoError _error;

      public forceSignIn_result()
      {
      }

      public bool GetSuccess()
      {
        return this._success;
      }

      public void SetSuccess( bool value )
      {
        this.__isset.success = true;
        this._success = value;
      }

      public QualeRoError GetError()
      {
        return this._error;
      }

      /// <summary>
      /// The flag is raised even for a null value. Write and ToString also test for non-null before
      /// using the error.
      /// </summary>
      public void SetError( QualeRoError value )
      {
        this.__isset.error = true;
        this._error = value;
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            short fieldId = field.ID;

            switch ( fieldId )
            {
              case 0:
                if ( field.Type == TypeCode.Bool )
                  this.SetSuccess( protocol.ReadBool() );
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              case 1:
                // A new QualeRoError is installed and flagged before its own Read runs, so its
                // nested fields are read directly into the instance held here. If that nested Read
                // throws, the flag is already true.
                if ( field.Type == TypeCode.Struct )
                {
                  this.SetError( new QualeRoError() );
                  // The nested Read works on the same protocol and is expected to consume the
                  // whole nested struct, up to and including its end. Only then can ReadFieldEnd
                  // and the next header line up.
                  this.GetError().Read( protocol );
                }
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              default:
                SkipHelper.Skip( protocol, field.Type );
                break;
            }
            
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334893063 ) );
          protocol.WriteStructBegin( structHeader );
          FieldHeader fieldHeader;
          fieldHeader = default( FieldHeader );
          // Success takes priority. If both flags are true, only field 0 is written. For example,
          // after SetSuccess(false) and SetError(e), the output carries the bool and no error.
          if ( this.__isset.success )
          {
            fieldHeader.Name = StringTable.Get( 334892156 );
            fieldHeader.Type = TypeCode.Bool;
            fieldHeader.ID = 0;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteBool( this.GetSuccess() );
            protocol.WriteFieldEnd();
          }
          else if ( this.__isset.error && this.GetError() != null )
          {
            fieldHeader.Name = StringTable.Get( 334893011 );
            fieldHeader.Type = TypeCode.Struct;
            fieldHeader.ID = 1;
            protocol.WriteFieldBegin( fieldHeader );
            this.GetError().Write( protocol );
            protocol.WriteFieldEnd();
          }
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334893084 ) );
        bool first = true;
        if ( this.__isset.success )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334892086 ) );
          stringBuilder.Append( this.GetSuccess() );
        }
        // Unlike Write, ToString checks each field on its own. A record with both flags set shows
        // both the success value and the error.
        if ( this.GetError() != null && this.__isset.error )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334892230 ) );
          // The inner null test repeats the condition above. The error is non-null at this point,
          // so its own ToString is what gets appended.
          stringBuilder.Append( this.GetError() == null ? StringTable.Get( 334892232 ) : this.GetError().ToString() );
        }
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }

      public Isset __isset;

      [Serializable]
      public struct Isset
      {
        public bool success;
        public bool error;
      }
    }

    /// <summary>
    /// Argument record carrying two strings, at field 1 and field 2. Each is independently optional
    /// on the wire.
    /// </summary>
    [Serializable]
    internal sealed class forceSignInForProductAndVersion_args : RecordBase, IRecord
    {
      private string _productName;
      private string _version;

      public forceSignInForProductAndVersion_args()
      {
      }

      public string GetProductName()
      {
        return this._productName;
      }

      public void SetProductName( string value )
      {
        this.__isset.productName = true;
        this._productName = value;
      }

      public string GetVersion()
      {
        return this._version;
      }

      public void SetVersion( string value )
      {
        this.__isset.version = true;
        this._version = value;
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            short fieldId = field.ID;

            switch ( fieldId )
            {
              case 1:
                if ( field.Type == TypeCode.String )
                  this.SetProductName( protocol.ReadString() );
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              case 2:
                // Field 2 must be String-typed to be kept. For example, a version sent as I32 is
                // skipped, and GetVersion returns null with its flag false.
                if ( field.Type == TypeCode.String )
                  this.SetVersion( protocol.ReadString() );
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              default:
                SkipHelper.Skip( protocol, field.Type );
                break;
            }
            
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334893106 ) );
          protocol.WriteStructBegin( structHeader );
          FieldHeader fieldHeader;
          fieldHeader = default( FieldHeader );
          // Each string is written only when flagged and non-null. A record with just a version
          // set produces field 2 alone, followed by the stop.
          if ( this.GetProductName() != null && this.__isset.productName )
          {
            fieldHeader.Name = StringTable.Get( 334893273 );
            fieldHeader.Type = TypeCode.String;
            fieldHeader.ID = 1;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteString( this.GetProductName() );
            protocol.WriteFieldEnd();
          }
          if ( this.GetVersion() != null && this.__isset.version )
          {
            fieldHeader.Name = StringTable.Get( 334891838 );
            fieldHeader.Type = TypeCode.String;
            fieldHeader.ID = 2;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteString( this.GetVersion() );
            protocol.WriteFieldEnd();
          }
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      /// <summary>
      /// Lists each present string after its StringTable label, in the same order and under the
      /// same conditions as Write.
      /// </summary>
      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334893303 ) );
        bool first = true;
        if ( this.GetProductName() != null && this.__isset.productName )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334889643 ) );
          stringBuilder.Append( this.GetProductName() );
        }
        if ( this.GetVersion() != null && this.__isset.version )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334889287 ) );
          stringBuilder.Append( this.GetVersion() );
        }
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }

      public Isset __isset;

      [Serializable]
      public struct Isset
      {
        public bool productName;
        public bool version;
      }
    }

    /// <summary>
    /// Reply record with the same layout and rules as the forceSignIn reply: a bool at field 0, a
    /// QualeRoError at field 1, and success preferred when writing.
    /// </summary>
    [Serializable]
    internal sealed class forceSignInForProductAndVersion_result : RecordBase, IRecord
    {
      private bool _success;
      private QualeRoError _error;

      public forceSignInForProductAndVersion_result()
      {
      }

      public bool GetSuccess()
      {
        return this._success;
      }

      public void SetSuccess( bool value )
      {
        this.__isset.success = true;
        this._success = value;
      }

      public QualeRoError GetError()
      {
        return this._error;
      }

      public void SetError( QualeRoError value )
      {
        this.__isset.error = true;
        this._error = value;
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            short fieldId = field.ID;

            switch ( fieldId )
            {
              case 0:
                if ( field.Type == TypeCode.Bool )
                  this.SetSuccess( protocol.ReadBool() );
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              case 1:
                // As in the other replies, the nested error object is created and flagged first,
                // then filled by its own Read from the same protocol.
                if ( field.Type == TypeCode.Struct )
                {
                  this.SetError( new QualeRoError() );
                  this.GetError().Read( protocol );
                }
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              default:
                SkipHelper.Skip( protocol, field.Type );
                break;
            }
            
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334893211 ) );
          protocol.WriteStructBegin( structHeader );
          FieldHeader fieldHeader;
          fieldHeader = default( FieldHeader );
          // When success is flagged, the error branch is not considered at all. Only one of the
          // two result fields reaches the wire.
          if ( this.__isset.success )
          {
            fieldHeader.Name = StringTable.Get( 334892156 );
            fieldHeader.Type = TypeCode.Bool;
            fieldHeader.ID = 0;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteBool( this.GetSuccess() );
            protocol.WriteFieldEnd();
          }
          else if ( this.__isset.error && this.GetError() != null )
          {
            fieldHeader.Name = StringTable.Get( 334893011 );
            fieldHeader.Type = TypeCode.Struct;
            fieldHeader.ID = 1;
            protocol.WriteFieldBegin( fieldHeader );
            this.GetError().Write( protocol );
            protocol.WriteFieldEnd();
          }
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334896972 ) );
        bool first = true;
        if ( this.__isset.success )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334892086 ) );
          stringBuilder.Append( this.GetSuccess() );
        }
        // Both fields can appear in the dump, separated by the StringTable separator, when both
        // flags are set.
        if ( this.GetError() != null && this.__isset.error )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334892230 ) );
          stringBuilder.Append( this.GetError() == null ? StringTable.Get( 334892232 ) : this.GetError().ToString() );
        }
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }

      public Isset __isset;

      [Serializable]
      public struct Isset
      {
        public bool success;
        public bool error;
      }
    }

    /// <summary>
    /// Argument record with a product name at field 1, a version at field 2 and a list of strings
    /// at field 3. Each field is optional and follows the same flag-plus-non-null rule on write.
    /// </summary>
    [Serializable]
    internal sealed class forceSignInForProductAndVersionWithLicenseSurrender_args : RecordBase, IRecord
    {
      private string _productName;
      private string _version;
      /// <summary>
      /// The getter returns this list itself and the setter stores the caller's list as given.
      /// Changes made to it afterwards through either reference appear in what Write sends.
      /// </summary>
      private List<string> _listOfLicenseKeysToSurrender;

      public forceSignInForProductAndVersionWithLicenseSurrender_args()
      {
      }

      public string GetProductName()
      {
        return this._productName;
      }

      public void SetProductName( string value )
      {
        this.__isset.productName = true;
        this._productName = value;
      }

      public string GetVersion()
      {
        return this._version;
      }

      public void SetVersion( string value )
      {
        this.__isset.version = true;
        this._version = value;
      }

      public List<string> GetListOfLicenseKeysToSurrender()
      {
        return this._listOfLicenseKeysToSurrender;
      }

      /// <summary>
      /// Raising the flag here does not make a null list writable. Write and ToString also require
      /// a non-null list.
      /// </summary>
      public void SetListOfLicenseKeysToSurrender( List<string> value )
      {
        this.__isset.listOfLicenseKeysToSurrender = true;
        this._listOfLicenseKeysToSurrender = value;
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            short fieldId = field.ID;

            switch ( fieldId )
            {
              case 1:
                if ( field.Type == TypeCode.String )
                  this.SetProductName( protocol.ReadString() );
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              case 2:
                if ( field.Type == TypeCode.String )
                  this.SetVersion( protocol.ReadString() );
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              case 3:
                // Field 3 is accepted only as a List. A fresh list replaces any earlier one, so a
                // repeated field 3 keeps just the last occurrence's entries.
                if ( field.Type == TypeCode.List )
                {
                  this.SetListOfLicenseKeysToSurrender( new List<string>() );
                  // The element type in the list header is not checked. Each of the header's Count
                  // entries is read with ReadString.
                  ListHeader list = protocol.ReadListBegin();
                  // Reads exactly list.Count strings. For example, Count 2 means two ReadString
                  // calls; Count 0 leaves an empty but flagged list.
                  for ( int index = 0; index < list.Count; ++index )
                  {
                    string key = protocol.ReadString();
                    this.GetListOfLicenseKeysToSurrender().Add( key );
                  }
                  // ReadListEnd closes the list before ReadFieldEnd closes the field, mirroring
                  // the order Write uses.
                  protocol.ReadListEnd();
                }
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              default:
                SkipHelper.Skip( protocol, field.Type );
                break;
            }
            
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334897022 ) );
          protocol.WriteStructBegin( structHeader );
          FieldHeader fieldHeader;
          fieldHeader = default( FieldHeader );
          if ( this.GetProductName() != null && this.__isset.productName )
          {
            fieldHeader.Name = StringTable.Get( 334893273 );
            fieldHeader.Type = TypeCode.String;
            fieldHeader.ID = 1;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteString( this.GetProductName() );
            protocol.WriteFieldEnd();
          }
          if ( this.GetVersion() != null && this.__isset.version )
          {
            fieldHeader.Name = StringTable.Get( 334891838 );
            fieldHeader.Type = TypeCode.String;
            fieldHeader.ID = 2;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteString( this.GetVersion() );
            protocol.WriteFieldEnd();
          }
          // The list is written with a header giving element type String and the current Count,
          // then each key in order. An empty, non-null list still produces field 3 with Count 0.
          if ( this.GetListOfLicenseKeysToSurrender() != null && this.__isset.listOfLicenseKeysToSurrender )
          {
            fieldHeader.Name = StringTable.Get( 334896945 );
            fieldHeader.Type = TypeCode.List;
            fieldHeader.ID = 3;
            protocol.WriteFieldBegin( fieldHeader );
            // Count is taken just before iterating. The list must not change during Write, or the
            // header count and the number of strings written would differ.
            protocol.WriteListBegin( new ListHeader( TypeCode.String, this.GetListOfLicenseKeysToSurrender().Count ) );
            foreach ( string key in this.GetListOfLicenseKeysToSurrender() )
              protocol.WriteString( key );
            
            protocol.WriteListEnd();
            protocol.WriteFieldEnd();
          }
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334897116 ) );
        bool first = true;
        if ( this.GetProductName() != null && this.__isset.productName )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334889643 ) );
          stringBuilder.Append( this.GetProductName() );
        }
        if ( this.GetVersion() != null && this.__isset.version )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334889287 ) );
          stringBuilder.Append( this.GetVersion() );
        }
        // The list is appended as a single object, so its text comes from the List instance's own
        // ToString.
        if ( this.GetListOfLicenseKeysToSurrender() != null && this.__isset.listOfLicenseKeysToSurrender )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334897052 ) );
          stringBuilder.Append( (object) this.GetListOfLicenseKeysToSurrender() );
        }
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }

      public Isset __isset;

      [Serializable]
      public struct Isset
      {
        public bool productName;
        public bool version;
        public bool listOfLicenseKeysToSurrender;
      }
    }

    /// <summary>
    /// Reply record whose success value is a ForceSignIn struct at field 0, with a QualeRoError at
    /// field 1. Both are read as nested structs.
    /// </summary>
    [Serializable]
    internal sealed class forceSignInForProductAndVersionWithLicenseSurrender_result : RecordBase, IRecord
    {
      /// <summary>
      /// Null unless SetSuccess is called or Read receives field 0 as a struct, in which case a new
      /// ForceSignIn is created and filled.
      /// </summary>
      private ForceSignIn _success;
      private QualeRoError _error;

      public forceSignInForProductAndVersionWithLicenseSurrender_result()
      {
      }

      public ForceSignIn GetSuccess()
      {
        return this._success;
      }

      public void SetSuccess( ForceSignIn value )
      {
        this.__isset.success = true;
        this._success = value;
      }

      public QualeRoError GetError()
      {
        return this._error;
      }

      public void SetError( QualeRoError value )
      {
        this.__isset.error = true;
        this._error = value;
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            short fieldId = field.ID;

            switch ( fieldId )
            {
              case 0:
                // A field 0 that is not a struct is skipped, leaving success unflagged and null.
                // For example, a bool sent at ID 0 is discarded.
                if ( field.Type == TypeCode.Struct )
                {
                  this.SetSuccess( new ForceSignIn() );
                  this.GetSuccess().Read( protocol );
                }
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              case 1:
                if ( field.Type == TypeCode.Struct )
                {
                  this.SetError( new QualeRoError() );
                  this.GetError().Read( protocol );
                }
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              default:
                SkipHelper.Skip( protocol, field.Type );
                break;
            }
            
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334897081 ) );
          protocol.WriteStructBegin( structHeader );
          FieldHeader fieldHeader;
          fieldHeader = default( FieldHeader );
          // The outer test looks only at the flag. With success flagged but null, neither branch
          // writes anything, so the struct carries only the stop even if an error is set.
          if ( this.__isset.success )
          {
            if ( this.GetSuccess() != null )
            {
              fieldHeader.Name = StringTable.Get( 334892156 );
              fieldHeader.Type = TypeCode.Struct;
              fieldHeader.ID = 0;
              protocol.WriteFieldBegin( fieldHeader );
              // The ForceSignIn writes its own struct between this field's begin and end, on the
              // same protocol.
              this.GetSuccess().Write( protocol );
              protocol.WriteFieldEnd();
            }
          }
          else if ( this.__isset.error && this.GetError() != null )
          {
            fieldHeader.Name = StringTable.Get( 334893011 );
            fieldHeader.Type = TypeCode.Struct;
            fieldHeader.ID = 1;
            protocol.WriteFieldBegin( fieldHeader );
            this.GetError().Write( protocol );
            protocol.WriteFieldEnd();
          }
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334896646 ) );
        bool first = true;
        // ToString requires both non-null and the flag for each field. A flagged null success is
        // left out, and the error can still appear.
        if ( this.GetSuccess() != null && this.__isset.success )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334892086 ) );
          stringBuilder.Append( this.GetSuccess() == null ? StringTable.Get( 334892232 ) : this.GetSuccess().ToString() );
        }
        if ( this.GetError() != null && this.__isset.error )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334892230 ) );
          stringBuilder.Append( this.GetError() == null ? StringTable.Get( 334892232 ) : this.GetError().ToString() );
        }
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }

      public Isset __isset;

      [Serializable]
      public struct Isset
      {
        public bool success;
        public bool error;
      }
    }

    /// <summary>
    /// Argument record for a call with no arguments. It writes an empty struct and skips every
    /// field on read.
    /// </summary>
    [Serializable]
    internal sealed class getAvailableTokens_args : RecordBase, IRecord
    {
      public getAvailableTokens_args()
      {
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            SkipHelper.Skip( protocol, field.Type );
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334896836 ) );
          protocol.WriteStructBegin( structHeader );
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334896870 ) );
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }
    }

    /// <summary>
    /// Reply record whose success value is an int at field 0, with a QualeRoError at field 1. Write
    /// prefers the int whenever its flag is set.
    /// </summary>
    [Serializable]
    internal sealed class getAvailableTokens_result : RecordBase, IRecord
    {
      /// <summary>
      /// A zero here is only meaningful as a result when __isset.success is true. Otherwise it is
      /// just the int default.
      /// </summary>
      private int _success;
      private QualeRoError _error;

      public getAvailableTokens_result()
      {
      }

      public int GetSuccess()
      {
        return this._success;
      }

      public void SetSuccess( int value )
      {
        this.__isset.success = true;
        this._success = value;
      }

      public QualeRoError GetError()
      {
        return this._error;
      }

      public void SetError( QualeRoError value )
      {
        this.__isset.error = true;
        this._error = value;
      }

      public void Read( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          protocol.ReadStructBegin();
          while ( true )
          {
            FieldHeader field = protocol.ReadFieldBegin();
            byte type = (byte) field.Type;
            if ( type == 0 )
              break;
            
            short fieldId = field.ID;

            switch ( fieldId )
            {
              case 0:
                // Field 0 must arrive as I32. For example, a field 0 sent as I64 is skipped, and
                // GetSuccess keeps returning 0 with its flag false.
                if ( field.Type == TypeCode.I32 )
                  this.SetSuccess( protocol.ReadI32() );
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              case 1:
                if ( field.Type == TypeCode.Struct )
                {
                  this.SetError( new QualeRoError() );
                  this.GetError().Read( protocol );
                }
                else
                  SkipHelper.Skip( protocol, field.Type );
                
                break;
              default:
                SkipHelper.Skip( protocol, field.Type );
                break;
            }
            
            protocol.ReadFieldEnd();
          }
          
          protocol.ReadStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public void Write( IProtocol protocol )
      {
        protocol.IncrementRecursionDepth();
        try
        {
          StructHeader structHeader = new StructHeader( StringTable.Get( 334896889 ) );
          protocol.WriteStructBegin( structHeader );
          FieldHeader fieldHeader;
          fieldHeader = default( FieldHeader );
          // A flagged result of 0 is still written, and in that case the error is omitted even if
          // it was set.
          if ( this.__isset.success )
          {
            fieldHeader.Name = StringTable.Get( 334892156 );
            fieldHeader.Type = TypeCode.I32;
            fieldHeader.ID = 0;
            protocol.WriteFieldBegin( fieldHeader );
            protocol.WriteI32( this.GetSuccess() );
            protocol.WriteFieldEnd();
          }
          else if ( this.__isset.error && this.GetError() != null )
          {
            fieldHeader.Name = StringTable.Get( 334893011 );
            fieldHeader.Type = TypeCode.Struct;
            fieldHeader.ID = 1;
            protocol.WriteFieldBegin( fieldHeader );
            this.GetError().Write( protocol );
            protocol.WriteFieldEnd();
          }
          protocol.WriteFieldStop();
          protocol.WriteStructEnd();
        }
        finally
        {
          protocol.DecrementRecursionDepth();
        }
      }

      public override string ToString()
      {
        StringBuilder stringBuilder = new StringBuilder( StringTable.Get( 334896793 ) );
        bool first = true;
        if ( this.__isset.success )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334892086 ) );
          // The int is appended in its normal decimal text form after the StringTable label.
          stringBuilder.Append( this.GetSuccess() );
        }
        if ( this.GetError() != null && this.__isset.error )
        {
          if ( !first )
            stringBuilder.Append( StringTable.Get( 334889800 ) );
          
          first = false;
          stringBuilder.Append( StringTable.Get( 334892230 ) );
          stringBuilder.Append( this.GetError() == null ? StringTable.Get( 334892232 ) : this.GetError().ToString() );
        }
        stringBuilder.Append( ')' );
        return stringBuilder.ToString();
      }

      public Isset __isset;

      [Serializable]
      public struct Isset
      {
        public bool success;
        public bool error;
      }
    }

    [Serializable]
    internal sealed partial class getEmail_args : RecordBase, IRecord
    {
      /// <summary>
      /// The constructor adds nothing of its own, so a new getEmail_args starts with whatever state
      /// its declared fields default to.
      /// </summary>
      public getEmail_args()
      {
      }
    }
  }
}
