// Stand-in for the SimpleJSON library: JSON.Parse, node[key] and Value, handed on to
// System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string aJSON) { return new JSONNode(JsonDocument.Parse(aJSON).RootElement); }
    }

    public class JSONNode
    {
        readonly JsonElement? m_Element;

        internal JSONNode(JsonElement? element) { m_Element = element; }

        /// <summary>A missing key gives a node whose Value is empty.</summary>
        public JSONNode this[string aKey]
        {
            get
            {
                JsonElement child = default(JsonElement);
                bool found = m_Element is JsonElement e && e.ValueKind == JsonValueKind.Object && e.TryGetProperty(aKey, out child);
                return new JSONNode(found ? child : (JsonElement?)null);
            }
        }

        public string Value
        {
            get
            {
                if (!(m_Element is JsonElement e)) return "";
                return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            }
        }
    }
}
