/*
 * Stores project termbase settings inside a URI, as Base64-encoded UTF-8 JSON in the "mttermbase"
 * query parameter. SaveSettingsToUri serializes one termbase into that parameter of a template
 * URI. RetrieveSettingFromUri reverses the steps (query parse, Base64 decode, JSON deserialize)
 * and returns null when the URI or the parameter is absent or empty. Other query parameters of the
 * template are kept.
 */
using System;
using System.Collections.Specialized;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Providers.Terminology.Settings;
using System.Collections.Generic;

namespace Garletor.MultiTrans.TerminologyProvider.Services
{
    public class TerminologySettingsSerializer : ITerminologySettingsSerializer
    {
        public List<ProjectTermbase> RetrieveSettingFromUri(Uri originalUri)
        {
            if (originalUri == null)
            {
                return null;
            }
            // ParseQueryString undoes URL encoding, so a Base64 value whose '+', '/' or '='
            // characters were escaped arrives intact.
            NameValueCollection queryVariables = HttpUtility.ParseQueryString(originalUri.Query);
            var settings = queryVariables.Get("mttermbase");
            if (string.IsNullOrEmpty(settings))
            {
                return null;
            }
            // Malformed Base64 throws FormatException, and malformed JSON throws a Json.NET
            // exception. Neither is caught here.
            return JsonConvert.DeserializeObject<List<ProjectTermbase>>(Encoding.UTF8.GetString(Convert.FromBase64String(settings)));
        }

        public Uri SaveSettingsToUri(Uri originalUriTemplate, ProjectTermbase projectTermbase)
        {
            // Written as a one-element list, the shape RetrieveSettingFromUri reads back.
            string serializedSettings    = JsonConvert.SerializeObject(new List<ProjectTermbase> { projectTermbase });
            string base64EncodedSettings = Convert.ToBase64String(Encoding.UTF8.GetBytes(serializedSettings));

            UriBuilder uriBuilder     = new UriBuilder(originalUriTemplate);
            var queryVariables        = HttpUtility.ParseQueryString(uriBuilder.Query);
            // Set replaces any existing mttermbase value instead of adding a second one.
            queryVariables.Set("mttermbase", base64EncodedSettings);
            // The collection's ToString URL-encodes the values again, which protects the Base64
            // characters inside the query string.
            uriBuilder.Query          = queryVariables.ToString();
            
            return uriBuilder.Uri;
        }


    }
}
