/*
 * Serves Thrift requests over HTTP from either an HttpListener or the ASP.NET pipeline. Both entry
 * points mark the response as Thrift with UTF-8 encoding and pass the request and response streams
 * to one shared routine. That routine wraps the streams in a transport, builds the input and
 * output protocols from the factories, and lets the processor handle messages until it reports
 * there are no more.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Text;
using System.Web;

namespace Thrift.Transport
{
    [ExcludeFromCodeCoverage]
    internal sealed class THttpHandler : IHttpHandler
    {
        protected Encoding encoding = Encoding.UTF8;

        protected IRequestProcessor processor;
        protected IProtocolFactory inputProtocolFactory;
        protected IProtocolFactory outputProtocolFactory;

        /// <summary>
        /// When no factory is given, binary protocols are used in both directions.
        /// </summary>
        public THttpHandler(IRequestProcessor processor) :
            this(processor, new Protocols.BinaryProtocolFactory())
        { }

        public THttpHandler(IRequestProcessor processor, IProtocolFactory protocolFactory) :
            this(processor, protocolFactory, protocolFactory)
        { }

        public THttpHandler(IRequestProcessor processor, IProtocolFactory inputProtocolFactory, IProtocolFactory outputProtocolFactory)
        {
            this.processor = processor;
            this.inputProtocolFactory = inputProtocolFactory;
            this.outputProtocolFactory = outputProtocolFactory;
        }

        public void ProcessListenerContext(HttpListenerContext context)
        {
            context.Response.ContentType = "application/x-thrift";
            context.Response.ContentEncoding = encoding;

            ProcessStreams(context.Request.InputStream, context.Response.OutputStream);
        }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "application/x-thrift";
            context.Response.ContentEncoding = encoding;

            ProcessStreams(context.Request.InputStream, context.Response.OutputStream);
        }

        public void ProcessStreams(System.IO.Stream inputStream, System.IO.Stream outputStream)
        {
            IMessageTransport transport = new StreamTransport(inputStream, outputStream);
            // A TransportException ends processing without reporting an error, and the finally
            // block closes the transport whether the loop ends normally or not.
            try
            {
                Protocol input = inputProtocolFactory.CreateProtocol(transport);
                Protocol output = outputProtocolFactory.CreateProtocol(transport);
                while (processor.Process(input, output));
            }
            catch (TransportException) { return; }
            finally
            {
                transport.Close();
            }
        }

        /// <summary>
        /// Instances can be reused across requests because the fields are set only in the
        /// constructor.
        /// </summary>
        public bool IsReusable => true;
    }
}
