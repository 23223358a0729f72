/*
 * Protocol is what a request processor reads from and writes to; Protocols is the binary protocol
 * over an IMessageTransport. Encoding, all big-endian: a message starts with its kind (1 byte),
 * its name and its sequence id (i32); a field is its type (1 byte) and id (i16), a struct ends with
 * a Stop byte; a map is key type, value type and count (i32); a list is element type and count;
 * bool is one byte, i32 four, double eight (IEEE 754 bits); a string is its UTF-8 length (i32)
 * and bytes, and so is binary.
 */
using System;
using System.Text;
using QualeRo;
using TypeCode = QualeRo.TypeCode;

internal abstract class Protocol : IProtocol
{
    /// <summary>Deepest nesting of records and skipped values that a protocol accepts.</summary>
    public const int RecursionLimit = 64;

    private int recursionDepth;

    protected Protocol(IMessageTransport transport)
    {
        Transport = transport;
    }

    public IMessageTransport Transport { get; }

    public void IncrementRecursionDepth()
    {
        if (++recursionDepth > RecursionLimit)
        {
            recursionDepth--;
            throw new ProtocolException("nesting deeper than " + RecursionLimit);
        }
    }

    public void DecrementRecursionDepth()
    {
        recursionDepth--;
    }

    public void Flush()
    {
        Transport.Flush();
    }

    public abstract void WriteMessageBegin(MessageHeader message);
    public abstract void WriteMessageEnd();
    public abstract void WriteStructBegin(StructHeader struc);
    public abstract void WriteStructEnd();
    public abstract void WriteFieldBegin(FieldHeader field);
    public abstract void WriteFieldEnd();
    public abstract void WriteFieldStop();
    public abstract void WriteMapBegin(MapHeader map);
    public abstract void WriteMapEnd();
    public abstract void WriteListBegin(ListHeader list);
    public abstract void WriteListEnd();
    public abstract void WriteBool(bool value);
    public abstract void WriteI32(int value);
    public abstract void WriteDouble(double value);
    public abstract void WriteString(string value);
    public abstract void WriteBinary(byte[] value);
    public abstract MessageHeader ReadMessageBegin();
    public abstract void ReadMessageEnd();
    public abstract StructHeader ReadStructBegin();
    public abstract void ReadStructEnd();
    public abstract FieldHeader ReadFieldBegin();
    public abstract void ReadFieldEnd();
    public abstract MapHeader ReadMapBegin();
    public abstract void ReadMapEnd();
    public abstract ListHeader ReadListBegin();
    public abstract void ReadListEnd();
    public abstract bool ReadBool();
    public abstract int ReadI32();
    public abstract double ReadDouble();
    public abstract string ReadString();
    public abstract byte[] ReadBinary();
}

internal sealed class Protocols : Protocol
{
    /// <summary>Longest string, binary, map or list that a reader accepts.</summary>
    public const int SizeLimit = 64 * 1024 * 1024;

    public sealed class BinaryProtocolFactory : IProtocolFactory
    {
        public Protocol CreateProtocol(IMessageTransport transport)
        {
            return new Protocols(transport);
        }
    }

    private readonly byte[] scratch = new byte[8];

    public Protocols(IMessageTransport transport) : base(transport)
    {
    }

    private void WriteByte(byte value)
    {
        scratch[0] = value;
        Transport.Write(scratch, 0, 1);
    }

    private void WriteBigEndian(long value, int size)
    {
        for (int i = 0; i < size; i++)
            scratch[i] = (byte)(value >> (8 * (size - 1 - i)));
        Transport.Write(scratch, 0, size);
    }

    private byte ReadByte()
    {
        Transport.ReadAll(scratch, 0, 1);
        return scratch[0];
    }

    private long ReadBigEndian(int size)
    {
        Transport.ReadAll(scratch, 0, size);
        long value = 0;
        for (int i = 0; i < size; i++)
            value = (value << 8) | scratch[i];
        return value;
    }

    private int ReadSize()
    {
        int size = ReadI32();
        if (size < 0 || size > SizeLimit)
            throw new ProtocolException("size out of range: " + size);
        return size;
    }

    public override void WriteMessageBegin(MessageHeader message)
    {
        WriteByte((byte)message.Type);
        WriteString(message.Name);
        WriteI32(message.SeqId);
    }

    public override void WriteMessageEnd() { }
    public override void WriteStructBegin(StructHeader struc) { }
    public override void WriteStructEnd() { }

    public override void WriteFieldBegin(FieldHeader field)
    {
        WriteByte((byte)field.Type);
        WriteBigEndian(field.ID, 2);
    }

    public override void WriteFieldEnd() { }

    public override void WriteFieldStop()
    {
        WriteByte((byte)TypeCode.Stop);
    }

    public override void WriteMapBegin(MapHeader map)
    {
        WriteByte((byte)map.KeyType);
        WriteByte((byte)map.ValueType);
        WriteI32(map.Count);
    }

    public override void WriteMapEnd() { }

    public override void WriteListBegin(ListHeader list)
    {
        WriteByte((byte)list.ElementType);
        WriteI32(list.Count);
    }

    public override void WriteListEnd() { }

    public override void WriteBool(bool value)
    {
        WriteByte(value ? (byte)1 : (byte)0);
    }

    public override void WriteI32(int value)
    {
        WriteBigEndian(value, 4);
    }

    public override void WriteDouble(double value)
    {
        WriteBigEndian(BitConverter.DoubleToInt64Bits(value), 8);
    }

    public override void WriteString(string value)
    {
        WriteBinary(Encoding.UTF8.GetBytes(value));
    }

    public override void WriteBinary(byte[] value)
    {
        WriteI32(value.Length);
        Transport.Write(value, 0, value.Length);
    }

    public override MessageHeader ReadMessageBegin()
    {
        var type = (MessageType)ReadByte();
        var name = ReadString();
        return new MessageHeader(name, type, ReadI32());
    }

    public override void ReadMessageEnd() { }
    public override StructHeader ReadStructBegin() { return new StructHeader(""); }
    public override void ReadStructEnd() { }

    public override FieldHeader ReadFieldBegin()
    {
        var type = (TypeCode)ReadByte();
        short id = type == TypeCode.Stop ? (short)0 : (short)ReadBigEndian(2);
        return new FieldHeader("", type, id);
    }

    public override void ReadFieldEnd() { }

    public override MapHeader ReadMapBegin()
    {
        var keyType = (TypeCode)ReadByte();
        var valueType = (TypeCode)ReadByte();
        return new MapHeader(keyType, valueType, ReadSize());
    }

    public override void ReadMapEnd() { }

    public override ListHeader ReadListBegin()
    {
        var elementType = (TypeCode)ReadByte();
        return new ListHeader(elementType, ReadSize());
    }

    public override void ReadListEnd() { }

    public override bool ReadBool()
    {
        return ReadByte() != 0;
    }

    public override int ReadI32()
    {
        return (int)ReadBigEndian(4);
    }

    public override double ReadDouble()
    {
        return BitConverter.Int64BitsToDouble(ReadBigEndian(8));
    }

    public override string ReadString()
    {
        return Encoding.UTF8.GetString(ReadBinary());
    }

    public override byte[] ReadBinary()
    {
        var bytes = new byte[ReadSize()];
        Transport.ReadAll(bytes, 0, bytes.Length);
        return bytes;
    }
}
