/*
 * Part of the licensing service stand-in: serves an ILicensingService through the project's own
 * ServiceProcessor and binary protocol on a named pipe, one reader thread per connection, and
 * publishes the pipe name under Globals.kGmdManagerMemMappedName as a length-prefixed UTF-8 string,
 * the way QualeRoClient.Initialize reads it. Named memory maps do not cross processes under Mono,
 * so the host runs inside the caller's process.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.IO.Pipes;
using System.Text;
using System.Threading;
using QualeRo;

namespace Stubs.Licensing
{
    internal sealed class LicensingServiceHost : IDisposable
    {
        private readonly LocalService.ServiceProcessor processor;
        private readonly Thread listener;
        private MemoryMappedFile published;
        private volatile bool stopping;

        public LicensingServiceHost(LocalService.ILicensingService service, string pipeName)
        {
            PipeName = pipeName;
            processor = new LocalService.ServiceProcessor(service);
            listener = new Thread(Listen) { IsBackground = true };
        }

        public string PipeName { get; }

        public void Start()
        {
            try
            {
                published = MemoryMappedFile.CreateOrOpen(LicenseManagement.Globals.kGmdManagerMemMappedName, 1024);
                using (var view = published.CreateViewStream())
                using (var writer = new BinaryWriter(view, Encoding.UTF8))
                    writer.Write(PipeName);
            }
            catch (Exception e) when (e is IOException || e is PlatformNotSupportedException || e is NotSupportedException)
            {
                Console.Error.WriteLine("licensing service stand-in: pipe name not published: " + e.Message);
            }
            listener.Start();
        }

        private void Listen()
        {
            while (!stopping)
            {
                var pipe = new NamedPipeServerStream(PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances);
                try
                {
                    pipe.WaitForConnection();
                }
                catch (Exception)
                {
                    pipe.Dispose();
                    return;
                }
                if (stopping)
                {
                    pipe.Dispose();
                    return;
                }
                new Thread(() => Serve(pipe)) { IsBackground = true }.Start();
            }
        }

        private void Serve(NamedPipeServerStream pipe)
        {
            var transport = new PipeMessageTransport(pipe);
            var protocol = new Protocols(transport);
            try
            {
                while (processor.Process(protocol, protocol)) ;
            }
            catch (IOException) { }
            finally
            {
                transport.Close();
            }
        }

        public void Dispose()
        {
            stopping = true;
            try
            {
                // Wakes the listener from WaitForConnection so that it sees the stop.
                using (var wake = new NamedPipeClientStream(PipeName))
                    wake.Connect(1000);
            }
            catch (Exception) { }
            published?.Dispose();
        }
    }
}
