/*
 * Generates a random map. It reads the map size from the "mapSize" variable and lays down the
 * terrain and the players. It then builds a quest area, a lake, a central cliff, hills and
 * forests, and scatters mines, game, fish, berries, stray trees and finally nuggets. Main runs
 * these steps in a fixed order because later areas and objects carry constraints against classes
 * and areas built earlier; for example, the cliff-edge constraint is made from the finished cliff.
 * The TriggerEffect_ helpers each append one named trigger effect through RandomMap and fill its
 * parameters by name.
 */
using System;

public partial class RMScript : RandomMap
{
    public System.Collections.Generic.Dictionary<string, RMScript.TerrainData> terrainList = new System.Collections.Generic.Dictionary<string, RMScript.TerrainData>();
    public System.Collections.Generic.Dictionary<RMScript.TerrainPickerRegionType, RMScript.AnimalCollective> animalList = new System.Collections.Generic.Dictionary<RMScript.TerrainPickerRegionType, RMScript.AnimalCollective>();
    private Class playerGroupingClass = new Class("player Grouping");
    private string m_PopupTextResourceBonus = "{61954}";
    private int m_CurrentCTTriggerIndex = 1001;
    private int m_CurrentCHTriggerIndex = 1001;
    private int m_TechStatusActive = 2;
    private int m_TechStatusObtainable = 1;
    /// <summary>
    /// Eight tech IDs; each of the three tables below also has eight rows of three columns.
    /// </summary>
    private int[] m_TechData_Start = new int[] { 74, 113, 780, 833, 1916, 1420, 1576, 2364 };
    private int[,] m_TechData_Age = new int[,]
    {
        {0, 1, 2}, {110, 111, 112}, {773, 774, 775}, {830, 831, 832}, {1917, 1918, 1919}, {1483, 1418, 1419}, {1573, 1574, 1575}, {2365, 2366, 2367}
    };
    private int[,] m_TechData_ChampionAge = new int[,]
    {
        {0, 1498, 1179}, {110, 111, 112}, {1777, 1499, 1181}, {1757, 1500, 1180}, {1917, 1992, 1993}, {1483, 1501, 1505}, {1744, 1646, 1648}, {2365, 2467, 2468}
    };
    /// <summary>
    /// -1 fills every slot of the rows that carry no value here.
    /// </summary>
    private int[,] m_TechData_DummyAge = new int[,]
    {
        {-1, -1, -1}, {442, 443, 444}, {-1, -1, -1}, {-1, -1, -1}, {-1, -1, -1}, {1484, -1, -1}, {-1, -1, -1}, {-1, -1, -1}
    };
    private int _gtCurrentTrackingIndex = 1001;
    /// <summary>
    /// With 5 levels per tier and a maximum level of 40, the levels span 40 / 5 = 8 tiers.
    /// </summary>
    private readonly int _gtLevelsPerTier = 5;
    private readonly int _gtMaxPlayerLevel = 40;
    /// <summary>
    /// The three nugget stat arrays hold five entries each, and none of them falls from one entry
    /// to the next.
    /// </summary>
    private readonly float[] _gtNuggetHp = new float[] { 150, 180, 225, 450, 700 };
    private readonly float[] _gtNuggetMeleeDps = new float[] { 0.18f, 0.18f, 0.27f, 0.55f, 0.7f };
    private readonly float[] _gtNuggetRangedDps = new float[] { 0.15f, 0.15f, 0.27f, 0.55f, 0.7f };
    private readonly string _gtPlayerTier = "GT_PlayerTier";
    private readonly int _gtStartingPlayerLevel = 20;
    private string m_DefaultTerrain = "Greek Inland";
    private string m_MapSize = "Standard";
    private string m_MapType = "grass";
    private int m_PlayerTiles = 20000;
    private int m_PlayerTilesS = 12000;
    private int m_PlayerTilesL = 30000;
    private int m_MapSizeMultiplier = 2;
    private int m_MapSizeMultiplierS = 1;
    private int m_MapSizeMultiplierL = 4;

    /// <summary>
    /// Shorthand that forwards to the five-argument overload with Relativity set to "Absolute".
    /// </summary>
    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, RMScript.ModifyProtoUnitFields field, float delta)
    {
        TriggerEffect_ModifyProtounit(playerID, strUnit, field, delta, "Absolute");
    }

    /// <summary>
    /// Appends a Modify ProtoUnit effect. The field is sent as the enum's integer value, so
    /// reordering ModifyProtoUnitFields would change which field the effect edits.
    /// </summary>
    public void TriggerEffect_ModifyProtounit(int playerID, string strUnit, RMScript.ModifyProtoUnitFields field, float delta, string strRelativity)
    {
        // Every helper in this group follows the same pattern: AddTriggerEffect names the effect,
        // and the Set calls after it fill that effect's parameters by their string keys.
        RandomMap.AddTriggerEffect("Modify ProtoUnit");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
        RandomMap.SetTriggerEffectParamInt("Field", (int)field, false);
        RandomMap.SetTriggerEffectParamFloat("Delta", delta, false);
        RandomMap.SetTriggerEffectParam("Relativity", strRelativity, false);
    }

    public void TriggerEffect_UnforbidAndEnableUnit(int playerID, string strUnit)
    {
        RandomMap.AddTriggerEffect("Unforbid and Enable Unit");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
    }

    public void TriggerEffect_SetPlayerDefeated(int playerID)
    {
        RandomMap.AddTriggerEffect("Set Player Defeated");
        RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
    }

    public void TriggerEffect_PlayerDestroyAllUnits(int playerID)
    {
        RandomMap.AddTriggerEffect("Player Destroy All Units");
        RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
    }

    public void TriggerEffect_PlayerDestroyAllBuildings(int playerID)
    {
        RandomMap.AddTriggerEffect("Player Destroy All Buildings");
        RandomMap.SetTriggerEffectParamInt("Player", playerID, false);
    }

    /// <summary>
    /// Position and Flash are passed as text, so callers supply the position and the boolean
    /// already in string form.
    /// </summary>
    public void TriggerEffect_FlareMinimap(int playerID, float duration, string strPos, string strFlashBool)
    {
        RandomMap.AddTriggerEffect("Flare Minimap");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParamFloat("Duration", duration, false);
        RandomMap.SetTriggerEffectParam("Position", strPos, false);
        RandomMap.SetTriggerEffectParam("Flash", strFlashBool, false);
    }

    /// <summary>
    /// Colour is given as three separate float channels.
    /// </summary>
    public void TriggerEffect_FlashUI(string strName, int flashLimit, float colorR, float colorG, float colorB)
    {
        RandomMap.AddTriggerEffect("Flash UI");
        RandomMap.SetTriggerEffectParam("Name", strName, false);
        RandomMap.SetTriggerEffectParamInt("FlashLimit", flashLimit, false);
        RandomMap.SetTriggerEffectParamFloat("ColorR", colorR, false);
        RandomMap.SetTriggerEffectParamFloat("ColorG", colorG, false);
        RandomMap.SetTriggerEffectParamFloat("ColorB", colorB, false);
    }

    /// <summary>
    /// Start and Stop are integer times; Event holds the ID of the event tied to the timer.
    /// </summary>
    public void TriggerEffect_CounterAddTimer(string strName, int startTime, int endTime, string strMsg, int eventID)
    {
        RandomMap.AddTriggerEffect("Counter:Add Timer");
        RandomMap.SetTriggerEffectParam("Name", strName, false);
        RandomMap.SetTriggerEffectParamInt("Start", startTime, false);
        RandomMap.SetTriggerEffectParamInt("Stop", endTime, false);
        RandomMap.SetTriggerEffectParam("Msg", strMsg, false);
        RandomMap.SetTriggerEffectParamInt("Event", eventID, false);
    }

    public void TriggerEffect_SetLighting(string setName, float fadeTime)
    {
        RandomMap.AddTriggerEffect("Set Lighting");
        RandomMap.SetTriggerEffectParam("SetName", setName, false);
        RandomMap.SetTriggerEffectParamFloat("FadeTime", fadeTime, false);
    }

    /// <summary>
    /// Army effects name their army by owning player and army ID, passed together through
    /// SetTriggerEffectParamArmy.
    /// </summary>
    public void TriggerEffect_ArmyBuildBuilding(int armyPlayerID, int armyID, string strUnit, string strPos)
    {
        RandomMap.AddTriggerEffect("Army Build Building");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("ProtoUnit", strUnit, false);
        RandomMap.SetTriggerEffectParam("DstPoint", strPos, false);
    }

    public void TriggerEffect_ArmyFlash(int armyPlayerID, int armyID, float duration)
    {
        RandomMap.AddTriggerEffect("Army Flash");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParamFloat("Duration", duration, false);
    }

    public void TriggerEffect_ArmyConvert(int armyPlayerID, int armyID, int playerIDConvert)
    {
        RandomMap.AddTriggerEffect("Army Convert");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerIDConvert, false);
    }

    /// <summary>
    /// AttackMove is passed as a boolean in string form.
    /// </summary>
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove)
    {
        RandomMap.AddTriggerEffect("Army Move");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("DstPoint", strDestPos, false);
        RandomMap.SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
    }

    /// <summary>
    /// Same as the four-argument overload, with an extra EventID parameter on the same effect.
    /// </summary>
    public void TriggerEffect_ArmyMove(int armyPlayerID, int armyID, string strDestPos, string strBoolAttackMove, int eventID)
    {
        RandomMap.AddTriggerEffect("Army Move");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("DstPoint", strDestPos, false);
        RandomMap.SetTriggerEffectParam("AttackMove", strBoolAttackMove, false);
        RandomMap.SetTriggerEffectParamInt("EventID", eventID, false);
    }

    /// <summary>
    /// Forwards to the full overload with heading 0.
    /// </summary>
    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, string strBoolClear)
    {
        TriggerEffect_ArmyDeploy(armyPlayerID, armyID, strUnit, strPos, count, 0, strBoolClear);
    }

    /// <summary>
    /// Clear is passed as a boolean in string form, after Count and Heading.
    /// </summary>
    public void TriggerEffect_ArmyDeploy(int armyPlayerID, int armyID, string strUnit, string strPos, int count, int heading, string strBoolClear)
    {
        RandomMap.AddTriggerEffect("Army Deploy");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
        RandomMap.SetTriggerEffectParam("Location", strPos, false);
        RandomMap.SetTriggerEffectParamInt("Count", count, false);
        RandomMap.SetTriggerEffectParamInt("Heading", heading, false);
        RandomMap.SetTriggerEffectParam("Clear", strBoolClear, false);
    }

    public void TriggerEffect_ArmySetStance(int armyPlayerID, int armyID, string stanceStr)
    {
        RandomMap.AddTriggerEffect("Army Set Stance");
        RandomMap.SetTriggerEffectParamArmy("SrcArmy", armyPlayerID, armyID, false);
        RandomMap.SetTriggerEffectParam("Stance", stanceStr, false);
    }

    /// <summary>
    /// Status is text that sits between the two player IDs; the one-way variant below takes the
    /// same arguments.
    /// </summary>
    public void TriggerEffect_Diplomacy(int player1ID, string strStatus, int player2ID)
    {
        RandomMap.AddTriggerEffect("Diplomacy");
        RandomMap.SetTriggerEffectParamInt("Player1", player1ID, false);
        RandomMap.SetTriggerEffectParam("Status", strStatus, false);
        RandomMap.SetTriggerEffectParamInt("Player2", player2ID, false);
    }

    public void TriggerEffect_DiplomacyOneWay(int player1ID, string strStatus, int player2ID)
    {
        RandomMap.AddTriggerEffect("Diplomacy One Way");
        RandomMap.SetTriggerEffectParamInt("Player1", player1ID, false);
        RandomMap.SetTriggerEffectParam("Status", strStatus, false);
        RandomMap.SetTriggerEffectParamInt("Player2", player2ID, false);
    }

    public void TriggerEffect_GrantResources(int playerID, string strResource, int amount)
    {
        RandomMap.AddTriggerEffect("Grant Resources");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ResName", strResource, false);
        RandomMap.SetTriggerEffectParamInt("Amount", amount, false);
    }

    /// <summary>
    /// The revealer is created under a name, and TriggerEffect_RevealerSetActiveState later finds
    /// it by that same name.
    /// </summary>
    public void TriggerEffect_RevealerCreate(int playerID, string strRevealerName, string strPos, float distLOS, string strBoolBlackmapOnly)
    {
        RandomMap.AddTriggerEffect("Revealer : Create");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("RevealerName", strRevealerName, false);
        RandomMap.SetTriggerEffectParam("RevealerLoc", strPos, false);
        RandomMap.SetTriggerEffectParamFloat("RevealerLOS", distLOS, false);
        RandomMap.SetTriggerEffectParam("BlackmapOnly", strBoolBlackmapOnly, false);
    }

    public void TriggerEffect_RevealerSetActiveState(string strRevealerName, string strBool)
    {
        RandomMap.AddTriggerEffect("Revealer : Set Active State");
        RandomMap.SetTriggerEffectParam("RevealerName", strRevealerName, false);
        RandomMap.SetTriggerEffectParam("ActiveState", strBool, false);
    }

    public void TriggerEffect_AIFunc(int playerID, string strFuncName, int parameter)
    {
        RandomMap.AddTriggerEffect("AI Func");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("FnName", strFuncName, false);
        RandomMap.SetTriggerEffectParamInt("Parameter", parameter, false);
    }

    /// <summary>
    /// Multi-create adds Count and Heading on top of the single Unit Create parameters.
    /// </summary>
    public void TriggerEffect_UnitCreateMulti(int playerID, string strUnit, string strPos, int count, int heading)
    {
        RandomMap.AddTriggerEffect("Unit Create Multi");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
        RandomMap.SetTriggerEffectParam("Location", strPos, false);
        RandomMap.SetTriggerEffectParamInt("Count", count, false);
        RandomMap.SetTriggerEffectParamInt("Heading", heading, false);
    }

    public void TriggerEffect_UnitCreate(int playerID, string strUnit, string strPos)
    {
        RandomMap.AddTriggerEffect("Unit Create");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParam("ProtoName", strUnit, false);
        RandomMap.SetTriggerEffectParam("Location", strPos, false);
    }

    /// <summary>
    /// The tech ID and the status are both sent as plain integers.
    /// </summary>
    public void TriggerEffect_SetTechStatus(int playerID, int techID, int statusToSet)
    {
        RandomMap.AddTriggerEffect("Set Tech Status");
        RandomMap.SetTriggerEffectParamInt("PlayerID", playerID, false);
        RandomMap.SetTriggerEffectParamInt("TechID", techID, false);
        RandomMap.SetTriggerEffectParamInt("Status", statusToSet, false);
    }

    /// <summary>
    /// The triggerID argument is written into the EventID parameter.
    /// </summary>
    public void TriggerEffect_FireEvent(int triggerID)
    {
        RandomMap.AddTriggerEffect("Fire Event");
        RandomMap.SetTriggerEffectParamInt("EventID", triggerID, false);
    }

    public void TriggerEffect_RenderFogBlackMap(string boolShowFog, string boolShowBlackMap)
    {
        RandomMap.AddTriggerEffect("Render Fog/Black Map");
        RandomMap.SetTriggerEffectParam("Fog", boolShowFog, false);
        RandomMap.SetTriggerEffectParam("Black", boolShowBlackMap, false);
    }

    public void TriggerEffect_PlaySoundSet(string strSetName)
    {
        RandomMap.AddTriggerEffect("Play SoundSet");
        RandomMap.SetTriggerEffectParam("SetName", strSetName, false);
    }

    /// <summary>
    /// The source is a unit ID, set with SetTriggerEffectParamUnit rather than as an integer
    /// parameter.
    /// </summary>
    public void TriggerEffect_AttachEffect(int unitID, string filename)
    {
        RandomMap.AddTriggerEffect("Attach Effect");
        RandomMap.SetTriggerEffectParamUnit("SrcObject", unitID, false);
        RandomMap.SetTriggerEffectParam("Filename", filename, false);
    }

    public override void Main()
    {
        // UtilsGT_PreInit runs before anything else; UtilsGT_Init is held back until the quest
        // area and its external objects exist.
        UtilsGT_PreInit();
        // The status calls report progress as a fraction, rising from 0.01 here to 1 at the end of
        // Main.
        RandomMap.SetStatusText("", 0.01f);
        // The current value, "Standard", is passed as the fallback for the map-size variable.
        m_MapSize = RandomMap.VariableGet("mapSize", m_MapSize);
        // The match ignores case. Any value other than Small or Large keeps the Standard tile
        // count of 20000 and a multiplier of 2.
        if (string.Compare(m_MapSize, "Small", true) == 0)
        {
            m_PlayerTiles = m_PlayerTilesS;
            m_MapSizeMultiplier = m_MapSizeMultiplierS;
        }
        else if (string.Compare(m_MapSize, "Large", true) == 0)
        {
            m_PlayerTiles = m_PlayerTilesL;
            m_MapSizeMultiplier = m_MapSizeMultiplierL;
        }
        // The side length is twice the square root of the tile count, truncated. Standard: 2 ×
        // 141.42 gives 282 m; Small (12000 tiles) gives 219 m; Large (30000 tiles) gives 346 m.
        int mapSizeMeters = (int)(2.0 * System.Math.Sqrt(m_PlayerTiles));
        RandomMap.Info($"Map size={mapSizeMeters}m x {mapSizeMeters}m");
        RandomMap.SetMapSize(mapSizeMeters, mapSizeMeters);
        // The default terrain set is loaded before the land is initialised with baseMix.
        GetTerrain(m_DefaultTerrain);
        RandomMap.SetMapElevationParameters(ElevationType.ELEVATION_HILL, 0.02f, 7, 0.5f, 8.0f);
        RandomMap.InitializeAsLandWithMix(baseMix, 5.0f, 0.0f);
        RandomMap.SetMapType(m_MapType);
        RandomMap.SetStatusText("", 0.1f);
        // These classes tag the areas and objects built below, so that later constraints can keep
        // their distance from them.
        Class player = new Class("player");
        Class classCliff = new Class("classCliff");
        Class forest = new Class("forest");
        Class questTargets = new Class("questTargets");
        Class hill = new Class("hill");
        // avoidAll keeps 2 m from every classed item, and most areas and objects below add it.
        Constraint avoidAll = new ClassDistanceConstraint("avoid all", Class.All, 2.0f);
        Constraint avoidForest = new ClassDistanceConstraint("avoid forest", forest, 5.0f);
        _ = new ClassDistanceConstraint("keep away from the player", player, 5.0f);
        Constraint awayFromPlayerFar = new ClassDistanceConstraint("keep away from the player far", player, 60.0f);
        _ = new ClassDistanceConstraint("keep away from the player medium", player, 25.0f);
        // Both constraints measure against the "Land" terrain and differ only in the flag and the
        // distance. The fish use landConstraint; the cliffs, forests, hunt, berries and trees use
        // avoidWater.
        Constraint landConstraint = new TerrainDistanceConstraint("land constraint", "Land", true, 3.0f);
        Constraint avoidWater = new TerrainDistanceConstraint("avoid water", "Land", false, 10.0f);
        Constraint forestConstraint = new TypeDistanceConstraint("forest", "resource", 4.0f);
        Constraint hillVsHillConstraint = new ClassDistanceConstraint("hill v hill", hill, 35.0f);
        Constraint forestNearForestTC = new ClassDistanceConstraint("forest vs forest", forest, 30.0f);
        // This buffer comes on top of the 30 m minimum gap between forests.
        forestNearForestTC.SetBufferDistance(30.0f);
        Constraint goldVsGold = new TypeDistanceConstraint("gold vs gold", "MineGold", 75.0f);
        Constraint stoneVsStone = new TypeDistanceConstraint("stone vs stone", "MineStone", 75.0f);
        // Hunt spacing uses huntableType, the same type that each hunting area spawns.
        Constraint deerVsDeerTC = new TypeDistanceConstraint("deer vs deer", huntableType, 40.0f);
        Constraint deerAvoidGold = new TypeDistanceConstraint("deer vs gold", "gold", 5.0f);
        // Deer keep 5 to 6 m from gold, stone and trees, each with a 10 m buffer.
        deerAvoidGold.SetBufferDistance(10.0f);
        Constraint deerAvoidStone = new TypeDistanceConstraint("deer vs stone", "stone", 5.0f);
        deerAvoidStone.SetBufferDistance(10.0f);
        Constraint deerAvoidTree = new TypeDistanceConstraint("deer vs tree", "tree", 6.0f);
        deerAvoidTree.SetBufferDistance(10.0f);
        Constraint predatorVsPredatorTC = new TypeDistanceConstraint("predator vs predator", predatorType, 80.0f);
        Constraint predatorAvoidForestTC = new ClassDistanceConstraint("predator vs forest", forest, 10.0f);
        Constraint dangerousVsDangerousTC = new TypeDistanceConstraint("dangerous vs dangerous", dangerousType, 60.0f);
        Constraint dangerousAvoidForestTC = new ClassDistanceConstraint("dangerous vs forest", forest, 10.0f);
        Constraint fishConstraint = new TypeDistanceConstraint("fish vs fish", "Resource_Fish", 15.0f);
        // This is a maximum-distance constraint: the fish that use it must stay within 6 m of
        // Land, which keeps them near the shore.
        Constraint fishLand = new TerrainMaxDistanceConstraint("fish Near Shore", "Land", true, 6.0f);
        Constraint berryConstraint = new TypeDistanceConstraint("berry vs berry", "BerryBush", 40.0f);
        _ = new TypeDistanceConstraint("bird vs bird", birdType, 80.0f);
        Constraint avoidQuestTargets = new ClassDistanceConstraint("quest target constraint", questTargets, 5.0f);
        Constraint avoidQuestTargetsFar = new ClassDistanceConstraint("quest target constraint far", questTargets, 30.0f);
        RandomMap.SetStatusText("", 0.3f);
        // The placement team and section are set before PlacePlayersCircular, which then uses a
        // radius fraction of 0.38 on both axes.
        RandomMap.SetPlacementTeam(0);
        RandomMap.SetPlacementSection(0.58f, 0.67f);
        RandomMap.PlacePlayersCircular(0.38f, 0.38f, 0.0f);
        // Player areas are built early, so the player class already holds them when
        // awayFromPlayerFar is checked later.
        CreatePlayerAreas(player, 100, false);
        RandomMap.SetStatusText("", 0.4f);
        // The quest area is 400 tiles at (0.75, 0.75) with coherence 1. Cliffs, hills, forests and
        // most objects keep clear of quest targets.
        Area areaQuestA = new Area("Quest_Area_A");
        areaQuestA.SetQuest(true);
        areaQuestA.SetSize(RandomMap.AreaTilesToFraction(400), RandomMap.AreaTilesToFraction(400));
        areaQuestA.SetLocation(0.75f, 0.75f);
        areaQuestA.SetCoherence(1f);
        areaQuestA.Build();
        // Puts the external objects into the questTargets class; every avoidQuestTargets check
        // below depends on this having run first.
        PlaceExternalObjects(questTargets, 0.0f);
        UtilsGT_Init();
        RandomMap.SetStatusText("", 0.5f);
        Area areaLakes = new Area("small lake");
        // Lake size scales with the multiplier: 1000, 2000 or 4000 tiles for Small, Standard and
        // Large.
        areaLakes.SetSize(RandomMap.AreaTilesToFraction(1000 * m_MapSizeMultiplier), RandomMap.AreaTilesToFraction(1000 * m_MapSizeMultiplier));
        areaLakes.SetWaterType(waterType);
        areaLakes.SetBaseHeight(4.0f);
        areaLakes.AddConstraint(avoidAll);
        areaLakes.SetMinBlobs(3);
        areaLakes.SetMaxBlobs(5);
        areaLakes.SetMinBlobDistance(20.0f);
        areaLakes.SetMaxBlobDistance(30.0f);
        // A value of 1 puts the lake at (0.75, 0.25) and any other value puts it at (0.25, 0.75);
        // both are off the quest area's corner. lakeCorner is read again later so the fish go to
        // the same lake.
        int lakeCorner = RandomMap.RandInt(1, 2);
        if (lakeCorner == 1)
        {
            areaLakes.SetLocation(0.75f, 0.25f);
        }
        else
        {
            areaLakes.SetLocation(0.25f, 0.75f);
        }
        areaLakes.SetCoherence(0.5f);
        areaLakes.SetSmoothDistance(25);
        // Failure warnings are off, and the result of Build is not checked.
        areaLakes.SetWarnFailure(false);
        areaLakes.Build();
        // One central cliff of 1200 tiles, kept clear of water and quest targets. It must be built
        // before cliffAv, which measures from its edge.
        Area bigCliffs = new Area("big cliff");
        bigCliffs.SetSize(RandomMap.AreaTilesToFraction(1200), RandomMap.AreaTilesToFraction(1200));
        bigCliffs.SetWarnFailure(false);
        bigCliffs.SetCliffType(cliffType);
        bigCliffs.AddToClass(classCliff);
        bigCliffs.SetCliffEdge(2, 0.4f, 0.0f, 1.0f, 0);
        bigCliffs.SetCliffHeight(6.0f, 1.0f, 1.0f, false);
        bigCliffs.SetMix(baseMix);
        bigCliffs.SetMinBlobs(3);
        bigCliffs.SetMaxBlobs(5);
        bigCliffs.SetMinBlobDistance(15.0f);
        bigCliffs.SetMaxBlobDistance(25.0f);
        bigCliffs.SetCoherence(0.7f);
        bigCliffs.SetSmoothDistance(10);
        bigCliffs.AddConstraint(avoidAll);
        bigCliffs.AddConstraint(avoidWater);
        bigCliffs.AddConstraint(avoidQuestTargets);
        bigCliffs.SetLocation(0.5f, 0.5f);
        bigCliffs.Build();
        // cliffAv keeps 15 m from the cliff edge plus a 20 m buffer; the hills use it.
        Constraint cliffAv = new CliffEdgeDistanceConstraint("cliff edge constraint", bigCliffs, 15.0f);
        _ = new CliffEdgeDistanceConstraint("short cliff edge constraint", bigCliffs, 3.0f);
        cliffAv.SetBufferDistance(20.0f);
        // Fifteen hill attempts. hillVsHillConstraint keeps them 35 m apart, and a hill that fails
        // to build raises no warning.
        for (int i = 0; i < 15; i++)
        {
            Area hills = new Area("hill" + i);
            int size = RandomMap.RandInt(200, 500);
            float areaSize = RandomMap.AreaTilesToFraction(size);
            hills.SetSize(areaSize, areaSize);
            hills.SetCoherence(RandomMap.RandFloat(0.7f, 0.9f));
            hills.SetSmoothDistance(RandomMap.RandInt(5, 10));
            hills.SetMinBlobs(2);
            hills.SetMaxBlobs(4);
            hills.SetMinBlobDistance(5.0f);
            hills.SetMaxBlobDistance(20.0f);
            // The height cap grows linearly with size: 200 tiles gives 2, 350 gives 3 and 500
            // gives 4. The random height is then drawn between 2 and that cap.
            float maxHeight = 2.0f + 2.0f * (size - 200) / 300.0f;
            float randHeight = RandomMap.RandFloat(2.0f, maxHeight);
            hills.SetBaseHeight(randHeight);
            hills.SetElevationType(ElevationType.ELEVATION_NONE);
            hills.SetElevationEdgeFalloffDist(6.0f);
            hills.SetElevationRelative(true);
            hills.SetHeightBlend(2);
            hills.SetWarnFailure(false);
            hills.AddConstraint(hillVsHillConstraint);
            hills.AddConstraint(cliffAv);
            hills.AddConstraint(avoidQuestTargets);
            hills.AddToClass(hill);
            hills.Build();
        }
        RandomMap.SetStatusText("", 0.6f);
        // Six forests per multiplier: 6, 12 or 24 attempts.
        int numForests = 6 * m_MapSizeMultiplier;
        for (int i = 0; i < numForests; i++)
        {
            Area nForest = new Area("forest" + i);
            nForest.SetWarnFailure(false);
            nForest.SetSize(RandomMap.AreaTilesToFraction(150), RandomMap.AreaTilesToFraction(600));
            nForest.SetForestType(forestType);
            nForest.SetForestDensity(1.0f);
            nForest.SetForestClumpiness(0.0f);
            nForest.SetForestUnderbrush(0.0f);
            nForest.SetMinBlobs(2);
            nForest.SetMaxBlobs(4);
            nForest.SetMinBlobDistance(5.0f);
            nForest.SetMaxBlobDistance(20.0f);
            nForest.SetCoherence(0.5f);
            nForest.SetSmoothDistance(10);
            nForest.AddToClass(forest);
            nForest.AddConstraint(avoidAll);
            nForest.AddConstraint(forestNearForestTC);
            nForest.AddConstraint(avoidWater);
            nForest.AddConstraint(forestConstraint);
            nForest.AddConstraint(avoidQuestTargets);
            // m_FailCount rises on each failed build and is reset by any success. A failed forest
            // is skipped until the count reaches 5, and then the loop stops. For example, if
            // builds fail at i = 3 to 7, the counts run 1 to 4 with continue and then reach 5,
            // which breaks the loop.
            if (nForest.Build() == false)
            {
                m_FailCount++;
                if (m_FailCount < 5)
                {
                    continue;
                }
                break;
            }
            m_FailCount = 0;
        }
        RandomMap.SetStatusText("", 0.7f);
        // Gold mines number 7 per multiplier (14 on Standard). They are placed for player 0 around
        // the map centre, out to half the map width, at least 75 m apart.
        int numGoldMines = 7 * m_MapSizeMultiplier;
        ObjectDef goldMines = new ObjectDef("GoldMine");
        goldMines.AddItem("MineGold", 1, 0.0f);
        goldMines.SetMinDistance(0.0f);
        goldMines.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        goldMines.AddConstraint(avoidAll);
        goldMines.AddConstraint(goldVsGold);
        goldMines.AddConstraint(avoidQuestTargets);
        goldMines.PlaceAtLoc(0, 0.5f, 0.5f, numGoldMines);
        // Stone mines number 5 per multiplier and follow the same placement rules as gold.
        int numStoneMines = 5 * m_MapSizeMultiplier;
        ObjectDef stoneMines = new ObjectDef("StoneMine");
        stoneMines.AddItem("MineStone", 1, 0.0f);
        stoneMines.SetMinDistance(0.0f);
        stoneMines.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        stoneMines.AddConstraint(avoidAll);
        stoneMines.AddConstraint(stoneVsStone);
        stoneMines.AddConstraint(avoidQuestTargets);
        stoneMines.PlaceAtLoc(0, 0.5f, 0.5f, numStoneMines);
        RandomMap.SetStatusText("", 0.8f);
        // One amount is drawn here and shared by every hunting area in this run.
        int huntingAmount = RandomMap.RandInt(6, 8);
        // The loop starts at 1, so it builds 4 × cNumberPlayers − 1 areas; two players give 7.
        for (int i = 1; i < (4 * cNumberPlayers); i++)
        {
            RMScript.GenericHuntingArea huntingArea = new RMScript.GenericHuntingArea(region, huntableType, huntingAmount);
            huntingArea.MainArea.AddConstraint(avoidQuestTargets);
            huntingArea.MainArea.AddConstraint(deerVsDeerTC);
            huntingArea.MainArea.AddConstraint(deerAvoidGold);
            huntingArea.MainArea.AddConstraint(deerAvoidStone);
            huntingArea.MainArea.AddConstraint(deerAvoidTree);
            huntingArea.MainArea.AddConstraint(avoidWater);
            huntingArea.Place();
        }
        RandomMap.SetStatusText("", 0.83f);
        ObjectDef predators = new ObjectDef("predator");
        // Each group has a random size from 1 to suggestedPredatorNum, spread over 4 m. There are
        // 2 groups per multiplier, each kept 60 m from players and 30 m from quest targets.
        int predatorAmount = RandomMap.RandInt(1, suggestedPredatorNum);
        predators.AddItem(predatorType, predatorAmount, 4.0f);
        predators.SetMinDistance(0.0f);
        predators.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        predators.AddConstraint(avoidAll);
        predators.AddConstraint(predatorVsPredatorTC);
        predators.AddConstraint(predatorAvoidForestTC);
        predators.AddConstraint(awayFromPlayerFar);
        predators.AddConstraint(avoidQuestTargetsFar);
        predators.PlaceAtLoc(0, 0.5f, 0.5f, 2 * m_MapSizeMultiplier);
        RandomMap.SetStatusText("", 0.86f);
        ObjectDef dangerous = new ObjectDef("dangerous");
        dangerous.AddItem(dangerousType, suggestedDangerousTypeNum, 4.0f);
        dangerous.SetMinDistance(0.0f);
        dangerous.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        dangerous.AddConstraint(avoidAll);
        dangerous.AddConstraint(dangerousVsDangerousTC);
        dangerous.AddConstraint(dangerousAvoidForestTC);
        dangerous.AddConstraint(avoidQuestTargets);
        // The loop starts at 1, so it makes 3 × multiplier − 1 single placements: 2 on Small, 5 on
        // Standard and 11 on Large.
        for (int i = 1; i < (3 * m_MapSizeMultiplier); i++)
        {
            dangerous.PlaceAtLoc(0, 0.5f, 0.5f, 1);
        }
        RandomMap.SetStatusText("", 0.89f);
        // Shore fish are placed within 0.1 of the map width of the chosen lake centre and held
        // near land by fishLand. There are 2 per multiplier.
        ObjectDef shoreFish = new ObjectDef("shoreFish");
        shoreFish.AddItem("Resource_Fish", 1, 0.0f);
        shoreFish.SetMinDistance(0.0f);
        shoreFish.SetMaxDistance(RandomMap.XFractionToMeters(0.1f));
        shoreFish.AddConstraint(fishConstraint);
        shoreFish.AddConstraint(fishLand);
        shoreFish.AddConstraint(landConstraint);
        if (lakeCorner == 1)
        {
            shoreFish.PlaceAtLoc(0, 0.75f, 0.25f, 2 * m_MapSizeMultiplier);
        }
        else
        {
            shoreFish.PlaceAtLoc(0, 0.25f, 0.75f, 2 * m_MapSizeMultiplier);
        }
        // A second set of fish without fishLand, so these may sit farther from shore. Their count
        // is a fixed 2 on every map size.
        ObjectDef fish = new ObjectDef("fish");
        fish.AddItem("Resource_Fish", 1, 0.0f);
        fish.SetMinDistance(0.0f);
        fish.SetMaxDistance(RandomMap.XFractionToMeters(0.1f));
        fish.AddConstraint(fishConstraint);
        fish.AddConstraint(landConstraint);
        if (lakeCorner == 1)
        {
            fish.PlaceAtLoc(0, 0.75f, 0.25f, 2);
        }
        else
        {
            fish.PlaceAtLoc(0, 0.25f, 0.75f, 2);
        }
        RandomMap.SetStatusText("", 0.92f);
        // Each placement drops 4 bushes within 3 m. There are 3 placements per multiplier, 40 m
        // apart and 60 m from players.
        ObjectDef berryBush = new ObjectDef("BerryBush");
        int bushes = 3 * m_MapSizeMultiplier;
        berryBush.AddItem("BerryBush", 4, 3.0f);
        berryBush.SetMinDistance(0.0f);
        berryBush.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        berryBush.AddConstraint(avoidAll);
        berryBush.AddConstraint(avoidWater);
        berryBush.AddConstraint(berryConstraint);
        berryBush.AddConstraint(avoidForest);
        berryBush.AddConstraint(awayFromPlayerFar);
        berryBush.AddConstraint(avoidQuestTargets);
        berryBush.PlaceAtLoc(0, 0.5f, 0.5f, bushes);
        RandomMap.SetStatusText("", 0.95f);
        // 50 placements, each of one straggler tree plus two grass blades within 2 m.
        ObjectDef stragglers = new ObjectDef("straggler tree");
        stragglers.AddItem(stragglerTreeType, 1, 0.0f);
        stragglers.AddItem(grassBladesType, 2, 2.0f);
        stragglers.SetMinDistance(0.0f);
        stragglers.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        stragglers.AddConstraint(avoidAll);
        stragglers.AddConstraint(avoidWater);
        stragglers.AddConstraint(avoidQuestTargets);
        stragglers.PlaceAtLoc(0, 0.5f, 0.5f, 50);
        RandomMap.SetStatusText("", 0.98f);
        // Nuggets are placed last and receive the player, quest-target and cliff classes built
        // above.
        GenerateNuggets(m_MapSize, player, questTargets, classCliff, false);
        RandomMap.SetStatusText("", 1f);
    }
}
