// Stand-in for the game's server: the users, their kingdoms and the guilds, kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json.Nodes;

namespace Talvania.Server
{
    /// <summary>
    /// Everything the server knows, seeded from its data file: the game data every kingdom needs,
    /// the starting kingdom of a new user, the users already playing and their guilds. Each user is
    /// a JSON table holding the account (id, name, device, network ids), progress, resources,
    /// kingdom layout, troops, dragons and inbox. All access goes through the lock.
    /// </summary>
    public class GameState
    {
        public const string SEED_RESOURCE = "Talvania.Server.seed.json";

        public readonly object Lock = new object();

        private readonly JsonObject seed;
        private readonly Dictionary<string, JsonObject> users = new Dictionary<string, JsonObject>();
        private readonly Dictionary<string, JsonObject> guilds = new Dictionary<string, JsonObject>();
        private readonly Dictionary<string, JsonObject> replays = new Dictionary<string, JsonObject>();
        private int nextUserNumber = 1;

        public GameState(JsonObject seed)
        {
            this.seed = seed;
            foreach (JsonNode user in Json.GetArray(seed, "users") ?? new JsonArray())
            {
                AddUser((JsonObject)user.DeepClone());
            }

            foreach (JsonNode guild in Json.GetArray(seed, "guilds") ?? new JsonArray())
            {
                JsonObject copy = (JsonObject)guild.DeepClone();
                guilds[Json.GetString(copy, "guildId")] = copy;
            }
        }

        /// <summary>
        /// The seed given as a file path, or the one built into the server when the path is empty.
        /// </summary>
        public static GameState Load(string seedPath)
        {
            string text;
            if (string.IsNullOrEmpty(seedPath))
            {
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(SEED_RESOURCE))
                using (var reader = new StreamReader(stream))
                {
                    text = reader.ReadToEnd();
                }
            }
            else
            {
                text = File.ReadAllText(seedPath);
            }

            return new GameState((JsonObject)Json.Parse(text));
        }

        public JsonObject Seed
        {
            get { return seed; }
        }

        public JsonObject GameData
        {
            get { return Json.GetObject(seed, "gameData"); }
        }

        public string GameVersion
        {
            get { return Json.GetString(seed, "gameVersion", "1.0"); }
        }

        public int RaidTimeLimitInSeconds
        {
            get { return Json.GetInt(seed, "raidTimeLimitInSeconds", 180); }
        }

        public IEnumerable<JsonObject> Users
        {
            get { return users.Values; }
        }

        public IEnumerable<JsonObject> Guilds
        {
            get { return guilds.Values; }
        }

        /// <summary>
        /// A raid's replay as the attacker's game encoded it, kept under its id.
        /// </summary>
        public void KeepReplay(string replayId, JsonObject replay)
        {
            replays[replayId] = replay;
        }

        public JsonObject FindReplay(string replayId)
        {
            JsonObject replay;
            return replayId != null && replays.TryGetValue(replayId, out replay) ? replay : null;
        }

        public JsonObject FindUser(string userId)
        {
            JsonObject user;
            return userId != null && users.TryGetValue(userId, out user) ? user : null;
        }

        public JsonObject FindGuild(string guildId)
        {
            JsonObject guild;
            return guildId != null && guilds.TryGetValue(guildId, out guild) ? guild : null;
        }

        public void AddGuild(JsonObject guild)
        {
            guilds[Json.GetString(guild, "guildId")] = guild;
        }

        public bool RemoveUser(string userId)
        {
            JsonObject user = FindUser(userId);
            if (user == null)
            {
                return false;
            }

            JsonObject guild = FindGuild(Json.GetString(user, "guildId"));
            if (guild != null)
            {
                RemoveFromArray(Json.GetArray(guild, "members"), userId);
            }

            return users.Remove(userId);
        }

        /// <summary>
        /// The user whose device UUID is this one, or null.
        /// </summary>
        public JsonObject FindUserByDevice(string uuid)
        {
            if (string.IsNullOrEmpty(uuid))
            {
                return null;
            }

            foreach (JsonObject user in users.Values)
            {
                if (Json.GetString(user, "uuid") == uuid)
                {
                    return user;
                }
            }

            return null;
        }

        /// <summary>
        /// The user bound to this game network id: the first user whose stored network id shares a
        /// non-empty value with it.
        /// </summary>
        public JsonObject FindUserByNetworkId(JsonObject networkId)
        {
            if (networkId == null)
            {
                return null;
            }

            foreach (JsonObject user in users.Values)
            {
                if (SharesValue(Json.GetObject(user, "networkGamingId"), networkId))
                {
                    return user;
                }
            }

            return null;
        }

        private static bool SharesValue(JsonObject first, JsonObject second)
        {
            if (first == null || second == null)
            {
                return false;
            }

            foreach (KeyValuePair<string, JsonNode> entry in second)
            {
                string value = Json.AsString(entry.Value);
                if (!string.IsNullOrEmpty(value) && value == Json.GetString(first, entry.Key, null))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A new account with the seed's starting kingdom, then what the client sends about the
        /// player so far (name, rider, progress, resources, troops, dragons from the tutorial).
        /// </summary>
        public JsonObject CreateUser(JsonObject data)
        {
            JsonObject user = (JsonObject)Json.GetObject(seed, "newUser").DeepClone();
            string userId;
            do
            {
                userId = "user" + (nextUserNumber++);
            }
            while (users.ContainsKey(userId));

            user["userId"] = userId;
            if (Json.GetString(user, "userName").Length == 0)
            {
                user["userName"] = "Player " + userId;
            }

            ApplyStartingProgress(user, data);
            AddUser(user);
            return user;
        }

        private void ApplyStartingProgress(JsonObject user, JsonObject data)
        {
            if (data == null)
            {
                return;
            }

            string userName = Json.GetString(data, "userName");
            if (userName.Length > 0)
            {
                user["userName"] = userName;
            }

            string riderFamily = Json.GetString(data, "riderFamily");
            if (riderFamily.Length > 0 && riderFamily != "Invalid")
            {
                user["riderFamily"] = riderFamily;
            }

            if (data.ContainsKey("xp"))
            {
                user["xp"] = Json.GetInt(data, "xp");
            }

            if (data.ContainsKey("honor"))
            {
                user["honor"] = Json.GetInt(data, "honor");
            }

            JsonObject resources = Json.GetObject(user, "resources");
            if (data.ContainsKey("amber"))
            {
                resources["Amber"] = Json.GetInt(data, "amber");
            }

            foreach (JsonNode resource in Json.GetArray(data, "resources") ?? new JsonArray())
            {
                string type = Json.GetString(resource, "ResourceType");
                if (type.Length > 0)
                {
                    resources[type] = Json.GetInt(resource, "amount");
                }
            }

            JsonArray troops = Json.GetArray(data, "troops");
            if (troops != null && troops.Count > 0)
            {
                JsonArray userTroops = new JsonArray();
                foreach (JsonNode troop in troops)
                {
                    userTroops.Add(new JsonObject
                    {
                        ["subtype"] = Json.GetString(troop, "troopSubtype"),
                        ["amount"] = Json.GetInt(troop, "troopAmount")
                    });
                }

                user["troops"] = userTroops;
            }

            JsonArray dragons = Json.GetArray(Json.GetObject(data, "dragonsData"), "dragonsData");
            if (dragons != null)
            {
                user["dragons"] = dragons.DeepClone();
            }
        }

        private void AddUser(JsonObject user)
        {
            users[Json.GetString(user, "userId")] = user;
        }

        public static void RemoveFromArray(JsonArray array, string value)
        {
            if (array == null)
            {
                return;
            }

            for (int i = array.Count - 1; i >= 0; i--)
            {
                if (Json.AsString(array[i]) == value)
                {
                    array.RemoveAt(i);
                }
            }
        }
    }
}
