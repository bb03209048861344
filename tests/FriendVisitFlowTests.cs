using System.Linq;
using UnityEngine;
using Xunit;

// Job 17: a friend's kingdom is visited from My Kingdom, and the player comes home.
public class FriendVisitFlowTests
{
    [Fact]
    public void FriendWithADragonIsVisitedAndThePlayerComesHome()
    {
        using var host = new GameHost();
        MyKingdomManager home = StartFlowTests.PlayToMyKingdom(host, "aldric");

        // What the Visit button of Morwen's row in the players' ranking calls.
        home.SceneLoader.TryToLoadFriendTown("morwen");
        StartFlowTests.Play(host, () => FriendKingdomManager.Instance != null && FriendKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(1f / 30f);

        FriendKingdomManager friend = FriendKingdomManager.Instance;
        Assert.Equal(DragonFamily.Earth, DragonLevelLoader.Instance.CurrentLevelDragonFamily);
        Assert.Contains(friend.Buildings, building => building.ElementID == "morwen-castle");
        DragonAtFriendKingdom dragon = Assert.Single(Object.FindObjectsOfType<DragonAtFriendKingdom>());
        Assert.Equal(("morwen-drake-0000d1", DragonSubtype.Drake), (dragon.Id, dragon.Subtype));
        Assert.Equal(MainConfig.Instance.DragonFlightHeight, dragon.transform.position.y);
        Assert.Equal(8, Object.FindObjectsOfType<TroopAtTownBase>().Count(troop => troop.Subtype == (int)TroopSubtype.Paladin));
        HudVisitTown hud = Object.FindObjectOfType<HudVisitTown>();
        Assert.Equal("Morwen", GameScenes.Get<UILabel>(hud, "riderNameLabel").Text);

        GameScenes.Get<UIButtonBase>(hud, "backButton").Press();
        StartFlowTests.Play(host, () => MyKingdomManager.Instance != null && MyKingdomManager.Instance.IsTownLoaded);
        EngineHost.Step(1f / 30f);

        Assert.Equal(DragonFamily.Water, DragonGlobalParams.Instance.RiderFamily);
        Assert.Contains("Lumber 4200", GameScenes.HudResources());
        UIAchievementButton achievements = GameScenes.Get<UIAchievementButton>(Object.FindObjectOfType<HudMyKingdom>(), "achievementsButton");
        achievements.Press();
        Assert.True(Object.FindObjectOfType<UIAchievement>().IsVisible);
        Assert.Empty(EngineHost.Exceptions);
    }
}
