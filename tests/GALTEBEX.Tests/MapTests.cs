// The tests read what the engine stand-in prints to the console.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test swaps the process-wide Console.Out and fills the engine's static lists and variables,
/// so the assembly-level setting runs the tests one at a time.
/// </summary>
public class MapTests
{
    /// <summary>
    /// Sends everything the action writes to Console.Out into a fresh StringWriter, and restores
    /// the previous writer in finally so that an exception from the action still leaves the console
    /// as it was. The exception then propagates, and no output is returned.
    /// </summary>
    private static string Capture(System.Action action)
    {
        System.IO.TextWriter console = System.Console.Out;
        System.IO.StringWriter output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return output.ToString();
    }

    // Starts the map as the example program does.
    private static string RunMap(int players, string mapSize, string playerLevel, params string[] objects)
    {
        // The map is created before any setting is made because the RandomMap constructor clears
        // the external objects, player locations and variables. Settings made before it would be
        // wiped.
        RMScript map = new RMScript();
        map.cNumberPlayers = players;
        // A null size or level leaves that variable unset, so the script falls back to its own
        // default.
        if (mapSize != null)
        {
            RandomMap.VariableSet("mapSize", mapSize);
        }
        if (playerLevel != null)
        {
            RandomMap.VariableSet("playerLevel", playerLevel);
        }
        foreach (string external in objects)
        {
            RandomMap.ExternalObjects.Add((external, "Quest_Area_A"));
        }
        return Capture(map.Main);
    }

    /// <summary>
    /// Multiline makes ^ match at the start of every line. Patterns anchored with ^ therefore count
    /// whole printed lines, not just the first line of the output.
    /// </summary>
    private static int Count(string output, string pattern)
    {
        return System.Text.RegularExpressions.Regex.Matches(output, pattern, System.Text.RegularExpressions.RegexOptions.Multiline).Count;
    }

    [Xunit.Theory]
    [Xunit.InlineData("Small", 219, 1)]
    [Xunit.InlineData("Large", 346, 4)]
    [Xunit.InlineData("Huge", 282, 2)]
    public void Main_SizesTheMapAndItsResourcesByMapSize(string mapSize, int meters, int multiplier)
    {
        string output = RunMap(2, mapSize, null);

        // StartsWith requires the size line to be the very first thing the script prints.
        Xunit.Assert.StartsWith($"Map size={meters}m x {meters}m", output);
        // The resource counts scale together. For "Large" with multiplier 4, the test expects 24
        // forests, 28 gold mines, 20 stone mines and 20 nuggets.
        Xunit.Assert.Equal(6 * multiplier, Count(output, @"^Area forest\d+: forest Greek Forest,"));
        Xunit.Assert.Contains($"Object GoldMine: MineGold x1; placed {7 * multiplier} times", output);
        Xunit.Assert.Contains($"Object StoneMine: MineStone x1; placed {5 * multiplier} times", output);
        Xunit.Assert.Contains($"Object nugget: Nugget x1; placed {5 * multiplier} times", output);
    }

    [Xunit.Fact]
    public void Main_LaysOutEveryPartOfTheQuestMap()
    {
        string output = RunMap(3, "Standard", null, "QuestTarget", "QuestGate");

        Xunit.Assert.Contains("Land: mix Greek Grass", output);
        // players=3 counts Gaia, so only player1 and player2 areas are expected, and no player3.
        Xunit.Assert.Equal(2, Count(output, @"^Area player[12]: land, size [^,]+, at \("));
        Xunit.Assert.DoesNotContain("Area player3", output);
        // The quest area's size and location are checked as exact printed text.
        Xunit.Assert.Contains("Area Quest_Area_A: land, size 0.0201-0.0201, at (0.75, 0.75)", output);
        Xunit.Assert.Contains("Object QuestTarget: QuestTarget x1; placed 1 times in Quest_Area_A", output);
        Xunit.Assert.Contains("Object QuestGate: QuestGate x1; placed 1 times in Quest_Area_A", output);
        // The lake's printed point is read back so that both fish placements are checked against
        // the same coordinates, whatever the lake's location turns out to be.
        string lake = System.Text.RegularExpressions.Regex.Match(output, @"^Area small lake: water Greek Lake, size [^,]+, at (\(.+\))$", System.Text.RegularExpressions.RegexOptions.Multiline).Groups[1].Value;
        Xunit.Assert.Contains($"Object shoreFish: Resource_Fish x1; placed 4 times at {lake}", output);
        Xunit.Assert.Contains($"Object fish: Resource_Fish x1; placed 2 times at {lake}", output);
        Xunit.Assert.Contains("Area big cliff: cliff Greek Cliff,", output);
        Xunit.Assert.Equal(15, Count(output, @"^Area hill\d+: land,"));
        Xunit.Assert.Equal(11, Count(output, @"^Area hunting area\d+: land,"));
        // Each of the 11 hunting areas gets exactly one herd of 6 to 8 deer placed inside it.
        Xunit.Assert.Equal(11, Count(output, @"^Object herd: Deer x[678]; placed 1 times in hunting area\d+$"));
        Xunit.Assert.Matches(@"Object predator: Wolf x[123]; placed 4 times", output);
        Xunit.Assert.Equal(5, Count(output, @"^Object dangerous: Boar x2; placed 1 times"));
        Xunit.Assert.Contains("Object BerryBush: BerryBush x4; placed 6 times", output);
        Xunit.Assert.Contains("Object straggler tree: Olive Tree x1, Grass Blades x2; placed 50 times", output);
    }

    [Xunit.Theory]
    [Xunit.InlineData(null, "150", "0.18", "0.15")]
    [Xunit.InlineData("33", "225", "0.27", "0.27")]
    [Xunit.InlineData("55", "700", "0.7", "0.7")]
    public void Main_ScalesNuggetGuardiansToThePlayerLevel(string playerLevel, string hitPoints, string melee, string ranged)
    {
        string output = RunMap(2, null, playerLevel);

        // Three Modify ProtoUnit effects target Gaia's Nugget protounit.
        Xunit.Assert.Equal(3, Count(output, @"^Trigger effect: Modify ProtoUnit\n  PlayerID=0\n  ProtoUnit=Nugget\n"));
        // The Delta values must appear in the order hit points, melee, ranged. The null row gives
        // the values expected when playerLevel is left unset.
        Xunit.Assert.Equal(new[] { hitPoints, melee, ranged }, System.Linq.Enumerable.Select(System.Text.RegularExpressions.Regex.Matches(output, @"Delta=(\S+)"), match => match.Groups[1].Value));
    }

    [Xunit.Fact]
    public void TriggerEffects_WriteTheEffectThenItsParametersInOrder()
    {
        RMScript map = new RMScript();

        // The trigger helpers are called directly, without Main, so only their own lines are
        // captured.
        string output = Capture(() =>
        {
            map.TriggerEffect_PlayerDestroyAllUnits(2);
            map.TriggerEffect_ArmyDeploy(1, 3, "Hoplite", "Quest_Area_A", 4, "true");
        });

        // The army parameter is printed as player then army joined by a comma, so (1, 3) gives
        // "1,3". Heading is not an argument of ArmyDeploy, yet the test expects it to be written
        // as 0.
        Xunit.Assert.Equal(
            "Trigger effect: Player Destroy All Units\n  Player=2\n"
            + "Trigger effect: Army Deploy\n  SrcArmy=1,3\n  ProtoName=Hoplite\n  Location=Quest_Area_A\n  Count=4\n  Heading=0\n  Clear=true\n",
            output);
    }
}
