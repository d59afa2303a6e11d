// A stand-in for the Unity engine: components that only hold state for the scripts and the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Component
    {
        public float volume = 1;

        /// <summary>
        /// This only prints the object's name, unlike Unity's Play, which starts the clip.
        /// </summary>
        public void Play()
        {
            Console.WriteLine(gameObject.name + " plays");
        }
    }

    public class Animator : Component
    {
        public readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            flags[name] = value;
        }

        public bool GetBool(string name)
        {
            return flags.TryGetValue(name, out bool value) && value;
        }
    }

    public class Material : Object
    {
        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Renderer : Component
    {
        Material[] held = new Material[0];

        /// <summary>
        /// Reading gives a copy of the array; only assigning one changes the renderer.
        /// </summary>
        public Material[] materials
        {
            get { return (Material[])held.Clone(); }
            set { held = (Material[])value.Clone(); }
        }
    }

    public class Canvas : Component
    {
        public bool enabled = true;
    }

    public class CharacterController : Component
    {
    }

    public class Rigidbody : Component
    {
    }

    public class Collider : Component
    {
    }

    public class Collision
    {
        internal Collision(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public GameObject gameObject { get; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Component
    {
        public float speed;
    }
}
