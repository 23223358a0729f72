/*
 * Two records, a deposit-info record and a rights-to-days map, each serialised to and from an
 * IProtocol in the same way as the service records. Setters raise an Isset flag. Write and
 * ToString include a field only when its flag is raised and, for strings and the map, when it is
 * non-null. Read walks field headers until Stop, keeps only fields whose ID and wire type both
 * match, and skips the rest. The recursion depth is raised on entry and lowered in a finally
 * block.
 */
using System;
using System.Collections.Generic;
using System.Text;
namespace QualeRo
{
	/// <summary>
	/// Record of six fields, IDs 1 to 6: a bool followed by five strings.
	/// </summary>
	[Serializable]
	internal sealed class MXDepositInfo : RecordBase, IRecord {
		private bool _hasMXDepositRight;
		private string _baseUrl;
		private string _apiVersionPrefix;
		private string _apiKey;
		private string _userKey;
		private string _databaseID;
		public MXDepositInfo.Isset __isset;
		public MXDepositInfo() {
		}
		public bool GetHasMXDepositRight()
		{
			return _hasMXDepositRight;
		}
		/// <summary>
		/// The bool needs only its flag to be written, so an explicit false is sent while a
		/// never-set value is left out.
		/// </summary>
		public void SetHasMXDepositRight(bool value)
		{
			__isset.hasMXDepositRight = true;
			_hasMXDepositRight = value;
		}
		public string GetBaseUrl()
		{
			return _baseUrl;
		}
		public void SetBaseUrl(string value)
		{
			__isset.baseUrl = true;
			_baseUrl = value;
		}
		public string GetApiVersionPrefix()
		{
			return _apiVersionPrefix;
		}
		public void SetApiVersionPrefix(string value)
		{
			__isset.apiVersionPrefix = true;
			_apiVersionPrefix = value;
		}
		public string GetApiKey()
		{
			return _apiKey;
		}
		public void SetApiKey(string value)
		{
			__isset.apiKey = true;
			_apiKey = value;
		}
		public string GetUserKey()
		{
			return _userKey;
		}
		public void SetUserKey(string value)
		{
			__isset.userKey = true;
			_userKey = value;
		}
		public string GetDatabaseID()
		{
			return _databaseID;
		}
		public void SetDatabaseID(string value)
		{
			__isset.databaseID = true;
			_databaseID = value;
		}
		/// <summary>
		/// A field with a known ID but the wrong wire type is skipped and leaves its flag false,
		/// exactly as if it had been absent.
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
					case 1:
						if (field.Type == TypeCode.Bool)
						{
							SetHasMXDepositRight(protocol.ReadBool());
						} else {
							SkipHelper.Skip(protocol, field.Type);
						}
						break;
					case 2:
						if (field.Type == TypeCode.String)
						{
							SetBaseUrl(protocol.ReadString());
						} else {
							SkipHelper.Skip(protocol, field.Type);
						}
						break;
					case 3:
						if (field.Type == TypeCode.String)
						{
							SetApiVersionPrefix(protocol.ReadString());
						} else {
							SkipHelper.Skip(protocol, field.Type);
						}
						break;
					case 4:
						if (field.Type == TypeCode.String)
						{
							SetApiKey(protocol.ReadString());
						} else {
							SkipHelper.Skip(protocol, field.Type);
						}
						break;
					case 5:
						if (field.Type == TypeCode.String)
						{
							SetUserKey(protocol.ReadString());
						} else {
							SkipHelper.Skip(protocol, field.Type);
						}
						break;
					case 6:
						if (field.Type == TypeCode.String)
						{
							SetDatabaseID(protocol.ReadString());
						} else {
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
		/// <summary>
		/// Fields go out in ID order. The bool is gated on its flag alone, and each string needs
		/// its flag and a non-null value.
		/// </summary>
		public void Write(IProtocol protocol) {
			protocol.IncrementRecursionDepth();
			try
			{
				StructHeader structHeader = new StructHeader(StringTable.Get(334897241));
				protocol.WriteStructBegin(structHeader);
				FieldHeader field = default(FieldHeader);
				if (__isset.hasMXDepositRight) {
					field.Name = StringTable.Get(334897269);
					field.Type = TypeCode.Bool;
					field.ID = 1;
					protocol.WriteFieldBegin(field);
					protocol.WriteBool(GetHasMXDepositRight());
					protocol.WriteFieldEnd();
				}
				if ((null != GetBaseUrl()) && (__isset.baseUrl)) {
					field.Name = StringTable.Get(334897165);
					field.Type = TypeCode.String;
					field.ID = 2;
					protocol.WriteFieldBegin(field);
					protocol.WriteString(GetBaseUrl());
					protocol.WriteFieldEnd();
				}
				if ((null != GetApiVersionPrefix()) && (__isset.apiVersionPrefix)) {
					field.Name = StringTable.Get(334897183);
					field.Type = TypeCode.String;
					field.ID = 3;
					protocol.WriteFieldBegin(field);
					protocol.WriteString(GetApiVersionPrefix());
					protocol.WriteFieldEnd();
				}
				if ((null != GetApiKey()) && (__isset.apiKey)) {
					field.Name = StringTable.Get(334897206);
					field.Type = TypeCode.String;
					field.ID = 4;
					protocol.WriteFieldBegin(field);
					protocol.WriteString(GetApiKey());
					protocol.WriteFieldEnd();
				}
				if ((null != GetUserKey()) && (__isset.userKey)) {
					field.Name = StringTable.Get(334897211);
					field.Type = TypeCode.String;
					field.ID = 5;
					protocol.WriteFieldBegin(field);
					protocol.WriteString(GetUserKey());
					protocol.WriteFieldEnd();
				}
				if ((null != GetDatabaseID()) && (__isset.databaseID)) {
					field.Name = StringTable.Get(334897357);
					field.Type = TypeCode.String;
					field.ID = 6;
					protocol.WriteFieldBegin(field);
					protocol.WriteString(GetDatabaseID());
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
		/// The key strings are appended as stored, so the text includes them verbatim. Booleans
		/// appear as True or False from bool.ToString.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(StringTable.Get(334897370));
			bool first = true;
			if (__isset.hasMXDepositRight) {
				if (!first)
				{
					builder.Append(StringTable.Get(334889800));
				}
				first = false;
				builder.Append(StringTable.Get(334897399));
				builder.Append(GetHasMXDepositRight());
			}
			if ((null != GetBaseUrl()) && (__isset.baseUrl)) {
				if (!first)
				{
					builder.Append(StringTable.Get(334889800));
				}
				first = false;
				builder.Append(StringTable.Get(334897293));
				builder.Append(GetBaseUrl());
			}
			if ((null != GetApiVersionPrefix()) && (__isset.apiVersionPrefix)) {
				if (!first)
				{
					builder.Append(StringTable.Get(334889800));
				}
				first = false;
				builder.Append(StringTable.Get(334897309));
				builder.Append(GetApiVersionPrefix());
			}
			if ((null != GetApiKey()) && (__isset.apiKey)) {
				if (!first)
				{
					builder.Append(StringTable.Get(334889800));
				}
				first = false;
				builder.Append(StringTable.Get(334897330));
				builder.Append(GetApiKey());
			}
			if ((null != GetUserKey()) && (__isset.userKey)) {
				if (!first)
				{
					builder.Append(StringTable.Get(334889800));
				}
				first = false;
				builder.Append(StringTable.Get(334901061));
				builder.Append(GetUserKey());
			}
			if ((null != GetDatabaseID()) && (__isset.databaseID)) {
				if (!first)
				{
					builder.Append(StringTable.Get(334889800));
				}
				first = false;
				builder.Append(StringTable.Get(334901077));
				builder.Append(GetDatabaseID());
			}
			builder.Append(')');
			return builder.ToString();
		}
		/// <summary>
		/// All flags start false; only a setter or a successful Read raises one.
		/// </summary>
		[Serializable]
		public struct Isset {
			public bool hasMXDepositRight;
			public bool baseUrl;
			public bool apiVersionPrefix;
			public bool apiKey;
			public bool userKey;
			public bool databaseID;
		}
	}
	/// <summary>
	/// Record holding one map, field ID 1, from a string key to a double value.
	/// </summary>
	[Serializable]
	internal sealed class Rights : RecordBase, IRecord {
		private Dictionary<string, double> _listOfRightsAndDaysLeft;
		public Rights.Isset __isset;
		public Rights() {
		}
		public Dictionary<string, double> GetListOfRightsAndDaysLeft()
		{
			return _listOfRightsAndDaysLeft;
		}
		/// <summary>
		/// Stores the caller's dictionary reference without copying it.
		/// </summary>
		public void SetListOfRightsAndDaysLeft(Dictionary<string, double> value)
		{
			__isset.listOfRightsAndDaysLeft = true;
			_listOfRightsAndDaysLeft = value;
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
						if (field.Type == TypeCode.Map)
						{
							{
								// The dictionary is created and flagged before entries are read,
								// so a map header with count 0 still yields an empty, flagged
								// dictionary.
								SetListOfRightsAndDaysLeft(new Dictionary<string, double>());
								MapHeader map = protocol.ReadMapBegin();
								for (int i = 0; i < map.Count; ++i)
								{
									string right = protocol.ReadString();
									double daysLeft = protocol.ReadDouble();
									// Assigning through the indexer lets a repeated key overwrite
									// its earlier value instead of throwing as Add would. For
									// example, entries ("a", 5.0) then ("a", 2.0) leave one entry,
									// "a" with 2.0.
									GetListOfRightsAndDaysLeft()[right] = daysLeft;
								}
								protocol.ReadMapEnd();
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
				StructHeader structHeader = new StructHeader(StringTable.Get(334901088));
				protocol.WriteStructBegin(structHeader);
				FieldHeader field = default(FieldHeader);
				if (GetListOfRightsAndDaysLeft() != null && __isset.listOfRightsAndDaysLeft) {
					field.Name = StringTable.Get(334901109);
					field.Type = TypeCode.Map;
					field.ID = 1;
					protocol.WriteFieldBegin(field);
					// The entry count is declared from the dictionary up front, and then each key
					// is written followed by its looked-up double.
					protocol.WriteMapBegin(new MapHeader(TypeCode.String, TypeCode.Double, GetListOfRightsAndDaysLeft().Count));
					foreach (string right in GetListOfRightsAndDaysLeft().Keys)
					{
						protocol.WriteString(right);
						protocol.WriteDouble(GetListOfRightsAndDaysLeft()[right]);
					}
					protocol.WriteMapEnd();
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
			StringBuilder builder = new StringBuilder(StringTable.Get(334901015));
			bool first = true;
			if (GetListOfRightsAndDaysLeft() != null && __isset.listOfRightsAndDaysLeft) {
				if (!first)
				{
					builder.Append(StringTable.Get(334889800));
				}
				first = false;
				builder.Append(StringTable.Get(334901017));
				// Append(object) on a Dictionary adds its type name, not the entries.
				builder.Append(GetListOfRightsAndDaysLeft());
			}
			builder.Append(')');
			return builder.ToString();
		}
		[Serializable]
		public struct Isset {
			public bool listOfRightsAndDaysLeft;
		}
	}
}
