// The Data types that DataBuilder saves and loads: plain fields only, serialized by hand there.
namespace Data {
    public class GameData {
        public string key;
    }
    /// <summary>
    /// Fields left at zero or null produce no output when saved, so they load back as their
    /// defaults.
    /// </summary>
    public class LevelData {
        public int designMove;
        public int[] tileType;
        public TileEffectInfo[] tileEffectInfo;
        public int cubeType;
        public int[] hint;
        public StarPosInfo[] starPosInfo;
        public string key;
    }
    /// <summary>
    /// Serves both Root.packages and Root.starPackages; the two lists are told apart only by field
    /// number, not by type.
    /// </summary>
    public class PackageData {
        public string display;
        public int needStarCount;
        public LevelData[] levels;
        public string key;
    }
    public class Root {
        public GameData gameData;
        public PackageData[] packages;
        public SkinData[] skins;
        public PackageData[] starPackages;
    }
    /// <summary>
    /// Only this exact type can be saved: a subclass such as the tests' QuestSkin makes saving
    /// throw.
    /// </summary>
    public class SkinData {
        public string name;
        public bool isQuest;
        public string key;
    }
    public class StarPosInfo {
        public int[] targetPoint;
    }
    public class TileEffectInfo {
        public int[] targetPoint;
        public int[] effectPoint;
    }
}
