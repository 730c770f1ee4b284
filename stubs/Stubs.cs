// Plain stand-ins for BepInEx 5, UnityEngine, the game, DualWieldCore 1.2.4 and BepInEx's Harmony.UnpatchSelf.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using BepInEx;
using BepInEx.Configuration;
using UnityEngine;
namespace BepInEx
{
    public enum DependencyFlags { HardDependency = 1 }
    public sealed class BepInDependency : Attribute { public BepInDependency(string guid, DependencyFlags flags) { } }
    public sealed class BepInPlugin(string guid, string name, string version) : Attribute { public string GUID => guid; public string Name => name; public Version Version => new(version); }
    public sealed class ManualLogSource { public void LogInfo(object message) => Console.WriteLine(message); public void LogError(object message) => Console.WriteLine(message); }
    public abstract class BaseUnityPlugin { protected ManualLogSource Logger { get; } = new(); }
    public sealed record PluginInfo(BepInPlugin Metadata, BaseUnityPlugin Instance);
}
namespace BepInEx.Configuration { public sealed class ConfigEntry<T>(T value) { public T Value { get; set; } = value; } }
namespace BepInEx.Bootstrap
{
    // Plays the loader's and Unity's part.
    public static class Chainloader
    {
        public static Dictionary<string, PluginInfo> PluginInfos { get; } = new();
        public static void Load(BaseUnityPlugin plugin) { var metadata = plugin.GetType().GetCustomAttribute<BepInPlugin>()!; PluginInfos[metadata.GUID] = new(metadata, plugin); Send(plugin, "Awake"); }
        public static void Destroy(BaseUnityPlugin plugin) => Send(plugin, "OnDestroy");
        /// <summary>
        /// Unity sends Awake and OnDestroy to public methods too, but this stub finds only
        /// non-public instance ones and silently skips a plugin without them.
        /// </summary>
        private static void Send(BaseUnityPlugin plugin, string message) => plugin.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(plugin, null);
    }
}
namespace HarmonyLib { public static class HarmonyExtensions { public static void UnpatchSelf(this Harmony harmony) => harmony.UnpatchAll(harmony.Id); } }
namespace UnityEngine
{
    /// <summary>
    /// Unity's bool conversion is also false for a destroyed object, but here it checks only for
    /// null.
    /// </summary>
    public class Object { public string name { get; set; } = ""; public static implicit operator bool(Object? o) => o is not null; }
    public class GameObject : Object { }
}
public class ItemDrop { public class ItemData { public GameObject? m_dropPrefab; } }
namespace DualWieldCore
{
    [BepInPlugin("Lanlavia.DualWieldCore", "DualWieldCore", "1.2.4")]
    public sealed class Plugin : BaseUnityPlugin { public static ConfigEntry<string> ExcludedPrefabs = new(""); }
    public static class Equipment
    {
        // Reads no exclusions: the gap the fix closes. Not inlined, so that callers see the patch.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SupportedWeapon(ItemDrop.ItemData item) => item != null;
    }
}
