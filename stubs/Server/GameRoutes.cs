// Stand-in for the game's server: the answers to each route the game's services call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Talvania.Server
{
    /// <summary>
    /// One method a route, named after the services' CALL_STRING. Each gets the ids that follow
    /// the route in the URL (the user, then an enemy) and the request's parameters (the form's
    /// "data" field), and answers in the shape ServiceResponseValidator and the containers read:
    /// "code" (a WebServiceErrorCode name), "message" on failure, then the data under the
    /// containers' field names.
    /// </summary>
    public class GameRoutes
    {
        public const string OK = "Ok";
        public const string SERVER_ERROR = "ServerError";
        public const string INVALID_USER_ID = "InvalidUserId";
        public const string BANNED_USER = "BannedUser";
        public const string NOT_FOUND = "NotFound";

        /// <summary>
        /// The honor a raid between equals can win or lose; a fifth of the honor between the two
        /// players moves it, within 1 and four times this.
        /// </summary>
        public const int HONOR_AT_STAKE = 10;

        private readonly GameState state;
        private readonly TransactionApplier transactions;
        private readonly Dictionary<string, Func<string[], JsonObject, JsonObject>> routes;

        public GameRoutes(GameState state)
        {
            this.state = state;
            transactions = new TransactionApplier(state);
            routes = new Dictionary<string, Func<string[], JsonObject, JsonObject>>
            {
                { "user/getGameVersion", GetGameVersion },
                { "user/verificateId", VerificateId },
                { "user/startsession", StartSession },
                { "user/resolveConflict", ResolveConflict },
                { "user/delete", DeleteUser },
                { "user/getGameData", GetGameData },
                { "user/reportTransactions", ReportTransactions },
                { "user/reportRaidTransactions", ReportRaidTransactions },
                { "user/enemyKingdom", EnemyKingdom },
                { "user/visitableKingdom", VisitableKingdom },
                { "user/searchGuilds", SearchGuilds },
                { "user/getGuildInfo", GetGuildInfo },
                { "user/createGuild", CreateGuild },
                { "user/editGuild", EditGuild },
                { "user/sendGuildMessage", SendGuildMessage },
                { "user/getGizmos", GetGizmos },
                { "ranking/getLeaderBoards", GetLeaderBoards },
                { "user/eggBreeding", EggBreeding },
                { "user/setRiderFamily", SetRiderFamily },
                { "user/setRalratiaReward", SetRalratiaReward },
                { "user/addAmber", AddAmber },
                { "user/addSpecialPackage", AddSpecialPackage },
                { "replays/download", DownloadReplay }
            };
        }

        public IEnumerable<string> Routes
        {
            get { return routes.Keys; }
        }

        public bool HasRoute(string route)
        {
            return routes.ContainsKey(route);
        }

        /// <summary>
        /// The answer to a request, or null for a route the server doesn't know.
        /// </summary>
        public JsonObject Handle(string route, string[] ids, JsonObject data)
        {
            Func<string[], JsonObject, JsonObject> handler;
            if (!routes.TryGetValue(route, out handler))
            {
                return null;
            }

            lock (state.Lock)
            {
                return handler(ids, data ?? new JsonObject());
            }
        }

        #region Answers
        public static JsonObject Ok(JsonObject data)
        {
            var answer = new JsonObject { ["code"] = OK };
            foreach (KeyValuePair<string, JsonNode> entry in data.ToList())
            {
                data.Remove(entry.Key);
                answer[entry.Key] = entry.Value;
            }

            return answer;
        }

        public static JsonObject Error(string code, string message)
        {
            return new JsonObject { ["code"] = code, ["message"] = message };
        }

        private static long Now
        {
            get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }
        }
        #endregion

        #region Account
        private JsonObject GetGameVersion(string[] ids, JsonObject data)
        {
            return Ok(new JsonObject { ["version"] = state.GameVersion });
        }

        /// <summary>
        /// The account bound to the sent game network id, else the one last played on this device;
        /// an empty id when there is none.
        /// </summary>
        private JsonObject VerificateId(string[] ids, JsonObject data)
        {
            JsonObject networkId = (JsonObject)data.DeepClone();
            networkId.Remove("UUID");
            JsonObject user = state.FindUserByNetworkId(networkId) ?? state.FindUserByDevice(Json.GetString(data, "UUID"));
            return Ok(new JsonObject { ["talvaniaUserId"] = user == null ? string.Empty : Json.GetString(user, "userId") });
        }

        /// <summary>
        /// Without a user id, a new account is made from what the tutorial left. With one, the
        /// account's session; a sync conflict when the sent game network id belongs to another
        /// account.
        /// </summary>
        private JsonObject StartSession(string[] ids, JsonObject data)
        {
            JsonObject networkId = FindKey(data, "networkGamingId") as JsonObject;
            string uuid = Json.AsString(FindKey(data, "UUID"));
            string locale = Json.AsString(FindKey(data, "locale"));
            JsonObject user;

            if (ids.Length == 0)
            {
                user = state.CreateUser(data);
            }
            else
            {
                user = state.FindUser(ids[0]);
                if (user == null)
                {
                    return Error(INVALID_USER_ID, "No user " + ids[0]);
                }

                if (Json.GetBool(user, "banned"))
                {
                    return Error(BANNED_USER, "User " + ids[0] + " is banned");
                }

                JsonObject networkUser = state.FindUserByNetworkId(networkId);
                if (networkUser != null && networkUser != user)
                {
                    return Ok(new JsonObject
                    {
                        ["syncConflict"] = true,
                        ["profileBasedOnNetworkId"] = GetProfile(networkUser),
                        ["profileBasedOnTalvaniaId"] = GetProfile(user)
                    });
                }
            }

            if (networkId != null && state.FindUserByNetworkId(networkId) == null)
            {
                user["networkGamingId"] = networkId.DeepClone();
            }

            if (!string.IsNullOrEmpty(uuid))
            {
                user["uuid"] = uuid;
            }

            if (!string.IsNullOrEmpty(locale))
            {
                user["locale"] = locale;
            }

            return Ok(GetSession(user));
        }

        private static JsonObject GetProfile(JsonObject user)
        {
            return new JsonObject
            {
                ["talvaniaId"] = Json.GetString(user, "userId"),
                ["userName"] = Json.GetString(user, "userName"),
                ["xp"] = Json.GetInt(user, "xp"),
                ["honor"] = Json.GetInt(user, "honor")
            };
        }

        /// <summary>
        /// The player keeps the selected account: the game network id moves to it from the
        /// discarded one.
        /// </summary>
        private JsonObject ResolveConflict(string[] ids, JsonObject data)
        {
            JsonObject selected = state.FindUser(Json.GetString(data, "talvaniaIdSelected"));
            JsonObject discarded = state.FindUser(Json.GetString(data, "talvaniaIdDiscarded"));
            if (selected == null)
            {
                return Error(INVALID_USER_ID, "No user " + Json.GetString(data, "talvaniaIdSelected"));
            }

            if (discarded != null && discarded != selected)
            {
                discarded.Remove("networkGamingId");
            }

            JsonObject networkId = Json.GetObject(data, "networkGamingId");
            if (networkId != null)
            {
                selected["networkGamingId"] = networkId.DeepClone();
            }

            return Ok(new JsonObject { ["talvaniaUserId"] = Json.GetString(selected, "userId") });
        }

        private JsonObject DeleteUser(string[] ids, JsonObject data)
        {
            string userId = ids.Length > 0 ? ids[0] : string.Empty;
            if (!state.RemoveUser(userId))
            {
                return Error(INVALID_USER_ID, "No user " + userId);
            }

            return Ok(new JsonObject { ["userId"] = userId });
        }
        #endregion

        #region Session and game data
        /// <summary>
        /// The fields of SessionContainer: the user's own data and kingdom, then the game data.
        /// </summary>
        private JsonObject GetSession(JsonObject user)
        {
            JsonObject session = new JsonObject
            {
                ["userSessionInformation"] = GetUserSessionInformation(user),
                ["myKingdomData"] = KingdomData.ForAnswer(Json.GetObject(user, "kingdom"), Json.GetObject(user, "resources"), state.GameData),
                ["myTroopsData"] = new JsonObject { ["troopsData"] = Json.Clone(Json.GetArray(user, "troops")) ?? new JsonArray() },
                ["myDragonsData"] = new JsonObject { ["dragonsData"] = Json.Clone(Json.GetArray(user, "dragons")) ?? new JsonArray() },
                ["loot"] = new JsonObject(),
                ["myAchievementsData"] = Json.Clone(Json.GetArray(user, "achievements")) ?? new JsonArray(),
                ["questsData"] = Json.Clone(Json.GetArray(user, "quests")) ?? new JsonArray(),
                ["currentMission"] = GetCurrentMissions(user)
            };

            foreach (string key in new[] { "buildingsData", "obstaclesData", "decorationsData", "troopsData", "dragonInformation", "storeData", "gizmosData", "achievementsData", "missionsData", "calculationParameters" })
            {
                session[key] = Json.Clone(state.GameData[key]);
            }

            session["missionsData"] = GetMissions(user);

            return session;
        }

        private JsonObject GetUserSessionInformation(JsonObject user)
        {
            var resources = new JsonArray();
            foreach (KeyValuePair<string, JsonNode> resource in Json.GetObject(user, "resources"))
            {
                resources.Add(new JsonObject { ["type"] = resource.Key, ["amount"] = Json.AsInt(resource.Value) });
            }

            long attackedAt = Json.GetInt(user, "underAttackSince");
            long sinceAttack = Now - attackedAt;
            bool underAttack = attackedAt > 0 && sinceAttack < state.RaidTimeLimitInSeconds;
            if (!underAttack)
            {
                user.Remove("underAttackSince");
            }

            JsonObject guild = state.FindGuild(Json.GetString(user, "guildId"));
            return new JsonObject
            {
                ["userId"] = Json.GetString(user, "userId"),
                ["userName"] = Json.GetString(user, "userName"),
                ["xp"] = Json.GetInt(user, "xp"),
                ["honor"] = Json.GetInt(user, "honor"),
                ["riderFamily"] = Json.GetString(user, "riderFamily", "Fire"),
                ["inbox"] = TakeInbox(user, true),
                ["raidHistory"] = TakeRaidHistory(user),
                ["guildData"] = new JsonObject
                {
                    ["type"] = guild == null ? "NoMember" : Json.GetString(user, "guildMemberType", "Regular"),
                    ["guildId"] = guild == null ? string.Empty : Json.GetString(guild, "guildId")
                },
                ["missionCounters"] = Json.Clone(Json.GetObject(user, "missionCounters")) ?? new JsonObject(),
                ["session"] = new JsonObject
                {
                    ["underAttack"] = underAttack,
                    ["timeOfTheAttack"] = underAttack ? (int)sinceAttack : 0
                },
                ["resources"] = new JsonObject { ["list"] = resources }
            };
        }

        /// <summary>
        /// The user's inbox for an answer. New messages are delivered once: they move into the
        /// inbox, and the answer holds either the whole inbox (a session) or only them (a
        /// transaction report).
        /// </summary>
        private static JsonObject TakeInbox(JsonObject user, bool wholeInbox)
        {
            JsonArray inbox = Json.GetArray(user, "inbox");
            if (inbox == null)
            {
                inbox = new JsonArray();
                user["inbox"] = inbox;
            }

            JsonArray pending = Json.GetArray(user, "pendingInbox");
            List<JsonNode> delivered = pending == null ? new List<JsonNode>() : pending.ToList();
            if (pending != null)
            {
                pending.Clear();
            }

            foreach (JsonNode message in delivered)
            {
                inbox.Add(message);
            }

            IEnumerable<JsonNode> shown = wholeInbox ? inbox : delivered;
            var messages = new JsonArray();
            int unread = 0;
            foreach (JsonNode message in shown)
            {
                JsonObject copy = (JsonObject)message.DeepClone();
                copy["elapsedTime"] = (int)(Now - Json.GetInt(message, "time"));
                messages.Add(copy);
                if (!Json.GetBool(message, "read"))
                {
                    unread++;
                }
            }

            return new JsonObject { ["notReadedMessages"] = unread, ["messages"] = messages };
        }

        /// <summary>
        /// The game data a kingdom needs, for the tutorial, which runs before the player has an
        /// account.
        /// </summary>
        private JsonObject GetGameData(string[] ids, JsonObject data)
        {
            var answer = new JsonObject();
            foreach (string key in new[] { "buildingsData", "obstaclesData", "decorationsData", "troopsData", "dragonInformation", "storeData", "gizmosData", "calculationParameters" })
            {
                answer[key] = Json.Clone(state.GameData[key]);
            }

            return Ok(answer);
        }
        #endregion

        #region Transactions
        private JsonObject ReportTransactions(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            if (user == null)
            {
                return Error(INVALID_USER_ID, "No user " + (ids.Length > 0 ? ids[0] : string.Empty));
            }

            transactions.Apply(user, null, Json.GetArray(data, "transactions"));
            return Ok(GetTransactionResults(user));
        }

        /// <summary>
        /// The raid's transactions change both kingdoms: what is stolen moves from the enemy to
        /// the attacker. The raid ends the enemy's under-attack state and leaves a message in the
        /// enemy's inbox.
        /// </summary>
        private JsonObject ReportRaidTransactions(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            if (user == null)
            {
                return Error(INVALID_USER_ID, "No user " + (ids.Length > 0 ? ids[0] : string.Empty));
            }

            JsonObject enemy = ids.Length > 1 ? state.FindUser(ids[1]) : null;
            transactions.Apply(user, enemy, Json.GetArray(data, "transactions"));
            if (enemy != null)
            {
                enemy.Remove("underAttackSince");
                JsonArray pending = Json.GetArray(enemy, "pendingInbox");
                if (pending == null)
                {
                    pending = new JsonArray();
                    enemy["pendingInbox"] = pending;
                }

                pending.Add(new JsonObject
                {
                    ["type"] = "Raid",
                    ["attackerId"] = Json.GetString(user, "userId"),
                    ["attackerName"] = Json.GetString(user, "userName"),
                    ["senderName"] = Json.GetString(user, "userName"),
                    ["time"] = Now,
                    ["read"] = false
                });

                int honor = Json.AsInt(FindKey(data, "honor"));
                AddRaidToHistory(user, "attack", enemy, honor, true);
                AddRaidToHistory(enemy, "defense", user, -honor, false);
            }

            return Ok(GetTransactionResults(user));
        }

        /// <summary>
        /// The fields of TransactionResultsContainer.
        /// </summary>
        private JsonObject GetTransactionResults(JsonObject user)
        {
            return new JsonObject
            {
                ["newInboxMessages"] = TakeInbox(user, false),
                ["myAchievementsData"] = Json.Clone(Json.GetArray(user, "achievements")) ?? new JsonArray(),
                ["questsData"] = Json.Clone(Json.GetArray(user, "quests")) ?? new JsonArray(),
                ["missionsData"] = GetMissions(user),
                ["missionCounters"] = Json.Clone(Json.GetObject(user, "missionCounters")) ?? new JsonObject()
            };
        }

        /// <summary>
        /// The game's daily missions, each in the user's state of it: one claimed stays claimed.
        /// The user keeps only the identifier and state of its current missions.
        /// </summary>
        private JsonArray GetMissions(JsonObject user)
        {
            JsonArray missions = Json.Clone(state.GameData["missionsData"]) as JsonArray ?? new JsonArray();
            foreach (JsonNode current in Json.GetArray(user, "currentMission") ?? new JsonArray())
            {
                foreach (JsonNode mission in missions)
                {
                    if (Json.GetString(mission, "identifier") == Json.GetString(current, "identifier") && Json.GetString(current, "state").Length > 0)
                    {
                        mission["state"] = Json.GetString(current, "state");
                    }
                }
            }

            return missions;
        }

        /// <summary>
        /// The user's current daily missions, whole, as the session gives them.
        /// </summary>
        private JsonArray GetCurrentMissions(JsonObject user)
        {
            var identifiers = new HashSet<string>((Json.GetArray(user, "currentMission") ?? new JsonArray()).Select(current => Json.GetString(current, "identifier")));
            var current = new JsonArray();
            foreach (JsonNode mission in GetMissions(user))
            {
                if (identifiers.Contains(Json.GetString(mission, "identifier")))
                {
                    current.Add(mission.DeepClone());
                }
            }

            return current;
        }
        #endregion

        #region Other kingdoms
        private static JsonObject GetPublicUserData(JsonObject user, JsonObject guild)
        {
            return new JsonObject
            {
                ["userId"] = Json.GetString(user, "userId"),
                ["name"] = Json.GetString(user, "userName"),
                ["userName"] = Json.GetString(user, "userName"),
                ["guildName"] = guild == null ? string.Empty : Json.GetString(guild, "guildName"),
                ["xp"] = Json.GetInt(user, "xp"),
                ["honor"] = Json.GetInt(user, "honor"),
                ["riderFamily"] = Json.GetString(user, "riderFamily", "Fire"),
                ["canStealBrightsteel"] = Json.GetBool(user, "canStealBrightsteel")
            };
        }

        /// <summary>
        /// Another user's kingdom to raid: the revenge opponent when one is named, else the user
        /// closest in honor who is not the player, not the last enemy and not under attack. The
        /// chosen kingdom is under attack from then until the raid is reported or its time ends.
        /// </summary>
        private JsonObject EnemyKingdom(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            if (user == null)
            {
                return Error(INVALID_USER_ID, "No user " + (ids.Length > 0 ? ids[0] : string.Empty));
            }

            JsonObject enemy = ids.Length > 1 ? state.FindUser(ids[1]) : null;
            if (enemy == null)
            {
                string lastEnemyId = Json.GetString(data, "lastEnemyId");
                int honor = Json.GetInt(user, "honor");
                enemy = state.Users
                    .Where(other => other != user && Json.GetString(other, "userId") != lastEnemyId && !IsUnderAttack(other))
                    .OrderBy(other => Math.Abs(Json.GetInt(other, "honor") - honor))
                    .ThenBy(other => Json.GetString(other, "userId"), StringComparer.Ordinal)
                    .FirstOrDefault()
                    ?? state.FindUser(lastEnemyId);
            }

            if (enemy == null || enemy == user)
            {
                return Error(NOT_FOUND, "No enemy kingdom available");
            }

            enemy["underAttackSince"] = Now;
            JsonObject enemyUserData = GetPublicUserData(enemy, state.FindGuild(Json.GetString(enemy, "guildId")));
            int honorDifference = Json.GetInt(enemy, "honor") - Json.GetInt(user, "honor");
            enemyUserData["maximumHonorToGain"] = Math.Clamp(HONOR_AT_STAKE + honorDifference / 5, 1, 4 * HONOR_AT_STAKE);
            enemyUserData["honorToLose"] = Math.Clamp(HONOR_AT_STAKE - honorDifference / 5, 1, 4 * HONOR_AT_STAKE);
            return Ok(new JsonObject
            {
                ["enemyUserData"] = enemyUserData,
                ["enemyKingdomData"] = KingdomData.ForAnswer(Json.GetObject(enemy, "kingdom"), Json.GetObject(enemy, "resources"), state.GameData),
                ["enemyTroopsData"] = new JsonObject { ["troopsData"] = Json.Clone(Json.GetArray(enemy, "troops")) ?? new JsonArray() },
                ["enemyDragonsData"] = new JsonObject { ["dragonsData"] = Json.Clone(Json.GetArray(enemy, "dragons")) ?? new JsonArray() },
                ["myTownResources"] = GetResourceList(user),
                ["chest"] = new JsonObject { ["resources"] = new JsonObject { ["list"] = new JsonArray() } }
            });
        }

        private bool IsUnderAttack(JsonObject user)
        {
            long attackedAt = Json.GetInt(user, "underAttackSince");
            return attackedAt > 0 && Now - attackedAt < state.RaidTimeLimitInSeconds;
        }

        /// <summary>
        /// The user's resources with what the user's kingdom can hold of each: the capacity of its
        /// resource containers at their levels, for the resources kept in buildings.
        /// </summary>
        private JsonObject GetResourceList(JsonObject user)
        {
            var capacities = new Dictionary<string, int>();
            JsonObject buildingsData = Json.GetObject(state.GameData, "buildingsData");
            foreach (JsonNode container in Json.GetArray(Json.GetObject(user, "kingdom"), KingdomData.RESOURCE_CONTAINERS) ?? new JsonArray())
            {
                string subtype = Json.GetString(container, "subtype");
                JsonObject data = KingdomData.FindBuildingData(buildingsData, "resourceContainer", subtype);
                int level = Json.GetInt(container, "level", 1);
                JsonNode stats = (Json.GetArray(data, "stats") ?? new JsonArray()).FirstOrDefault(stat => Json.GetInt(stat, "level") == level);
                foreach (string type in KingdomData.GetStoredResourceTypes(state.GameData, subtype))
                {
                    int capacity;
                    capacities.TryGetValue(type, out capacity);
                    capacities[type] = capacity + Json.GetInt(stats, "capacity");
                }
            }

            var list = new JsonArray();
            foreach (KeyValuePair<string, JsonNode> resource in Json.GetObject(user, "resources"))
            {
                int capacity;
                var entry = new JsonObject { ["type"] = resource.Key, ["amount"] = Json.AsInt(resource.Value) };
                if (capacities.TryGetValue(resource.Key, out capacity))
                {
                    entry["capacity"] = capacity;
                }

                list.Add(entry);
            }

            return new JsonObject { ["list"] = list };
        }

        /// <summary>
        /// A friend's kingdom to visit: the user named by "id".
        /// </summary>
        private JsonObject VisitableKingdom(string[] ids, JsonObject data)
        {
            JsonObject friend = state.FindUser(Json.GetString(data, "id"));
            if (friend == null)
            {
                return Error(NOT_FOUND, "No user " + Json.GetString(data, "id"));
            }

            return Ok(new JsonObject
            {
                ["visitableUserData"] = GetPublicUserData(friend, state.FindGuild(Json.GetString(friend, "guildId"))),
                ["visitableTroopsData"] = new JsonObject { ["troopsData"] = Json.Clone(Json.GetArray(friend, "troops")) ?? new JsonArray() },
                ["visitableDragonsData"] = new JsonObject { ["dragonsData"] = Json.Clone(Json.GetArray(friend, "dragons")) ?? new JsonArray() },
                ["visitableKingdomData"] = KingdomData.ForAnswer(Json.GetObject(friend, "kingdom"), Json.GetObject(friend, "resources"), state.GameData)
            });
        }
        #endregion

        #region Guilds and rankings
        private IEnumerable<JsonObject> GetMembers(JsonObject guild)
        {
            foreach (JsonNode memberId in Json.GetArray(guild, "members") ?? new JsonArray())
            {
                JsonObject member = state.FindUser(Json.AsString(memberId));
                if (member != null)
                {
                    yield return member;
                }
            }
        }

        private JsonObject GetGuildSummary(JsonObject guild)
        {
            List<JsonObject> members = GetMembers(guild).ToList();
            return new JsonObject
            {
                ["guildId"] = Json.GetString(guild, "guildId"),
                ["guildName"] = Json.GetString(guild, "guildName"),
                ["numberOfMembers"] = members.Count,
                ["amountHonor"] = members.Sum(member => Json.GetInt(member, "honor")),
                ["riderType"] = Json.GetString(guild, "riderType"),
                ["typeOfGuild"] = Json.GetString(guild, "typeOfGuild", "Public")
            };
        }

        /// <summary>
        /// The guilds whose name holds the searched text (any case); all of them for an empty text.
        /// </summary>
        private JsonObject SearchGuilds(string[] ids, JsonObject data)
        {
            string search = Json.GetString(data, "guildSearchParam");
            var list = new JsonArray();
            foreach (JsonObject guild in state.Guilds.OrderBy(guild => Json.GetString(guild, "guildName"), StringComparer.Ordinal))
            {
                if (search.Length == 0 || Json.GetString(guild, "guildName").IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    list.Add(GetGuildSummary(guild));
                }
            }

            return Ok(new JsonObject { ["listOfGuilds"] = list });
        }

        /// <summary>
        /// Users and guilds by honor, highest first, with their positions from 1; the asking
        /// user's own position besides.
        /// </summary>
        private JsonObject GetLeaderBoards(string[] ids, JsonObject data)
        {
            string userId = ids.Length > 0 ? ids[0] : string.Empty;
            if (state.FindUser(userId) == null)
            {
                return Error(INVALID_USER_ID, "No user " + userId);
            }

            var usersRanking = new JsonArray();
            int consultantPosition = 0;
            int position = 0;
            foreach (JsonObject user in state.Users.OrderByDescending(user => Json.GetInt(user, "honor")).ThenBy(user => Json.GetString(user, "userId"), StringComparer.Ordinal))
            {
                position++;
                if (Json.GetString(user, "userId") == userId)
                {
                    consultantPosition = position;
                }

                usersRanking.Add(new JsonObject
                {
                    ["userId"] = Json.GetString(user, "userId"),
                    ["userName"] = Json.GetString(user, "userName"),
                    ["xp"] = Json.GetInt(user, "xp"),
                    ["riderFamily"] = Json.GetString(user, "riderFamily", "Fire"),
                    ["honor"] = Json.GetInt(user, "honor"),
                    ["position"] = position
                });
            }

            var guildsRanking = new JsonArray();
            position = 0;
            foreach (JsonObject summary in state.Guilds.Select(GetGuildSummary).OrderByDescending(guild => Json.GetInt(guild, "amountHonor")).ToList())
            {
                summary["position"] = ++position;
                guildsRanking.Add(summary);
            }

            return Ok(new JsonObject
            {
                ["usersRanking"] = usersRanking,
                ["guildsRanking"] = guildsRanking,
                ["consultantPosition"] = consultantPosition
            });
        }
        #endregion

        #region Guild services, gizmos and raid history
        private JsonObject GetGuildDetails(JsonObject guild, string userId)
        {
            JsonObject details = GetGuildSummary(guild);
            var members = new JsonArray();
            string playerMemberType = "NoMember";
            foreach (JsonObject member in GetMembers(guild))
            {
                string memberType = Json.GetString(member, "guildMemberType", "Regular");
                if (Json.GetString(member, "userId") == userId)
                {
                    playerMemberType = memberType;
                }

                members.Add(new JsonObject
                {
                    ["userId"] = Json.GetString(member, "userId"),
                    ["userName"] = Json.GetString(member, "userName"),
                    ["xp"] = Json.GetInt(member, "xp"),
                    ["honor"] = Json.GetInt(member, "honor"),
                    ["type"] = memberType,
                    ["gizmosReceived"] = Json.GetInt(member, "gizmosReceived"),
                    ["gizmosDonated"] = Json.GetInt(member, "gizmosDonated")
                });
            }

            details["description"] = Json.GetString(guild, "description");
            details["requiredHonor"] = Json.GetInt(guild, "requiredHonor");
            details["playerMemberType"] = playerMemberType;
            details["members"] = members;
            return details;
        }

        /// <summary>
        /// A guild's details with its members, for the guild named by "guildId".
        /// </summary>
        private JsonObject GetGuildInfo(string[] ids, JsonObject data)
        {
            JsonObject guild = state.FindGuild(Json.GetString(data, "guildId"));
            if (guild == null)
            {
                return Error(NOT_FOUND, "No guild " + Json.GetString(data, "guildId"));
            }

            return Ok(GetGuildDetails(guild, ids.Length > 0 ? ids[0] : string.Empty));
        }

        /// <summary>
        /// A new guild led by the user, who leaves any guild the user was in. Its name must be
        /// free. The guild's price is spent by the game's own transactions.
        /// </summary>
        private JsonObject CreateGuild(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            if (user == null)
            {
                return Error(INVALID_USER_ID, "No user " + (ids.Length > 0 ? ids[0] : string.Empty));
            }

            string guildName = Json.GetString(data, "guildName").Trim();
            if (guildName.Length == 0 || state.Guilds.Any(guild => string.Equals(Json.GetString(guild, "guildName"), guildName, StringComparison.OrdinalIgnoreCase)))
            {
                return Error(SERVER_ERROR, "The guild name is empty or taken: " + guildName);
            }

            string userId = Json.GetString(user, "userId");
            JsonObject oldGuild = state.FindGuild(Json.GetString(user, "guildId"));
            if (oldGuild != null)
            {
                GameState.RemoveFromArray(Json.GetArray(oldGuild, "members"), userId);
            }

            int number = 1;
            string guildId = "guild" + number;
            while (state.FindGuild(guildId) != null)
            {
                guildId = "guild" + (++number);
            }

            var newGuild = new JsonObject
            {
                ["guildId"] = guildId,
                ["guildName"] = guildName,
                ["description"] = Json.GetString(data, "description"),
                ["requiredHonor"] = Json.GetInt(data, "requiredHonor"),
                ["riderType"] = Json.GetString(user, "riderFamily", "Fire"),
                ["typeOfGuild"] = Json.GetString(data, "typeOfGuild", "Public"),
                ["members"] = new JsonArray(userId)
            };
            state.AddGuild(newGuild);
            user["guildId"] = guildId;
            user["guildMemberType"] = "Leader";
            return Ok(GetGuildSummary(newGuild));
        }

        /// <summary>
        /// The description, privacy and required honor of a guild; only its leader may change them.
        /// </summary>
        private JsonObject EditGuild(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            JsonObject guild = state.FindGuild(Json.GetString(data, "guildId"));
            if (user == null || guild == null)
            {
                return Error(INVALID_USER_ID, "No user or guild");
            }

            if (Json.GetString(user, "guildId") != Json.GetString(guild, "guildId") || Json.GetString(user, "guildMemberType") != "Leader")
            {
                return Error(SERVER_ERROR, "Only the guild's leader may edit it");
            }

            guild["description"] = Json.GetString(data, "description");
            guild["typeOfGuild"] = Json.GetString(data, "typeOfGuild", "Public");
            guild["requiredHonor"] = Json.GetInt(data, "requiredHonor");
            return Ok(GetGuildDetails(guild, Json.GetString(user, "userId")));
        }

        /// <summary>
        /// A message from the user to every other member of the user's guild, into their inboxes.
        /// </summary>
        private JsonObject SendGuildMessage(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            JsonObject guild = user == null ? null : state.FindGuild(Json.GetString(user, "guildId"));
            if (guild == null)
            {
                return Error(SERVER_ERROR, "The user is in no guild");
            }

            foreach (JsonObject member in GetMembers(guild).Where(member => member != user))
            {
                JsonArray pending = Json.GetArray(member, "pendingInbox");
                if (pending == null)
                {
                    pending = new JsonArray();
                    member["pendingInbox"] = pending;
                }

                pending.Add(new JsonObject
                {
                    ["type"] = "Guild",
                    ["senderName"] = Json.GetString(user, "userName"),
                    ["message"] = Json.GetString(data, "message"),
                    ["time"] = Now,
                    ["read"] = false
                });
            }

            return Ok(new JsonObject());
        }

        /// <summary>
        /// The gizmos the user was sent by guild mates and has not used yet.
        /// </summary>
        private JsonObject GetGizmos(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            if (user == null)
            {
                return Error(INVALID_USER_ID, "No user " + (ids.Length > 0 ? ids[0] : string.Empty));
            }

            return Ok(new JsonObject { ["gizmoDataList"] = Json.Clone(Json.GetArray(user, "gizmos")) ?? new JsonArray() });
        }

        private static void AddRaidToHistory(JsonObject user, string list, JsonObject opponent, int honor, bool notified)
        {
            JsonObject history = Json.GetObject(user, "raidHistory");
            if (history == null)
            {
                history = new JsonObject();
                user["raidHistory"] = history;
            }

            JsonArray raids = Json.GetArray(history, list);
            if (raids == null)
            {
                raids = new JsonArray();
                history[list] = raids;
            }

            raids.Add(new JsonObject
            {
                ["opponentName"] = Json.GetString(opponent, "userName"),
                ["level"] = Json.GetInt(opponent, "level", 1),
                ["riderFamily"] = Json.GetString(opponent, "riderFamily", "Fire"),
                ["honor"] = honor,
                ["time"] = Now,
                ["notified"] = notified
            });
        }

        /// <summary>
        /// The user's raid history for a session: the raids made and received, with the time since
        /// each; the received raids the user was not told about yet are told now.
        /// </summary>
        private static JsonObject TakeRaidHistory(JsonObject user)
        {
            JsonObject history = Json.GetObject(user, "raidHistory") ?? new JsonObject();
            var answer = new JsonObject { ["attack"] = new JsonArray(), ["defense"] = new JsonArray(), ["unnotifiedFields"] = new JsonArray() };
            int totalHonorDefense = 0;
            foreach (string list in new[] { "attack", "defense" })
            {
                foreach (JsonNode raid in Json.GetArray(history, list) ?? new JsonArray())
                {
                    JsonObject field = new JsonObject
                    {
                        ["opponentName"] = Json.GetString(raid, "opponentName"),
                        ["level"] = Json.GetInt(raid, "level", 1),
                        ["riderFamily"] = Json.GetString(raid, "riderFamily", "Fire"),
                        ["honor"] = Json.GetInt(raid, "honor"),
                        ["elapsedTimeSinsceAttack"] = (int)(Now - Json.GetInt(raid, "time"))
                    };
                    answer[list].AsArray().Add(field);
                    if (list == "defense")
                    {
                        totalHonorDefense += Json.GetInt(raid, "honor");
                        if (!Json.GetBool(raid, "notified"))
                        {
                            answer["unnotifiedFields"].AsArray().Add(field.DeepClone());
                            raid["notified"] = true;
                        }
                    }
                }
            }

            answer["totalHonorDefenseAttack"] = totalHonorDefense;
            return answer;
        }
        #endregion

        #region Dragons, rider and amber
        /// <summary>
        /// An egg from two of the user's dragons, named by their ids among the request's values.
        /// It is of the lower parent type, or of the higher one with a chance of one half plus
        /// the bonus bought with resources (in percent). The egg goes into the named nest.
        /// </summary>
        private JsonObject EggBreeding(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            if (user == null)
            {
                return Error(INVALID_USER_ID, "No user " + (ids.Length > 0 ? ids[0] : string.Empty));
            }

            var values = new HashSet<string>();
            CollectStrings(data, values);
            JsonArray types = Json.GetArray(state.Seed, "dragonTypes");
            var parentRanks = new List<int>();
            foreach (JsonNode dragon in Json.GetArray(user, "dragons") ?? new JsonArray())
            {
                if (values.Contains(Json.GetString(dragon, "id")))
                {
                    string type = Json.GetString(dragon, "currentType", Json.GetString(dragon, "baseType"));
                    parentRanks.Add(Math.Max(1, IndexOf(types, type)));
                }
            }

            if (parentRanks.Count < 2)
            {
                return Error(SERVER_ERROR, "Breeding needs two of the user's dragons");
            }

            int bonus = Json.AsInt(FindKey(data, "bonus"));
            int rank = new Random().Next(100) < 50 + bonus ? parentRanks.Max() : parentRanks.Min();
            var egg = new JsonObject
            {
                ["originalOwnerId"] = Json.GetString(user, "userId"),
                ["type"] = Json.AsString(types[rank])
            };

            JsonArray list;
            JsonObject nest = KingdomData.FindElement(Json.GetObject(user, "kingdom"), Json.AsString(FindKey(data, "nestID")), out list);
            if (nest != null)
            {
                nest["egg"] = egg.DeepClone();
            }

            return Ok(new JsonObject { ["egg"] = egg });
        }

        private static int IndexOf(JsonArray names, string name)
        {
            for (int i = 0; i < names.Count; i++)
            {
                if (Json.AsString(names[i]) == name)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Sets the user's rider family, and name when one is sent. Without a user (the tutorial)
        /// only the family is checked.
        /// </summary>
        private JsonObject SetRiderFamily(string[] ids, JsonObject data)
        {
            string family = Json.GetString(data, "family");
            if (IndexOf(Json.GetArray(state.Seed, "dragonFamilies"), family) < 0)
            {
                return Error(SERVER_ERROR, "Unknown rider family " + family);
            }

            if (ids.Length > 0)
            {
                JsonObject user = state.FindUser(ids[0]);
                if (user == null)
                {
                    return Error(INVALID_USER_ID, "No user " + ids[0]);
                }

                user["riderFamily"] = family;
                string userName = Json.GetString(data, "userName");
                if (userName.Length > 0)
                {
                    user["userName"] = userName;
                }
            }

            return Ok(new JsonObject { ["family"] = family });
        }

        /// <summary>
        /// The platform's gift: its amber (the gift's "amber" or "amount", else the seed's reward)
        /// goes to the user.
        /// </summary>
        private JsonObject SetRalratiaReward(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            if (user == null)
            {
                return Error(INVALID_USER_ID, "No user " + (ids.Length > 0 ? ids[0] : string.Empty));
            }

            int amber = Json.GetInt(state.Seed, "ralratiaRewardAmber", 0);
            string giftData = Json.GetString(data, "giftData");
            JsonNode gift = null;
            try
            {
                gift = Json.Parse(giftData);
            }
            catch (System.Text.Json.JsonException)
            {
            }

            JsonNode giftAmber = Json.GetAny(gift, "amber", "amount");
            if (giftAmber != null)
            {
                amber = Json.AsInt(giftAmber);
            }

            JsonObject resources = Json.GetObject(user, "resources");
            resources["Amber"] = Json.GetInt(resources, "Amber") + amber;
            return Ok(new JsonObject { ["amber"] = amber });
        }

        /// <summary>
        /// A purchase of amber: the receipt's product gives the amount, which the user gets. A
        /// receipt of no known product fails, and the amber stays as it was.
        /// </summary>
        private JsonObject AddAmber(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            if (user == null)
            {
                return Error(INVALID_USER_ID, "No user " + (ids.Length > 0 ? ids[0] : string.Empty));
            }

            JsonObject resources = Json.GetObject(user, "resources");
            string product = Json.AsString(FindKey(data, "productIdentifier"));
            JsonObject products = Json.GetObject(state.Seed, "amberProducts");
            bool known = !string.IsNullOrEmpty(product) && products != null && products.ContainsKey(product);
            if (known)
            {
                resources["Amber"] = Json.GetInt(resources, "Amber") + Json.GetInt(products, product);
            }

            return Ok(new JsonObject
            {
                ["wasSuccess"] = known,
                ["amber"] = Json.GetInt(resources, "Amber")
            });
        }

        /// <summary>
        /// A purchase of a special package: the receipt's product is the package's id in the store
        /// data, and its content goes to the user. The answer holds the user's amber after it and
        /// the essence it gave; a receipt of no known package fails and gives nothing.
        /// </summary>
        private JsonObject AddSpecialPackage(string[] ids, JsonObject data)
        {
            JsonObject user = ids.Length > 0 ? state.FindUser(ids[0]) : null;
            if (user == null)
            {
                return Error(INVALID_USER_ID, "No user " + (ids.Length > 0 ? ids[0] : string.Empty));
            }

            JsonObject resources = Json.GetObject(user, "resources");
            string product = Json.AsString(FindKey(data, "productIdentifier"));
            JsonNode package = (Json.GetArray(Json.GetObject(state.GameData, "storeData"), "specialPackages") ?? new JsonArray())
                .FirstOrDefault(entry => !string.IsNullOrEmpty(product) && Json.GetString(entry, "id") == product);
            int essence = 0;
            foreach (JsonNode resource in Json.GetArray(Json.GetObject(package, "content"), "list") ?? new JsonArray())
            {
                string type = Json.GetString(resource, "type");
                resources[type] = Json.GetInt(resources, type) + Json.GetInt(resource, "amount");
                if (type == "Essence")
                {
                    essence += Json.GetInt(resource, "amount");
                }
            }

            return Ok(new JsonObject
            {
                ["wasSuccess"] = package != null,
                ["amber"] = Json.GetInt(resources, "Amber"),
                ["essence"] = essence
            });
        }
        #endregion

        #region Replays
        /// <summary>
        /// The storage bucket's file of a replay, "replayId.txt": the replay itself, as the raid's
        /// report kept it (transaction 49), not a coded answer. None for a replay never kept, which
        /// the server answers with 404 as the bucket would.
        /// </summary>
        private JsonObject DownloadReplay(string[] ids, JsonObject data)
        {
            string fileName = ids.Length > 0 ? ids[0] : string.Empty;
            string replayId = fileName.EndsWith(".txt") ? fileName.Substring(0, fileName.Length - ".txt".Length) : fileName;
            JsonObject replay = state.FindReplay(replayId);
            return replay == null ? null : (JsonObject)replay.DeepClone();
        }
        #endregion

        #region Request values
        /// <summary>
        /// The value under the key in the table or in any table within it, or null.
        /// </summary>
        public static JsonNode FindKey(JsonNode node, string key)
        {
            if (node is JsonObject table)
            {
                if (table.ContainsKey(key))
                {
                    return table[key];
                }

                foreach (KeyValuePair<string, JsonNode> entry in table)
                {
                    JsonNode found = FindKey(entry.Value, key);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            else if (node is JsonArray array)
            {
                foreach (JsonNode item in array)
                {
                    JsonNode found = FindKey(item, key);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }

            return null;
        }

        private static void CollectStrings(JsonNode node, HashSet<string> values)
        {
            if (node is JsonObject table)
            {
                foreach (KeyValuePair<string, JsonNode> entry in table)
                {
                    CollectStrings(entry.Value, values);
                }
            }
            else if (node is JsonArray array)
            {
                foreach (JsonNode item in array)
                {
                    CollectStrings(item, values);
                }
            }
            else if (node != null)
            {
                values.Add(Json.AsString(node));
            }
        }
        #endregion
    }
}
