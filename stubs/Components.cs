// Stand-in for the Unity engine's built-in components and assets (UnityEngine, UnityEngine.UI,
// UnityEngine.Events, UnityEngine.SocialPlatforms): animation parameters, a plain 2D body under gravity,
// colliders, sprites, particles, UI graphics and buttons, events and the social platform's front.
// Nothing is drawn: each visible component says what a player would see of it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture2D : Object { }

    public class Material : Object
    {
        public Texture2D mainTexture;
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// This gives a bare new instance. Unity's CreateInstance also calls the instance's Awake
        /// and OnEnable, which this stub never does.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, int> parameters = new Dictionary<string, int>();

        public int GetInteger(string name) => parameters.TryGetValue(name, out var value) ? value : 0;
        public void SetInteger(string name, int value) => parameters[name] = value;
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public bool freezeRotation;
        private Vector2 force;

        public void AddForce(Vector2 force) => this.force += force;

        /// <summary>
        /// A body only falls under fixed gravity plus its own forces: colliders have no shape and
        /// nothing stops it, whereas Unity's physics resolves contacts. Contact messages come only
        /// from SendMessage calls.
        /// </summary>
        internal void Step(float deltaTime)
        {
            velocity += (force / mass + new Vector2(0f, -9.81f)) * deltaTime;
            force = new Vector2();
            transform.position += (Vector3)(velocity * deltaTime);
        }
    }

    public class Collider2D : Behaviour { }

    public class PolygonCollider2D : Collider2D { }

    /// <summary>
    /// This holds only the other object, while Unity's Collision2D also carries contact points,
    /// colliders and relative velocity.
    /// </summary>
    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public string sortingLayerName = "Default";

        public override string ToString() => enabled ? $"sprite a={color.a:0.###}" : "";
    }

    public class ParticleSystem : Component
    {
        public float duration = 0.5f;
        public bool loop;
        private float startTime;

        internal override void Wake() => startTime = Time.time;

        public bool isPlaying => loop || Time.time - startTime < duration;
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
        public static ILocalUser localUser => Active.localUser;
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        private List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);

        /// <summary>Listeners added or removed by a call take effect from the next Invoke.</summary>
        public void Invoke()
        {
            foreach (var call in calls.ToList()) call();
        }

        internal UnityEvent Copy() => new UnityEvent { calls = new List<UnityAction>(calls) };
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Image : Graphic
    {
        public Sprite sprite;

        /// <summary>There is no renderer, so there is no size to take.</summary>
        public void SetNativeSize() { }

        public override string ToString() => enabled ? "image" + (sprite != null ? " " + sprite.name : "") + $" a={color.a:0.##}" + (material?.mainTexture != null ? " texture " + material.mainTexture.name : "") : "";
    }

    public class Text : Graphic
    {
        public string text = "";

        public override string ToString() => enabled ? $"\"{text}\"" : "";
    }

    public struct ColorBlock
    {
        public Color normalColor, highlightedColor;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors;
        public Events.UnityEvent onClick = new Events.UnityEvent();

        public override string ToString() => enabled ? (interactable ? "[button]" : "[button: off]") : "";
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public float spacing;

        /// <summary>
        /// This only stores spacing; children are not arranged as Unity's layout group would
        /// arrange them.
        /// </summary>
        public override string ToString() => $"spacing {spacing:0.#}";
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowAchievementsUI();
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
    }
}

// These namespaces hold nothing that the scripts call; the types only let their using lines compile.
namespace UnityEngine.SocialPlatforms.GameCenter
{
    public static class GameCenterPlatform { }
}

namespace UnityEngine.Serialization
{
    public class FormerlySerializedAsAttribute : Attribute { }
}
