// Stand-in for the game's server: reads the form fields a WWWForm posts (url-encoded or multipart).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Talvania.Server
{
    /// <summary>
    /// The fields of a posted form, by name. The game posts one field, "data", holding the
    /// request's parameters as JSON.
    /// </summary>
    public static class FormReader
    {
        public static Dictionary<string, string> Read(HttpListenerRequest request)
        {
            var fields = new Dictionary<string, string>();
            if (!request.HasEntityBody)
            {
                return fields;
            }

            byte[] body;
            using (var memory = new MemoryStream())
            {
                request.InputStream.CopyTo(memory);
                body = memory.ToArray();
            }

            string contentType = request.ContentType ?? string.Empty;
            if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                ReadMultipart(body, GetBoundary(contentType), fields);
            }
            else
            {
                ReadUrlEncoded(Encoding.UTF8.GetString(body), fields);
            }

            return fields;
        }

        public static void ReadUrlEncoded(string text, Dictionary<string, string> fields)
        {
            foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = pair.IndexOf('=');
                string name = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
                fields[WebUtility.UrlDecode(name)] = WebUtility.UrlDecode(value);
            }
        }

        private static string GetBoundary(string contentType)
        {
            foreach (string part in contentType.Split(';'))
            {
                string trimmed = part.Trim();
                if (trimmed.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase))
                {
                    return trimmed.Substring("boundary=".Length).Trim('"');
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Each part has its headers (with the field's name in Content-Disposition), a blank line,
        /// then the value up to the next boundary.
        /// </summary>
        private static void ReadMultipart(byte[] body, string boundary, Dictionary<string, string> fields)
        {
            if (boundary.Length == 0)
            {
                return;
            }

            string text = Encoding.UTF8.GetString(body);
            string delimiter = "--" + boundary;
            foreach (string rawPart in text.Split(delimiter))
            {
                string part = rawPart.TrimStart('\r', '\n');
                int headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headerEnd < 0)
                {
                    continue;
                }

                string headers = part.Substring(0, headerEnd);
                string value = part.Substring(headerEnd + 4);
                if (value.EndsWith("\r\n", StringComparison.Ordinal))
                {
                    value = value.Substring(0, value.Length - 2);
                }

                string name = GetFieldName(headers);
                if (name != null)
                {
                    fields[name] = value;
                }
            }
        }

        private static string GetFieldName(string headers)
        {
            const string marker = "name=";
            foreach (string line in headers.Split("\r\n"))
            {
                if (!line.StartsWith("Content-Disposition", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                foreach (string attribute in line.Split(';'))
                {
                    string trimmed = attribute.Trim();
                    if (trimmed.StartsWith(marker, StringComparison.OrdinalIgnoreCase))
                    {
                        return trimmed.Substring(marker.Length).Trim('"');
                    }
                }
            }

            return null;
        }
    }
}
