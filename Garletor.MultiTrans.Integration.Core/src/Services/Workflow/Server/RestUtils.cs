/*
 * Static helpers that turn enum-described endpoint names into REST URLs under a shared server root
 * and make JSON GET and POST calls against it. FlowApiDomain is process-wide state that must be
 * set before any call, which WorkflowService's two-argument constructor does. GetClient uses it as
 * the base address, and CreateUri builds absolute URLs from it. The GET helpers send paths
 * relative to that base, while the POST helpers send absolute URIs. Every call creates a fresh
 * client, and failures other than a 405 on the short POST are printed to the console and turned
 * into default(T).
 */
using Newtonsoft.Json;
using Garletor.MultiTrans.Integration.Core.Extensions;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Constants;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Requests;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server
{
    public class RestUtils
    {
        #region Fields
        /// <summary>
        /// Server root shared by every caller in the process; it is prefixed to the full-URL
        /// formats and becomes the client base address.
        /// </summary>
        public static string FlowApiDomain;
        /// <summary>
        /// For group description G, point description P and query q these give
        /// root/rest/external/G/P?q, and root/rest/external/P with no query.
        /// </summary>
        private const string FullUrlFormat = "{0}/rest/external/{1}/{2}?{3}";
        private const string FullUrlFormatShort = "{0}/rest/external/{1}";
        /// <summary>
        /// Relative forms resolved against the client base address; for example, G, P and "token=t"
        /// give rest/external/G/P?token=t.
        /// </summary>
        private const string QueryFormat = "rest/external/{0}?{1}";
        private const string QueryFormatWithGroup = "rest/external/{0}/{1}?{2}";
        #endregion
        #region Rest Utilities
        /// <summary>
        /// Reads the DescriptionAttribute on the enum member via reflection, so the name sent to
        /// the server can differ from the C# name; members without one fall back to their own name.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            DescriptionAttribute[] attributes =
                (DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        /// <summary>
        /// Builds only the relative path, for callers that create their own client from GetClient.
        /// </summary>
        public static string GetFullQuery(RestPointGroup restPointGroup, RestPoint restPoint, string query)

        {
            var restPointGroupString = GetEnumDescription(restPointGroup);
            var restPointString = GetEnumDescription(restPoint);


            return string.Format(QueryFormatWithGroup, restPointGroupString, restPointString, query);
        }

        /// <summary>
        /// Uri construction throws if FlowApiDomain is still null. The client accepts both JSON and
        /// raw binary, so one client serves both data calls and package downloads.
        /// </summary>
        public static HttpClient GetClient()
        {
            HttpClient httpClient = new HttpClient
            {
                BaseAddress = new Uri(FlowApiDomain)
            };

            httpClient.DefaultRequestHeaders.Accept.Clear();
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/octet-stream"));
            return httpClient;
        }

        public static T GetCall<T>(RestPointGroup restPointGroup, RestPoint restPoint, string query)
        {

            HttpClient httpClient = GetClient();


            var restPointGroupString = GetEnumDescription(restPointGroup);
            var restPointString = GetEnumDescription(restPoint);

            var relativePath = string.Format(QueryFormatWithGroup, restPointGroupString, restPointString, query);
            // Blocks on the request; a non-success status yields default(T), which is null for
            // response classes, and callers test for that.
            var httpResponseMessage = httpClient.GetAsync(relativePath).Result;
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<T>().Result;
            }

            Console.WriteLine("Internal server Error");
            return default(T);
        }

        /// <summary>
        /// Variant with no group segment, producing rest/external/P?q.
        /// </summary>
        public static T GetCall<T>(RestPoint restPoint, string query)
        {
            HttpClient httpClient = GetClient();

            var restPointString = GetEnumDescription(restPoint);

            var relativePath = string.Format(QueryFormat, restPointString, query);
            var httpResponseMessage = httpClient.GetAsync(relativePath).Result;
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return httpResponseMessage.Content.ReadAsAsync<T>().Result;
            }

            Console.WriteLine("Internal server Error");
            return default(T);
        }

        /// <summary>
        /// Awaits instead of blocking; the group description fills the single path segment, giving
        /// rest/external/G?q.
        /// </summary>
        public static async System.Threading.Tasks.Task<T> GetCallAsync<T>(RestPointGroup restPointGroup, string query)
        {
            HttpClient httpClient = GetClient();

            var restPointGroupString = GetEnumDescription(restPointGroup);

            var relativePath = string.Format(QueryFormat, restPointGroupString, query);
            var httpResponseMessage = await httpClient.GetAsync(relativePath);
            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return await httpResponseMessage.Content.ReadAsAsync<T>();
            }

            Console.WriteLine("Internal server Error");
            return default(T);
        }

        /// <summary>
        /// Posts the request serialized to JSON, with an explicit application/json content type, to
        /// the absolute grouped URL.
        /// </summary>
        public static T PostCall<T>(CreateProjectRequest data, RestPointGroup restPointGroup, RestPoint restPoint, string query)
        {
            var uri = CreateUri<T>(restPointGroup, restPoint, query);

            var body = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8);
            body.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            var client = GetClient();
            var response = client.PostAsync(uri, body).Result;
            if (response.IsSuccessStatusCode)
            {
                return response.Content.ReadAsAsync<T>().Result;
            }

            Console.WriteLine("Internal server Error");
            return default(T);
        }

        public static T PostCall<T>(object data, RestPoint restPoint)
        {

            var uri = CreateUri<T>(restPoint);

            var body = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8);
            body.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            var client = GetClient();
            var response = client.PostAsync(uri, body).Result;
            if (response.IsSuccessStatusCode)
            {
                return response.Content.ReadAsAsync<T>().Result;
            }

            // A 405 is raised as MissingMethodException instead of being folded into the
            // default(T) result, so callers see it as an exception.
            if (response.StatusCode == System.Net.HttpStatusCode.MethodNotAllowed)
                throw new MissingMethodException();
            Console.WriteLine("Internal server Error");
            return default(T);
        }

        private static Uri CreateUri<T>(RestPointGroup restPointGroup, RestPoint restPoint, string query)
        {
            var restPointGroupString = GetEnumDescription(restPointGroup);
            var restPointString = GetEnumDescription(restPoint);

            return GetUri(string.Format(FullUrlFormat, FlowApiDomain, restPointGroupString, restPointString, query));
        }
        private static Uri CreateUri<T>(RestPoint restPoint)
        {
            var restPointString = GetEnumDescription(restPoint);

            return GetUri(string.Format(FullUrlFormatShort, FlowApiDomain, restPointString));
        }

        private static Uri GetUri(string fullUrl)
        {
            // Throws UriFormatException when the assembled text is not an absolute URI, for
            // instance when FlowApiDomain lacks a scheme.
            return new Uri(fullUrl, UriKind.Absolute);
        }
        #endregion
    }
}
