// Stand-in for the Unity engine: WWWForm, fields sent url-encoded in a POST.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// A null value is sent as an empty field here, whereas Unity's AddField throws on null.
        /// </summary>
        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }

        /// <summary>The body: "name=value&amp;..." url-encoded.</summary>
        public byte[] data
        {
            get
            {
                StringBuilder body = new StringBuilder();
                foreach (KeyValuePair<string, string> entry in fields)
                {
                    if (body.Length > 0)
                    {
                        body.Append('&');
                    }
                    body.Append(System.Uri.EscapeDataString(entry.Key)).Append('=').Append(System.Uri.EscapeDataString(entry.Value));
                }
                return Encoding.UTF8.GetBytes(body.ToString());
            }
        }

        public Dictionary<string, string> headers
        {
            get
            {
                return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
            }
        }
    }
}
