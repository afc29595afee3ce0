// Plays the host: the loader and the engine start the plug-in, then the game regenerates a bullet's
// collider. Run: dotnet run --project example -- GUN WIDTH HEIGHT
using System;
using Gungeon;
using prineNix;
using UnityEngine;

new GameObject("Plugin").AddComponent<Module>().Start();

GameObject bullet = new("Bullet");
bullet.AddComponent<Projectile>().PossibleSourceGun = new GameObject(args[0]).AddComponent<Gun>();
PixelCollider collider = new() { ColliderGenerationMode = PixelCollider.PixelColliderGeneration.Manual,
    ManualWidth = int.Parse(args[1]), ManualHeight = int.Parse(args[2]) };
collider.Regenerate(bullet.transform, true, true);
Console.WriteLine($"collider {collider.m_dimensions.x}x{collider.m_dimensions.y}");
