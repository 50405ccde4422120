// Stand-in for Unity's UnityWebRequest, WWW and WWWForm: real HTTP through HttpClient, finished on a later frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; private set; }
        public string text => data == null ? "" : Encoding.UTF8.GetString(data);
        internal virtual void Receive(byte[] bytes) => data = bytes;
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; private set; }

        internal override void Receive(byte[] bytes)
        {
            base.Receive(bytes);
            // The bytes are not decoded, so the texture is always 0 by 0, unlike Unity, which
            // loads the image.
            texture = new Texture2D(0, 0);
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class UnityWebRequest : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        readonly string url;
        readonly HttpMethod method;
        readonly HttpContent content;
        public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
        public string error { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public long responseCode { get; private set; }
        public int timeout { get; set; }

        UnityWebRequest(string url, HttpMethod method, HttpContent content)
        {
            this.url = url;
            this.method = method;
            this.content = content;
        }

        public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, HttpMethod.Get, null);

        public static UnityWebRequest Post(string uri, WWWForm formData) =>
            new UnityWebRequest(uri, HttpMethod.Post, new FormUrlEncodedContent(formData.fields));

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            var op = new UnityWebRequestAsyncOperation { webRequest = this };
            var task = Fetch(url, method, content, timeout);
            EngineHost.web.Add((task, () =>
            {
                var (code, body, err) = task.Result;
                responseCode = code;
                isNetworkError = code == 0;
                isHttpError = code >= 400;
                error = err;
                if (body != null) downloadHandler?.Receive(body);
                op.isDone = true;
            }));
            return op;
        }

        public void Dispose() => content?.Dispose();

        internal static async Task<(int code, byte[] body, string error)> Fetch(string url, HttpMethod method, HttpContent content, int timeout)
        {
            if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) || !uri.Scheme.StartsWith("http")) return (0, null, "Malformed URL");
            if (Application.internetReachability == NetworkReachability.NotReachable) return (0, null, "Cannot resolve destination host");
            // A timeout of zero or less means 30 seconds here, while in Unity zero means no
            // timeout.
            using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(timeout > 0 ? timeout : 30));
            try
            {
                using var res = await client.SendAsync(new HttpRequestMessage(method, uri) { Content = content }, cts.Token);
                var body = await res.Content.ReadAsByteArrayAsync(cts.Token);
                var code = (int)res.StatusCode;
                return (code, body, code >= 400 ? $"HTTP/1.1 {code} {res.ReasonPhrase}" : null);
            }
            catch (OperationCanceledException) { return (0, null, "Request timeout"); }
            catch (Exception) { return (0, null, "Cannot connect to destination host"); }
        }
    }
}

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        public bool isDone { get; private set; }
        public string text { get; private set; } = "";
        public string error { get; private set; }
        public override bool keepWaiting => !isDone;

        public WWW(string url)
        {
            var task = Networking.UnityWebRequest.Fetch(url, System.Net.Http.HttpMethod.Get, null, 0);
            EngineHost.web.Add((task, () =>
            {
                var (code, body, err) = task.Result;
                if (body != null) text = System.Text.Encoding.UTF8.GetString(body);
                error = err;
                isDone = true;
            }));
        }

        public void Dispose() { }
    }
}
