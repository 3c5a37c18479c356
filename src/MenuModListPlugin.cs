/*
 * Draws a panel in the top right of the main menu listing every loaded BepInEx plugin with its
 * version, and only while the main menu is active. On its first visible frame, OnGUI builds the
 * text and styles once and then reuses them. BuildText also sets lineCount, which OnGUI needs to
 * size the panel, so it must run before the height is computed. The list is written to the log
 * once.
 */
using System.Linq;
using BepInEx;
using BepInEx.Bootstrap;
using UnityEngine;

namespace MenuModList;

[BepInPlugin("com.seltavel.menumodlist", "MenuModList", "1.0.1")]
public class MenuModListPlugin : BaseUnityPlugin
{
    private const float ReferenceHeight = 1080f;
    private const float PanelWidth = 260f;
    private const float Margin = 20f;
    private const int FontSize = 14;
    private const float MaxHeightShare = 0.5f;

    private const string GameFont = "AveriaSerifLibre-Bold";

    private string? text;
    private int lineCount;
    private GUIStyle? style;
    private GUIStyle? listStyle;
    private Vector2 scroll;
    private bool logged;

    private void OnGUI()
    {
        FejdStartup f = FejdStartup.instance;
        if (f == null || f.m_mainMenu == null || !f.m_mainMenu.activeInHierarchy)
            return;

        text ??= BuildText();
        if (style == null)
        {
            style = new GUIStyle(GUI.skin.box)
            {
                alignment = TextAnchor.UpperLeft,
                font = FindGameFont(),
                fontSize = FontSize,
                richText = true,
                wordWrap = false,
                padding = new RectOffset(12, 12, 10, 10),
            };
            style.normal.textColor = Color.white;
            listStyle = new GUIStyle(style);
            listStyle.normal.background = null;
        }

        // Layout uses units of a 1080-high screen: at a screen height of 2160 the scale is 2, so
        // the 260-unit panel is drawn 520 pixels wide.
        float scale = Screen.height / ReferenceHeight;
        GUI.matrix = Matrix4x4.Scale(new Vector3(scale, scale, 1f));

        // Word wrap is off, so each line takes exactly one lineHeight and this height matches the
        // text.
        float contentHeight = style.lineHeight * lineCount + style.padding.vertical;
        float maxHeight = ReferenceHeight * MaxHeightShare;
        // Dividing by the scale turns screen pixels into layout units: a width of 3840 at scale 2
        // gives 1920 - 260 - 20 = 1640.
        float panelX = Screen.width / scale - PanelWidth - Margin;

        if (contentHeight <= maxHeight)
        {
            GUI.Box(new Rect(panelX, Margin, PanelWidth, contentHeight), text, style);
        }
        else
        {
            // Big enough to scroll: a viewport at the cap, scrolled through the content.
            Rect viewRect = new Rect(panelX, Margin, PanelWidth, maxHeight);
            // The background is drawn only once, here, because listStyle has no background and the
            // label inside adds no second box.
            GUI.Box(viewRect, GUIContent.none, style);

            GUIStyle scrollbar = GUI.skin.verticalScrollbar;
            // Uses 16 when the skin's scrollbar has no fixed width, and narrows the content so the
            // text does not run under the bar.
            float scrollbarWidth = (scrollbar.fixedWidth > 0f ? scrollbar.fixedWidth : 16f) + scrollbar.margin.horizontal;
            Rect contentRect = new Rect(0f, 0f, PanelWidth - scrollbarWidth, contentHeight);

            scroll = GUI.BeginScrollView(viewRect, scroll, contentRect, false, true, GUIStyle.none, scrollbar);
            GUI.Label(contentRect, text, listStyle);
            GUI.EndScrollView();
        }

        if (!logged)
        {
            logged = true;
            Logger.LogInfo("Showing mod list on main menu:\n" + text);
        }
    }

    private Font? FindGameFont()
    {
        Font[] fonts = Resources.FindObjectsOfTypeAll<Font>();
        // Gives null when no loaded font has this name.
        Font? font = fonts.FirstOrDefault(f => f.name == GameFont);
        Logger.LogInfo(font != null
            ? $"Using font {font.name} (dynamic: {font.dynamic})"
            : $"No {GameFont} font. Loaded: {string.Join(", ", fonts.Select(f => f.name))}");
        return font;
    }

    private string BuildText()
    {
        // The sort is on the whole line, markup included, so it effectively orders by plugin name.
        string[] lines = Chainloader.PluginInfos.Values.Select(p => p.Metadata.Name + " <color=#ffcc66>" + p.Metadata.Version + "</color>").OrderBy(line => line).ToArray();
        string header = $"<b>Mods loaded: {lines.Length}</b>\nBepInEx {typeof(BaseUnityPlugin).Assembly.GetName().Version}";
        // The two extra lines are the header's count line and its BepInEx version line.
        lineCount = lines.Length + 2;
        return header + "\n" + string.Join("\n", lines);
    }
}
