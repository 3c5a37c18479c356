// Stand-in for the BepInEx mod loader, which can't be had here: the members MenuModList calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace BepInEx
{
    public class BepInPlugin(string GUID, string Name, string Version) : Attribute
    {
        public string GUID = GUID;
        public string Name = Name;
        public Version Version = new(Version);
    }

    public class PluginInfo(BepInPlugin Metadata) { public BepInPlugin Metadata = Metadata; }

    public class ManualLogSource(string sourceName)
    {
        /// <summary>
        /// Writes straight to standard output, unlike BepInEx, which hands it to registered log
        /// listeners.
        /// </summary>
        public void LogInfo(object data) => Console.WriteLine($"[Info   :{sourceName}] {data}");
    }

    public abstract class BaseUnityPlugin : UnityEngine.MonoBehaviour
    {
        protected ManualLogSource Logger => new(GetType().GetCustomAttribute<BepInPlugin>().Name);
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader { public static Dictionary<string, PluginInfo> PluginInfos = new(); }
}
