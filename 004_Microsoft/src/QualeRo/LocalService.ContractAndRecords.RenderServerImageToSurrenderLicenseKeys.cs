/*
 * Declares a licensing service contract and the wire records for its render-image, sign-in,
 * sign-out and license-surrender calls. Each record writes itself field by field to an IProtocol
 * and parses itself back from one. Records with fields keep an Isset struct beside them; a setter
 * raises the matching flag, and Write and ToString emit a field only when its flag is raised and,
 * for reference values, the value is non-null. Reads loop over field headers until a Stop header.
 * A field is kept only when both its ID and its wire type match, and anything else goes to
 * SkipHelper.Skip, so unknown or mistyped fields are consumed rather than rejected. Every Read and
 * Write brackets its work with IncrementRecursionDepth and DecrementRecursionDepth, with the
 * decrement in a finally block so the depth stays balanced when the protocol throws.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace QualeRo
{
	internal sealed partial class LocalService {
	/// <summary>
	/// Contract of the licensing service; the records below carry the arguments and results of some
	/// of its calls over the protocol.
	/// </summary>
	public interface ILicensingService
	{
		bool IsAuthenticated();
		bool IsLicensed();
		bool IsActive();
		bool ValidateCredentials(string name, string value);
		ForceSignIn ForceSignIn(string name, string value, List<string> licenseKeys);
		void ClearSession();
		void SignOut();
		string GetUserName();
		string GetServerVersion();
		string GetHostName();
		int GetLicenseCount();
		int CountRights(string name, Dictionary<string, List<string>> values);
		int CountEntitlements(string name, Dictionary<string, List<string>> values);
		Ticket RequestTicket(string name, Dictionary<string, List<string>> values);
		Rights GetRights(string name);
		string GetLicenseKey(string name, string value);
		bool CheckEntitlement(string name, string value, string option);
		Entitlement GrantEntitlement(string name, string value, bool flag);
		Entitlement GetEntitlement(string name);
		void SaveLicenseRecord(string name, string value, string option, string detail, Dictionary<string, string> properties, List<string> items);
		/// <summary>
		/// Overload of CountRights that differs from the one above only in the dictionary's value
		/// type, so a Dictionary&lt;string, string&gt; argument selects this void form and a
		/// Dictionary&lt;string, List&lt;string&gt;&gt; selects the int-returning one.
		/// </summary>
		void CountRights(string name, Dictionary<string, string> properties);
		string GetMachineId();
		string GetSessionId();
		string GetUserSetting(string name);
		void SetStatus(string name);
		RunPermission GetRunPermission(string name, string value, string option);
		/// <summary>
		/// The bounding box and image parameters map, in the same order, to field IDs 1 through 11
		/// of renderServerImage_args.
		/// </summary>
		byte[] RenderServerImage(string type, string url, string layerId, double minx, double miny, double maxx, double maxy, string coordSystem, string imageType, int width, int height);
		void SetFlag(string name, string value, bool flag);
		void SetNumber(string name, string value, int number);
		void SetCount(string name, int count);
		bool IsValid(string name);
		/// <summary>
		/// Its parameter and return types are the ones carried by surrenderLicenseKeys_args and
		/// surrenderLicenseKeys_result.
		/// </summary>
		LicenseMigration MigrateLicenses(List<string> licenseKeys);
		MXDepositInfo GetDepositInfo(string name, string value);
		void RecordEvent(string name, string value, string option, string detail);
	}
		internal sealed partial class renderServerImage_args : RecordBase, IRecord {
			/// <summary>
			/// Emits fields in ascending ID order, 1 through 11. String fields need both a non-null
			/// value and a raised flag. The double and int fields need only the flag, so an unset
			/// bound is left out entirely rather than being sent as 0.0.
			/// </summary>
			public void Write(IProtocol protocol)
			{
				protocol.IncrementRecursionDepth();
				try
				{
					StructHeader structHeader = new StructHeader(StringTable.Get(334898147));
					protocol.WriteStructBegin(structHeader);
					// One header is reused for every field; each block overwrites Name, Type and
					// ID before WriteFieldBegin, so no value carries over from the previous field.
					FieldHeader field = default(FieldHeader);
					if (GetServiceType() != null && __isset.type) {
						field.Name = StringTable.Get(334898579);
						field.Type = TypeCode.String;
						field.ID = 1;
						protocol.WriteFieldBegin(field);
						protocol.WriteString(GetServiceType());
						protocol.WriteFieldEnd();
					}
					if (GetUrl() != null && __isset.url) {
						field.Name = StringTable.Get(334892280);
						field.Type = TypeCode.String;
						field.ID = 2;
						protocol.WriteFieldBegin(field);
						protocol.WriteString(GetUrl());
						protocol.WriteFieldEnd();
					}
					if (GetLayerId() != null && __isset.layerId) {
						field.Name = StringTable.Get(334898052);
						field.Type = TypeCode.String;
						field.ID = 3;
						protocol.WriteFieldBegin(field);
						protocol.WriteString(GetLayerId());
						protocol.WriteFieldEnd();
					}
					if (__isset.minx) {
						field.Name = StringTable.Get(334898070);
						field.Type = TypeCode.Double;
						field.ID = 4;
						protocol.WriteFieldBegin(field);
						protocol.WriteDouble(GetMinX());
						protocol.WriteFieldEnd();
					}
					if (__isset.miny) {
						field.Name = StringTable.Get(334898077);
						field.Type = TypeCode.Double;
						field.ID = 5;
						protocol.WriteFieldBegin(field);
						protocol.WriteDouble(GetMinY());
						protocol.WriteFieldEnd();
					}
					if (__isset.maxx) {
						field.Name = StringTable.Get(334898080);
						field.Type = TypeCode.Double;
						field.ID = 6;
						protocol.WriteFieldBegin(field);
						protocol.WriteDouble(GetMaxX());
						protocol.WriteFieldEnd();
					}
					if (__isset.maxy) {
						field.Name = StringTable.Get(334898103);
						field.Type = TypeCode.Double;
						field.ID = 7;
						protocol.WriteFieldBegin(field);
						protocol.WriteDouble(GetMaxY());
						protocol.WriteFieldEnd();
					}
					if (GetCoordSystem() != null && __isset.coordSystem) {
						field.Name = StringTable.Get(334898106);
						field.Type = TypeCode.String;
						field.ID = 8;
						protocol.WriteFieldBegin(field);
						protocol.WriteString(GetCoordSystem());
						protocol.WriteFieldEnd();
					}
					if (GetImageType() != null && __isset.imageType) {
						field.Name = StringTable.Get(334897736);
						field.Type = TypeCode.String;
						field.ID = 9;
						protocol.WriteFieldBegin(field);
						protocol.WriteString(GetImageType());
						protocol.WriteFieldEnd();
					}
					if (__isset.width) {
						field.Name = StringTable.Get(334897752);
						field.Type = TypeCode.I32;
						field.ID = 10;
						protocol.WriteFieldBegin(field);
						protocol.WriteI32(GetWidth());
						protocol.WriteFieldEnd();
					}
					if (__isset.height) {
						field.Name = StringTable.Get(334897772);
						field.Type = TypeCode.I32;
						field.ID = 11;
						protocol.WriteFieldBegin(field);
						protocol.WriteI32(GetHeight());
						protocol.WriteFieldEnd();
					}
					// The Stop marker is what ends the reader's field loop; without it a reader
					// would keep taking bytes as field headers.
					protocol.WriteFieldStop();
					protocol.WriteStructEnd();
				}
				finally
				{
					// Runs even when a write throws, so the depth counter returns to its value on
					// entry.
					protocol.DecrementRecursionDepth();
				}
			}
			/// <summary>
			/// Lists only the fields Write would send, in the same order. The first flag puts the
			/// separator between entries, never before the first one. For example, with only width
			/// and height set, the output is the prefix, the width label and value, one separator,
			/// the height label and value, then ')'.
			/// </summary>
			public override string ToString()
			{
				StringBuilder builder = new StringBuilder(StringTable.Get(334897777));
				bool first = true;
				if (GetServiceType() != null && __isset.type) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334898255));
					builder.Append(GetServiceType());
				}
				if (GetUrl() != null && __isset.url) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334892202));
					builder.Append(GetUrl());
				}
				if (GetLayerId() != null && __isset.layerId) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897683));
					builder.Append(GetLayerId());
				}
				if (__isset.minx) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897699));
					// StringBuilder.Append(double) formats with the current culture, so the
					// decimal separator here can differ between machines.
					builder.Append(GetMinX());
				}
				if (__isset.miny) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897716));
					builder.Append(GetMinY());
				}
				if (__isset.maxx) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897721));
					builder.Append(GetMaxX());
				}
				if (__isset.maxy) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897866));
					builder.Append(GetMaxY());
				}
				if (GetCoordSystem() != null && __isset.coordSystem) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897887));
					builder.Append(GetCoordSystem());
				}
				if (GetImageType() != null && __isset.imageType) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897899));
					builder.Append(GetImageType());
				}
				if (__isset.width) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897913));
					builder.Append(GetWidth());
				}
				if (__isset.height) {
					if (!first) {
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897803));
					builder.Append(GetHeight());
				}
				builder.Append(')');
				return builder.ToString();
			}
		}

		[Serializable]
		internal sealed class renderServerImage_result : RecordBase, IRecord {
			/// <summary>
			/// Holds the rendered image bytes on success; _error holds the service error otherwise.
			/// </summary>
			private byte[] _success;
			private QualeRoError _error;
			public LocalService.renderServerImage_result.Isset __isset;
			public renderServerImage_result() {
			}
			public byte[] GetSuccess()
			{
				return _success;
			}
			/// <summary>
			/// Raises the flag even for a null value, which makes Write take the success branch and
			/// then write nothing, including any error.
			/// </summary>
			public void SetSuccess(byte[] value)
			{
				__isset.success = true;
				_success = value;
			}
			public QualeRoError GetError()
			{
				return _error;
			}
			public void SetError(QualeRoError value)
			{
				__isset.error = true;
				_error = value;
			}
			/// <summary>
			/// Field 0 is the success payload, and field 1 is the error struct; every other ID is
			/// skipped.
			/// </summary>
			public void Read(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					protocol.ReadStructBegin();
					while (true)
					{
						FieldHeader field = protocol.ReadFieldBegin();
						if (field.Type == TypeCode.Stop) {
							break;
						}
						switch (field.ID)
						{
						case 0:
							if (field.Type == TypeCode.String)
							{
								// Binary data travels under the String type code, so that is the
								// type accepted for the byte payload.
								SetSuccess(protocol.ReadBinary());
							} else {
								SkipHelper.Skip(protocol, field.Type);
							}
							break;
						case 1:
							if (field.Type == TypeCode.Struct)
							{
								{
									// The error object is stored and flagged before its own Read
									// runs, so if that nested read throws, this result keeps a
									// partly filled error.
									SetError(new QualeRoError());
									GetError().Read(protocol);
								} } else {
								SkipHelper.Skip(protocol, field.Type);
							}
							break;
						default:
							SkipHelper.Skip(protocol, field.Type);
							break;
						}
						// Called after every field, including skipped ones, so each ReadFieldBegin
						// is paired with an end.
						protocol.ReadFieldEnd();
					}
					protocol.ReadStructEnd();
				}
				finally
				{
					protocol.DecrementRecursionDepth();
				}
			}
			public void Write(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					StructHeader structHeader = new StructHeader(StringTable.Get(334897818));
					protocol.WriteStructBegin(structHeader);
					FieldHeader field = default(FieldHeader);
					// Success and error are exclusive on the wire: once the success flag is
					// raised, error is never written, even if success is null. For example,
					// SetSuccess(null) followed by SetError(e) yields only the Stop marker.
					if (__isset.success) {
						if (GetSuccess() != null) {
							field.Name = StringTable.Get(334892156);
							field.Type = TypeCode.String;
							field.ID = 0;
							protocol.WriteFieldBegin(field);
							protocol.WriteBinary(GetSuccess());
							protocol.WriteFieldEnd();
						}
					} else if (__isset.error) {
						if (GetError() != null) {
							field.Name = StringTable.Get(334893011);
							field.Type = TypeCode.Struct;
							field.ID = 1;
							protocol.WriteFieldBegin(field);
							GetError().Write(protocol);
							protocol.WriteFieldEnd();
						}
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
				StringBuilder builder = new StringBuilder(StringTable.Get(334897853));
				bool first = true;
				if (GetSuccess() != null && __isset.success) {
					if (!first)
					{
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334892086));
					// Append(object) on a byte array adds the array's type name, not its contents.
					builder.Append(GetSuccess());
				}
				if (GetError() != null && __isset.error) {
					if (!first)
					{
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334892230));
					builder.Append(GetError() == null ? StringTable.Get(334892232) : GetError().ToString());
				}
				builder.Append(')');
				return builder.ToString();
			}
			[Serializable]
			public struct Isset {
				public bool success;
				public bool error;
			}
		}

		/// <summary>
		/// Arguments record with no fields; reading accepts any payload and discards it.
		/// </summary>
		[Serializable]
		internal sealed class signIn_args : RecordBase, IRecord {
			public signIn_args() {
			}
			/// <summary>
			/// Every field header is skipped until Stop, because no field ID is recognised here.
			/// </summary>
			public void Read(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					protocol.ReadStructBegin();
					while (true)
					{
						FieldHeader field = protocol.ReadFieldBegin();
						if (field.Type == TypeCode.Stop) {
							break;
						}
						SkipHelper.Skip(protocol, field.Type);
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
			/// Writes an empty struct: the header, an immediate Stop and the end.
			/// </summary>
			public void Write(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					StructHeader structHeader = new StructHeader(StringTable.Get(334897501));
					protocol.WriteStructBegin(structHeader);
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
				StringBuilder builder = new StringBuilder(StringTable.Get(334897515));
				builder.Append(')');
				return builder.ToString();
			}
		}

		/// <summary>
		/// Same shape as signIn_args: no fields, skip everything on read, and write an empty
		/// struct.
		/// </summary>
		[Serializable]
		internal sealed class signOut_args : RecordBase, IRecord {
			public signOut_args() {
			}
			public void Read(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					protocol.ReadStructBegin();
					while (true)
					{
						FieldHeader field = protocol.ReadFieldBegin();
						if (field.Type == TypeCode.Stop) {
							break;
						}
						SkipHelper.Skip(protocol, field.Type);
						protocol.ReadFieldEnd();
					}
					protocol.ReadStructEnd();
				}
				finally
				{
					protocol.DecrementRecursionDepth();
				}
			}
			public void Write(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					StructHeader structHeader = new StructHeader(StringTable.Get(334897414));
					protocol.WriteStructBegin(structHeader);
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
				StringBuilder builder = new StringBuilder(StringTable.Get(334897429));
				builder.Append(')');
				return builder.ToString();
			}
		}

		[Serializable]
		internal sealed class surrenderLicenseKeys_args : RecordBase, IRecord {
			private List<string> _listOfLicenseKeys;
			public LocalService.surrenderLicenseKeys_args.Isset __isset;
			public surrenderLicenseKeys_args() {
			}
			public List<string> GetListOfLicenseKeys()
			{
				return _listOfLicenseKeys;
			}
			/// <summary>
			/// Stores the caller's list reference, so later changes to that list show up in the
			/// next Write and ToString.
			/// </summary>
			public void SetListOfLicenseKeys(List<string> value)
			{
				__isset.listOfLicenseKeys = true;
				_listOfLicenseKeys = value;
			}
			public void Read(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					protocol.ReadStructBegin();
					while (true)
					{
						FieldHeader field = protocol.ReadFieldBegin();
						if (field.Type == TypeCode.Stop) {
							break;
						}
						switch (field.ID)
						{
						case 1:
							if (field.Type == TypeCode.List)
							{
								{
									// The list is created and flagged before any element is read,
									// so an incoming list of length 0 still leaves an empty,
									// flagged list, and Write sends it back as an empty list
									// field.
									SetListOfLicenseKeys(new List<string>());
									ListHeader list = protocol.ReadListBegin();
									// The element count comes from the list header. Duplicate keys
									// are kept, in wire order.
									for (int i = 0; i < list.Count; ++i)
									{
										string licenseKey = protocol.ReadString();
										GetListOfLicenseKeys().Add(licenseKey);
									}
									protocol.ReadListEnd();
								} } else {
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
				finally
				{
					protocol.DecrementRecursionDepth();
				}
			}
			public void Write(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					StructHeader structHeader = new StructHeader(StringTable.Get(334897441));
					protocol.WriteStructBegin(structHeader);
					FieldHeader field = default(FieldHeader);
					if (GetListOfLicenseKeys() != null && __isset.listOfLicenseKeys) {
						field.Name = StringTable.Get(334897601);
						field.Type = TypeCode.List;
						field.ID = 1;
						protocol.WriteFieldBegin(field);
						// The header declares the count taken here, and the loop must then write
						// exactly that many strings for a reader to stay in step.
						protocol.WriteListBegin(new ListHeader(TypeCode.String, GetListOfLicenseKeys().Count));
						foreach (string licenseKey in GetListOfLicenseKeys())
						{
							protocol.WriteString(licenseKey);
						}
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
				StringBuilder builder = new StringBuilder(StringTable.Get(334897625));
				bool first = true;
				if (GetListOfLicenseKeys() != null && __isset.listOfLicenseKeys) {
					if (!first)
					{
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334897542));
					// Append(object) on a List adds its type name, not the keys themselves.
					builder.Append(GetListOfLicenseKeys());
				}
				builder.Append(')');
				return builder.ToString();
			}
			[Serializable]
			public struct Isset {
				public bool listOfLicenseKeys;
			}
		}

		/// <summary>
		/// Result record whose only field, ID 0, is the LicenseMigration returned on success.
		/// </summary>
		[Serializable]
		internal sealed class surrenderLicenseKeys_result : RecordBase, IRecord {
			private LicenseMigration _success;
			public LocalService.surrenderLicenseKeys_result.Isset __isset;
			public surrenderLicenseKeys_result() {
			}
			public LicenseMigration GetSuccess()
			{
				return _success;
			}
			public void SetSuccess(LicenseMigration value)
			{
				__isset.success = true;
				_success = value;
			}
			public void Read(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					protocol.ReadStructBegin();
					while (true)
					{
						FieldHeader field = protocol.ReadFieldBegin();
						if (field.Type == TypeCode.Stop) {
							break;
						}
						switch (field.ID)
						{
						case 0:
							if (field.Type == TypeCode.Struct)
							{
								{
									// As with the render result's error, the object is assigned
									// and flagged before its nested Read fills it.
									SetSuccess(new LicenseMigration());
									GetSuccess().Read(protocol);
								} } else {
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
				finally
				{
					protocol.DecrementRecursionDepth();
				}
			}
			public void Write(IProtocol protocol) {
				protocol.IncrementRecursionDepth();
				try
				{
					StructHeader structHeader = new StructHeader(StringTable.Get(334897564));
					protocol.WriteStructBegin(structHeader);
					FieldHeader field = default(FieldHeader);
					// Written only when the flag is raised and the value is non-null; otherwise
					// the struct holds just the Stop marker.
					if (__isset.success && GetSuccess() != null) {
						field.Name = StringTable.Get(334892156);
						field.Type = TypeCode.Struct;
						field.ID = 0;
						protocol.WriteFieldBegin(field);
						GetSuccess().Write(protocol);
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
				StringBuilder builder = new StringBuilder(StringTable.Get(334897594));
				bool first = true;
				if (GetSuccess() != null && __isset.success) {
					if (!first)
					{
						builder.Append(StringTable.Get(334889800));
					}
					first = false;
					builder.Append(StringTable.Get(334892086));
					builder.Append(GetSuccess() == null ? StringTable.Get(334892232) : GetSuccess().ToString());
				}
				builder.Append(')');
				return builder.ToString();
			}
			[Serializable]
			public struct Isset {
				public bool success;
			}
		}
	}
}
