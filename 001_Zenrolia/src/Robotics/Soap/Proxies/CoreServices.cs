namespace Zenrolia.Robotics.Soap.Proxies
{
    /// <summary>
    /// Names under which the controller's core services are logged.
    /// </summary>
    internal static class CoreServices
    {
        public const string FIRST = nameof(FIRST);
        public const string SECOND = nameof(SECOND);
    }

    /// <summary>
    /// Translation keys of the SOAP client.
    /// </summary>
    internal static class TranslationContext
    {
        public const string RS_MAIN_INVALID_SETTING = "Invalid setting: {0}";
    }

    /// <summary>
    /// Endpoint paths of the controller's SOAP services.
    /// </summary>
    internal static class Resources
    {
        internal static class Soap
        {
            internal static class ServerV1
            {
                /// <summary>Path of the V1 service, after the V0 address.</summary>
                public const string Endpoint = "v1SoapServer";
            }
        }
    }
}
