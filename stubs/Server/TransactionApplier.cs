// Stand-in for the game's server: applies the transactions a client reports to the user's state.
using System;
using System.Linq;
using System.Text.Json.Nodes;

namespace Talvania.Server
{
    /// <summary>
    /// Changes a user's state by the transactions the game reports, one table each with its
    /// "type" (the transaction's Type number) and the keys its components write. The types the
    /// server can follow change the kingdom, resources, troops, name, rider and mission counters;
    /// every transaction, applied or not, is kept in the user's transaction log.
    /// </summary>
    public class TransactionApplier
    {
        public const int UPDATE_USER_NAME = 1;
        public const int ELEMENT_UPGRADE = 2;
        public const int ELEMENT_RELOCATION = 3;
        public const int COLLECT_RESOURCE = 5;
        public const int PLACE_ELEMENT = 7;
        public const int BUY_RESOURCE = 8;
        public const int HATCH = 11;
        public const int CREATE_TROOPS = 14;
        public const int CANCEL_TROOPS = 15;
        public const int SET_RIDER_FAMILY = 18;
        public const int SACRIFICE_DRAGON = 31;
        public const int STEAL_EGG = 36;
        public const int STEAL_RESOURCES = 43;
        public const int REMOVE_OBSTACLE = 46;
        public const int PURCHASE_GIZMO = 37;
        public const int SET_MINIATURE_EGG_HEATER = 38;
        public const int SET_STANDARD_EGG_HEATER = 39;
        public const int REPLAY_ID = 49;

        private readonly GameState state;

        public TransactionApplier(GameState state)
        {
            this.state = state;
        }

        /// <summary>
        /// Applies the transactions in order to the user; during a raid the enemy is the raided
        /// user, who loses what is stolen. Returns how many were applied.
        /// </summary>
        public int Apply(JsonObject user, JsonObject enemy, JsonArray transactions)
        {
            int applied = 0;
            JsonArray log = Json.GetArray(user, "transactionLog");
            if (log == null)
            {
                log = new JsonArray();
                user["transactionLog"] = log;
            }

            foreach (JsonNode node in transactions ?? new JsonArray())
            {
                JsonObject transaction = node as JsonObject;
                if (transaction == null)
                {
                    continue;
                }

                if (ApplyOne(user, enemy, transaction))
                {
                    applied++;
                }

                log.Add(transaction.DeepClone());
            }

            return applied;
        }

        private bool ApplyOne(JsonObject user, JsonObject enemy, JsonObject transaction)
        {
            JsonObject kingdom = Json.GetObject(user, "kingdom");
            JsonObject resources = Json.GetObject(user, "resources");
            JsonArray list;
            switch (Json.GetInt(transaction, "type", -1))
            {
                case UPDATE_USER_NAME:
                    string userName = Json.AsString(Json.GetAny(transaction, "userName", "username", "name"));
                    if (string.IsNullOrEmpty(userName))
                    {
                        return false;
                    }

                    user["userName"] = userName;
                    return true;

                case ELEMENT_UPGRADE:
                {
                    JsonObject element = KingdomData.FindElement(kingdom, GetElementId(transaction), out list);
                    if (element == null)
                    {
                        return false;
                    }

                    Collect(user, element, GetCollected(transaction));
                    element["level"] = Json.GetInt(element, "level", 1) + 1;
                    return true;
                }

                case ELEMENT_RELOCATION:
                {
                    JsonObject element = KingdomData.FindElement(kingdom, GetElementId(transaction), out list);
                    JsonObject tile = GetTile(transaction);
                    if (element == null || tile == null)
                    {
                        return false;
                    }

                    element["lowestTile"] = tile;
                    return true;
                }

                case COLLECT_RESOURCE:
                {
                    JsonObject element = KingdomData.FindElement(kingdom, GetElementId(transaction), out list);
                    if (element == null)
                    {
                        return false;
                    }

                    Collect(user, element, GetCollected(transaction));
                    return true;
                }

                case PLACE_ELEMENT:
                {
                    string elementId = GetElementId(transaction);
                    string subtype = GetName(Json.GetAny(transaction, "subtype", "buildingSubtype"), "buildingSubtypes");
                    JsonObject tile = GetTile(transaction);
                    if (string.IsNullOrEmpty(elementId) || string.IsNullOrEmpty(subtype) || tile == null
                        || KingdomData.FindElement(kingdom, elementId, out list) != null)
                    {
                        return false;
                    }

                    string listName = KingdomData.GetListForSubtype(state.GameData, subtype);
                    Json.GetArray(kingdom, listName).Add(KingdomData.CreateBuilding(state.GameData, listName, elementId, subtype, tile, 1));
                    return true;
                }

                case BUY_RESOURCE:
                {
                    int spent = Json.GetInt(transaction, "spentResourceAmount");
                    string type = GetName(Json.GetAny(transaction, "purchasedResourceType"), "resourceTypes");
                    int amount = Json.GetInt(transaction, "purchasedResourceAmount");
                    if (string.IsNullOrEmpty(type) || spent > Json.GetInt(resources, "Amber"))
                    {
                        return false;
                    }

                    Add(resources, "Amber", -spent);
                    Add(resources, type, amount);
                    return true;
                }

                case HATCH:
                    Add(Json.GetObject(user, "missionCounters"), "hatchedEggs", 1);
                    return true;

                case CREATE_TROOPS:
                case CANCEL_TROOPS:
                {
                    string troop = GetName(Json.GetAny(transaction, "troops", "troopSubtype"), "troopSubtypes");
                    if (string.IsNullOrEmpty(troop))
                    {
                        return false;
                    }

                    AddTroops(user, troop, Json.GetInt(transaction, "type") == CREATE_TROOPS ? 1 : -1);
                    return true;
                }

                case SET_RIDER_FAMILY:
                {
                    string family = Json.GetString(transaction, "family");
                    if (family.Length == 0)
                    {
                        return false;
                    }

                    user["riderFamily"] = family;
                    return true;
                }

                case SACRIFICE_DRAGON:
                    Add(Json.GetObject(user, "missionCounters"), "sacrificedDragons", 1);
                    return true;

                case STEAL_EGG:
                    Add(Json.GetObject(user, "missionCounters"), "stolenEggs", 1);
                    return true;

                case STEAL_RESOURCES:
                {
                    string type = GetName(Json.GetAny(transaction, "resourceTypeStolen", "resourceType", "type"), "resourceTypes");
                    int amount = Json.AsInt(Json.GetAny(transaction, "resourceAmountStolen", "amountStolen", "amount"));
                    if (string.IsNullOrEmpty(type) || amount <= 0)
                    {
                        return false;
                    }

                    if (enemy != null)
                    {
                        JsonObject enemyResources = Json.GetObject(enemy, "resources");
                        amount = Math.Min(amount, Json.GetInt(enemyResources, type));
                        Add(enemyResources, type, -amount);
                    }

                    Add(resources, type, amount);
                    Add(Json.GetObject(user, "missionCounters"), "stolen" + type, amount);
                    return true;
                }

                case REMOVE_OBSTACLE:
                {
                    JsonObject element = KingdomData.FindElement(kingdom, GetElementId(transaction), out list);
                    if (element == null)
                    {
                        return false;
                    }

                    list.Remove(element);
                    return true;
                }

                case PURCHASE_GIZMO:
                {
                    // A gizmo bought to send to a guild mate costs its price in its resource.
                    JsonNode gizmo = (Json.GetArray(Json.GetObject(state.GameData, "gizmosData"), "gizmos") ?? new JsonArray())
                        .FirstOrDefault(entry => Json.GetString(entry, "id") == Json.GetString(transaction, "gizmo"));
                    string resourceCost = Json.GetString(gizmo, "resourceCost");
                    int cost = Json.GetInt(gizmo, "cost");
                    if (gizmo == null || cost > Json.GetInt(resources, resourceCost))
                    {
                        return false;
                    }

                    Add(resources, resourceCost, -cost);
                    return true;
                }

                case SET_MINIATURE_EGG_HEATER:
                case SET_STANDARD_EGG_HEATER:
                {
                    // The gizmo given with the chat message is used up.
                    JsonArray gizmos = Json.GetArray(user, "gizmos") ?? new JsonArray();
                    JsonNode used = gizmos.FirstOrDefault(entry => Json.GetString(entry, "id") == Json.GetString(transaction, "messageId"));
                    return used != null && gizmos.Remove(used);
                }

                case REPLAY_ID:
                {
                    // The raid's replay is kept under its id, for the storage bucket's route to hand out.
                    string replayId = Json.GetString(transaction, "replayId");
                    JsonObject content = Json.Parse(Json.GetString(transaction, "content")) as JsonObject;
                    if (string.IsNullOrEmpty(replayId) || content == null)
                    {
                        return false;
                    }

                    state.KeepReplay(replayId, content);
                    return true;
                }

                default:
                    return false;
            }
        }

        /// <summary>
        /// A producer's collected amount goes to the player's total of the resource it produces.
        /// </summary>
        private void Collect(JsonObject user, JsonObject element, int amount)
        {
            if (amount <= 0)
            {
                return;
            }

            foreach (string type in KingdomData.GetStoredResourceTypes(state.GameData, Json.GetString(element, "subtype")))
            {
                Add(Json.GetObject(user, "resources"), type, amount);
                Add(Json.GetObject(user, "missionCounters"), "collected" + type, amount);
                return;
            }
        }

        private static void AddTroops(JsonObject user, string subtype, int amount)
        {
            JsonArray troops = Json.GetArray(user, "troops");
            foreach (JsonNode troop in troops)
            {
                if (Json.GetString(troop, "subtype") == subtype)
                {
                    troop["amount"] = Math.Max(0, Json.GetInt(troop, "amount") + amount);
                    return;
                }
            }

            if (amount > 0)
            {
                troops.Add(new JsonObject { ["subtype"] = subtype, ["amount"] = amount });
            }
        }

        private static void Add(JsonObject table, string key, int amount)
        {
            if (table != null)
            {
                table[key] = Json.GetInt(table, key) + amount;
            }
        }

        private static string GetElementId(JsonObject transaction)
        {
            return Json.AsString(Json.GetAny(transaction, "elementId", "id"));
        }

        private static int GetCollected(JsonObject transaction)
        {
            return Json.AsInt(Json.GetAny(transaction, "collectedAmount", "collected", "collect", "amount"));
        }

        private static JsonObject GetTile(JsonObject transaction)
        {
            JsonObject tile = Json.GetAny(transaction, "lowestTile", "location", "tile") as JsonObject;
            if (tile == null || !tile.ContainsKey("row") || !tile.ContainsKey("column"))
            {
                return null;
            }

            return new JsonObject { ["row"] = Json.GetInt(tile, "row"), ["column"] = Json.GetInt(tile, "column") };
        }

        /// <summary>
        /// An enum sent by name stays a name; one sent by number is named from the seed's table of
        /// that enum (its names in value order).
        /// </summary>
        private string GetName(JsonNode value, string namesKey)
        {
            if (value == null)
            {
                return null;
            }

            string text = Json.AsString(value);
            int number;
            if (!int.TryParse(text, out number))
            {
                return text;
            }

            JsonArray names = Json.GetArray(state.Seed, namesKey);
            return names != null && number >= 0 && number < names.Count ? Json.AsString(names[number]) : null;
        }
    }
}
