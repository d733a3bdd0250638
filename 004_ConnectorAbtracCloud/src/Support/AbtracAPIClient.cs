/*
 * Fetches the Abtrac Cloud lists of clients, jobs, contacts, addresses and job custom fields as
 * typed lists. The constructor reads the Base URL and Secret Key from the connector configuration.
 * InitialiseHttpClient must run before any fetch, because it creates the shared HttpClient with
 * both credentials as default headers; CloseHttpClient disposes of it. Each public method names a
 * resource path for the generic Get, which builds the URL, blocks on the request and deserializes
 * the JSON body.
 */
using Contracts.Data;
using ConnectorAbtracCloud;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace Synergy.Connector.Support
{
    /// <summary>
    /// Reads the Abtrac Cloud web API at the connector's Base URL. Every request carries the
    /// Secret Key in the X-Api-Key header and the user name and password as basic
    /// authentication. Each Get method returns null when its call fails.
    /// </summary>
    public class AbtracAPIClient
    {
        private readonly ILogger _logger;
        private readonly string _base_url;
        private readonly string _secret_key;
        private readonly string _user_name;
        private readonly string _password;
        private HttpClient _http_client;

        public AbtracAPIClient(ConnectorInfo connector_instance, ILogger logger, string user_name, string password)
        {
            _logger = logger;
            // First throws when no entry has that name, so the configuration must hold both the
            // Base URL and the Secret Key settings.
            _base_url = connector_instance.configuration.First(c => c.name == AbtracCloudDescriber.Settings.BASE_URL).value;
            _secret_key = connector_instance.configuration.First(c => c.name == AbtracCloudDescriber.Settings.SECRET_KEY).value;
            _user_name = user_name;
            _password = password;
        }

        public void InitialiseHttpClient()
        {
            _http_client = new HttpClient();
            // A null key is sent as an empty header value.
            _http_client.DefaultRequestHeaders.Add("X-Api-Key", _secret_key ?? "");
            // The header value is "Basic " plus the Base64 of the UTF-8 "user:password"; for user
            // "a" and password "b" that is "Basic YTpi".
            _http_client.DefaultRequestHeaders.Add("Authorization", "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(_user_name + ":" + _password)));
        }

        public void CloseHttpClient()
        {
            // Calling this twice, or before initialising, does nothing; after it,
            // InitialiseHttpClient must run again before another fetch.
            if (_http_client != null)
            {
                _http_client.Dispose();
                _http_client = null;
            }
        }

        public List<AbtracClient> GetClients()
        {
            return Get<AbtracClient>("clients");
        }

        public List<AbtracJob> GetJobs()
        {
            return Get<AbtracJob>("jobs");
        }

        public List<AbtracContact> GetClientContacts()
        {
            return Get<AbtracContact>("clientcontacts");
        }

        public List<AbtracClientAddress> GetClientAddresses()
        {
            return Get<AbtracClientAddress>("clientaddresses");
        }

        public List<AbtracJobUDF> GetJobCustomFields()
        {
            return Get<AbtracJobUDF>("jobcustomfields");
        }

        private List<T> Get<T>(string resource)
        {
            // Trailing slashes are trimmed, so a base of "host/api/" and resource "jobs" give
            // "host/api/jobs"; a null base gives "/jobs".
            string url = (_base_url ?? "").TrimEnd('/') + "/" + resource;
            try
            {
                using (HttpResponseMessage response = _http_client.GetAsync(url).Result)
                {
                    // The body is read before the status check so that a failure log can include
                    // the server's reply.
                    string body = response.Content.ReadAsStringAsync().Result;
                    if (!response.IsSuccessStatusCode)
                    {
                        _logger.LogMessage(string.Format("Abtrac API call {0} failed: {1} {2}", url, (int)response.StatusCode, body), LogLevel.Error);
                        return null;
                    }
                    // The body must be a JSON array whose objects map by property name onto T.
                    return JsonConvert.DeserializeObject<List<T>>(body);
                }
            }
            catch (Exception e)
            {
                // Any exception, including a parse error or a request made before
                // InitialiseHttpClient, is logged with the URL and turned into null.
                _logger.LogException("Abtrac API call " + url, e);
                return null;
            }
        }
    }
}
