/*
 * The types under the licensing records: the protocol interface that each record's Read and Write
 * take, the headers of structs, fields, maps and lists, the wire type codes, skipping of unknown
 * fields, the message header of a call and its reply, and the application error that a service
 * sends back in place of a reply.
 */
using System;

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

    /// <summary>A record that reads and writes itself.</summary>
    internal interface IRecord
    {
        void Read(IProtocol iprot);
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
    /// Header of one field: its name (written by nobody on the wire), type and id.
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
}
