// Stand-in for the parts of the Unity engine (UnityEngine) that the game's scripts and the start in
// example/ call. Unity can't be had here: this is no engine, only plain objects that let the scripts run.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
	}

	public class GameObject : Object {
		private readonly List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		// A RectTransform takes the place of the object's Transform, as on a UI object.
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			if (component is Transform newTransform) {
				newTransform.parent = transform == null ? null : transform.parent;
				components.Remove(transform);
				transform = newTransform;
			}
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	// No rotation or scale: position is the parents' positions plus localPosition.
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;

		public Vector3 position {
			get {
				if (parent == null) {
					return localPosition;
				}
				Vector3 origin = parent.position;
				return new Vector3(origin.x + localPosition.x, origin.y + localPosition.y, origin.z + localPosition.z);
			}
			set {
				Vector3 origin = parent == null ? new Vector3(0, 0, 0) : parent.position;
				localPosition = new Vector3(value.x - origin.x, value.y - origin.y, value.z - origin.z);
			}
		}
	}

	public class RectTransform : Transform {
		public Vector2 offsetMin;
		public Vector2 offsetMax;
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b) {
			return (float)System.Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioClip : Object {
	}

	// No sound device here: Play only marks the clip as playing.
	public class AudioSource : Component {
		public AudioClip clip;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = clip != null;
		}
	}

	public class Rigidbody2D : Component {
		public bool simulated = true;
	}

	public static class Random {
		private static readonly System.Random generator = new System.Random();

		// Ints: the upper bound is excluded.
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}

		public static float Range(float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Application {
		// This is the player, not the editor.
		public static bool isEditor { get { return false; } }
	}

	public class HeaderAttribute : System.Attribute {
		public HeaderAttribute(string header) {
		}
	}

	public class SpaceAttribute : System.Attribute {
		public SpaceAttribute(float height) {
		}
	}

	// Kept in a plain text file in the working folder, a "key=value" line a key: read on first use and
	// rewritten on each change, so a later start loads what an earlier one saved.
	public static class PlayerPrefs {
		private const string fileName = "PlayerPrefs.txt";
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> prefs() {
			if (values == null) {
				values = new Dictionary<string, string>();
				if (File.Exists(fileName)) {
					foreach (string line in File.ReadAllLines(fileName)) {
						int split = line.IndexOf('=');
						if (split > 0) {
							values[line.Substring(0, split)] = line.Substring(split + 1);
						}
					}
				}
			}
			return values;
		}

		private static void save() {
			File.WriteAllLines(fileName, prefs().Select(pair => pair.Key + "=" + pair.Value));
		}

		public static int GetInt(string key) {
			string value;
			int number;
			return prefs().TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
		}

		public static void SetInt(string key, int value) {
			prefs()[key] = value.ToString();
			save();
		}

		public static string GetString(string key) {
			string value;
			return prefs().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value) {
			prefs()[key] = value;
			save();
		}

		public static void DeleteKey(string key) {
			prefs().Remove(key);
			save();
		}

		public static void DeleteAll() {
			prefs().Clear();
			save();
		}
	}
}
