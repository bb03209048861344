// Stand-in for the game's server: small helpers over System.Text.Json nodes.
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Talvania.Server
{
    /// <summary>
    /// Reading values of any JSON kind the game may send (a number may come as a string, an id as
    /// a number), and copying nodes.
    /// </summary>
    public static class Json
    {
        public static JsonNode Parse(string text)
        {
            // Null, empty or blank text gives null here, where JsonNode.Parse throws: an
            // ArgumentNullException for null and a JsonException for empty or blank text.
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            return JsonNode.Parse(text);
        }

        public static JsonNode Clone(JsonNode node)
        {
            return node == null ? null : node.DeepClone();
        }

        public static string GetString(JsonNode node, string key, string defaultValue = "")
        {
            JsonNode value = node is JsonObject table ? table[key] : null;
            return AsString(value) ?? defaultValue;
        }

        public static string AsString(JsonNode value)
        {
            if (value is JsonValue plain)
            {
                if (plain.TryGetValue(out string text))
                {
                    return text;
                }

                return plain.ToJsonString();
            }

            return null;
        }

        public static int GetInt(JsonNode node, string key, int defaultValue = 0)
        {
            JsonNode value = node is JsonObject table ? table[key] : null;
            return AsInt(value, defaultValue);
        }

        public static int AsInt(JsonNode value, int defaultValue = 0)
        {
            if (value is JsonValue plain)
            {
                if (plain.TryGetValue(out int whole))
                {
                    return whole;
                }

                if (plain.TryGetValue(out long wide))
                {
                    return (int)wide;
                }

                if (plain.TryGetValue(out double number))
                {
                    return (int)Math.Round(number);
                }

                if (plain.TryGetValue(out string text) && double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                {
                    return (int)Math.Round(number);
                }

                if (plain.TryGetValue(out bool flag))
                {
                    return flag ? 1 : 0;
                }
            }

            return defaultValue;
        }

        public static bool GetBool(JsonNode node, string key, bool defaultValue = false)
        {
            JsonNode value = node is JsonObject table ? table[key] : null;
            if (value is JsonValue plain)
            {
                if (plain.TryGetValue(out bool flag))
                {
                    return flag;
                }

                return AsInt(plain) != 0;
            }

            return defaultValue;
        }

        public static JsonObject GetObject(JsonNode node, string key)
        {
            return node is JsonObject table ? table[key] as JsonObject : null;
        }

        public static JsonArray GetArray(JsonNode node, string key)
        {
            return node is JsonObject table ? table[key] as JsonArray : null;
        }

        /// <summary>
        /// The first of the keys that the table holds, or null.
        /// </summary>
        public static JsonNode GetAny(JsonNode node, params string[] keys)
        {
            if (node is JsonObject table)
            {
                foreach (string key in keys)
                {
                    if (table.ContainsKey(key) && table[key] != null)
                    {
                        return table[key];
                    }
                }
            }

            return null;
        }

        public static string Write(JsonNode node)
        {
            return node == null ? "null" : node.ToJsonString(new JsonSerializerOptions { WriteIndented = false });
        }
    }
}
