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
                ControllerFault fault = null;
                try
                {
                    reply = state.Answer(operation, session) ?? reply;
                }
                catch (ControllerFault error)
                {
                    fault = error;
                }
                var replyBody = fault == null ? reply : Fault(soap, operation.Name.Namespace, fault);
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

        /// <summary>
        /// A fault whose detail is the ServerException the client's fault contract declares: its nodes hold the error
        /// key, then the message. It is written as Mono's WCF client reads fault details, with the DataContractSerializer
        /// of the client's detail type (ServerV0 … ServerV3, after the operation's namespace, "CS8ServerV0" or
        /// "urn:CS8ServerVn"), whose element names and namespaces are derived from that type's CLR names.
        /// </summary>
        static XElement Fault(XNamespace soap, XNamespace operation, ControllerFault fault)
        {
            var version = operation.NamespaceName.Substring(operation.NamespaceName.Length - 1);
            XNamespace contract = "http://schemas.datacontract.org/2004/07/Zenrolia.Robotics.Soap.Proxies.ServerV" + version;
            XNamespace xml = "http://schemas.datacontract.org/2004/07/System.Xml";
            var detail = new XElement(contract + "ServerException",
                new XElement(contract + "Nodes", new XAttribute(XNamespace.Xmlns + "x", xml),
                    new XElement(xml + "XmlElement", new XElement("key", fault.Key)),
                    new XElement(xml + "XmlElement", new XElement("message", fault.Message))));
            if (soap == Soap11)
                return new XElement(soap + "Fault", new XElement("faultcode", "s:Server"), new XElement("faultstring", fault.Message), new XElement("detail", detail));
            return new XElement(soap + "Fault",
                new XElement(soap + "Code", new XElement(soap + "Value", "s:Receiver")),
                new XElement(soap + "Reason", new XElement(soap + "Text", new XAttribute(XNamespace.Xml + "lang", "en"), fault.Message)),
                new XElement(soap + "Detail", detail));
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

    /// <summary>An operation the controller refuses; it becomes a SOAP fault carrying its error key and message.</summary>
    public sealed class ControllerFault : Exception
    {
        public ControllerFault(string key, string message) : base(message)
        {
            Key = key;
        }

        /// <summary>The error key the client reads to choose its exception.</summary>
        public string Key { get; }
    }
}
