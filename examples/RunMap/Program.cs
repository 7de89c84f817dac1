// Does the game's part of starting the map: takes name=value arguments, creates RMScript and calls Main().
// players=N: the number of players, Gaia included; object=ProtoUnit@AreaName: one of the quest's external objects;
// any other name sets a map variable (mapSize, playerLevel).
RMScript map = new RMScript();
foreach (string argument in args)
{
    string[] pair = argument.Split('=', 2);
    if (pair[0] == "players")
    {
        map.cNumberPlayers = int.Parse(pair[1]);
    }
    else if (pair[0] == "object")
    {
        string[] external = pair[1].Split('@', 2);
        RandomMap.ExternalObjects.Add((external[0], external[1]));
    }
    else
    {
        RandomMap.VariableSet(pair[0], pair[1]);
    }
}
map.Main();
