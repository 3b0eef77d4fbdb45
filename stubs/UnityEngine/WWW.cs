// Stand-in for Unity (UnityEngine): WWW requests over HttpClient, run in the background, and
// JsonUtility through Newtonsoft.Json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StbImageSharp;

namespace UnityEngine
{
    public class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
    }

    public class WWW : IDisposable
    {
        static HttpClient client = new HttpClient();
        Task task;
        long received, length;
        public string error { get; private set; }
        public byte[] bytes { get; private set; }

        public WWW(string url, WWWForm form = null)
        {
            task = Task.Run(() => Load(url, form));
        }

        async Task Load(string url, WWWForm form)
        {
            try
            {
                if (url.StartsWith("file://"))
                {
                    bytes = File.ReadAllBytes(new Uri(url).LocalPath);
                    return;
                }
                var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (form != null) request.Content = new FormUrlEncodedContent(form.fields);
                using var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
                length = response.Content.Headers.ContentLength ?? 0;
                var data = new MemoryStream();
                using var stream = await response.Content.ReadAsStreamAsync();
                var buffer = new byte[8192];
                for (int n; (n = await stream.ReadAsync(buffer)) > 0; received += n) data.Write(buffer, 0, n);
                bytes = data.ToArray();
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public bool isDone => task.IsCompleted;
        public float progress => isDone ? 1f : length > 0 ? (float)received / length : 0f;
        public string text => Encoding.UTF8.GetString(bytes);

        public Texture2D texture
        {
            get
            {
                var image = ImageResult.FromMemory(bytes, ColorComponents.RedGreenBlueAlpha);
                // The texture carries only the decoded width and height, no pixels, unlike
                // Unity's, which holds the image.
                return new Texture2D { width = image.Width, height = image.Height };
            }
        }

        public void Dispose()
        {
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            T result = Activator.CreateInstance<T>();
            foreach (JProperty property in JObject.Parse(json).Properties())
                if (typeof(T).GetField(property.Name) is FieldInfo field)
                    try { field.SetValue(result, property.Value.ToObject(field.FieldType)); }
                    catch (Exception e) when (e is JsonException || e is ArgumentException) { }
            return result;
        }
    }
}
