/*
 * Reads the HTTP body as a string asynchronously, then deserializes that whole string with
 * Json.NET into the requested type.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Garletor.MultiTrans.Integration.Core.Extensions
{
    public static class HttpContentExtensions
    {
        public static async Task<TResult> ReadAsAsync<TResult>(this HttpContent content)
        {
            return Newtonsoft.Json.JsonConvert.DeserializeObject<TResult>(await content.ReadAsStringAsync());
        }
    }
}
