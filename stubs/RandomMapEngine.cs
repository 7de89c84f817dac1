// Stand-in for the game's random map engine, which loads a map script and calls its Main().
// It is not the engine: it keeps the settings the script gives it and prints one line for each thing
// the script makes (areas, object placements, trigger effects and their parameters).
// It draws no terrain and checks no constraint.

public enum ElevationType
{
    ELEVATION_NONE,
    ELEVATION_HILL
}

public class Class
{
    public static readonly Class All = new Class("all");

    public Class(string name)
    {
    }
}

public abstract class Constraint
{
    public void SetBufferDistance(float distance)
    {
    }
}

public class ClassDistanceConstraint : Constraint
{
    public ClassDistanceConstraint(string name, Class classToAvoid, float distance)
    {
    }
}

public class TypeDistanceConstraint : Constraint
{
    public TypeDistanceConstraint(string name, string typeToAvoid, float distance)
    {
    }
}

public class TerrainDistanceConstraint : Constraint
{
    public TerrainDistanceConstraint(string name, string terrainType, bool passable, float distance)
    {
    }
}

public class TerrainMaxDistanceConstraint : Constraint
{
    public TerrainMaxDistanceConstraint(string name, string terrainType, bool passable, float distance)
    {
    }
}

public class CliffEdgeDistanceConstraint : Constraint
{
    public CliffEdgeDistanceConstraint(string name, Area cliff, float distance)
    {
    }
}

public abstract class RandomMap
{
    // The quest's own objects, each a protounit and the name of the quest area it stands in.
    public static System.Collections.Generic.List<(string ProtoUnit, string AreaName)> ExternalObjects = new System.Collections.Generic.List<(string ProtoUnit, string AreaName)>();
    internal static System.Collections.Generic.Dictionary<int, (float X, float Z)> m_PlayerLocations = new System.Collections.Generic.Dictionary<int, (float X, float Z)>();
    private static System.Collections.Generic.Dictionary<string, object> m_Variables = new System.Collections.Generic.Dictionary<string, object>();
    private static System.Random m_Random = new System.Random();
    private static RandomMap m_Current;
    private static float m_MapWidth = 282.0f;
    private static float m_SectionFrom = 0.0f;
    private static float m_SectionTo = 1.0f;

    // The number of players, Gaia being player 0.
    public int cNumberPlayers = 2;

    // Each map that the game loads starts from fresh settings.
    protected RandomMap()
    {
        m_Current = this;
        ExternalObjects.Clear();
        m_PlayerLocations.Clear();
        m_Variables.Clear();
    }

    public abstract void Main();

    public static void SetStatusText(string text, float progress)
    {
    }

    public static T VariableGet<T>(string name, T defaultValue)
    {
        if (m_Variables.TryGetValue(name, out object value))
        {
            return (T)System.Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }
        return defaultValue;
    }

    public static void VariableSet(string name, object value)
    {
        m_Variables[name] = value;
    }

    public static void Info(string text)
    {
        System.Console.WriteLine(text);
    }

    public static void SetMapSize(float x, float z)
    {
        m_MapWidth = x;
    }

    public static void SetMapElevationParameters(ElevationType type, float frequency, int octaves, float persistence, float variation)
    {
    }

    public static void InitializeAsLandWithMix(string mix, float height, float variation)
    {
        System.Console.WriteLine("Land: mix " + mix);
    }

    public static void SetMapType(string mapType)
    {
    }

    public static void SetPlacementTeam(int team)
    {
    }

    public static void SetPlacementSection(float from, float to)
    {
        m_SectionFrom = from;
        m_SectionTo = to;
    }

    public static void PlacePlayersCircular(float xRadius, float zRadius, float variance)
    {
        int players = m_Current.cNumberPlayers - 1;
        for (int i = 1; i <= players; i++)
        {
            double angle = 2.0 * System.Math.PI * (m_SectionFrom + (m_SectionTo - m_SectionFrom) * (i - 0.5) / players);
            m_PlayerLocations[i] = ((float)(0.5 + xRadius * System.Math.Cos(angle)), (float)(0.5 + zRadius * System.Math.Sin(angle)));
        }
    }

    // A tile is 2 m a side.
    public static float AreaTilesToFraction(int tiles)
    {
        return tiles / (m_MapWidth * m_MapWidth / 4.0f);
    }

    public static float XFractionToMeters(float fraction)
    {
        return fraction * m_MapWidth;
    }

    public static int RandInt(int min, int max)
    {
        return m_Random.Next(min, max + 1);
    }

    public static float RandFloat(float min, float max)
    {
        return min + (max - min) * (float)m_Random.NextDouble();
    }

    public static void AddTriggerEffect(string name)
    {
        System.Console.WriteLine("Trigger effect: " + name);
    }

    public static void SetTriggerEffectParam(string name, string value, bool modify)
    {
        System.Console.WriteLine("  " + name + "=" + value);
    }

    public static void SetTriggerEffectParamInt(string name, int value, bool modify)
    {
        SetTriggerEffectParam(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture), modify);
    }

    public static void SetTriggerEffectParamFloat(string name, float value, bool modify)
    {
        SetTriggerEffectParam(name, value.ToString(System.Globalization.CultureInfo.InvariantCulture), modify);
    }

    public static void SetTriggerEffectParamArmy(string name, int playerID, int armyID, bool modify)
    {
        SetTriggerEffectParam(name, playerID + "," + armyID, modify);
    }

    public static void SetTriggerEffectParamUnit(string name, int unitID, bool modify)
    {
        SetTriggerEffectParamInt(name, unitID, modify);
    }

    internal static string Point(float x, float z)
    {
        return "(" + Number(x) + ", " + Number(z) + ")";
    }

    internal static string Number(float value)
    {
        return value.ToString("0.####", System.Globalization.CultureInfo.InvariantCulture);
    }
}

public class Area
{
    private string m_Name;
    private string m_Kind = "land";
    private string m_Size = "";
    private string m_Location = "";

    public Area(string name)
    {
        m_Name = name;
    }

    public void SetQuest(bool quest)
    {
    }

    public void SetSize(float minFraction, float maxFraction)
    {
        m_Size = RandomMap.Number(minFraction) + "-" + RandomMap.Number(maxFraction);
    }

    public void SetLocation(float x, float z)
    {
        m_Location = ", at " + RandomMap.Point(x, z);
    }

    public void SetLocationPlayer(int playerID)
    {
        SetLocation(RandomMap.m_PlayerLocations[playerID].X, RandomMap.m_PlayerLocations[playerID].Z);
    }

    public void SetWaterType(string waterType)
    {
        m_Kind = "water " + waterType;
    }

    public void SetCliffType(string cliffType)
    {
        m_Kind = "cliff " + cliffType;
    }

    public void SetForestType(string forestType)
    {
        m_Kind = "forest " + forestType;
    }

    public bool Build()
    {
        System.Console.WriteLine("Area " + m_Name + ": " + m_Kind + ", size " + m_Size + m_Location);
        return true;
    }

    public void AddToClass(Class areaClass)
    {
    }

    public void AddConstraint(Constraint constraint)
    {
    }

    public void SetWarnFailure(bool warn)
    {
    }

    public void SetCoherence(float coherence)
    {
    }

    public void SetBaseHeight(float height)
    {
    }

    public void SetMinBlobs(int blobs)
    {
    }

    public void SetMaxBlobs(int blobs)
    {
    }

    public void SetMinBlobDistance(float distance)
    {
    }

    public void SetMaxBlobDistance(float distance)
    {
    }

    public void SetSmoothDistance(int distance)
    {
    }

    public void SetCliffEdge(int edges, float edgeSize, float variance, float sharpness, int edgeType)
    {
    }

    public void SetCliffHeight(float height, float topVariance, float rampVariance, bool relative)
    {
    }

    public void SetMix(string mix)
    {
    }

    public void SetElevationType(ElevationType type)
    {
    }

    public void SetElevationEdgeFalloffDist(float distance)
    {
    }

    public void SetElevationRelative(bool relative)
    {
    }

    public void SetHeightBlend(int blend)
    {
    }

    public void SetForestDensity(float density)
    {
    }

    public void SetForestClumpiness(float clumpiness)
    {
    }

    public void SetForestUnderbrush(float underbrush)
    {
    }
}

public class ObjectDef
{
    private string m_Name;
    private System.Collections.Generic.List<string> m_Items = new System.Collections.Generic.List<string>();

    public ObjectDef(string name)
    {
        m_Name = name;
    }

    public void AddItem(string unitType, int count, float clusterDistance)
    {
        m_Items.Add(unitType + " x" + count);
    }

    public void AddToClass(Class objectClass)
    {
    }

    public void AddConstraint(Constraint constraint)
    {
    }

    public void SetWarnFailure(bool warn)
    {
    }

    public void SetMinDistance(float distance)
    {
    }

    public void SetMaxDistance(float distance)
    {
    }

    public void PlaceAtLoc(int playerID, float x, float z, int times)
    {
        Print(times, "at " + RandomMap.Point(x, z));
    }

    public void PlaceInArea(int playerID, string areaName, int times)
    {
        Print(times, "in " + areaName);
    }

    private void Print(int times, string where)
    {
        System.Console.WriteLine("Object " + m_Name + ": " + string.Join(", ", m_Items) + "; placed " + times + " times " + where);
    }
}
