/*
 * Supplies HttpWebRequest objects that accept gzip and deflate responses and decompress them
 * automatically.
 */
namespace BridaVel.Utilities.CSharp.Common.WCF
{
    using System;
    using System.Net;
    using System.Reflection;

    public class CompressibleHttpRequestCreator : IWebRequestCreate
    {
        WebRequest IWebRequestCreate.Create(Uri uri)
        {
            // Builds the HttpWebRequest by reflection from the uri and a null second argument,
            // with binding flags that also allow non-public constructors. If the result isn't an
            // HttpWebRequest, the method returns null.
            var result =
               Activator.CreateInstance(typeof(HttpWebRequest),
                   BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.CreateInstance,
                   null, new object[] { uri, null }, null) as HttpWebRequest;

            if (result == null)
                return null;

            result.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;

            return result;
        }
    }
}
