/*
 * The types under the licensing records: the protocol interface that each record's Read and Write
 * take, the headers of structs, fields, maps and lists, the wire type codes, skipping of unknown
 * fields, the message header of a call and its reply, and the application error that a service
 * sends back in place of a reply. The records call several members under more than one spelling;
 * ProtocolSpellings joins each spelling to the one member it means.
 */
using System;
using System.Reflection;

namespace QualeRo
{
    /// <summary>Wire type of a field, map entry or list element. Stop ends a struct.</summary>
    internal enum TypeCode : byte
    {
        Stop = 0,
        Bool = 2,
        Double = 4,
        I32 = 8,
        String = 11,
        Struct = 12,
        Map = 13,
        List = 15,
    }

    /// <summary>Kind of a message: a call, its reply, an application error, or a call that gets no reply.</summary>
    internal enum MessageType : byte
    {
        Call = 1,
        Reply = 2,
        Exception = 3,
        Oneway = 4,
    }

    /// <summary>Marks a record of the licensing protocol.</summary>
    internal interface RecordBase
    {
    }

    /// <summary>A record that writes itself; it reads itself under Read or its other spelling.</summary>
    internal interface IRecord
    {
        void Write(IProtocol oprot);
    }

    /// <summary>Base of the records that travel as errors.</summary>
    [Serializable]
    internal abstract class ExceptionBase : Exception
    {
    }

    internal struct StructHeader
    {
        public StructHeader(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>
    /// Header of one field: its name (written by nobody on the wire), type and id. The records use
    /// the accessors under three spellings: Get/Set methods, properties, and fn/fo/fm.
    /// </summary>
    internal struct FieldHeader
    {
        public FieldHeader(string name, TypeCode type, short id)
        {
            Name = name;
            Type = type;
            ID = id;
        }

        public string Name { get; set; }
        public TypeCode Type { get; set; }
        public short ID { get; set; }

        public TypeCode GetFieldType() { return Type; }
        public short GetId() { return ID; }
        public short Id() { return ID; }
        public void SetName(string name) { Name = name; }
        public void SetFieldType(TypeCode type) { Type = type; }
        public void SetType(TypeCode type) { Type = type; }
        public void SetId(short id) { ID = id; }
        public void Id(short id) { ID = id; }

        public TypeCode fn() { return Type; }
        public short fo() { return ID; }
        public void fm(string name) { Name = name; }
        public void fm(TypeCode type) { Type = type; }
        public void fm(short id) { ID = id; }
    }

    internal struct MapHeader
    {
        public MapHeader(TypeCode keyType, TypeCode valueType, int count)
        {
            KeyType = keyType;
            ValueType = valueType;
            Count = count;
        }

        public TypeCode KeyType { get; set; }
        public TypeCode ValueType { get; set; }
        public int Count { get; set; }

        public int GetCount() { return Count; }
        public int ho() { return Count; }
    }

    internal struct ListHeader
    {
        public ListHeader(TypeCode elementType, int count)
        {
            ElementType = elementType;
            Count = count;
        }

        public TypeCode ElementType { get; set; }
        public int Count { get; set; }

        public int GetCount() { return Count; }
        public int hw() { return Count; }
    }

    /// <summary>Header of a message: the request name, its kind and the caller's sequence id.</summary>
    internal struct MessageHeader
    {
        public MessageHeader(string name, MessageType type, int seqId)
        {
            Name = name;
            Type = type;
            SeqId = seqId;
        }

        public string Name { get; set; }
        public MessageType Type { get; set; }
        public int SeqId { get; set; }
    }

    /// <summary>
    /// What the records read and write through. Every Read and Write raises the recursion depth
    /// first and lowers it in a finally block; past the limit the raise throws.
    /// </summary>
    internal interface IProtocol
    {
        IMessageTransport Transport { get; }

        void IncrementRecursionDepth();
        void DecrementRecursionDepth();

        void WriteMessageBegin(MessageHeader message);
        void WriteMessageEnd();
        void WriteStructBegin(StructHeader struc);
        void WriteStructEnd();
        void WriteFieldBegin(FieldHeader field);
        void WriteFieldEnd();
        void WriteFieldStop();
        void WriteMapBegin(MapHeader map);
        void WriteMapEnd();
        void WriteListBegin(ListHeader list);
        void WriteListEnd();
        void WriteBool(bool value);
        void WriteI32(int value);
        void WriteDouble(double value);
        void WriteString(string value);
        void WriteBinary(byte[] value);
        void Flush();

        MessageHeader ReadMessageBegin();
        void ReadMessageEnd();
        StructHeader ReadStructBegin();
        void ReadStructEnd();
        FieldHeader ReadFieldBegin();
        void ReadFieldEnd();
        MapHeader ReadMapBegin();
        void ReadMapEnd();
        ListHeader ReadListBegin();
        void ReadListEnd();
        bool ReadBool();
        int ReadI32();
        double ReadDouble();
        string ReadString();
        byte[] ReadBinary();
    }

    /// <summary>Skips one value of a given type, such as a field of unknown id or wrong type.</summary>
    internal static class SkipHelper
    {
        public static void jz(IProtocol protocol, TypeCode type)
        {
            Skip(protocol, type);
        }

        public static void Skip(IProtocol protocol, TypeCode type)
        {
            protocol.IncrementRecursionDepth();
            try
            {
                switch (type)
                {
                    case TypeCode.Bool: protocol.ReadBool(); break;
                    case TypeCode.Double: protocol.ReadDouble(); break;
                    case TypeCode.I32: protocol.ReadI32(); break;
                    case TypeCode.String: protocol.ReadBinary(); break;
                    case TypeCode.Struct:
                        protocol.ReadStructBegin();
                        while (true)
                        {
                            var field = protocol.ReadFieldBegin();
                            if (field.Type == TypeCode.Stop)
                                break;
                            Skip(protocol, field.Type);
                            protocol.ReadFieldEnd();
                        }
                        protocol.ReadStructEnd();
                        break;
                    case TypeCode.Map:
                        var map = protocol.ReadMapBegin();
                        for (int i = 0; i < map.Count; i++)
                        {
                            Skip(protocol, map.KeyType);
                            Skip(protocol, map.ValueType);
                        }
                        protocol.ReadMapEnd();
                        break;
                    case TypeCode.List:
                        var list = protocol.ReadListBegin();
                        for (int i = 0; i < list.Count; i++)
                            Skip(protocol, list.ElementType);
                        protocol.ReadListEnd();
                        break;
                    default:
                        throw new ProtocolException("cannot skip a value of unknown type " + (byte)type);
                }
            }
            finally
            {
                protocol.DecrementRecursionDepth();
            }
        }
    }

    /// <summary>Malformed data on the wire, or nesting past the depth limit.</summary>
    internal sealed class ProtocolException : Exception
    {
        public ProtocolException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// An error the service sends in place of a reply (unknown request, failed handler), or that
    /// the client raises for a reply without a result. It travels as a struct of a message
    /// (field 1) and a kind (field 2).
    /// </summary>
    internal sealed class ApplicationError : Exception
    {
        public enum Kind
        {
            Unknown = 0,
            UnknownMethod = 1,
            MissingResult = 5,
            InternalError = 6,
        }

        public ApplicationError(Kind kind, string message) : base(message)
        {
            ErrorKind = kind;
        }

        public Kind ErrorKind { get; }

        public static ApplicationError Read(IProtocol iprot)
        {
            string message = null;
            var kind = Kind.Unknown;
            iprot.ReadStructBegin();
            while (true)
            {
                var field = iprot.ReadFieldBegin();
                if (field.Type == TypeCode.Stop)
                    break;
                if (field.ID == 1 && field.Type == TypeCode.String)
                    message = iprot.ReadString();
                else if (field.ID == 2 && field.Type == TypeCode.I32)
                    kind = (Kind)iprot.ReadI32();
                else
                    SkipHelper.Skip(iprot, field.Type);
                iprot.ReadFieldEnd();
            }
            iprot.ReadStructEnd();
            return new ApplicationError(kind, message);
        }

        public void Write(IProtocol oprot)
        {
            oprot.WriteStructBegin(new StructHeader("ApplicationError"));
            if (Message != null)
            {
                oprot.WriteFieldBegin(new FieldHeader("message", TypeCode.String, 1));
                oprot.WriteString(Message);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldBegin(new FieldHeader("type", TypeCode.I32, 2));
            oprot.WriteI32((int)ErrorKind);
            oprot.WriteFieldEnd();
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }
    }

    /// <summary>
    /// The other spellings under which the records call the protocol's members and each other's
    /// Read. Each forwards to the one member it means.
    /// </summary>
    internal static class ProtocolSpellings
    {
        public static void jx(this IProtocol p) { p.IncrementRecursionDepth(); }
        public static void jy(this IProtocol p) { p.DecrementRecursionDepth(); }

        public static void __n2d03dd4bf377f98b6b132079(this IProtocol p, StructHeader struc) { p.WriteStructBegin(struc); }
        public static void __n2d03dd4bf377f98b6b132079(this IProtocol p, FieldHeader field) { p.WriteFieldBegin(field); }
        public static void __n2d03dd4bf377f98b6b132079(this IProtocol p, MapHeader map) { p.WriteMapBegin(map); }
        public static void __n2d03dd4bf377f98b6b132079(this IProtocol p, ListHeader list) { p.WriteListBegin(list); }
        public static void __n2d03dd4bf377f98b6b132079(this IProtocol p, string value) { p.WriteString(value); }
        public static void __n2d03dd4bf377f98b6b132079(this IProtocol p, double value) { p.WriteDouble(value); }
        public static void __n2d03dd4bf377f98b6b132079(this IProtocol p, byte[] value) { p.WriteBinary(value); }
        public static void __nff338a2545d80675dc0f0308(this IProtocol p, bool value) { p.WriteBool(value); }
        public static void __nff338a2545d80675dc0f0308(this IProtocol p, int value) { p.WriteI32(value); }
        public static void __n048a25c02e01baf0c2ca5ecf(this IProtocol p) { p.WriteFieldEnd(); }
        public static void __n5da664427ae35d4614e7f81c(this IProtocol p) { p.WriteFieldStop(); }
        public static void __ne75bafe81b99a9931a623258(this IProtocol p) { p.WriteStructEnd(); }
        public static void __n00d225f3f564c7bcd0292935(this IProtocol p) { p.WriteMapEnd(); }
        public static void __n5868c153542715bf2d1d8441(this IProtocol p) { p.WriteListEnd(); }

        public static StructHeader __nd958c21553522e2692fa1a5f(this IProtocol p) { return p.ReadStructBegin(); }
        public static void __n5a222ac843060f4bdbd9f819(this IProtocol p) { p.ReadStructEnd(); }
        public static FieldHeader __n34649c4298847c72d682052c(this IProtocol p) { return p.ReadFieldBegin(); }
        public static void __n0e0a1d51d4e6ce0440d1b722(this IProtocol p) { p.ReadFieldEnd(); }
        public static MapHeader __n3c23432287a566ecf9d4ac28(this IProtocol p) { return p.ReadMapBegin(); }
        public static void __n83565e4dec8644802165da6a(this IProtocol p) { p.ReadMapEnd(); }
        public static ListHeader __n2fc79686ec4bfafe1c4716fd(this IProtocol p) { return p.ReadListBegin(); }
        public static void __n70cf0f06e6f9fb0da062f16d(this IProtocol p) { p.ReadListEnd(); }
        public static bool __n5a9bcbebe4fe59b52a6219b4(this IProtocol p) { return p.ReadBool(); }
        public static int __na7368713b5f61235de9e02fb(this IProtocol p) { return p.ReadI32(); }
        public static double __n7df967e1cb5f978ed6d7b975(this IProtocol p) { return p.ReadDouble(); }
        public static string __nc637a8cce02d27647e498dcc(this IProtocol p) { return p.ReadString(); }
        public static byte[] __n475c8ca7348f7fa415c7a187(this IProtocol p) { return p.ReadBinary(); }

        /// <summary>
        /// A record reads itself under Read or under __n5fe08e86838aedd74caa7ef0. A call that the
        /// compiler cannot bind to the record's own method lands here and goes to the one that the
        /// record's class declares.
        /// </summary>
        public static void Read(this IRecord record, IProtocol iprot) { ReadRecord(record, iprot); }
        public static void __n5fe08e86838aedd74caa7ef0(this IRecord record, IProtocol iprot) { ReadRecord(record, iprot); }

        static void ReadRecord(IRecord record, IProtocol iprot)
        {
            var type = record.GetType();
            var signature = new[] { typeof(IProtocol) };
            var read = type.GetMethod("Read", BindingFlags.Instance | BindingFlags.Public, null, signature, null)
                ?? type.GetMethod("__n5fe08e86838aedd74caa7ef0", BindingFlags.Instance | BindingFlags.Public, null, signature, null);
            if (read == null)
                throw new MissingMethodException(type.Name, "Read");
            try
            {
                read.Invoke(record, new object[] { iprot });
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
