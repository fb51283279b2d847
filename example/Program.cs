/*
 * Builds a small sample Root, writes it with DataBuilder to the file named by the first argument,
 * reads it back into a fresh Root and prints the file size and what was loaded. The same
 * DataBuilder instance does both the save and the load, and the file is closed after writing
 * before it is reopened for reading.
 */
using System;
using System.IO;
using Data;
using ProtoBuf.Meta;

if (args.Length == 0) {
    Console.Error.WriteLine("usage: dotnet run --project example -- <file>");
    return 1;
}
// Every level built here gets the same three tiles, one tile effect and one star position; only
// its key and move count differ.
LevelData Level(string key, int moves) => new LevelData {
    key = key, designMove = moves, tileType = new[] { 1, 2, 1 },
    tileEffectInfo = new[] { new TileEffectInfo { targetPoint = new[] { 0, 1 }, effectPoint = new[] { 2, 2 } } },
    starPosInfo = new[] { new StarPosInfo { targetPoint = new[] { 3, 4 } } },
};
var root = new Root {
    gameData = new GameData { key = "game" },
    packages = new[] { new PackageData { key = "pack1", display = "First", levels = new[] { Level("level1", 10), Level("level2", 12) } } },
    skins = new[] { new SkinData { key = "skin1", name = "Classic" } },
    starPackages = new[] { new PackageData { key = "star1", needStarCount = 5 } },
};
var model = new DataBuilder();
using (var file = File.Create(args[0])) model.Serialize(file, root);
Root loaded;
// Passing null as the existing object makes the load build a new Root instead of filling one in.
using (var file = File.OpenRead(args[0])) loaded = (Root)model.Deserialize(file, null, typeof(Root));
Console.WriteLine($"saved {new FileInfo(args[0]).Length} bytes to {args[0]}; loaded game '{loaded.gameData.key}'");
foreach (var package in loaded.packages)
    Console.WriteLine($"package '{package.key}': {package.levels.Length} levels ({string.Join(", ", Array.ConvertAll(package.levels, l => l.key))})");
Console.WriteLine($"{loaded.packages.Length} packages, {loaded.skins.Length} skins, {loaded.starPackages.Length} star packages");
return 0;
