// Stand-in for SimpleJSON's JSONNode (small working parser): Parse, chained int indexer, Count and string value, over System.Text.Json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
    public class JSONNode
    {
        private readonly JsonNode node;

        private JSONNode(JsonNode node)
        {
            this.node = node;
        }

        public static JSONNode Parse(string aJSON)
        {
            return new JSONNode(JsonNode.Parse(aJSON));
        }

        // A missing item or a JSON null gives an empty node whose Value is null, so chains never throw.
        public JSONNode this[int aIndex]
        {
            get
            {
                JsonArray array = node as JsonArray;
                if (array == null || aIndex < 0 || aIndex >= array.Count) return new JSONNode(null);
                return new JSONNode(array[aIndex]);
            }
        }

        // The number of items of an array, 0 for anything else.
        public int Count
        {
            get { JsonArray array = node as JsonArray; return array == null ? 0 : array.Count; }
        }

        // The text of a string, the literal of a number or bool, the JSON of an array or object.
        public string Value
        {
            get
            {
                if (node == null) return null;
                if (node is JsonValue && node.GetValueKind() == JsonValueKind.String) return node.GetValue<string>();
                return node.ToJsonString();
            }
        }

        public static implicit operator string(JSONNode d)
        {
            return d == null ? null : d.Value;
        }

        public override string ToString()
        {
            return node == null ? "null" : node.ToJsonString();
        }
    }
}
