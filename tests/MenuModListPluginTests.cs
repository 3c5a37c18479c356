/*
 * Runs the plugin's non-public OnGUI through reflection and checks what the stubs print: the drawn
 * rects with their text, and the log lines. The constructor resets static state the stubs keep
 * across tests.
 */
using System;
using System.IO;
using System.Reflection;
using BepInEx;
using BepInEx.Bootstrap;
using MenuModList;
using UnityEngine;
using Xunit;

// One class, so the tests that swap standard output run one at a time.
public class MenuModListPluginTests
{
    readonly GameObject menu = new() { activeInHierarchy = true };
    readonly MenuModListPlugin plugin = new();

    public MenuModListPluginTests()
    {
        (Screen.width, Screen.height) = (2560, 1440);
        GUI.skin = new();
        Chainloader.PluginInfos.Clear();
        FejdStartup.instance = new() { m_mainMenu = menu };
    }

    /// <summary>
    /// The name serves as dictionary key, GUID and display name, so adding a name again replaces
    /// the earlier entry.
    /// </summary>
    static void Add(string name, string version) => Chainloader.PluginInfos[name] = new(new(name, name, version));

    string Frame()
    {
        var output = new StringWriter();
        // Output stays redirected afterwards; each call installs a new writer, so the string holds
        // one frame.
        Console.SetOut(output);
        typeof(MenuModListPlugin).GetMethod("OnGUI", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(plugin, null);
        return output.ToString();
    }

    [Fact]
    public void PanelListsSortedModsAtTopRightOnlyOnMainMenu()
    {
        Add("Beta", "0.9.1");
        Add("Alpha", "1.2.0");
        menu.activeInHierarchy = false;
        Assert.Equal("", Frame());
        menu.activeInHierarchy = true;
        Assert.Contains("Box Rect { x = 1640, y = 20, width = 260, height = 90 } <b>Mods loaded: 2</b>\n" +
            $"BepInEx {typeof(BaseUnityPlugin).Assembly.GetName().Version}\n" +
            "Alpha <color=#ffcc66>1.2.0</color>\nBeta <color=#ffcc66>0.9.1</color>\n", Frame());
    }

    [Fact]
    public void LongListScrollsInHalfScreenBoxNarrowedByScrollbar()
    {
        for (int i = 0; i < 28; i++)
            Add($"Mod{i:D2}", "1.0");
        // 540 is half of 1080, not of the 1440-pixel screen set above, so the expected rects are
        // not in raw screen pixels.
        string view = "Rect { x = 1640, y = 20, width = 260, height = 540 }";
        Assert.Contains($"Box {view} \nScrollView {view} Rect {{ x = 0, y = 0, width = 244, height = 545 }}\n" +
            "Label Rect { x = 0, y = 0, width = 244, height = 545 } <b>Mods loaded: 28</b>", Frame());
        // A 10-wide scrollbar with margins 2 and 3 takes 15 off the 260-wide box, leaving 245.
        GUI.skin.verticalScrollbar = new() { fixedWidth = 10, margin = new(2, 3, 0, 0) };
        Assert.Contains("Label Rect { x = 0, y = 0, width = 245,", Frame());
    }

    [Fact]
    public void FindsGameFontAndLogsListOnce()
    {
        Add("Alpha", "1.2.0");
        // Constructing it registers it with the stub's Resources lookup.
        new Font { name = "AveriaSerifLibre-Bold" };
        string first = Frame();
        Assert.StartsWith("[Info   :MenuModList] Using font AveriaSerifLibre-Bold (dynamic: True)\n", first);
        Assert.Contains("[Info   :MenuModList] Showing mod list on main menu:\n<b>Mods loaded: 1</b>\n", first);
        // No log lines appear on the second frame.
        Assert.DoesNotContain("[Info", Frame());
    }
}
