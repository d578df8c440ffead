// Stand-in for Unity's engine: WWW, a GET of an http(s) or file URL on a worker thread.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient();

        volatile bool finished;
        string failure;
        byte[] data;

        public WWW(string url)
        {
            Task.Run(() => Fetch(url));
        }

        async Task Fetch(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile)
                    data = File.ReadAllBytes(uri.LocalPath);
                else if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                {
                    using (HttpResponseMessage response = await client.GetAsync(uri))
                    {
                        if (response.IsSuccessStatusCode)
                            data = await response.Content.ReadAsByteArrayAsync();
                        else
                            failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
                else
                    failure = "Unsupported URL scheme: " + uri.Scheme;
            }
            catch (Exception e)
            {
                failure = e.Message;
            }
            if (failure != null)
                data = new byte[0];
            finished = true;
        }

        public bool isDone
        {
            get { return finished; }
        }

        // Null on success.
        public string error
        {
            get { return finished ? failure : null; }
        }

        public byte[] bytes
        {
            get { return finished ? data : null; }
        }

        // Frees the downloaded bytes.
        public void Dispose()
        {
            // Only the bytes are dropped here; the fetch keeps running and may set them again,
            // while Unity's Dispose also aborts an unfinished download.
            data = null;
        }
    }
}
