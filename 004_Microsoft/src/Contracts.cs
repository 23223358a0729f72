/*
 * Declares the contracts linking message transports, protocols and request processors, plus two
 * plain structs: one holds a process's handles and IDs, the other a handle with its ID and an
 * ownership flag.
 */
using System;

internal interface IMessageSink
{
    void Deliver(Protocol protocol);
}

internal interface IAcknowledgingMessageSink : IMessageSink
{
    void Acknowledge(Protocol protocol);
}

internal interface IRequestProcessor
{
    bool Process(Protocol input, Protocol output);
}

internal interface IProtocolFactory
{
    Protocol CreateProtocol(IMessageTransport transport);
}

internal struct ProcessInformation
{
    public IntPtr ProcessHandle;
    public IntPtr ThreadHandle;
    public uint ProcessId;
    public uint ThreadId;
}

internal struct HandleEntry
{
    public uint Id;
    public IntPtr Handle;
    public bool IsOwned;
}
