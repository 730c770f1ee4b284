/*
 * Drives DualWieldExclusionFix through the stub loader and checks three things. With DualWieldCore
 * 1.2.4 loaded first, SupportedWeapon refuses prefabs named in ExcludedPrefabs, ignoring case,
 * until the fix's OnDestroy runs. A different core version or a null config entry leaves no
 * Harmony patches under Plugin.Id. ExclusionPolicy.Contains skips blank entries and ignores case.
 */
using BepInEx.Bootstrap;
using DualWieldCore;
using HarmonyLib;
using UnityEngine;
using Xunit;
namespace DualWieldExclusionFix.Tests;
// One class: the patch and PluginInfos are global.
public class PluginTests
{
    private static bool Supported(string? prefab) => Equipment.SupportedWeapon(new ItemDrop.ItemData { m_dropPrefab = prefab == null ? null : new GameObject { name = prefab } });
    [Fact]
    public void ExcludedPrefabsAreRefusedUntilOnDestroy()
    {
        DualWieldCore.Plugin.ExcludedPrefabs.Value = "Axe, Club,";
        Chainloader.Load(new DualWieldCore.Plugin());
        var fix = new Plugin();
        Chainloader.Load(fix);
        // A null drop prefab is expected to stay supported, since there is no name to match.
        try { Assert.False(Supported("axe")); Assert.True(Supported("Sword")); Assert.True(Supported(null)); }
        finally { Chainloader.Destroy(fix); }
        Assert.True(Supported("Axe"));
    }
    [Theory, InlineData("1.2.5", "Axe"), InlineData("1.2.4", null)]
    public void OtherVersionOrLayoutPatchesNothing(string version, string? excluded)
    {
        var entry = DualWieldCore.Plugin.ExcludedPrefabs;
        // Static state is swapped here and restored in finally so that later tests see the real
        // entry.
        DualWieldCore.Plugin.ExcludedPrefabs = excluded == null ? null! : new(excluded);
        Chainloader.PluginInfos["Lanlavia.DualWieldCore"] = new(new("Lanlavia.DualWieldCore", "DualWieldCore", version), new DualWieldCore.Plugin());
        try { Chainloader.Load(new Plugin()); Assert.False(Harmony.HasAnyPatches(Plugin.Id)); }
        finally { DualWieldCore.Plugin.ExcludedPrefabs = entry; }
    }
    [Fact]
    public void PolicyDropsBlanksIgnoresCaseAndFollowsTheSetting()
    {
        var policy = new ExclusionPolicy();
        Assert.True(policy.Contains("Axe, ,Club,", "club"));
        Assert.False(policy.Contains("Axe, ,Club,", ""));
        Assert.False(policy.Contains("Axe, ,Club,", null));
        Assert.False(policy.Contains("Sword", "club"));
        Assert.True(policy.Contains("Sword", "SWORD"));
    }
}
