public partial class RMScript : RandomMap
{
    public string baseMix;
    public string waterType;
    public string cliffType;
    public string forestType;
    public string stragglerTreeType;
    public string grassBladesType;
    public RMScript.TerrainPickerRegionType region;
    public string huntableType;
    public string predatorType;
    public string dangerousType;
    public string birdType;
    public int suggestedPredatorNum;
    public int suggestedDangerousTypeNum;
    /// <summary>
    /// No other code here reads or writes this counter.
    /// </summary>
    private int m_FailCount = 0;
    /// <summary>
    /// This proto unit name is used twice. GenerateNuggets places it and spaces copies apart by
    /// type. UtilsGT_Init changes its stats, so both act on the same unit.
    /// </summary>
    private string m_NuggetType = "Nugget";

    public enum TerrainPickerRegionType
    {
        Greek
    }

    public enum ModifyProtoUnitFields
    {
        Hitpoints,
        MeleeDps,
        RangedDps
    }

    public class TerrainData
    {
        public string Mix;
        public string WaterType;
        public string CliffType;
        public string ForestType;
        public string StragglerTreeType;
        public string GrassBladesType;
        public RMScript.TerrainPickerRegionType Region;
    }

    public class AnimalCollective
    {
        public string HuntableType;
        public string PredatorType;
        public string DangerousType;
        public string BirdType;
        public int SuggestedPredatorNum;
        public int SuggestedDangerousTypeNum;
    }

    public class GenericHuntingArea
    {
        /// <summary>
        /// This counter is static, so every hunting area shares it and it is never reset. Each area
        /// therefore gets a different name: the first is "hunting area1" and the second is "hunting
        /// area2".
        /// </summary>
        private static int m_AreaCount = 0;
        private string m_AreaName;
        private string m_HuntableType;
        private int m_Amount;
        public Area MainArea;

        /// <summary>
        /// The constructor only sets up the area. Nothing is built until Place runs.
        /// </summary>
        public GenericHuntingArea(RMScript.TerrainPickerRegionType region, string huntableType, int amount)
        {
            m_AreaCount++;
            m_AreaName = "hunting area" + m_AreaCount;
            m_HuntableType = huntableType;
            m_Amount = amount;
            MainArea = new Area(m_AreaName);
            MainArea.SetSize(RandomMap.AreaTilesToFraction(150), RandomMap.AreaTilesToFraction(150));
            MainArea.SetWarnFailure(false);
        }

        public void Place()
        {
            // The area must be built before the herd is placed, because PlaceInArea finds the area
            // by m_AreaName.
            MainArea.Build();
            ObjectDef herd = new ObjectDef("herd");
            herd.AddItem(m_HuntableType, m_Amount, 4.0f);
            herd.PlaceInArea(0, m_AreaName, 1);
        }
    }

    /// <summary>
    /// The constructor registers one terrain and one animal set, keyed by that terrain's region.
    /// GetTerrain needs both entries.
    /// </summary>
    public RMScript()
    {
        terrainList.Add("Greek Inland", new RMScript.TerrainData
        {
            Mix = "Greek Grass",
            WaterType = "Greek Lake",
            CliffType = "Greek Cliff",
            ForestType = "Greek Forest",
            StragglerTreeType = "Olive Tree",
            GrassBladesType = "Grass Blades",
            Region = RMScript.TerrainPickerRegionType.Greek
        });
        animalList.Add(RMScript.TerrainPickerRegionType.Greek, new RMScript.AnimalCollective
        {
            HuntableType = "Deer",
            PredatorType = "Wolf",
            DangerousType = "Boar",
            BirdType = "Hawk",
            SuggestedPredatorNum = 3,
            SuggestedDangerousTypeNum = 2
        });
    }

    private void GetTerrain(string terrainName)
    {
        // Lookup happens in two steps. It finds the terrain by name, then finds the animal set by
        // that terrain's Region. Any region a terrain uses must have an animalList entry.
        RMScript.TerrainData terrain = terrainList[terrainName];
        baseMix = terrain.Mix;
        waterType = terrain.WaterType;
        cliffType = terrain.CliffType;
        forestType = terrain.ForestType;
        stragglerTreeType = terrain.StragglerTreeType;
        grassBladesType = terrain.GrassBladesType;
        region = terrain.Region;
        RMScript.AnimalCollective animals = animalList[region];
        huntableType = animals.HuntableType;
        predatorType = animals.PredatorType;
        dangerousType = animals.DangerousType;
        birdType = animals.BirdType;
        suggestedPredatorNum = animals.SuggestedPredatorNum;
        suggestedDangerousTypeNum = animals.SuggestedDangerousTypeNum;
    }

    private void CreatePlayerAreas(Class playerClass, int tiles, bool warnFailure)
    {
        // The loop starts at 1 and stops before cNumberPlayers, which counts Gaia. So players=3
        // builds only "player1" and "player2", and Gaia gets no area.
        for (int i = 1; i < cNumberPlayers; i++)
        {
            Area playerArea = new Area("player" + i);
            playerArea.SetSize(RandomMap.AreaTilesToFraction(tiles), RandomMap.AreaTilesToFraction(tiles));
            playerArea.SetLocationPlayer(i);
            playerArea.AddToClass(playerClass);
            playerArea.SetWarnFailure(warnFailure);
            playerArea.Build();
        }
    }

    private void PlaceExternalObjects(Class questTargets, float distance)
    {
        // These pairs come from the object=ProtoUnit@AreaName arguments. The area name is only a
        // string, so the area it names must already be built.
        foreach ((string protoUnit, string areaName) in RandomMap.ExternalObjects)
        {
            ObjectDef external = new ObjectDef(protoUnit);
            external.AddItem(protoUnit, 1, 0.0f);
            external.SetMaxDistance(distance);
            // The objects join questTargets so that GenerateNuggets can keep nuggets away from
            // them.
            external.AddToClass(questTargets);
            external.PlaceInArea(0, areaName, 1);
        }
    }

    private void GenerateNuggets(string mapSize, Class playerClass, Class questTargets, Class cliff, bool warnFailure)
    {
        int multiplier = m_MapSizeMultiplier;
        // The third argument makes the comparison ignore case, so "small" also matches. Any size
        // other than Small or Large keeps the default multiplier.
        if (string.Compare(mapSize, "Small", true) == 0)
        {
            multiplier = m_MapSizeMultiplierS;
        }
        else if (string.Compare(mapSize, "Large", true) == 0)
        {
            multiplier = m_MapSizeMultiplierL;
        }
        ObjectDef nuggets = new ObjectDef("nugget");
        nuggets.AddItem(m_NuggetType, 1, 0.0f);
        nuggets.SetMinDistance(0.0f);
        // The search starts at the map centre, given as (0.5, 0.5), and reaches out to half the
        // map's X size in meters.
        nuggets.SetMaxDistance(RandomMap.XFractionToMeters(0.5f));
        nuggets.AddConstraint(new ClassDistanceConstraint("nugget vs player", playerClass, 40.0f));
        nuggets.AddConstraint(new ClassDistanceConstraint("nugget vs quest target", questTargets, 20.0f));
        nuggets.AddConstraint(new ClassDistanceConstraint("nugget vs cliff", cliff, 10.0f));
        // The type constraint keeps nuggets 50 apart, including from copies placed in this same
        // call.
        nuggets.AddConstraint(new TypeDistanceConstraint("nugget vs nugget", m_NuggetType, 50.0f));
        nuggets.SetWarnFailure(warnFailure);
        // The count is 5 times the multiplier. For example, a multiplier of 2 asks for 10 nuggets.
        nuggets.PlaceAtLoc(0, 0.5f, 0.5f, 5 * multiplier);
    }

    private void UtilsGT_PreInit()
    {
        // A level that is missing or out of range is clamped between the starting level and the
        // maximum level.
        int level = System.Math.Clamp(RandomMap.VariableGet("playerLevel", _gtStartingPlayerLevel), _gtStartingPlayerLevel, _gtMaxPlayerLevel);
        // Integer division turns the level into a tier. With a starting level of 1 and 5 levels
        // per tier, level 12 gives (12−1)/5 = 2.
        RandomMap.VariableSet(_gtPlayerTier, (level - _gtStartingPlayerLevel) / _gtLevelsPerTier);
    }

    private void UtilsGT_Init()
    {
        // The tier is read back from the variable set in UtilsGT_PreInit, so PreInit must run
        // first. If the variable is unset, the tier is 0.
        int tier = RandomMap.VariableGet(_gtPlayerTier, 0);
        // The tier picks the same index in all three nugget stat arrays.
        TriggerEffect_ModifyProtounit(0, m_NuggetType, RMScript.ModifyProtoUnitFields.Hitpoints, _gtNuggetHp[tier]);
        TriggerEffect_ModifyProtounit(0, m_NuggetType, RMScript.ModifyProtoUnitFields.MeleeDps, _gtNuggetMeleeDps[tier]);
        TriggerEffect_ModifyProtounit(0, m_NuggetType, RMScript.ModifyProtoUnitFields.RangedDps, _gtNuggetRangedDps[tier]);
    }
}
