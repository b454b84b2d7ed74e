/*
 * Plays the "Build Scene" through Host and text commands given to Run, and checks the objects,
 * tags and positions that result. BuildSceneTests covers the grid builder, the older tap-driven
 * builder, saving to player prefs and a .bin file, the scenery and touch scripts, and the escape
 * key. SharingTests starts the upload server as its own process on a loopback port. It points
 * HttpClient.DefaultProxy at that server and waits until the server answers. Its test saves a
 * building on one data folder and loads it from another through the server, and Dispose undoes the
 * proxy and the server.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BuildSceneTests : Play
{
    public BuildSceneTests() : base("Build Scene")
    {
        // As in a fresh start: no level has been won in this process.
        score.bolumBitti = false;
        // Each test starts one frame into the scene.
        Run("frames 1");
    }

    /// <summary>
    /// Counts objects by tag here, not log lines.
    /// </summary>
    static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;

    [Fact]
    public void TheGridBuilderPlacesBlocksAndFinishes()
    {
        Assert.Equal(121, Count("fundamental"));
        Assert.False(Find("SavePanel") || Find("LoadPanel") || Find("Building List") || Find("bonba") || Find("Cylinder"));
        Assert.True(Find("InstructionPanel"));

        Run("click Cube", "over cell(Clone)#61", "frames 1");
        var cube = Find("cube(Clone)");
        Assert.Equal("notPlaced", cube.tag);
        Assert.Contains(cube.GetComponent<MeshRenderer>().material.name, new[] { "1", "2", "3" });
        Assert.Equal(new Vector3(0.595f, 0.5f, 1.455f), cube.transform.position);
        Run("click PanelTriangle", "over cube(Clone)", "frames 1");
        Assert.Equal("placed", cube.tag);
        Assert.Equal(new Vector3(0.595f, 0.5f + 1.4375f, 1.455f), Find("Triangle(Clone)").transform.position);
        Run("click Place");
        // The cube and the triangle placed on it.
        Assert.Equal(2, Count("placed"));
        foreach (var shape in new[] { "TriangleLong", "Rectangle", "Cylinder", "CylinderLong" })
            Run("click Panel" + shape);
        // Five panel clicks after Place end with four more placed blocks and one still pending.
        Run("click PanelCube");
        Assert.Equal(6, Count("placed"));
        Assert.Equal(1, Count("notPlaced"));

        // Fetched before Finish because ScrollView is gone afterwards, as asserted below.
        var creator = Find("ScrollView").GetComponent<createCube>();
        Run("click Finish", "frames 1");
        Assert.Equal(0, Count("fundamental"));
        Assert.All(GameObject.FindGameObjectsWithTag("placed"), g => Assert.True(g.GetComponent<Rigidbody>()));
        Assert.True(Find("bonba") && Find("Cylinder"));
        Assert.False(Find("ScrollView") || Find("Place"));
        // Called after Finish, cube() leaves nothing pending and raises the placed count from 6 to
        // 7.
        creator.cube();
        Assert.Equal(0, Count("notPlaced"));
        Assert.Equal(7, Count("placed"));

        // Holding bonba for three frames and then releasing it fires one ball, which leaves 499
        // remaining.
        Run("send bonba ButtonPress", "frames 3", "send bonba ButtonRelease", "frames 1");
        Assert.True(Find("ball(Clone)"));
        Assert.Equal(499, ReaminingBombCounter.remainingBalls);
    }

    [Fact]
    public void DontShowAgainHidesTheInstructionsForGood()
    {
        Run("click DontShowAgain", "frames 1");
        Assert.False(Find("InstructionPanel"));
        // Reloading the scene shows the choice outlasts the scene.
        Host.LoadScene("Build Scene");
        Run("frames 1");
        Assert.False(Find("InstructionPanel"));
    }

    [Fact]
    public void TheOlderBuilderAddsSelectsMovesAndFinishes()
    {
        // Three taps in the left column add blocks whose x scales are 30, 60 and 100, in that
        // order.
        Run("tap 60 110", "frames 1", "tap 60 190", "frames 1", "tap 60 270", "frames 1");
        var blocks = Host.Objects.Where(g => g.GetComponent<controllingBuildingMaterials>()).ToArray();
        Assert.Equal(new[] { 30f, 60f, 100f }, blocks.Select(b => b.transform.localScale.x));
        var small = blocks[0];
        Run("over Cube#552", "click Cube#552");
        Assert.Equal("Selected", small.tag);
        Assert.Equal("selected", small.GetComponent<MeshRenderer>().material.name);
        Run("drag Cube#552 740 460");
        Assert.Equal(new Vector3(1, 9, 0), small.transform.position);
        // The right-hand taps act on the selected block. y 410 turns it 90° about z, y 110
        // deselects it, y 210 removes it and y 310 finishes the building.
        Run("tap 1200 410", "frames 1");
        Assert.Equal(90f, small.transform.rotation.eulerAngles.z, 1);
        Run("tap 1200 110", "frames 1");
        Assert.Equal("Unselected", small.tag);
        Run("over Cube#553", "click Cube#553", "tap 1200 210", "frames 1");
        Assert.False(blocks[1]);

        // This tap gives the orthographic top view from (0, 10, 0), and the tap at x 810 leaves
        // it.
        Run("tap 210 30", "frames 1");
        Assert.Equal(new Vector3(0, 10, 0), Camera.main.transform.position);
        Assert.True(BuildMaterials.lookingOrtographic);
        Run("tap 810 30", "frames 1");
        Assert.False(BuildMaterials.lookingOrtographic);

        Run("tap 1200 310", "frames 1");
        Assert.True(small.GetComponent<Rigidbody>() && blocks[2].GetComponent<Rigidbody>());
        Assert.Equal(1.7f, Time.timeScale);
        Assert.True(Find("bonba"));
        // The static flag outlives this test, so it is set back for the others.
        BuildMaterials.buildingFinished = false;
    }

    [Fact]
    public void TheOlderBuilderStopsAt200Blocks()
    {
        // The 201st tap adds nothing, because the count stops at 200.
        for (int i = 0; i < 201; i++) Run("tap 60 110", "frames 1");
        Assert.Equal(200, Host.Objects.Count(g => g.GetComponent<controllingBuildingMaterials>()));
    }

    [Fact]
    public void SavedBuildingsAreListedAndLoaded()
    {
        Run("click Cube", "over cell(Clone)#61", "frames 1", "click Place", "click Save");
        Assert.True(Find("SavePanel"));
        Run("type BuildingSaveName tower", "click SaveButton", "frames 1");
        Assert.False(Find("SavePanel") || Find("LoadPanel"));
        Assert.Equal("tower", PlayerPrefs.GetString("Building0"));
        Assert.Equal(1, PlayerPrefs.GetInt("towerelementNumber"));
        // The saved element is the building name, the element name, x, y and z, three 1s, and a
        // last digit from 1 to 3, like the material names checked above.
        Assert.Matches(@"^tower\|element0\|0\.59\d*\|0\.5\|1\.45\d*\|1\|1\|1\|[123]$", PlayerPrefs.GetString("towerelement0"));
        Assert.True(File.Exists(Path.Combine(Data, "tower.bin")));

        Host.LoadScene("Build Scene");
        Run("frames 1", "click Load");
        Assert.Equal("tower", Find("buildingListButton(Clone)").transform.Find("Text").GetComponent<Text>().text);
        Run("click buildingListButton(Clone)", "frames 1");
        // The scene also holds many scenery Cubes, so the newest one is the loaded block.
        var block = Host.Objects.Last(g => g.name == "Cube");
        Assert.Equal(new Vector3(0.595f, 0.5f, 1.455f), block.transform.position);
        Assert.True(block.GetComponent<Rigidbody>());
        Assert.False(Find("LoadPanel"));
    }

    [Fact]
    public void CancelClosesThePanels()
    {
        Run("click Save", "click Cancel");
        Assert.False(Find("SavePanel") || Find("LoadPanel"));
    }

    [Fact]
    public void TheSceneryAndTouchScriptsMove()
    {
        Assert.Equal(550, Host.Objects.Count(g => g.name == "Cube" && g.GetComponent<Rigidbody>()));
        // This is the stub's GetTouch message, so no touch script read a touch that was not there.
        Assert.False(Logged("Index out of bounds"));
        Run("click OnlineList", "frames 1");
        var camera = Camera.main.transform.position.x;
        Run("touch 300 100", "frames 1");
        Assert.True(Camera.main.transform.position.x > camera);
        // Two touches on the left side take the camera back past its starting x.
        Run("touch 100 100", "frames 1", "touch 100 100", "frames 1");
        Assert.True(Camera.main.transform.position.x < camera);
        Assert.Equal(0, Find("newMovementScript").transform.rotation.eulerAngles.y, 3);
        Run("touch 500 300 10 0", "frames 1");
        Assert.NotEqual(0, Find("newMovementScript").transform.rotation.eulerAngles.y, 3);
        Assert.NotEqual(0, Find("movement2").transform.rotation.eulerAngles.x, 3);
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        Run("key escape", "frames 1");
        Assert.Equal("Menu1final3", Application.loadedLevelName);
    }
}

// Sharing runs against the server stand-in on a free loopback port, reached through the proxy setting.
public class SharingTests : Play
{
    readonly Process server;
    /// <summary>
    /// A fresh folder per test instance, so runs never see each other's uploads.
    /// </summary>
    readonly string serverData = Path.Combine(Path.GetTempPath(), "game-server-" + Guid.NewGuid().ToString("N"));

    public SharingTests()
    {
        // Port 0 has the system pick a free port. It is read and then released so the server can
        // bind it.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var output = Path.GetDirectoryName(typeof(SharingTests).Assembly.Location);
        // From the test output folder, for example …/bin/Debug/net10.0, this goes up four levels
        // and into the server's bin folder for the same configuration name, such as Debug.
        var dll = Path.GetFullPath(Path.Combine(output, "../../../../stubs/UploadServer/bin", new DirectoryInfo(output).Parent.Name, "net10.0/UploadServer.dll"));
        server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls http://127.0.0.1:{port} \"{serverData}\"") { RedirectStandardOutput = true });
        string url = "http://127.0.0.1:" + port;
        // Every HttpClient created without its own proxy, the game's included, sends its requests
        // to the server.
        HttpClient.DefaultProxy = new WebProxy(url);
        using var client = new HttpClient();
        // Polls up to 100 times, 100 ms apart (about ten seconds), for the name list the server
        // creates at start. If the server never answers, the test goes on anyway.
        for (int i = 0; i < 100; i++)
        {
            try { client.GetAsync(url + "/incoming/buildings/buildingNameList.bin").Result.EnsureSuccessStatusCode(); break; }
            catch (Exception) { Thread.Sleep(100); }
        }
    }

    string Served(string name) => Path.Combine(serverData, "buildings", name);

    [Fact]
    public void SavingUploadsTheBuildingAndTheGrownNameList()
    {
        Host.LoadScene("Build Scene");
        Run("frames 2");
        // There is no local hebe.bin to upload.
        Assert.False(File.Exists(Served("building|hebe.bin")));
        Assert.True(Logged("Error during upload"));
        // Saved on a device whose decimal separator is a comma.
        var culture = CultureInfo.CurrentCulture;
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        CultureInfo.CurrentCulture = comma;
        Run("click Cube", "over cell(Clone)#1", "frames 1", "click Place", "click Save", "type BuildingSaveName \"my house\"", "click SaveButton", "frames 400");
        CultureInfo.CurrentCulture = culture;
        // The server keeps the uploaded form file's name, which carries the "building|" prefix.
        Assert.True(File.Exists(Served("building|my house.bin")));
        Assert.Equal(new[] { "my house" }, binarySerialization.ReadFromBinaryFile<List<string>>(Served("buildingNameList.bin")));

        // A second data folder stands for a device without the local save.
        Host.Reset(Path.Combine(Data, "second device"));
        Player.Start();
        Host.LoadScene("Build Scene");
        Run("frames 1", "click OnlineList", "frames 1");
        Assert.True(Find("LoadingAnim"));
        Run("frames 60");
        // Sixty frames into the download the loading animation has turned.
        Assert.NotEqual(0, Find("LoadingAnim").transform.rotation.eulerAngles.z, 1);
        Run("frames 340");
        var button = Find("buildingListNameButton(Clone)");
        Assert.Equal("my house", button.transform.Find("Text").GetComponent<Text>().text);
        Run("click buildingListNameButton(Clone)", "frames 80");
        Assert.False(Find("buildingListNameButton(Clone)") || Find("Building List"));
        Assert.Contains(Host.Objects, g => g.name == "Cube" && g.transform.position == new Vector3(-4.405f, 0.5f, -4.295f));

        // A listed building the server no longer holds loads nothing: its error is not saved and nothing fails.
        binarySerialization.WriteToBinaryFile(Served("buildingNameList.bin"), new List<string> { "my house", "gone" });
        // "#2" selects the second list button, the one for "gone".
        Run("click OnlineList", "frames 400", "click buildingListNameButton(Clone)#2", "frames 80");
        // Still one such Cube, so the missing building added nothing.
        Assert.Single(Host.Objects, g => g.name == "Cube" && g.transform.position == new Vector3(-4.405f, 0.5f, -4.295f));
        Assert.False(File.Exists(Path.Combine(Data, "second device", "gone.bin")));
        Assert.False(Logged("NullReferenceException"));
    }

    public override void Dispose()
    {
        // Restores a proxy-less default so later tests do not send requests to a stopped server.
        HttpClient.DefaultProxy = new WebProxy();
        server.Kill();
        // Waiting for exit before deleting lets the server release its files. An IOException still
        // leaves the folder behind.
        server.WaitForExit();
        try { Directory.Delete(serverData, true); } catch (IOException) { }
        base.Dispose();
    }
}
