/*
 * Hooks the third-party DualWieldCore mod so that items listed in its ExcludedPrefabs setting are
 * reported as unsupported weapons. Awake requires version 1.2.4, finds the static
 * Equipment.SupportedWeapon method and the ExcludedPrefabs config entry by reflection, and checks
 * both before patching. If any check fails, it unpatches and logs the error. The postfix runs
 * after SupportedWeapon and looks up the item's drop prefab name in an ExclusionPolicy.
 */
using BepInEx;
using BepInEx.Bootstrap;
using BepInEx.Configuration;
using HarmonyLib;
using System;
using System.Collections.Generic;
using System.Reflection;
namespace DualWieldExclusionFix;
[BepInDependency("Lanlavia.DualWieldCore", DependencyFlags.HardDependency), BepInPlugin(Id, "DualWield Exclusion Fix", "1.0.0")]
public sealed class Plugin : BaseUnityPlugin
{
    public const string Id = "local.dualwield.exclusionfix";
    private Harmony? harmony;
    private static ConfigEntry<string>? exclusions;
    private void Awake()
    {
        try
        {
            var info = Chainloader.PluginInfos["Lanlavia.DualWieldCore"];
            // Only an exact version match passes; any other throws, and the catch leaves the game
            // unpatched.
            if (info.Metadata.Version != new Version(1, 2, 4)) throw new NotSupportedException("This fix targets DualWieldCore 1.2.4 only.");
            Assembly asm = info.Instance.GetType().Assembly;
            var equip = asm.GetType("DualWieldCore.Equipment", true);
            var plugin = asm.GetType("DualWieldCore.Plugin", true);
            var method = AccessTools.Method(equip, "SupportedWeapon", new[] { typeof(ItemDrop.ItemData) });
            exclusions = AccessTools.Field(plugin, "ExcludedPrefabs")?.GetValue(null) as ConfigEntry<string>;
            if (method == null || !method.IsStatic || method.ReturnType != typeof(bool) || exclusions == null)
                throw new MissingMemberException("Unsupported DualWieldCore layout; no patches applied.");
            harmony = new Harmony(Id);
            // Priority.Last makes this postfix run after other postfixes, so it sees their final
            // result.
            harmony.Patch(method, postfix: new HarmonyMethod(typeof(Plugin), nameof(RespectExclusions)) { priority = Priority.Last });
            Logger.LogInfo("DualWield Exclusion Fix 1.0.0 active: ExcludedPrefabs now protects standalone attacks as well as dual pairs.");
        }
        catch (Exception ex) { harmony?.UnpatchSelf(); Logger.LogError("Exclusion fix inactive: " + ex); }
    }
    private static readonly ExclusionPolicy policy = new();
    /// <summary>
    /// Harmony passes the first argument by position as __0; this can only turn true into false.
    /// </summary>
    private static void RespectExclusions(ItemDrop.ItemData __0, ref bool __result)
    {
        if (!__result || __0 == null || !__0.m_dropPrefab || exclusions == null) return;
        if (policy.Contains(exclusions.Value, __0.m_dropPrefab.name)) __result = false;
    }
    private void OnDestroy() { harmony?.UnpatchSelf(); }
}
public sealed class ExclusionPolicy
{
    private readonly HashSet<string> names = new(StringComparer.OrdinalIgnoreCase);
    private string? cached;
    /// <summary>
    /// For example, " Sword , ,axe" parses to {Sword, axe}, skipping blank entries and ignoring
    /// case, so "SWORD" matches.
    /// </summary>
    public bool Contains(string configured, string? prefab)
    {
        configured = configured ?? "";
        // The list is parsed again only when the configured text changes.
        if (!string.Equals(cached, configured, StringComparison.Ordinal))
        {
            names.Clear();
            foreach (var e in configured.Split(',')) { var n = e.Trim(); if (n.Length>0) names.Add(n); }
            cached = configured;
        }
        return prefab != null && names.Contains(prefab);
    }
}
