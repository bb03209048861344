// Stand-in for the game's server: applies the transactions a client reports to the user's state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;

namespace Talvania.Server
{
    /// <summary>
    /// Changes a user's state by the transactions the game reports, one table each with its
    /// "type" (the transaction's Type number) and the keys its components write. The types the
    /// server can follow change the kingdom, resources, troops, dragons (kept in the table form
    /// the session sends them in), name, rider and mission counters; every transaction, applied
    /// or not, is kept in the user's transaction log.
    /// </summary>
    public class TransactionApplier
    {
        public const int UPDATE_USER_NAME = 1;
        public const int ELEMENT_UPGRADE = 2;
        public const int ELEMENT_RELOCATION = 3;
        public const int CANCEL_TIMEGATE = 4;
        public const int SKIP_TIMEGATE = 6;
        public const int COLLECT_RESOURCE = 5;
        public const int PLACE_ELEMENT = 7;
        public const int BUY_RESOURCE = 8;
        public const int HATCH = 11;
        public const int PLACE_EGG = 12;
        public const int DRAGON_HEALTH = 21;
        public const int USED_TROOPS = 25;
        public const int DESTROYED_BUILDING = 27;
        public const int SELECT_DRAGON = 29;
        public const int DESELECT_DRAGON = 30;
        public const int HEAL_DRAGON = 32;
        public const int LEVEL_UP_DRAGON = 33;
        public const int EVOLVE_DRAGON = 48;
        public const int CREATE_TROOPS = 14;
        public const int CANCEL_TROOPS = 15;
        public const int UPGRADE_TROOPS = 20;
        public const int SET_RIDER_FAMILY = 18;
        public const int BUILDING_HEALTH = 26;
        public const int SACRIFICE_DRAGON = 31;
        public const int STEAL_EGG = 36;
        public const int STEAL_RESOURCES = 43;
        public const int REMOVE_OBSTACLE = 46;
        public const int HUNT_OBSTACLE = 47;
        public const int PURCHASE_GIZMO = 37;
        public const int SET_MINIATURE_EGG_HEATER = 38;
        public const int SET_STANDARD_EGG_HEATER = 39;
        public const int CLAIM_ACHIEVEMENT = 40;
        public const int REPLAY_ID = 49;
        public const int BUY_SHIELD = 35;

        /// <summary>Marks of an element whose construction or upgrade may still be cancelled.</summary>
        private const string UNDER_CONSTRUCTION = "underConstruction";
        private const string UPGRADING = "upgrading";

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

                // The game sends each transaction in its queue place: {"pos": n, "data": {...}}.
                if (transaction["data"] is JsonObject positioned)
                {
                    transaction = positioned;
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
                    element.Remove(UNDER_CONSTRUCTION);
                    element[UPGRADING] = true;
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
                    JsonObject building = KingdomData.CreateBuilding(state.GameData, listName, elementId, subtype, tile, 1);
                    building[UNDER_CONSTRUCTION] = true;
                    Json.GetArray(kingdom, listName).Add(building);
                    return true;
                }

                case CANCEL_TIMEGATE:
                {
                    // A cancelled construction leaves the kingdom; a cancelled upgrade gives the
                    // level back. The marks stay until a skip or the next change, as the server
                    // keeps no time.
                    JsonObject element = KingdomData.FindElement(kingdom, GetElementId(transaction), out list);
                    if (element == null)
                    {
                        return false;
                    }

                    if (Json.GetBool(element, UNDER_CONSTRUCTION))
                    {
                        list.Remove(element);
                    }
                    else if (Json.GetBool(element, UPGRADING))
                    {
                        element["level"] = Json.GetInt(element, "level", 1) - 1;
                        element.Remove(UPGRADING);
                    }

                    return true;
                }

                case SKIP_TIMEGATE:
                {
                    JsonObject element = KingdomData.FindElement(kingdom, GetElementId(transaction), out list);
                    if (element == null)
                    {
                        return false;
                    }

                    element.Remove(UNDER_CONSTRUCTION);
                    element.Remove(UPGRADING);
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
                {
                    // The egg leaves its nest and the dragon joins the user's, at level 1 of the
                    // egg's type with full health.
                    string type = Json.GetString(transaction, "currentType");
                    var dragon = new JsonObject
                    {
                        ["id"] = Json.GetString(transaction, "dragonId"),
                        ["subtype"] = Json.GetString(transaction, "dragonSubType"),
                        ["family"] = Json.GetString(transaction, "family"),
                        ["baseType"] = type,
                        ["currentType"] = type,
                        ["level"] = 1,
                        ["isSelectedForRaid"] = false,
                        ["timeGates"] = new JsonArray()
                    };
                    dragon["health"] = GetMaxHitPoints(dragon, 1);
                    KingdomData.FindElement(kingdom, Json.GetString(transaction, "nestId"), out list)?.Remove("egg");
                    if (FindDragon(user, Json.GetString(dragon, "id")) == null)
                    {
                        Json.GetArray(user, "dragons").Add(dragon);
                    }

                    Add(Json.GetObject(user, "missionCounters"), "hatchedEggs", 1);
                    return true;
                }

                case PLACE_EGG:
                {
                    JsonObject nest = KingdomData.FindElement(kingdom, Json.GetString(transaction, "nestId"), out list);
                    JsonObject egg = Json.GetObject(transaction, "egg");
                    if (nest == null || egg == null)
                    {
                        return false;
                    }

                    nest["egg"] = egg.DeepClone();
                    return true;
                }

                case SELECT_DRAGON:
                case DESELECT_DRAGON:
                {
                    JsonObject dragon = FindDragon(user, Json.GetString(transaction, "dragonId"));
                    if (dragon == null)
                    {
                        return false;
                    }

                    dragon["isSelectedForRaid"] = Json.GetInt(transaction, "type") == SELECT_DRAGON;
                    return true;
                }

                case DRAGON_HEALTH:
                {
                    // The health a dragon has left in a raid, as a share of its most.
                    JsonObject dragon = FindDragon(user, Json.GetString(transaction, "id"));
                    double share;
                    if (dragon == null || !double.TryParse(Json.AsString(transaction["healthPercentage"]), NumberStyles.Float, CultureInfo.InvariantCulture, out share))
                    {
                        return false;
                    }

                    dragon["health"] = (int)Math.Round(share * GetMaxHitPoints(dragon, Json.GetInt(dragon, "level", 1)));
                    return true;
                }

                case HEAL_DRAGON:
                {
                    JsonObject dragon = FindDragon(user, Json.GetString(transaction, "dragonId"));
                    if (dragon == null)
                    {
                        return false;
                    }

                    Heal(dragon, Json.GetInt(dragon, "level", 1));
                    return true;
                }

                case LEVEL_UP_DRAGON:
                {
                    // The level up costs the essence of the dragon's type times its level.
                    JsonObject dragon = FindDragon(user, Json.GetString(transaction, "dragonId"));
                    if (dragon == null)
                    {
                        return false;
                    }

                    int level = Json.GetInt(dragon, "level", 1);
                    JsonArray essences = Json.GetArray(Json.GetObject(state.GameData, "calculationParameters"), "essencePerDragonType") ?? new JsonArray();
                    int typeIndex = GetTypeIndex(Json.GetString(dragon, "currentType"));
                    Add(resources, "Essence", -(typeIndex >= 0 && typeIndex < essences.Count ? Json.AsInt(essences[typeIndex]) * level : 0));
                    dragon["level"] = level + 1;
                    Heal(dragon, level + 1);
                    return true;
                }

                case EVOLVE_DRAGON:
                {
                    // The dragon becomes the next type at level 1; the material dragons leave.
                    JsonObject dragon = FindDragon(user, Json.GetString(transaction, "dragonId"));
                    JsonArray types = Json.GetArray(state.Seed, "dragonTypes");
                    int next = GetTypeIndex(Json.GetString(dragon, "currentType")) + 1;
                    if (dragon == null || next < 1 || next >= types.Count)
                    {
                        return false;
                    }

                    foreach (JsonNode material in Json.GetArray(transaction, "dragonIds") ?? new JsonArray())
                    {
                        Json.GetArray(user, "dragons").Remove(FindDragon(user, Json.AsString(material)));
                    }

                    dragon["currentType"] = Json.AsString(types[next]);
                    dragon["level"] = 1;
                    Heal(dragon, 1);
                    return true;
                }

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

                case UPGRADE_TROOPS:
                {
                    // The troop's level is kept by the boot camp, raised when the upgrade starts
                    // (as an element's upgrade is), from level 1 when the camp lists none.
                    string troop = GetName(Json.GetAny(transaction, "troops"), "troopSubtypes");
                    JsonArray levels = Json.GetArray(Json.GetArray(kingdom, KingdomData.ARMY_UPGRADERS)?.FirstOrDefault(), "troopsCurrentLevel");
                    if (string.IsNullOrEmpty(troop) || levels == null)
                    {
                        return false;
                    }

                    JsonNode level = levels.FirstOrDefault(entry => Json.GetString(entry, "type") == troop);
                    if (level == null)
                    {
                        level = new JsonObject { ["type"] = troop, ["level"] = 1 };
                        levels.Add(level);
                    }

                    level["level"] = Json.GetInt(level, "level", 1) + 1;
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
                {
                    // The dragon leaves; the essence it gives joins the user's.
                    JsonObject dragon = FindDragon(user, Json.GetString(transaction, "dragonId"));
                    if (dragon == null)
                    {
                        return false;
                    }

                    Json.GetArray(user, "dragons").Remove(dragon);
                    Add(resources, "Essence", GetCollected(transaction));
                    Add(Json.GetObject(user, "missionCounters"), "sacrificedDragons", 1);
                    return true;
                }

                case STEAL_EGG:
                    // In a raid on a player the egg leaves the enemy's nest.
                    KingdomData.FindElement(Json.GetObject(enemy, "kingdom"), GetElementId(transaction), out list)?.Remove("egg");
                    Add(Json.GetObject(user, "missionCounters"), "stolenEggs", 1);
                    return true;

                case USED_TROOPS:
                {
                    // The troops of a subtype deployed since the last report leave the user's.
                    string troop = Json.GetString(transaction, "id");
                    int used = Json.GetInt(transaction, "numberOfTroopsUsed");
                    if (troop.Length == 0 || used <= 0)
                    {
                        return false;
                    }

                    AddTroops(user, troop, -used);
                    Add(Json.GetObject(user, "missionCounters"), "troopsDeployed", used);
                    return true;
                }

                case DESTROYED_BUILDING:
                {
                    JsonObject element = KingdomData.FindElement(Json.GetObject(enemy, "kingdom"), GetElementId(transaction), out list);
                    if (Json.GetString(element, "subtype") != "Drakecapult")
                    {
                        return false;
                    }

                    Add(Json.GetObject(user, "missionCounters"), "destroyedDrakecapults", 1);
                    return true;
                }

                case BUILDING_HEALTH:
                {
                    // In a raid on a player the amounts robbed by a hit travel with the building's
                    // health: "centroid" holds {"lambda": resource type, "lemma": amount} for each.
                    bool stole = false;
                    foreach (JsonNode stolen in Json.GetArray(transaction, "centroid") ?? new JsonArray())
                    {
                        stole |= Steal(user, enemy, GetName(Json.GetAny(stolen, "lambda"), "resourceTypes"), Json.GetInt(stolen, "lemma"));
                    }

                    return stole;
                }

                case STEAL_RESOURCES:
                {
                    string type = GetName(Json.GetAny(transaction, "resourceTypeStolen", "resourceType", "type"), "resourceTypes");
                    int amount = Json.AsInt(Json.GetAny(transaction, "resourceAmountStolen", "amountStolen", "amount"));
                    return Steal(user, enemy, type, amount);
                }

                case REMOVE_OBSTACLE:
                case HUNT_OBSTACLE:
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

                case BUY_SHIELD:
                {
                    // A dragon sentry costs its price from the store's data.
                    JsonNode sentry = (Json.GetArray(Json.GetObject(state.GameData, "storeData"), "dragonSentries") ?? new JsonArray())
                        .FirstOrDefault(entry => Json.GetInt(entry, "shieldID") == Json.GetInt(transaction, "id"));
                    JsonObject cost = Json.GetObject(sentry, "cost");
                    string resourceCost = Json.GetString(cost, "type");
                    if (sentry == null || Json.GetInt(cost, "amount") > Json.GetInt(resources, resourceCost))
                    {
                        return false;
                    }

                    Add(resources, resourceCost, -Json.GetInt(cost, "amount"));
                    return true;
                }

                case SET_MINIATURE_EGG_HEATER:
                case SET_STANDARD_EGG_HEATER:
                {
                    // The gizmo given with the chat message is used up; the nest keeps the heater
                    // and its boost, which a new session resumes.
                    JsonArray gizmos = Json.GetArray(user, "gizmos") ?? new JsonArray();
                    JsonNode used = gizmos.FirstOrDefault(entry => Json.GetString(entry, "id") == Json.GetString(transaction, "messageId"));
                    JsonObject nest = KingdomData.FindElement(kingdom, GetElementId(transaction), out list);
                    if (used == null || nest == null)
                    {
                        return false;
                    }

                    string heater = Json.GetInt(transaction, "type") == SET_STANDARD_EGG_HEATER ? "StandardEggHeater" : "MiniatureEggHeater";
                    JsonNode gizmo = (Json.GetArray(Json.GetObject(state.GameData, "gizmosData"), "gizmos") ?? new JsonArray())
                        .FirstOrDefault(entry => Json.GetString(entry, "name") == heater);
                    nest["activeGizmo"] = heater;
                    nest["boost"] = new JsonObject
                    {
                        ["isActive"] = true,
                        ["timeGate"] = new JsonObject { ["type"] = "Boost", ["duration"] = Json.GetInt(gizmo, "duration"), ["elapsedTime"] = 0, ["isActive"] = true }
                    };
                    return gizmos.Remove(used);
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

                case CLAIM_ACHIEVEMENT:
                    return ClaimReward(user, Json.GetString(transaction, "identifier"));

                default:
                    GameServer.Log("transaction type " + Json.GetInt(transaction, "type", -1) + " kept in the log only");
                    return false;
            }
        }

        private static JsonObject FindDragon(JsonObject user, string dragonId)
        {
            return (Json.GetArray(user, "dragons") ?? new JsonArray()).FirstOrDefault(dragon => Json.GetString(dragon, "id") == dragonId) as JsonObject;
        }

        private int GetTypeIndex(string dragonType)
        {
            JsonArray types = Json.GetArray(state.Seed, "dragonTypes") ?? new JsonArray();
            return types.Select(Json.AsString).ToList().IndexOf(dragonType);
        }

        /// <summary>
        /// A dragon's most hit points at a level, from the game data's stats of its base and
        /// current type (those of level 1 for a level the stats lack).
        /// </summary>
        private int GetMaxHitPoints(JsonObject dragon, int level)
        {
            JsonNode byBase = (Json.GetArray(Json.GetObject(state.GameData, "dragonInformation"), "dragonStats") ?? new JsonArray())
                .FirstOrDefault(entry => Json.GetString(entry, "baseType") == Json.GetString(dragon, "baseType"));
            JsonNode byType = (Json.GetArray(byBase, "types") ?? new JsonArray())
                .FirstOrDefault(entry => Json.GetString(entry, "type") == Json.GetString(dragon, "currentType"));
            JsonArray stats = Json.GetArray(byType, "stats") ?? new JsonArray();
            JsonNode stat = stats.FirstOrDefault(entry => Json.GetInt(entry, "level") == level)
                ?? stats.FirstOrDefault(entry => Json.GetInt(entry, "level") == 1);
            return Json.GetInt(stat, "hitPoints", 100);
        }

        /// <summary>
        /// The dragon's health back to its most at this level; its healing ends.
        /// </summary>
        private void Heal(JsonObject dragon, int level)
        {
            dragon["health"] = GetMaxHitPoints(dragon, level);
            JsonArray timeGates = Json.GetArray(dragon, "timeGates");
            foreach (JsonNode timeGate in timeGates?.Where(gate => Json.GetString(gate, "type") == "Healing").ToList() ?? new List<JsonNode>())
            {
                timeGates.Remove(timeGate);
            }
        }

        /// <summary>
        /// The claim of a challenge's reward by its identifier: a completed quest (the next one
        /// becomes active), the current daily mission once its counter reaches its amount, or
        /// every reached and unclaimed milestone of an achievement. The rewards join the user's
        /// resources; none is given twice.
        /// </summary>
        private bool ClaimReward(JsonObject user, string identifier)
        {
            JsonArray quests = Json.GetArray(user, "quests") ?? new JsonArray();
            for (int i = 0; i < quests.Count; i++)
            {
                if (Json.GetString(quests[i], "identifier") == identifier)
                {
                    if (Json.GetString(quests[i], "state") != "Complete")
                    {
                        return false;
                    }

                    quests[i]["state"] = "Claimed";
                    if (i + 1 < quests.Count && Json.GetString(quests[i + 1], "state") != "Claimed")
                    {
                        quests[i + 1]["state"] = "Acitve";
                    }

                    GiveReward(user, Json.GetObject(quests[i], "milestone"));
                    return true;
                }
            }

            JsonNode mission = FindByIdentifier(Json.GetArray(user, "currentMission"), identifier);
            if (mission != null)
            {
                JsonNode definition = FindByIdentifier(Json.GetArray(state.GameData, "missionsData"), identifier);
                if (definition == null || Json.GetString(mission, "state") == "Claimed"
                    || GetMissionProgress(user, definition) < Json.GetInt(definition, "amount"))
                {
                    return false;
                }

                mission["state"] = "Claimed";
                GiveReward(user, Json.GetObject(definition, "milestone"));
                return true;
            }

            JsonNode achievement = FindByIdentifier(Json.GetArray(state.GameData, "achievementsData"), identifier);
            JsonNode progress = FindByIdentifier(Json.GetArray(user, "achievements"), identifier);
            if (achievement == null || progress == null)
            {
                return false;
            }

            JsonArray claimed = Json.GetArray(progress, "claimedMilestones");
            if (claimed == null)
            {
                claimed = new JsonArray();
                progress["claimedMilestones"] = claimed;
            }

            bool rewarded = false;
            JsonArray milestones = Json.GetArray(achievement, "milestones") ?? new JsonArray();
            for (int i = 0; i < milestones.Count; i++)
            {
                while (claimed.Count <= i)
                {
                    claimed.Add(false);
                }

                if (claimed[i]?.GetValue<bool>() != true && Json.GetInt(milestones[i], "mark") <= Json.GetInt(progress, "progress"))
                {
                    claimed[i] = true;
                    GiveReward(user, milestones[i] as JsonObject);
                    rewarded = true;
                }
            }

            return rewarded;
        }

        private static JsonNode FindByIdentifier(JsonArray list, string identifier)
        {
            return (list ?? new JsonArray()).FirstOrDefault(entry => !string.IsNullOrEmpty(identifier) && Json.GetString(entry, "identifier") == identifier);
        }

        /// <summary>
        /// A daily mission's progress, from the user's counter of what its category counts.
        /// </summary>
        private static int GetMissionProgress(JsonObject user, JsonNode mission)
        {
            JsonObject counters = Json.GetObject(user, "missionCounters");
            string resource = Json.GetString(mission, "type") == "Lumber" ? "Lumber" : "Iron";
            switch (Json.GetString(mission, "category"))
            {
                case "Attack":
                    return Json.GetInt(counters, "troopsDeployed");
                case "Collect":
                    return Json.GetInt(counters, "collected" + resource);
                case "Destroy":
                    return Json.GetInt(counters, "destroyedDrakecapults");
                case "Hatch":
                    return Json.GetInt(counters, "hatchedEggs");
                case "Sacrifice":
                    return Json.GetInt(counters, "sacrificedDragons");
                case "Snatch":
                    return Json.GetInt(counters, "stolenEggs");
                case "Steal":
                    return Json.GetInt(counters, "stolen" + resource);
                case "Win":
                    return Json.GetInt(counters, "winnedRaids");
                default:
                    return 0;
            }
        }

        /// <summary>
        /// A milestone's reward ({"type", "amount"}) joins the user's resources.
        /// </summary>
        private void GiveReward(JsonObject user, JsonObject milestone)
        {
            JsonObject reward = Json.GetObject(milestone, "reward");
            string type = GetName(Json.GetAny(reward, "type"), "resourceTypes");
            if (!string.IsNullOrEmpty(type))
            {
                Add(Json.GetObject(user, "resources"), type, Json.GetInt(reward, "amount"));
            }
        }

        /// <summary>
        /// What is stolen in a raid joins the user's resources; in a raid on a player it leaves
        /// the enemy's, up to what the enemy has.
        /// </summary>
        private static bool Steal(JsonObject user, JsonObject enemy, string type, int amount)
        {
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

            Add(Json.GetObject(user, "resources"), type, amount);
            Add(Json.GetObject(user, "missionCounters"), "stolen" + type, amount);
            return true;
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
