// Stand-in for the game engine (not the engine): camera, animator, 2D physics, audio and sprites. Nothing is drawn or heard.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        // A plain linear map: screen point (400, 300) is the camera's position, 50 pixels a unit.
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + (position - new Vector3(400, 300)) / 50f;
    }

    // Keeps its parameters; nothing is animated.
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
    }

    // Moves by its velocity each physics step; mass 1, no gravity.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;

        public void AddForce(Vector2 force) => velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
    }

    // A box of size around the object's position.
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new(1, 1);
    }

    public class Collision2D
    {
        public Collision2D(Collider2D other) => collider = other;

        public Collider2D collider { get; }
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        // A collider on a layer in the mask whose box meets the circle, or null.
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            foreach (var o in Engine.Active)
                if ((layerMask & 1 << o.layer) != 0 && o.GetComponent<Collider2D>() is Collider2D c)
                {
                    Vector2 p = o.transform.position;
                    float dx = Math.Max(Math.Abs(point.x - p.x) - c.size.x / 2, 0), dy = Math.Max(Math.Abs(point.y - p.y) - c.size.y / 2, 0);
                    if (dx * dx + dy * dy <= radius * radius) return c;
                }
            return null;
        }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new() { name = name, length = (float)lengthSamples / frequency };
    }

    // Plays its clip for clip.length seconds of game time.
    public class AudioSource : Behaviour
    {
        float end;
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;

        public bool isPlaying => Time.time < end;
        public void Play() => end = Time.time + clip.length;
        public void Stop() => end = 0;
    }

    // A blank placeholder named after what it shows.
    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }
}
