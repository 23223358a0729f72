/*
 * Byte transports under the binary protocol: one over a named pipe (the licensing service's
 * channel) and one over a pair of streams (the HTTP handler). A read that finds the stream closed
 * raises TransportException.
 */
using System;
using System.IO;
using System.IO.Pipes;

internal interface IMessageTransport
{
    /// <summary>Reads exactly count bytes into buffer, or throws TransportException.</summary>
    void ReadAll(byte[] buffer, int offset, int count);
    void Write(byte[] buffer, int offset, int count);
    void Flush();
    void Close();
}

internal sealed class TransportException : IOException
{
    public TransportException(string message) : base(message)
    {
    }
}

/// <summary>Reads from one stream and writes to another; writes are buffered until Flush.</summary>
internal class StreamTransport : IMessageTransport
{
    private readonly Stream input;
    private readonly Stream output;
    private readonly MemoryStream pending = new MemoryStream();

    public StreamTransport(Stream inputStream, Stream outputStream)
    {
        input = inputStream;
        output = outputStream;
    }

    public void ReadAll(byte[] buffer, int offset, int count)
    {
        while (count > 0)
        {
            int read;
            try
            {
                read = input.Read(buffer, offset, count);
            }
            catch (ObjectDisposedException e)
            {
                throw new TransportException(e.Message);
            }
            if (read <= 0)
                throw new TransportException("the other end closed the stream");
            offset += read;
            count -= read;
        }
    }

    public void Write(byte[] buffer, int offset, int count)
    {
        pending.Write(buffer, offset, count);
    }

    public void Flush()
    {
        output.Write(pending.GetBuffer(), 0, (int)pending.Length);
        output.Flush();
        pending.SetLength(0);
    }

    public virtual void Close()
    {
        input.Dispose();
        if (output != input)
            output.Dispose();
    }
}

/// <summary>A transport over one named pipe, client or server end, used both ways.</summary>
internal sealed class PipeMessageTransport : StreamTransport
{
    public PipeMessageTransport(PipeStream pipe) : base(pipe, pipe)
    {
    }
}
