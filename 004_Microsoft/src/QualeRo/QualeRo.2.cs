using System;
using System.Collections.Generic;
using System.Text;
namespace QualeRo
{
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
		public void __n5fe08e86838aedd74caa7ef0(IProtocol protocol) {
			protocol.jx();
			try
			{
				protocol.__nd958c21553522e2692fa1a5f();
				while (true)
				{
					FieldHeader field = protocol.__n34649c4298847c72d682052c();
					if (field.fn() == TypeCode.Stop) {
						break;
					}
					switch (field.fo())
					{
					case 1:
						if (field.fn() == TypeCode.Bool)
						{
							// A Bool under id 1 is read into the right flag. Any other type under
							// that id is skipped, leaving the flag unset.
							SetHasMXDepositRight(protocol.__n5a9bcbebe4fe59b52a6219b4());
						} else {
							SkipHelper.jz(protocol, field.fn());
						}
						break;
					case 2:
						if (field.fn() == TypeCode.String)
						{
							SetBaseUrl(protocol.__nc637a8cce02d27647e498dcc());
						} else {
							SkipHelper.jz(protocol, field.fn());
						}
						break;
					case 3:
						if (field.fn() == TypeCode.String)
						{
							SetApiVersionPrefix(protocol.__nc637a8cce02d27647e498dcc());
						} else {
							SkipHelper.jz(protocol, field.fn());
						}
						break;
					case 4:
						if (field.fn() == TypeCode.String)
						{
							SetApiKey(protocol.__nc637a8cce02d27647e498dcc());
						} else {
							SkipHelper.jz(protocol, field.fn());
						}
						break;
					case 5:
						if (field.fn() == TypeCode.String)
						{
							SetUserKey(protocol.__nc637a8cce02d27647e498dcc());
						} else {
							SkipHelper.jz(protocol, field.fn());
						}
						break;
					case 6:
						if (field.fn() == TypeCode.String)
						{
							SetDatabaseID(protocol.__nc637a8cce02d27647e498dcc());
						} else {
							SkipHelper.jz(protocol, field.fn());
						}
						break;
					default:
						SkipHelper.jz(protocol, field.fn());
						break;
					}
					protocol.__n0e0a1d51d4e6ce0440d1b722();
				}
				protocol.__n5a222ac843060f4bdbd9f819();
			}
			finally
			{
				protocol.jy();
			}
		}
		public void Write(IProtocol protocol) {
			protocol.jx();
			try
			{
				StructHeader structHeader = new StructHeader(StringTable.qv(334897241));
				protocol.__n2d03dd4bf377f98b6b132079(structHeader);
				FieldHeader field = default(FieldHeader);
				// The bool is written whenever it was set, including when it is false. Readers can
				// tell an explicit false from an absent field only through this.
				if (__isset.hasMXDepositRight) {
					field.fm(StringTable.qv(334897269));
					field.fm(TypeCode.Bool);
					field.fm((short)1);
					protocol.__n2d03dd4bf377f98b6b132079(field);
					protocol.__nff338a2545d80675dc0f0308(GetHasMXDepositRight());
					protocol.__n048a25c02e01baf0c2ca5ecf();
				}
				if ((null != GetBaseUrl()) && (__isset.baseUrl)) {
					field.fm(StringTable.qv(334897165));
					field.fm(TypeCode.String);
					field.fm((short)2);
					protocol.__n2d03dd4bf377f98b6b132079(field);
					protocol.__n2d03dd4bf377f98b6b132079(GetBaseUrl());
					protocol.__n048a25c02e01baf0c2ca5ecf();
				}
				if ((null != GetApiVersionPrefix()) && (__isset.apiVersionPrefix)) {
					field.fm(StringTable.qv(334897183));
					field.fm(TypeCode.String);
					field.fm((short)3);
					protocol.__n2d03dd4bf377f98b6b132079(field);
					protocol.__n2d03dd4bf377f98b6b132079(GetApiVersionPrefix());
					protocol.__n048a25c02e01baf0c2ca5ecf();
				}
				if ((null != GetApiKey()) && (__isset.apiKey)) {
					field.fm(StringTable.qv(334897206));
					field.fm(TypeCode.String);
					field.fm((short)4);
					protocol.__n2d03dd4bf377f98b6b132079(field);
					protocol.__n2d03dd4bf377f98b6b132079(GetApiKey());
					protocol.__n048a25c02e01baf0c2ca5ecf();
				}
				if ((null != GetUserKey()) && (__isset.userKey)) {
					field.fm(StringTable.qv(334897211));
					field.fm(TypeCode.String);
					field.fm((short)5);
					protocol.__n2d03dd4bf377f98b6b132079(field);
					protocol.__n2d03dd4bf377f98b6b132079(GetUserKey());
					protocol.__n048a25c02e01baf0c2ca5ecf();
				}
				if ((null != GetDatabaseID()) && (__isset.databaseID)) {
					field.fm(StringTable.qv(334897357));
					field.fm(TypeCode.String);
					field.fm((short)6);
					protocol.__n2d03dd4bf377f98b6b132079(field);
					protocol.__n2d03dd4bf377f98b6b132079(GetDatabaseID());
					protocol.__n048a25c02e01baf0c2ca5ecf();
				}
				protocol.__n5da664427ae35d4614e7f81c();
				protocol.__ne75bafe81b99a9931a623258();
			}
			finally
			{
				protocol.jy();
			}
		}
		/// <summary>
		/// Every set, non-null field is printed, including the key values, in the same order as
		/// their field ids.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(StringTable.qv(334897370));
			bool first = true;
			if (__isset.hasMXDepositRight) {
				if (!first)
				{
					builder.Append(StringTable.qv(334889800));
				}
				first = false;
				builder.Append(StringTable.qv(334897399));
				builder.Append(GetHasMXDepositRight());
			}
			if ((null != GetBaseUrl()) && (__isset.baseUrl)) {
				if (!first)
				{
					builder.Append(StringTable.qv(334889800));
				}
				first = false;
				builder.Append(StringTable.qv(334897293));
				builder.Append(GetBaseUrl());
			}
			if ((null != GetApiVersionPrefix()) && (__isset.apiVersionPrefix)) {
				if (!first)
				{
					builder.Append(StringTable.qv(334889800));
				}
				first = false;
				builder.Append(StringTable.qv(334897309));
				builder.Append(GetApiVersionPrefix());
			}
			if ((null != GetApiKey()) && (__isset.apiKey)) {
				if (!first)
				{
					builder.Append(StringTable.qv(334889800));
				}
				first = false;
				builder.Append(StringTable.qv(334897330));
				builder.Append(GetApiKey());
			}
			if ((null != GetUserKey()) && (__isset.userKey)) {
				if (!first)
				{
					builder.Append(StringTable.qv(334889800));
				}
				first = false;
				builder.Append(StringTable.qv(334901061));
				builder.Append(GetUserKey());
			}
			if ((null != GetDatabaseID()) && (__isset.databaseID)) {
				if (!first)
				{
					builder.Append(StringTable.qv(334889800));
				}
				first = false;
				builder.Append(StringTable.qv(334901077));
				builder.Append(GetDatabaseID());
			}
			builder.Append(')');
			return builder.ToString();
		}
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
		public void SetListOfRightsAndDaysLeft(Dictionary<string, double> value)
		{
			__isset.listOfRightsAndDaysLeft = true;
			_listOfRightsAndDaysLeft = value;
		}
		public void __n5fe08e86838aedd74caa7ef0(IProtocol protocol) {
			protocol.jx();
			try
			{
				protocol.__nd958c21553522e2692fa1a5f();
				while (true)
				{
					FieldHeader field = protocol.__n34649c4298847c72d682052c();
					if (field.fn() == TypeCode.Stop) {
						break;
					}
					switch (field.fo())
					{
					case 1:
						if (field.fn() == TypeCode.Map)
						{
							{
								// A new dictionary replaces any earlier one. Within one map, a
								// repeated key overwrites the earlier entry, so ("a", 3.0)
								// followed by ("a", 1.5) leaves "a" at 1.5 with a single entry. A
								// map with zero entries yields an empty dictionary, not null.
								SetListOfRightsAndDaysLeft(new Dictionary<string, double>());
								MapHeader map = protocol.__n3c23432287a566ecf9d4ac28();
								for (int i = 0; i < map.ho(); ++i)
								{
									string right = protocol.__nc637a8cce02d27647e498dcc();
									double daysLeft = protocol.__n7df967e1cb5f978ed6d7b975();
									GetListOfRightsAndDaysLeft()[right] = daysLeft;
								}
								protocol.__n83565e4dec8644802165da6a();
							} } else {
							SkipHelper.jz(protocol, field.fn());
						}
						break;
					default:
						SkipHelper.jz(protocol, field.fn());
						break;
					}
					protocol.__n0e0a1d51d4e6ce0440d1b722();
				}
				protocol.__n5a222ac843060f4bdbd9f819();
			}
			finally
			{
				protocol.jy();
			}
		}
		public void Write(IProtocol protocol) {
			protocol.jx();
			try
			{
				StructHeader structHeader = new StructHeader(StringTable.qv(334901088));
				protocol.__n2d03dd4bf377f98b6b132079(structHeader);
				FieldHeader field = default(FieldHeader);
				if (GetListOfRightsAndDaysLeft() != null && __isset.listOfRightsAndDaysLeft) {
					field.fm(StringTable.qv(334901109));
					field.fm(TypeCode.Map);
					field.fm((short)1);
					protocol.__n2d03dd4bf377f98b6b132079(field);
					// The header declares string keys and double values with the current Count.
					// Keys are then written in the dictionary's enumeration order, so that order
					// on the wire is not guaranteed. The dictionary must not change during the
					// loop, or enumerating Keys throws.
					protocol.__n2d03dd4bf377f98b6b132079(new MapHeader(TypeCode.String, TypeCode.Double, GetListOfRightsAndDaysLeft().Count));
					foreach (string right in GetListOfRightsAndDaysLeft().Keys)
					{
						protocol.__n2d03dd4bf377f98b6b132079(right);
						protocol.__n2d03dd4bf377f98b6b132079(GetListOfRightsAndDaysLeft()[right]);
					}
					protocol.__n00d225f3f564c7bcd0292935();
					protocol.__n048a25c02e01baf0c2ca5ecf();
				}
				protocol.__n5da664427ae35d4614e7f81c();
				protocol.__ne75bafe81b99a9931a623258();
			}
			finally
			{
				protocol.jy();
			}
		}
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder(StringTable.qv(334901015));
			bool first = true;
			if (GetListOfRightsAndDaysLeft() != null && __isset.listOfRightsAndDaysLeft) {
				if (!first)
				{
					builder.Append(StringTable.qv(334889800));
				}
				first = false;
				builder.Append(StringTable.qv(334901017));
				// Appending the Dictionary prints its type name, not the rights or the day counts.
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
