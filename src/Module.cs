/*
 * A BepInEx plugin for Enter the Gungeon that applies its Harmony patches once the GameManager has
 * started, then logs a colored startup line. Its one patch runs after PixelCollider.Regenerate.
 * For projectiles fired by the gun named ArtfulDodger_ChallengeGun, it widens any manual collider
 * thinner than 2 pixels to at least 4 and rebuilds it.
 */
using System;
using HarmonyLib;
using UnityEngine;
using BepInEx;
using Gungeon;
using System.Runtime.CompilerServices;
using System.Reflection;
using ModTheGungeon;

namespace prineNix {
    [BepInPlugin("cyrotor.evrolio.etg.torlavik-galbevan", "Prize Pistol Collission Bugfix", "1.0.0")]
    [BepInDependency("etgmodding.etg.mtgapi", "1.9.2")]
    [BepInDependency("alexandria.etgmod.alexandria", "0.5.10")]

    public class Module : BaseUnityPlugin {
        // Info
        public const string GUID = "cyrotor.evrolio.etg.torlavik-galbevan";
        public const string MOD_NAME = "Prize Pistol Collission Bugfix";
        public const string VERSION = "1.0.0";
        public const string MOD2_NAME = "The Jammed";
        public const string MOD2_VERSION = "1.0.2";

        // chat colors
        public const string TEXT_COLOR1 = "#CCCCCC";
        public const string TEXT_COLOR2 = "#DD0000";

        // Harmony Patches
        public void Start() {
            // Patching waits until the GameManager has started; GMStart then receives that manager
            // but does not use it.
            ETGModMainBehaviour.WaitForGameManagerStart(GMStart);
        }

        public void GMStart(GameManager manager) {
            try {
                // PatchAll scans this assembly for HarmonyPatch-attributed classes, which includes
                // the nested PrizePistolFixPatch.
                new Harmony(GUID).PatchAll();
                Log($"{MOD_NAME} v{VERSION} from ", MOD2_NAME, $" v{MOD2_VERSION} started successfully.", TEXT_COLOR1, TEXT_COLOR2);
            }
            catch (Exception e) {
                // Failures while patching or logging are printed to the console as message and
                // stack trace instead of being thrown.
                ETGModConsole.Log(e.Message);
                ETGModConsole.Log(e.StackTrace);
            }
        }

        [HarmonyPatch(typeof(PixelCollider), nameof(PixelCollider.Regenerate))]
        static class PrizePistolFixPatch {

            private static void Postfix(PixelCollider __instance, Transform transform, bool allowRotation, bool allowScale) {

                if (allowScale == false) { return; }
                if (__instance.ColliderGenerationMode != PixelCollider.PixelColliderGeneration.Manual) { return; }
                // The patch continues only when a generated dimension is under 2; for example, 1
                // by 3 continues, while 2 by 5 returns.
                if ((__instance.m_dimensions.x >= 2) && (__instance.m_dimensions.y >= 2)) { return; }

                Projectile projectile = transform.gameObject.GetComponent<Projectile>();
                if (projectile == null) { return; }

                Gun gun = projectile.PossibleSourceGun;
                if (gun == null) { return; }
                if (gun.name != "ArtfulDodger_ChallengeGun") { return; }

                // Mathf.Max only grows the size, so a manual width of 1 becomes 4 and a width of 6
                // stays 6.
                __instance.ManualWidth = Mathf.Max(__instance.ManualWidth, 4);
                __instance.ManualHeight = Mathf.Max(__instance.ManualHeight, 4);

                // Passing false for allowScale makes the re-entrant call return at the allowScale
                // check above, so this rebuild never recurses.
                __instance.Regenerate(transform, allowRotation, false);
                return;
            }
        }

        /// <summary>
        /// The middle text is colored with color2 and both outer parts with color1, all written as
        /// one rich-text console line.
        /// </summary>
        public static void Log(string text1, string text2, string text3, string color1, string color2) {
            ETGModConsole.Log($"<color={color1}>{text1}</color><color={color2}>{text2}</color><color={color1}>{text3}</color>");
        }
    }
}
