// Stand-in for the game's server: a user's kingdom as the game's loading data reads it.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Talvania.Server
{
    /// <summary>
    /// Reads and changes a kingdom layout: the lists of KingdomLoadingData by their field names,
    /// the elements in them by id, and the resources the resource buildings hold.
    /// </summary>
    public static class KingdomData
    {
        public const string RESOURCE_CONTAINERS = "resourceContainerBuildingsData";
        public const string RESOURCE_PRODUCERS = "resourceProducerBuildingsData";
        public const string DRAGON_NESTS = "dragonNestsData";
        public const string ARMY_BUILDINGS = "armyBuildingsData";
        public const string ARMY_UPGRADERS = "armyUpgraderBuildingsData";
        public const string COMMON_BUILDINGS = "commonBuildingsData";
        public const string UNDER_CONSTRUCTION = "elementsUnderConstructionData";
        public const string STATIC_OBSTACLES = "staticObstaclesLoadingData";
        public const string MOVING_OBSTACLES = "movingObstaclesLoadingData";
        public const string DECORATIONS = "decorationsLoadingData";

        public static readonly string[] ElementLists =
        {
            RESOURCE_CONTAINERS, RESOURCE_PRODUCERS, DRAGON_NESTS, ARMY_BUILDINGS, ARMY_UPGRADERS,
            COMMON_BUILDINGS, UNDER_CONSTRUCTION, STATIC_OBSTACLES, MOVING_OBSTACLES, DECORATIONS
        };

        /// <summary>
        /// The element with this id and the list holding it, or null.
        /// </summary>
        public static JsonObject FindElement(JsonObject kingdom, string elementId, out JsonArray list)
        {
            foreach (string listName in ElementLists)
            {
                JsonArray elements = Json.GetArray(kingdom, listName);
                if (elements == null)
                {
                    continue;
                }

                foreach (JsonNode element in elements)
                {
                    if (Json.GetString(element, "id") == elementId)
                    {
                        list = elements;
                        return (JsonObject)element;
                    }
                }
            }

            list = null;
            return null;
        }

        /// <summary>
        /// The kingdom list a building of this subtype belongs in, from the game data list that
        /// describes the subtype: resource containers, producers, nests, summoning portals (army
        /// buildings), boot camps (troop upgraders); any other building is a common one.
        /// </summary>
        public static string GetListForSubtype(JsonObject gameData, string subtype)
        {
            JsonObject buildingsData = Json.GetObject(gameData, "buildingsData");
            if (Describes(buildingsData, "resourceContainer", subtype))
            {
                return RESOURCE_CONTAINERS;
            }

            if (Describes(buildingsData, "resourceProducer", subtype))
            {
                return RESOURCE_PRODUCERS;
            }

            if (Describes(buildingsData, "dragonNest", subtype))
            {
                return DRAGON_NESTS;
            }

            if (Describes(buildingsData, "summoningPortal", subtype))
            {
                return ARMY_BUILDINGS;
            }

            if (Describes(buildingsData, "bootCamp", subtype))
            {
                return ARMY_UPGRADERS;
            }

            // A kind the game data doesn't describe is loaded by the game as a resource container.
            bool described = buildingsData != null && buildingsData.Any(list => Describes(buildingsData, list.Key, subtype));
            return described ? COMMON_BUILDINGS : RESOURCE_CONTAINERS;
        }

        private static bool Describes(JsonObject buildingsData, string listName, string subtype)
        {
            return FindBuildingData(buildingsData, listName, subtype) != null;
        }

        public static JsonObject FindBuildingData(JsonObject buildingsData, string listName, string subtype)
        {
            foreach (JsonNode data in Json.GetArray(buildingsData, listName) ?? new JsonArray())
            {
                if (Json.GetString(data, "buildingSubtype") == subtype)
                {
                    return (JsonObject)data;
                }
            }

            return null;
        }

        /// <summary>
        /// The resource types a building of this subtype stores or produces, from the game data.
        /// </summary>
        public static List<string> GetStoredResourceTypes(JsonObject gameData, string subtype)
        {
            JsonObject buildingsData = Json.GetObject(gameData, "buildingsData");
            JsonObject data = FindBuildingData(buildingsData, "resourceContainer", subtype)
                ?? FindBuildingData(buildingsData, "resourceProducer", subtype);
            var types = new List<string>();
            foreach (JsonNode type in Json.GetArray(data, "storedResourceTypes") ?? new JsonArray())
            {
                types.Add(Json.AsString(type));
            }

            return types;
        }

        /// <summary>
        /// A new building of the kingdom, with the fields its list's loading data requires.
        /// </summary>
        public static JsonObject CreateBuilding(JsonObject gameData, string listName, string elementId, string subtype, JsonObject lowestTile, int level)
        {
            var building = new JsonObject
            {
                ["id"] = elementId,
                ["subtype"] = subtype,
                ["level"] = level,
                ["lowestTile"] = lowestTile
            };

            if (listName == RESOURCE_CONTAINERS || listName == RESOURCE_PRODUCERS)
            {
                var list = new JsonArray();
                foreach (string type in GetStoredResourceTypes(gameData, subtype))
                {
                    list.Add(new JsonObject { ["type"] = type, ["amount"] = 0 });
                }

                building["containedResources"] = new JsonObject { ["list"] = list };
            }
            else if (listName == ARMY_BUILDINGS)
            {
                building["troopsSummoningQueue"] = new JsonArray();
            }
            else if (listName == ARMY_UPGRADERS)
            {
                building["troopsCurrentLevel"] = new JsonArray();
            }

            return building;
        }

        /// <summary>
        /// A copy of the kingdom for an answer. The player's stored totals of the resources kept in
        /// buildings go into the first resource container that stores each type; the other
        /// containers show none of it. Producers keep what they hold uncollected.
        /// </summary>
        public static JsonObject ForAnswer(JsonObject kingdom, JsonObject resources, JsonObject gameData)
        {
            JsonObject copy = (JsonObject)kingdom.DeepClone();
            var placed = new HashSet<string>();
            foreach (JsonNode container in Json.GetArray(copy, RESOURCE_CONTAINERS) ?? new JsonArray())
            {
                var list = new JsonArray();
                foreach (string type in GetStoredResourceTypes(gameData, Json.GetString(container, "subtype")))
                {
                    int amount = placed.Add(type) ? Json.GetInt(resources, type) : 0;
                    list.Add(new JsonObject { ["type"] = type, ["amount"] = amount });
                }

                container["containedResources"] = new JsonObject { ["list"] = list };
            }

            return copy;
        }
    }
}
