/// <summary>
/// The match HUD's canvas: the scoreboard, the end screens and the team scores that the world's
/// messages fill.
/// </summary>
public class WorldCanvas : Singleton<WorldCanvas>
{
    public PlayersStats FightStats;
    public uiEndGameDM endGameDM;
    public uiEndGameTDM endGameTDM;
    public uiInfoTDM infoTDM;
}
