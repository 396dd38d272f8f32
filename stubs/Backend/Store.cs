// Backend stand-in (see Program.cs): one collection per model type, kept in memory.
using System.Text.Json.Nodes;

namespace Raltetor.Backend;

public sealed class Store
{
    static readonly JsonNodeOptions CaseInsensitive = new JsonNodeOptions { PropertyNameCaseInsensitive = true };

    readonly Dictionary<string, List<JsonObject>> collections = new Dictionary<string, List<JsonObject>>(StringComparer.OrdinalIgnoreCase);
    int lastId;

    /// <summary>
    /// Property names are matched as the client's JSON spells them or not.
    /// </summary>
    public static JsonObject Parse(string json) => JsonNode.Parse(json, CaseInsensitive)!.AsObject();

    List<JsonObject> Collection(string type)
    {
        if (!collections.TryGetValue(type, out List<JsonObject>? items))
            collections[type] = items = new List<JsonObject>();
        return items;
    }

    static int IdOf(JsonObject item) => (int)item["Id"]!;

    static JsonObject Copy(JsonObject item) => Parse(item.ToJsonString());

    /// <summary>
    /// The items whose properties hold all the given values; every item for none.
    /// </summary>
    public List<JsonObject> Find(string type, IDictionary<string, string> values)
    {
        lock (this)
        {
            return Collection(type)
                .Where(item => values.All(value => string.Equals(item[value.Key]?.ToString(), value.Value, StringComparison.OrdinalIgnoreCase)))
                .Select(Copy)
                .ToList();
        }
    }

    public JsonObject? Get(string type, int id)
    {
        lock (this)
        {
            JsonObject? item = Collection(type).FirstOrDefault(item => IdOf(item) == id);
            return item == null ? null : Copy(item);
        }
    }

    /// <summary>
    /// Stores the item under a new id and returns it; refuses (null) a Match of two persons that
    /// already have one, in either order.
    /// </summary>
    public JsonObject? Create(string type, JsonObject item)
    {
        lock (this)
        {
            if (string.Equals(type, "Match", StringComparison.OrdinalIgnoreCase) &&
                Collection(type).Any(match => SamePair(match, item)))
                return null;
            item["Id"] = ++lastId;
            Collection(type).Add(item);
            return Copy(item);
        }
    }

    /// <summary>
    /// True when both items join the same two persons, in either order.
    /// </summary>
    public static bool SamePair(JsonObject a, JsonObject b)
    {
        int a1 = (int)a["PersonAId"]!, a2 = (int)a["PersonBId"]!, b1 = (int)b["PersonAId"]!, b2 = (int)b["PersonBId"]!;
        return (a1 == b1 && a2 == b2) || (a1 == b2 && a2 == b1);
    }

    /// <summary>
    /// Appends the message id to the Chat of the two persons, making it on their first message.
    /// </summary>
    public void AppendToChat(int senderId, int receiverId, int messageId)
    {
        lock (this)
        {
            JsonObject pair = new JsonObject(CaseInsensitive) { ["PersonAId"] = senderId, ["PersonBId"] = receiverId };
            JsonObject? chat = Collection("Chat").FirstOrDefault(chat => SamePair(chat, pair));
            if (chat == null)
            {
                chat = pair;
                chat["MessageIds"] = new JsonArray();
                Create("Chat", chat);
            }
            chat["MessageIds"]!.AsArray().Add(messageId);
        }
    }

    public bool Update(string type, int id, JsonObject item)
    {
        lock (this)
        {
            List<JsonObject> items = Collection(type);
            int index = items.FindIndex(stored => IdOf(stored) == id);
            if (index < 0)
                return false;
            item["Id"] = id;
            items[index] = item;
            return true;
        }
    }

    public bool Delete(string type, int id)
    {
        lock (this)
        {
            return Collection(type).RemoveAll(item => IdOf(item) == id) > 0;
        }
    }
}
