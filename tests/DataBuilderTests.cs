/*
 * Tests DataBuilder by saving objects to bytes, loading them back and comparing the results as
 * JSON of their public fields. The cases cover a full round trip, leaving out defaults and null
 * array entries, fixed field numbers, packed and unknown wire data, merging into an existing
 * object, and rejecting subclasses. Each helper makes its own DataBuilder, so no state carries
 * between a save and a load.
 */
using System;
using System.IO;
using System.Text.Json;
using Data;
using ProtoBuf.Meta;
using Xunit;

public class DataBuilderTests {
    class QuestSkin : SkinData { }

    static byte[] Save(object value) {
        var stream = new MemoryStream();
        new DataBuilder().Serialize(stream, value);
        return stream.ToArray();
    }

    static T Load<T>(byte[] bytes, T existing = null) where T : class {
        return (T)new DataBuilder().Deserialize(new MemoryStream(bytes), existing, typeof(T));
    }

    /// <summary>
    /// IncludeFields is needed because the Data types have only public fields; without it every
    /// object would serialize as {} and every comparison would pass.
    /// </summary>
    static string Json(object value) {
        return JsonSerializer.Serialize(value, new JsonSerializerOptions { IncludeFields = true });
    }

    static LevelData Level(int n) {
        return new LevelData {
            designMove = n, tileType = new[] { n, 2 }, cubeType = 3, hint = new[] { 4, n }, key = "level" + n,
            tileEffectInfo = new[] {
                new TileEffectInfo { targetPoint = new[] { 1, n }, effectPoint = new[] { 5 } },
                new TileEffectInfo { targetPoint = new[] { 7 }, effectPoint = new[] { n, 8 } } },
            starPosInfo = new[] { new StarPosInfo { targetPoint = new[] { n } }, new StarPosInfo { targetPoint = new[] { 9, 9 } } },
        };
    }

    [Fact]
    public void SaveThenLoadKeepsEveryField() {
        var root = new Root {
            gameData = new GameData { key = "game" },
            packages = new[] {
                new PackageData { display = "one", needStarCount = 3, key = "p1", levels = new[] { Level(1), Level(2) } },
                new PackageData { display = "two", needStarCount = 6, key = "p2", levels = new[] { Level(3) } } },
            skins = new[] { new SkinData { name = "red", isQuest = true, key = "s1" }, new SkinData { name = "blue", key = "s2" } },
            starPackages = new[] {
                new PackageData { display = "star", needStarCount = 9, key = "sp1", levels = new[] { Level(4) } },
                new PackageData { key = "sp2" } },
        };
        Assert.Equal(Json(root), Json(Load<Root>(Save(root))));
        var level = Level(5);
        Assert.Equal(Json(level), Json(Load<LevelData>(Save(level))));
    }

    [Fact]
    public void NullElementsAndDefaultsAreNotWritten() {
        // Both values equal their defaults, so the output is zero bytes long.
        Assert.Empty(Save(new LevelData { designMove = 0, cubeType = 0 }));
        Assert.Empty(Save(new SkinData { isQuest = false }));
        var a = new TileEffectInfo { targetPoint = new[] { 1 } };
        var b = new TileEffectInfo { targetPoint = new[] { 2 } };
        // The null middle element is dropped on save, so three entries load back as two.
        var loaded = Load<LevelData>(Save(new LevelData { tileEffectInfo = new[] { a, null, b } }));
        Assert.Equal(Json(new[] { a, b }), Json(loaded.tileEffectInfo));
        Assert.Equal(0, loaded.designMove);
        Assert.Null(loaded.key);
        Assert.False(Load<SkinData>(Save(new SkinData { name = "x" })).isQuest);
    }

    [Fact]
    public void FieldNumbersAreFixed() {
        // field 20, length-delimited; then the level's designMove as field 1
        Assert.Equal(new byte[] { 0xA2, 0x01, 0x02, 0x08, 0x01 },
            Save(new PackageData { levels = new[] { new LevelData { designMove = 1 } } }));
        // Only starPackages is set, and it shares PackageData with packages, so the leading byte
        // shows which field number is used, and the load must not put the data into packages.
        var bytes = Save(new Root { starPackages = new[] { new PackageData { key = "s" } } });
        Assert.Equal(0x22, bytes[0]);
        var root = Load<Root>(bytes);
        Assert.Null(root.packages);
        Assert.Equal("s", Assert.Single(root.starPackages).key);
    }

    [Fact]
    public void LoadReadsPackedIntsAndSkipsUnknownFields() {
        var bytes = new byte[] {
            0x12, 0x03, 0x01, 0x02, 0x03, // tileType packed: 1, 2, 3
            0x38, 0x05,                   // unknown field 7, varint
            0x3A, 0x02, 0x08, 0x01,       // unknown field 7, length-delimited
            0x28, 0x04,                   // hint 4, unpacked
            0xA2, 0x06, 0x01, (byte)'k',  // key "k"
        };
        // The loader must accept tileType in packed form and hint as a single value, and skip
        // field 7 in either wire type.
        var level = Load<LevelData>(bytes);
        Assert.Equal(new[] { 1, 2, 3 }, level.tileType);
        Assert.Equal(new[] { 4 }, level.hint);
        Assert.Equal("k", level.key);
    }

    [Fact]
    public void LoadMergesIntoExistingObject() {
        var existing = Level(1);
        // Arrays are appended, not replaced: tileType {1,2} plus {2,2} gives {1,2,2,2}, and
        // starPosInfo[2] is the first loaded star, {2}. Plain ints such as designMove are
        // overwritten.
        var merged = Load(Save(Level(2)), existing);
        Assert.Same(existing, merged);
        Assert.Equal(new[] { 1, 2, 2, 2 }, merged.tileType);
        Assert.Equal(new[] { 4, 1, 4, 2 }, merged.hint);
        Assert.Equal(4, merged.tileEffectInfo.Length);
        Assert.Equal(new[] { 2 }, merged.starPosInfo[2].targetPoint);
        Assert.Equal(2, merged.designMove);

        var game = new GameData { key = "old" };
        // A nested object that already exists is updated in place, not replaced.
        var root = Load(Save(new Root { gameData = new GameData { key = "new" } }), new Root { gameData = game });
        Assert.Same(game, root.gameData);
        Assert.Equal("new", game.key);
    }

    [Fact]
    public void SavingASubclassThrows() {
        // A subclass is rejected both inside an array and when passed at top level.
        Assert.Throws<InvalidOperationException>(() => Save(new Root { skins = new SkinData[] { new QuestSkin() } }));
        Assert.Throws<InvalidOperationException>(() => Save(new QuestSkin()));
    }
}
