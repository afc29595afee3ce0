/*
 * Starts the Module once through the stub host and checks what it does: the static constructor
 * captures the start-up line, and Regenerate builds a bullet whose Projectile may carry a gun with
 * the given name, then rebuilds a manual collider for it. A 1 by 6 collider on the challenge gun's
 * bullet is expected to come out 4 by 6. A collider with allowScale false, in Sprite mode, on a
 * bullet with no gun or on another gun must keep its 1 by 1.
 */
using System;
using System.IO;
using Gungeon;
using prineNix;
using UnityEngine;
using Xunit;
using static Gungeon.PixelCollider;

public class ModuleTests {
    const string ChallengeGun = "ArtfulDodger_ChallengeGun";
    static readonly StringWriter output = new();

    // Started once, as the host does: starting twice patches twice.
    static ModuleTests() {
        // Console is restored right after Start, so output holds only the start-up line, which
        // StartPrintsTheColouredLine trims and compares.
        TextWriter console = Console.Out;
        Console.SetOut(output);
        new GameObject("Plugin").AddComponent<Module>().Start();
        Console.SetOut(console);
    }

    static PixelCollider Regenerate(string gun, int width, int height, bool allowScale = true,
            PixelColliderGeneration mode = PixelColliderGeneration.Manual) {
        GameObject bullet = new("Bullet");
        bullet.AddComponent<Projectile>().PossibleSourceGun = gun == null ? null : new GameObject(gun).AddComponent<Gun>();
        PixelCollider collider = new() { ColliderGenerationMode = mode, ManualWidth = width, ManualHeight = height };
        collider.Regenerate(bullet.transform, true, allowScale);
        return collider;
    }

    [Fact]
    public void StartPrintsTheColouredLine() {
        Assert.Equal($"<color=#CCCCCC>{Module.MOD_NAME} v{Module.VERSION} from </color><color=#DD0000>{Module.MOD2_NAME}</color>"
            + $"<color=#CCCCCC> v{Module.MOD2_VERSION} started successfully.</color>", output.ToString().Trim());
    }

    [Fact]
    public void ChallengeGunBulletGrowsToAtLeastFourByFour() {
        PixelCollider collider = Regenerate(ChallengeGun, 1, 6);
        Assert.Equal((4, 6), (collider.m_dimensions.x, collider.m_dimensions.y));
    }

    [Fact]
    public void OtherCollidersStayAsTheyWere() {
        foreach (PixelCollider collider in new[] {
            Regenerate(ChallengeGun, 1, 1, allowScale: false),
            Regenerate(ChallengeGun, 1, 1, mode: PixelColliderGeneration.Sprite),
            Regenerate(null, 1, 1),
            Regenerate("OtherGun", 1, 1)
        }) {
            Assert.Equal((1, 1), (collider.ManualWidth, collider.ManualHeight));
        }
        // A 2 by 2 challenge-gun collider is under the four minimum, yet ManualWidth must stay 2:
        // the growth is expected in m_dimensions, not in the manual fields.
        Assert.Equal(2, Regenerate(ChallengeGun, 2, 2).ManualWidth);
    }
}
