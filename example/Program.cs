// Does the host's part: args[0] is DualWieldCore's ExcludedPrefabs, each further argument an item's drop prefab.
using System;
using BepInEx.Bootstrap;
using UnityEngine;
DualWieldCore.Plugin.ExcludedPrefabs.Value = args[0];
Chainloader.Load(new DualWieldCore.Plugin());
Chainloader.Load(new DualWieldExclusionFix.Plugin());
foreach (var name in args[1..]) Console.WriteLine($"{name}: {DualWieldCore.Equipment.SupportedWeapon(new ItemDrop.ItemData { m_dropPrefab = new GameObject { name = name } })}");
