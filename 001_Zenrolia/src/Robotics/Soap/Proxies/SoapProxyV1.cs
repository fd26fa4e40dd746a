namespace Zenrolia.Robotics.Soap.Proxies
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Reactive.Concurrency;
    using System.ServiceModel;
    using System.ServiceModel.Channels;


    public class SoapProxyV1 : SoapProxyV0
    {
        private ServerV1.CS8ServerV1PortTypeClient _soapServerV1;

        [ExcludeFromCodeCoverage]
        public SoapProxyV1(
            ServerV0.CS8ServerV0PortTypeClient soapServerV0,
            int sessionId,
            double soapVersion)
            : base(soapServerV0, sessionId, soapVersion)
        {
            var defaultBinding = GetDefaultBinding();
            // Reuses the address of the already-built first-version client, so both channels talk
            // to the same controller.
            var endpointAddress = CreateEndpoint(soapServerV0.Endpoint.Address.ToString());

            // Open is called here, in the constructor, so an unreachable controller throws while
            // the proxy is being built rather than on first use.
            _soapServerV1 = new ServerV1.CS8ServerV1PortTypeClient(defaultBinding, endpointAddress);
            _soapServerV1.Open();
        }

        [ExcludeFromCodeCoverage]
        private static EndpointAddress CreateEndpoint(string uri)
        {
            return new EndpointAddress(uri + Resources.Soap.ServerV1.Endpoint);
        }

        [ExcludeFromCodeCoverage]
        public ServerV1.CS8ServerV1PortTypeClient soapServerV1
            => _soapServerV1;

        [ExcludeFromCodeCoverage]
        public static CustomBinding GetDefaultBinding()
        {
            // Messages and buffered responses over 6553600 bytes are refused by the transport.
            return new CustomBinding(new MtomMessageEncodingBindingElement
            {
                MaxReadPoolSize = 64,
                MaxWritePoolSize = 16,
                MessageVersion = MessageVersion.Soap12
            }, new HttpTransportBindingElement
            {
                MaxBufferPoolSize = 52428800,
                BypassProxyOnLocal = true,
                UseDefaultWebProxy = false,
                MaxReceivedMessageSize = 6553600,
                AllowCookies = false,
                AuthenticationScheme = System.Net.AuthenticationSchemes.Anonymous,
                KeepAliveEnabled = true,
                MaxBufferSize = 6553600,
                ProxyAuthenticationScheme = System.Net.AuthenticationSchemes.Anonymous,
                TransferMode = TransferMode.Buffered,
                UnsafeConnectionNtlmAuthentication = false
            });
        }

        [ExcludeFromCodeCoverage]
        public IObservable<ServerV1.VALApplication[]> GetApplicationsAsync()
        {
            return ProtectedObservable(
                nameof(GetApplicationsAsync),
                () => _soapServerV1.getApplicationsAsync(SessionId),
                response => response.applications
            );
        }

        [ExcludeFromCodeCoverage]
        protected override void CloseServers()
        {
            // Runs at most once, since the body sets the field to null; a second call to
            // CloseServers finds null and skips straight to the base close.
            while (_soapServerV1 != null)
            {
                CloseOrAbort(_soapServerV1);
                _soapServerV1 = null;
            }

            // The first-version channel is closed after this one, so both close on shutdown.
            base.CloseServers();
        }
    }
}
