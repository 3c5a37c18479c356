#:project ../src/MenuModList.csproj
// The start: does the hosts' part on the stubs/ stand-ins. The loader lists the plugins (an argument
// Name=Version for each other mod), the game has its font and main menu, the engine calls OnGUI once.
using System.Reflection;
using BepInEx;
using BepInEx.Bootstrap;
using MenuModList;
using UnityEngine;

var self = typeof(MenuModListPlugin).GetCustomAttribute<BepInPlugin>()!;
Chainloader.PluginInfos[self.GUID] = new(self);
foreach (string[] mod in args.Select(a => a.Split('=')))
    Chainloader.PluginInfos[mod[0]] = new(new(mod[0], mod[0], mod[1]));
new Font { name = "AveriaSerifLibre-Bold" };
FejdStartup.instance = new() { m_mainMenu = new() { activeInHierarchy = true } };
typeof(MenuModListPlugin).GetMethod("OnGUI", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(new MenuModListPlugin(), null);
