// Stand-in for the Abtrac Cloud web API that the Abtrac Cloud connector reads: an HttpListener
// on 127.0.0.1 serving clients, jobs, client contacts, client addresses and job custom fields
// from JSON files, refusing a request whose secret key, user name or password is wrong.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace AbtracCloud
{
    public class AbtracCloudServer : IDisposable
    {
        /// <summary>
        /// The resources served, each read from "&lt;name&gt;.json" in the data folder on every request.
        /// </summary>
        public static readonly string[] Resources = { "clients", "jobs", "clientcontacts", "clientaddresses", "jobcustomfields" };

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _data_folder;
        private readonly string _secret_key;
        private readonly string _authorization;

        public string BaseUrl { get; }

        public AbtracCloudServer(int port, string data_folder, string secret_key, string user_name, string password)
        {
            _data_folder = data_folder;
            _secret_key = secret_key;
            _authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user_name + ":" + password));
            BaseUrl = "http://127.0.0.1:" + port + "/api/";
            _listener.Prefixes.Add(BaseUrl);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Answer(context);
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpStatusCode status = HttpStatusCode.OK;
            string body;
            string resource = context.Request.Url.AbsolutePath.Substring("/api/".Length).Trim('/').ToLowerInvariant();
            string file = Path.Combine(_data_folder, resource + ".json");
            if (context.Request.Headers["X-Api-Key"] != _secret_key || context.Request.Headers["Authorization"] != _authorization)
            {
                status = HttpStatusCode.Unauthorized;
                body = "{\"Message\":\"Invalid secret key, user name or password\"}";
            }
            else if (Array.IndexOf(Resources, resource) < 0 || !File.Exists(file))
            {
                status = HttpStatusCode.NotFound;
                body = "{\"Message\":\"No resource " + resource + "\"}";
            }
            else
            {
                body = File.ReadAllText(file);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        /// <summary>
        /// AbtracCloud.exe DATA_FOLDER SECRET_KEY [USER_NAME [PASSWORD]]; the port is the
        /// ABTRAC_CLOUD_PORT environment variable. Serves until standard input closes.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = int.Parse(Environment.GetEnvironmentVariable("ABTRAC_CLOUD_PORT"));
            using (AbtracCloudServer server = new AbtracCloudServer(port, args[0], args[1], args.Length > 2 ? args[2] : "", args.Length > 3 ? args[3] : ""))
            {
                Console.WriteLine("Serving " + server.BaseUrl);
                Console.In.ReadToEnd();
            }
        }
    }
}
