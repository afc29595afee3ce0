// Plain stand-ins, with only the members that src/Module.cs and example/ call, for UnityEngine (the
// engine), BepInEx (the loader), Gungeon (the game) and ModTheGungeon (its modding API).
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using Gungeon;

namespace UnityEngine {
    public class Component {
        public GameObject gameObject { get; internal set; }
        public string name => gameObject.name;
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component { }

    public class GameObject {
        private readonly List<Component> components = new();
        public string name;
        public Transform transform;

        public GameObject(string name) {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.Find(component => component is T) as T;
    }

    public static class Mathf {
        public static int Max(int a, int b) => Math.Max(a, b);
    }
}

namespace BepInEx {
    public class BaseUnityPlugin : MonoBehaviour { }

    public class BepInPlugin : Attribute {
        /// <summary>
        /// The stub drops its arguments, where the real BepInPlugin attribute keeps them as GUID,
        /// Name and Version.
        /// </summary>
        public BepInPlugin(string guid, string name, string version) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class BepInDependency : Attribute {
        public BepInDependency(string guid, string version) { }
    }
}

namespace Gungeon {
    public class GameManager : MonoBehaviour { }

    public class Gun : MonoBehaviour { }

    public class Projectile : MonoBehaviour {
        public Gun PossibleSourceGun;
    }

    public struct IntVector2 {
        public int x;
        public int y;
    }

    public class PixelCollider {
        public enum PixelColliderGeneration { Manual, Sprite }

        public PixelColliderGeneration ColliderGenerationMode;
        public int ManualWidth;
        public int ManualHeight;
        public IntVector2 m_dimensions;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Regenerate(Transform transform, bool allowRotation, bool allowScale) {
            if (ColliderGenerationMode == PixelColliderGeneration.Manual) {
                m_dimensions = new IntVector2 { x = ManualWidth, y = ManualHeight };
            }
        }
    }
}

namespace ModTheGungeon {
    public static class ETGModMainBehaviour {
        public static void WaitForGameManagerStart(Action<GameManager> callback) {
            callback(new GameManager());
        }
    }

    public static class ETGModConsole {
        public static void Log(string text) => Console.WriteLine(text);
    }
}
