// Plain stand-in for the Unity engine: the members the game's scripts call, and in Engine.RunFrame the
// engine's part they rely on: Start once, Invoke/InvokeRepeating by name, Update, key presses.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.UI { }

namespace UnityEngine {
	public enum KeyCode { None, Escape }

	public class Component {
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.pending.Add(new Engine.Pending { call = () => Call(methodName), due = Engine.clock + time, repeatRate = repeatRate });
		internal void Call(string methodName) =>
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class GameObject {
		readonly List<Component> components = new();
		public bool activeSelf { get; private set; } = true;
		public void SetActive(bool value) => activeSelf = value;
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
			return component;
		}
		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);
	}

	public class Texture2D {
		public string name;
		/// <summary>
		/// Width and height are ignored here, while Unity makes a texture of that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Material {
		readonly Dictionary<string, Texture2D> textures = new();
		public void SetTexture(string name, Texture2D value) => textures[name] = value;
		public Texture2D GetTexture(string name) => textures.GetValueOrDefault(name);
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new();
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Once played, isPlaying stays true here, while in Unity it turns false when the clip
		/// ends.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class TextMesh : Component {
		public string text;
	}

	public static class Random {
		static readonly System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Input {
		internal static KeyCode pressed;
		public static bool GetKeyDown(KeyCode key) => key == pressed;
	}

	public static class Application {
		public static int loadedLevel { get; private set; }
		public static void LoadLevel(int index) {
			loadedLevel = index;
			Engine.behaviours.Clear();
			Engine.pending.Clear();
		}
	}

	public static class Engine {
		internal class Pending {
			public System.Action call;
			public double due, repeatRate;
		}

		internal static double clock;
		internal static readonly List<MonoBehaviour> behaviours = new();
		internal static readonly List<Pending> pending = new();

		/// <summary>
		/// Runs one frame of the given length; the key counts as pressed in this frame only.
		/// </summary>
		public static void RunFrame(float seconds, KeyCode key = KeyCode.None) {
			clock += seconds;
			Input.pressed = key;
			// Start runs here even for behaviours on inactive objects, while Unity waits until the
			// object is active.
			foreach (var behaviour in behaviours.FindAll(b => !b.started)) {
				behaviour.started = true;
				behaviour.Call("Start");
			}
			Pending next;
			while ((next = pending.Find(p => p.due <= clock + 0.001)) != null) {
				if (next.repeatRate > 0) next.due += next.repeatRate; else pending.Remove(next);
				next.call();
			}
			// Update is called here on inactive objects too, which Unity skips.
			for (var i = 0; i < behaviours.Count; i++) behaviours[i].Call("Update");
		}
	}
}
