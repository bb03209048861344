using System.Collections;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

// The rules the start rests on: the services' response checks, error codes and timeout, the
// containers filled through their DataSource fields, and the loader's choice of scene.
public class ServiceFlowTests
{
    [Theory]
    [InlineData("{\"code\":\"Ok\"}", true, WebServiceErrorCode.Ok)]
    [InlineData("{\"code\":\"BannedUser\",\"message\":\"banned\"}", false, WebServiceErrorCode.BannedUser)]
    [InlineData("{\"code\":\"NoSuchCode\"}", false, WebServiceErrorCode.ServerError)]
    [InlineData("{}", false, WebServiceErrorCode.ServerError)]
    [InlineData("<html>", false, WebServiceErrorCode.JsonResult)]
    public void ResponsesAreCheckedByTheirCode(string response, bool valid, WebServiceErrorCode expected)
    {
        bool isValid = new ServiceResponseValidator().IsValidResponse(response, out Hashtable data, out WebServiceErrorCode code, out string message);

        Assert.Equal(valid, isValid);
        Assert.Equal(expected, code);
    }

    [Theory]
    [InlineData("404 Not Found", WebServiceErrorCode.NotFound)]
    [InlineData("500 Internal Server Error", WebServiceErrorCode.InternalServerError)]
    [InlineData("Connection refused", WebServiceErrorCode.ServerError)]
    public void HttpErrorsMapToCodes(string error, WebServiceErrorCode expected)
    {
        Assert.Equal(expected, new ServiceResponseValidator().GetNativeErrorCode(error));
    }

    // The server no longer knows the stored id: it is dropped and the game goes to the tutorial's start.
    [Fact]
    public void UnknownUserIdIsDroppedAndTheGameReloads()
    {
        using var host = new GameHost();
        EngineHost.RegisterScene("Start Tutorial", () => { });
        StartFlowTests.StartGame("ghost");

        StartFlowTests.Play(host, () => Application.loadedLevelName == "Start Tutorial");

        Assert.Equal(string.Empty, DragonSessionInformation.Instance.UserId);
    }

    [Fact]
    public void UnansweredRequestTimesOut()
    {
        using var host = new GameHost();
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        ServerSettings.Instance.Domain = "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port;
        ServerSettings.Instance.TimeoutInSeconds = 1;
        bool failed = false;
        bool succeeded = false;
        VersionControlService service = new VersionControlService();
        service.FailedEvent += s => failed = true;
        service.SucceededEvent += s => succeeded = true;

        service.StartService(new GameObject("Caller").AddComponent<LoadingScreenTooltipManager>());
        host.RunUntil(() => failed, 300);

        Assert.False(succeeded);
        Assert.False(service.isLoadingService);
        silent.Stop();
    }

    // A building's loading data is filled from the server's JSON, its base classes' fields included;
    // without its mandatory contained resources the whole container fails.
    [Fact]
    public void LoadingDataIsFilledThroughItsDataSourceFields()
    {
        const string building = "{\"id\":\"castle\",\"subtype\":\"Castle\",\"level\":2,\"lowestTile\":{\"row\":15,\"column\":14}";
        const string resources = ",\"containedResources\":{\"list\":[{\"type\":\"Lumber\",\"amount\":900}]}}";
        ResourceBuildingLoadingData data = new ResourceBuildingLoadingData();
        InformationContainerPopulator populator = new InformationContainerPopulator();

        Assert.True(populator.Populate(data, (Hashtable)JSON.JsonDecode(building + resources), null));
        Assert.False(populator.Populate(new ResourceBuildingLoadingData(), (Hashtable)JSON.JsonDecode(building + "}"), null));

        Assert.Equal("castle", data.id);
        Assert.Equal(BuildingSubtype.Castle, data.subtype);
        Assert.Equal(2, data.level);
        Assert.Equal(14, data.lowestTile.column);
        Assert.Equal(900, data.StoredResources.GetAmount((int)ResourceType.Lumber));
    }

    [Theory]
    [InlineData(false, "", "First Load")]
    [InlineData(true, "", "Start Tutorial")]
    [InlineData(true, "aldric", "Start Session")]
    public void ReloadGoesWhereThePlayerStands(bool firstLoadDone, string userId, string scene)
    {
        using var host = new GameHost();
        EngineHost.RegisterScene(scene, () => { });
        GameScenes.CreateFirstScene();
        DragonSessionInformation.Instance.SetUserId(userId);
        LevelLoader.Instance.HasLoadedFirstLoadScene = firstLoadDone;

        DragonLevelLoader.Instance.ReloadGame();
        EngineHost.Step(1f / 30f);

        Assert.Equal(scene, Application.loadedLevelName);
    }
}
