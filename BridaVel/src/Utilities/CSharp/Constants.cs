namespace BridaVel.Utilities.CSharp
{
    /// <summary>
    /// URI schemes of the WCF connection types.
    /// </summary>
    public static class Constants
    {
        public const string TCP_PROTOCOL = "net.tcp";
        public const string HTTP_PROTOCOL = "http";
        public const string HTTPS_PROTOCOL = "https";
        public const string PIPES = "net.pipe";
    }
}
