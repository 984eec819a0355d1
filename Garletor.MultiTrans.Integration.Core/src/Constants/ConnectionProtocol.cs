/*
 * Lists the transport protocols, exposed to COM, and the kinds of connection. Members take
 * implicit values from zero, so reordering them changes their numbers.
 */
using System.Runtime.InteropServices;

namespace Garletor.MultiTrans.Integration.Core.Constants
{
    [ComVisible(true)]
    public enum ConnectionProtocol
    {
        TCP,
        HTTP,
        HTTPS,
        PIPES,
        StreamingHttp,
        NetHttp,
        NetHttps,
    }

    public enum ConnectionType
    {
        Workflow,
        Translation,
        Terminology
    }
}
