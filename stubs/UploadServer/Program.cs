// Stand-in for the game's web server: POST /incoming/upload.php stores the form file "theFile" under its
// own name in <data>/buildings/, GET /incoming/buildings/<name> returns it. Requests may come through it as
// a proxy (absolute URLs), which is how a run points the game's fixed server names at it.
// Run: dotnet run --project stubs/UploadServer -- --urls http://127.0.0.1:8765 [data folder]
using System.Runtime.Serialization.Formatters.Binary;

var data = args.Where((a, i) => !a.StartsWith("--") && (i == 0 || !args[i - 1].StartsWith("--"))).FirstOrDefault() ?? "server-data";
var buildings = Path.GetFullPath(Path.Combine(data, "buildings"));
Directory.CreateDirectory(buildings);

// The game uploads its grown list only after a non-empty download, so the list starts as an empty one.
var nameList = Path.Combine(buildings, "buildingNameList.bin");
if (!File.Exists(nameList))
    using (var stream = File.Create(nameList)) new BinaryFormatter().Serialize(stream, new List<string>());

var app = WebApplication.CreateBuilder(args).Build();

app.MapPost("/incoming/upload.php", async (HttpRequest request) =>
{
    var file = (await request.ReadFormAsync()).Files["theFile"];
    if (file == null) return Results.BadRequest("no file\n");
    var path = Path.Combine(buildings, Path.GetFileName(file.FileName));
    using (var stream = File.Create(path)) await file.CopyToAsync(stream);
    return Results.Text("The file " + Path.GetFileName(file.FileName) + " has been uploaded\n");
});

app.MapGet("/incoming/buildings/{name}", (string name) =>
{
    var path = Path.Combine(buildings, Path.GetFileName(name));
    return File.Exists(path) ? Results.File(path, "application/octet-stream") : Results.NotFound();
});

app.Run();
