// Stand-in for the game's main-menu class, which can't be had here: only what MenuModList reads.
public class FejdStartup
{
    public static FejdStartup instance;
    public UnityEngine.GameObject m_mainMenu;
}
