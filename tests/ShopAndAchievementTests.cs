using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Talvania.Server;
using UnityEngine;
using Xunit;

// Achievements, daily missions, quests (progress and rewards claimed), and amber and special
// packages bought behind the store's unpaid answer.
public class ShopAndAchievementTests
{
    // The amber package pressed in the shop's resources section isn't sent to the store
    // while the player is not signed in to the platform's account (the pop-up says so); the
    // store's paid answer (only the test's own call gives one) is confirmed by the server through
    // AddAmberService, and the amber arrives.
    [Fact]
    public void PaidPurchaseOfAmberIsConfirmedByTheServer()
    {
        using var host = new GameHost();
        IAPPlatform store = NewStore();
        store.OnProductListReceived(new List<IAPProduct> { SmallAmber });
        StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);
        ShopFlowTests.OpenShop();

        ShopItem package = ShopFlowTests.Items<DragonShopSectionResources>().Single(i => GameScenes.Get<UILabel>(i, "priceLabel").Text == "$4.99");
        Assert.EndsWith(" 500", GameScenes.Get<UILabel>(package, "nameLabel").Text);
        ShopFlowTests.Press(package);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<UIPopUp>(), p => p.IsVisible);
        Assert.Contains("Amber 300", GameScenes.HudResources());

        store.OnPurchaseSucceeded((IAPProductID)0, new Hashtable { { "productIdentifier", SmallAmber.storeProductIdentifier } });
        host.RunUntil(() => ServerAmber(host) == 800 && GameScenes.HudResources().Contains("Amber 800"), 300);
        Assert.Empty(EngineHost.Exceptions);
    }

    // The special package the server's store data offers shows as My Kingdom loads; its
    // buy button isn't sent to the store while the player is not signed in, and the offer is
    // dismissed. The store's paid answer is confirmed by the server through AddSpecialPackage: its
    // amber and essence arrive and the package counts as bought.
    [Fact]
    public void PaidSpecialPackageGivesItsContentAndCountsAsBought()
    {
        using var host = new GameHost();
        IAPPlatform store = NewStore();
        lock (host.Server.State.Lock)
        {
            Json.GetArray(Json.GetObject(host.Server.State.GameData, "storeData"), "specialPackages").Add(Json.Parse(STARTER_PACKAGE));
        }
        store.OnProductListReceived(new List<IAPProduct> { new IAPProduct { productIdentifier = STARTER, storeProductIdentifier = "com.talvania.dragons.package.starter", price = 9.99f, currencySymbol = "$", formattedPrice = "$9.99" } });
        MyKingdomManager kingdom = StartFlowTests.PlayToMyKingdom(host, Kingdom.USER);

        UISpecialPackages offer = Locator.UIForMyTown.ServiceLocator.GetService<UISpecialPackages>();
        Assert.True(offer.IsVisible);
        Assert.Equal("$9.99", GameScenes.Get<UILabel>(offer, "packagePrice").Text);
        GameScenes.Get<UIButtonBase>(offer, "buyButton").Press();
        Assert.False(offer.IsVisible);
        Assert.Single(UnityEngine.Object.FindObjectsOfType<UIPopUp>(), p => p.IsVisible);

        store.OnPurchaseSucceeded(STARTER, new Hashtable { { "productIdentifier", "com.talvania.dragons.package.starter" } });
        host.RunUntil(() => DragonSessionInformation.Instance.HasPurchasedPackage("Starter") && GameScenes.HudResources().Contains("Amber 500"), 300);
        Assert.Equal(500, ServerAmber(host));
        Assert.Equal(40 + 30, kingdom.MyTownResources.GetAmount((int)ResourceType.Essence));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData("[]", -1)]
    [InlineData("[{\"starterSession\": 2, \"isActive\": false}]", -1)]
    [InlineData("[{\"starterSession\": 5, \"isActive\": true}, {\"starterSession\": 1, \"isActive\": false}, {\"starterSession\": 3, \"isActive\": true}]", 3)]
    public void PackageStartsAtItsEarliestActiveCondition(string conditions, int starterSession)
    {
        Assert.Equal(starterSession, Package("{\"name\": \"Starter\", \"conditions\": " + conditions + "}").StarterSession);
    }

    [Theory]
    [InlineData(3, 2, 0, null, false)]      // the starter session is not reached yet
    [InlineData(2, 3, -4, null, false)]     // its offer of three days is over
    [InlineData(2, 3, -1, 0, false)]        // dismissed in this session: not again today
    [InlineData(2, 3, -1, -2, true)]        // dismissed two days ago: offered again
    [InlineData(2, 3, -1, null, true)]
    public void PackageIsOfferedFromItsStarterSessionUntilItEnds(int starterSession, int sessions, int startedInDays, int? dismissedInDays, bool offered)
    {
        using var host = new GameHost();
        DragonSessionInformation session = Kingdom.Create<DragonSessionInformation>("Session");
        UserSessionInformationContainer user = new UserSessionInformationContainer { userId = "aldric" };
        for (int i = 0; i < sessions; i++)
        {
            session.Initalize(user);
        }
        int day = (int)TimeSpan.FromDays(1).TotalSeconds;
        PlayerPrefs.SetString("SessionsStartTimes", starterSession + ":" + (Helpers.GetCurrentTimeStamp() + startedInDays * day));
        if (dismissedInDays.HasValue)
        {
            // A dismiss hides the offer until a day after it.
            PlayerPrefs.SetInt("special_package_dismiss_count", Helpers.GetCurrentTimeStamp() + (dismissedInDays.Value + 1) * day);
        }

        SpecialPackage package = new SpecialPackage(Package("{\"name\": \"Starter\", \"duration\": " + 3 * day + ", \"conditions\": [{\"starterSession\": " + starterSession + ", \"isActive\": true}]}"));

        Assert.Equal(offered, package.IsAvailable);
    }

    [Theory]
    [InlineData(3, "", "gp1", MilestoneInfoProgressType.InProgress, 0)]
    [InlineData(7, "", "gp1", MilestoneInfoProgressType.Claim, 50)]
    [InlineData(12, "", "gp1", MilestoneInfoProgressType.Claim, 150)]
    [InlineData(12, "true", "gp2", MilestoneInfoProgressType.Claim, 100)]
    [InlineData(12, "true, true", "gp2", MilestoneInfoProgressType.OnlyText, 0)]
    public void AchievementShowsItsFirstUnclaimedMilestoneAndTheRewardsReached(int progress, string claimed, string milestone, MilestoneInfoProgressType shown, int reward)
    {
        AchievementsData achievement = Populate<AchievementsData>("{\"id\": \"HATCHER\", \"identifier\": \"ach_hatcher\", \"eventType\": \"Hatch\", \"milestones\": ["
            + "{\"mark\": 5, \"identifierGP\": \"gp1\", \"reward\": {\"type\": \"Amber\", \"amount\": 50}}, "
            + "{\"mark\": 10, \"identifierGP\": \"gp2\", \"reward\": {\"type\": \"Amber\", \"amount\": 100}}]}");
        UserAchievementsData user = Populate<UserAchievementsData>("{\"identifier\": \"ach_hatcher\", \"progress\": " + progress + ", \"claimedMilestones\": [" + claimed + "]}");

        ItemAchievementData row = new ItemAchievementData(achievement, user);

        Assert.Equal(milestone, row.IdAchievement);
        Assert.Equal(shown, row.MilestoneInfoProgressType);
        Assert.Equal(reward, row.NonClaimedReward.amount);
    }

    [Theory]
    [InlineData("Collect", "Lumber", 3, 3, MilestoneState.Acitve, MilestoneState.Complete)]
    [InlineData("Collect", "Iron", 10, 9, MilestoneState.Acitve, MilestoneState.Acitve)]
    [InlineData("Steal", "Lumber", 2, 2, MilestoneState.Acitve, MilestoneState.Complete)]
    [InlineData("Win", "", 1, 1, MilestoneState.Acitve, MilestoneState.Complete)]
    [InlineData("Hatch", "", 1, 4, MilestoneState.Claimed, MilestoneState.Claimed)]
    public void DailyMissionCountsItsCategorysCounter(string category, string type, int amount, int progress, MilestoneState before, MilestoneState after)
    {
        DailyMissionContainer mission = Populate<DailyMissionContainer>("{\"identifier\": \"M\", \"category\": \"" + category + "\", \"type\": \"" + type
            + "\", \"amount\": " + amount + ", \"state\": \"" + before + "\", \"milestone\": {\"mark\": " + amount + ", \"reward\": {\"type\": \"Amber\", \"amount\": 5}}}");
        MissionCountersContainer counters = Populate<MissionCountersContainer>("{\"troopsDeployed\": 7, \"collectedIron\": 9, \"collectedLumber\": 3, \"destroyedDrakecapults\": 6, "
            + "\"hatchedEggs\": 4, \"sacrificedDragons\": 8, \"stolenEggs\": 5, \"stolenIron\": 11, \"stolenLumber\": 2, \"winnedRaids\": 1}");
        DailyMissionManager missions = new DailyMissionManager();

        missions.SetUp(new List<DailyMissionContainer> { mission }, counters, new List<DailyMissionContainer> { mission });

        Assert.Equal(progress, missions.Progress);
        Assert.Equal(after, missions.CurrentDaily.State);
    }

    private const string STARTER_PACKAGE = "{\"id\": \"com.talvania.dragons.package.starter\", \"name\": \"Starter\", \"type\": \"OpenChest\", \"discount\": 50, \"duration\": 259200, "
        + "\"content\": {\"list\": [{\"type\": \"Amber\", \"amount\": 200}, {\"type\": \"Essence\", \"amount\": 30}]}, \"conditions\": [{\"starterSession\": 1, \"isActive\": true}]}";

    private const IAPProductID STARTER = (IAPProductID)3;

    private static SpecialPackageContainer Package(string json)
    {
        return Populate<SpecialPackageContainer>(json);
    }

    /// <summary>A container filled from the server's JSON, as the services fill them.</summary>
    private static T Populate<T>(string json) where T : IContainer, new()
    {
        T container = new T();
        Assert.True(new InformationContainerPopulator().Populate(container, (Hashtable)JSON.JsonDecode(json), null));
        return container;
    }

    private static IAPProduct SmallAmber
    {
        get
        {
            return new IAPProduct { productIdentifier = 0, storeProductIdentifier = "com.talvania.dragons.amber.small", price = 4.99f, currencySymbol = "$", formattedPrice = "$4.99" };
        }
    }

    /// <summary>
    /// The device's store as the game first meets it: the last test's purchases and product list
    /// are gone.
    /// </summary>
    private static IAPPlatform NewStore()
    {
        typeof(IAPManager).GetField("instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        return IAPManager.Instance.IAPPlatform;
    }

    private static int ServerAmber(GameHost host)
    {
        lock (host.Server.State.Lock)
        {
            return Json.GetInt(Json.GetObject(Kingdom.User(host), "resources"), "Amber");
        }
    }
}
