/*
 * A BepInEx plugin whose Load applies Harmony patches that append colored credit lines to the ping
 * display after each update and to the version text once at startup, then destroys every
 * GameObject whose name contains "ReactorVersion".
 */
using HarmonyLib;
using BepInEx;
using BepInEx.IL2CPP;
using BepInEx.IL2CPP.Utils;
using TMPro;
using UnityEngine;

namespace BrawlStarsMap
{
    [BepInDependency("gg.reactor.api", BepInDependency.DependencyFlags.HardDependency)]
    [BepInPlugin(Id)]
    [BepInProcess("Among Us.exe")]
    public class Watermark : BasePlugin
    {
        public const string Id = "example.sampleauthor.watermark";

        public Harmony Harmony { get; } = new Harmony(Id);
        public override void Load()
        {
            // PatchAll scans this assembly for HarmonyPatch-attributed classes, so both nested
            // patch classes are applied here.
            this.Harmony.PatchAll();
        }

        [HarmonyPatch(typeof(PingTracker), "Update")]
        public static class PingPatch
        {
            public static void Postfix(PingTracker __instance)
            {
                // As a postfix, this appends after every Update call.
                __instance.text.text += "\n<color=#f5e90cff>Custom map by Sample Author</color>\n<color=#ff0000ff>youtube.com/sampleauthor</color>";
            }
        }

        [HarmonyPatch(typeof(VersionShower), "Start")]
        public static class VersionStartPatch
        {
            static void Postfix(VersionShower __instance)
            {
                __instance.text.text += "\nReactor-Framework\n<color=#f5e90cff>Custom map by Sample Author</color>";

                // FindObjectsOfTypeAll also returns inactive objects, so hidden matches are
                // destroyed too.
                foreach (var obj in GameObject.FindObjectsOfTypeAll(UnhollowerRuntimeLib.Il2CppType.Of<GameObject>()))
                    if (obj.name.Contains("ReactorVersion")) GameObject.Destroy(obj);
            }
        }
    }
}
