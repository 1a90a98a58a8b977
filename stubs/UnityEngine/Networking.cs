// Stand-in for Unity's UnityEngine.Networking web requests and UnityEngine.WWWForm (real HTTP through System.Net.Http): the engine is not available here.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    // Posted as application/x-www-form-urlencoded.
    public class WWWForm
    {
        readonly List<string> fields = new List<string>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(Uri.EscapeDataString(fieldName) + "=" + Uri.EscapeDataString(value ?? ""));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }

        internal byte[] data
        {
            get { return Encoding.UTF8.GetBytes(string.Join("&", fields)); }
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        volatile byte[] received;

        public byte[] data
        {
            get { return received; }
        }

        public string text
        {
            get { return received == null ? null : Encoding.UTF8.GetString(received); }
        }

        internal void Receive(byte[] bytes)
        {
            received = bytes;
        }
    }

    // The texture has the size read from a PNG header (0 x 0 for other formats).
    public class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture
        {
            get
            {
                byte[] d = data;
                if (d == null)
                {
                    return null;
                }
                bool png = d.Length >= 24 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G';
                // No image data is decoded here, unlike Unity, which loads the pixels into the
                // texture; only the width and height are read.
                return new Texture2D(png ? BigEndian(d, 16) : 0, png ? BigEndian(d, 20) : 0);
            }
        }

        static int BigEndian(byte[] d, int at)
        {
            return (d[at] << 24) | (d[at + 1] << 16) | (d[at + 2] << 8) | d[at + 3];
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        /// <summary>
        /// A request here fails with a network error after 30 seconds; Unity's UnityWebRequest has
        /// no timeout unless one is set.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        readonly string url;
        readonly string method;
        readonly byte[] body;
        UnityWebRequestAsyncOperation operation;
        volatile string failure;
        volatile bool networkError;
        volatile bool httpError;

        internal UnityWebRequest(string url, string method, byte[] body, DownloadHandler handler)
        {
            this.url = url;
            this.method = method;
            this.body = body;
            downloadHandler = handler;
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, "POST", formData.data, new DownloadHandler());
        }

        public DownloadHandler downloadHandler { get; }

        public string error
        {
            get { return failure; }
        }

        public bool isNetworkError
        {
            get { return networkError; }
        }

        public bool isHttpError
        {
            get { return httpError; }
        }

        // Sends on a worker thread; the result is done once the response has been read.
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call hands back the same operation, while Unity throws if a request is sent
            // twice.
            if (operation != null)
            {
                return operation;
            }
            operation = new UnityWebRequestAsyncOperation();
            Task.Run(Send);
            return operation;
        }

        async Task Send()
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(method), url);
                if (body != null)
                {
                    request.Content = new ByteArrayContent(body);
                    request.Content.Headers.ContentType = new MediaTypeHeaderValue("application/x-www-form-urlencoded");
                }
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    byte[] bytes = await response.Content.ReadAsByteArrayAsync();
                    downloadHandler?.Receive(bytes);
                    if ((int)response.StatusCode >= 400)
                    {
                        failure = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                        httpError = true;
                    }
                }
            }
            catch (Exception e)
            {
                failure = e.Message;
                networkError = true;
            }
            operation.Finish();
        }

        /// <summary>
        /// Does nothing in this stub; Unity's Dispose releases the request and its handlers.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri, "GET", null, new DownloadHandlerTexture());
        }
    }
}
