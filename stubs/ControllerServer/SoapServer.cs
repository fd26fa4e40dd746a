// Stand-in for the robot controller's SOAP service: the HTTP and envelope part. SOAP 1.1 text requests (V0, V3) get
// SOAP 1.1 text replies; SOAP 1.2 MTOM requests (V1, V2) get MTOM multipart replies. Operations are dispatched on
// the local name of the first element of the body.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace ControllerServer
{
    public sealed class SoapServer : IDisposable
    {
        static readonly XNamespace Soap11 = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Soap12 = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace HeaderNamespace = "CS8ServerV0";

        readonly ControllerState state;
        readonly HttpListener listener = new HttpListener();
        Thread thread;

        /// <summary>Serves <paramref name="state"/> on 127.0.0.1; port 0 takes a free port.</summary>
        public SoapServer(ControllerState state, int port)
        {
            this.state = state;
            Port = port != 0 ? port : FreePort();
            listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
        }

        public int Port { get; }

        /// <summary>The address of the V0 service, which the V1 and V2 paths extend.</summary>
        public string Address => "http://127.0.0.1:" + Port;

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true, Name = "ControllerServer" };
            thread.Start();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            try
            {
                byte[] body;
                using (var memory = new MemoryStream())
                {
                    context.Request.InputStream.CopyTo(memory);
                    body = memory.ToArray();
                }
                var contentType = context.Request.ContentType ?? "";
                bool mtom = contentType.StartsWith("multipart/related", StringComparison.OrdinalIgnoreCase);
                var envelope = XDocument.Parse(mtom ? RootPart(body, contentType) : Encoding.UTF8.GetString(body)).Root;
                var soap = envelope.Name.Namespace;
                var operation = envelope.Element(soap + "Body").Elements().First();
                var header = envelope.Element(soap + "Header")?.Element(HeaderNamespace + "sessionId");
                int? session = header == null ? (int?)null : (int)header;

                var reply = new XElement(operation.Name.Namespace + operation.Name.LocalName + "Response");
                string fault = null;
                try
                {
                    reply = state.Answer(operation, session) ?? reply;
                }
                catch (ControllerFault error)
                {
                    fault = error.Message;
                }
                var replyBody = fault == null ? reply : Fault(soap, fault);
                var replyEnvelope = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", soap), new XElement(soap + "Body", replyBody));
                context.Response.StatusCode = fault == null ? 200 : 500;
                if (mtom)
                    WriteMtom(context.Response, replyEnvelope);
                else
                    Write(context.Response, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes(replyEnvelope.ToString(SaveOptions.DisableFormatting)));
            }
            catch (Exception error)
            {
                Console.Error.WriteLine(error);
                try
                {
                    context.Response.StatusCode = 400;
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>A fault without detail: the client sees a plain FaultException.</summary>
        static XElement Fault(XNamespace soap, string message)
        {
            if (soap == Soap11)
                return new XElement(soap + "Fault", new XElement("faultcode", "s:Server"), new XElement("faultstring", message));
            return new XElement(soap + "Fault",
                new XElement(soap + "Code", new XElement(soap + "Value", "s:Receiver")),
                new XElement(soap + "Reason", new XElement(soap + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), message)));
        }

        static void Write(HttpListenerResponse response, string contentType, byte[] data)
        {
            response.ContentType = contentType;
            response.ContentLength64 = data.Length;
            response.OutputStream.Write(data, 0, data.Length);
            response.Close();
        }

        /// <summary>
        /// The SOAP part of a MIME multipart request. The boundary comes from the HTTP header or, where the client
        /// writes the MIME header at the start of the body, from there.
        /// </summary>
        static string RootPart(byte[] body, string contentType)
        {
            var text = Encoding.UTF8.GetString(body);
            var boundary = Parameter(contentType, "boundary");
            if (boundary == null)
            {
                var headerEnd = text.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                boundary = Parameter(text.Substring(0, headerEnd), "boundary");
                text = text.Substring(headerEnd + 4);
            }
            var delimiter = "--" + boundary;
            var start = text.IndexOf(delimiter, StringComparison.Ordinal) + delimiter.Length;
            var end = text.IndexOf(delimiter, start, StringComparison.Ordinal);
            var part = text.Substring(start, end - start);
            var content = part.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4;
            return part.Substring(content).Trim();
        }

        static string Parameter(string header, string name)
        {
            foreach (var item in header.Split(';', '\r', '\n').Select(p => p.Trim()))
            {
                if (item.StartsWith(name + "=", StringComparison.OrdinalIgnoreCase))
                    return item.Substring(name.Length + 1).Trim('"');
            }
            return null;
        }

        static void WriteMtom(HttpListenerResponse response, XElement envelope)
        {
            const string boundary = "uuid:controller-stand-in";
            const string start = "<root.message@controller>";
            var text = new StringBuilder()
                .Append("--").Append(boundary).Append("\r\n")
                .Append("Content-ID: ").Append(start).Append("\r\n")
                .Append("Content-Transfer-Encoding: 8bit\r\n")
                .Append("Content-Type: application/xop+xml;charset=utf-8;type=\"application/soap+xml\"\r\n\r\n")
                .Append(envelope.ToString(SaveOptions.DisableFormatting)).Append("\r\n")
                .Append("--").Append(boundary).Append("--\r\n");
            Write(response,
                "multipart/related; type=\"application/xop+xml\"; start=\"" + start + "\"; start-info=\"application/soap+xml\"; boundary=\"" + boundary + "\"",
                Encoding.UTF8.GetBytes(text.ToString()));
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }
    }

    /// <summary>An operation the controller refuses; it becomes a SOAP fault without detail.</summary>
    public sealed class ControllerFault : Exception
    {
        public ControllerFault(string message) : base(message)
        {
        }
    }
}
