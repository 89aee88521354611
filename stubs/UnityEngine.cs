// Stand-in for the Unity engine: only the members this project calls. Nothing is drawn; the
// frame step MonoBehaviour.Frame() is called by the example and the tests in the engine's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class MonoBehaviour {
		public GameObject gameObject;
		bool started;
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();

		/// <summary>Runs the coroutine to its first yield; each yield then waits one frame.</summary>
		public void StartCoroutine(IEnumerator routine){
			if(Run(routine.MoveNext)) coroutines.Add(routine);
		}

		/// <summary>An exception is logged, as in Unity, and ends its coroutine.</summary>
		static bool Run(Func<bool> step){
			try {
				return step();
			} catch(Exception e){
				Debug.Log(e.GetBaseException());
				return false;
			}
		}

		internal void Call(string method){
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
			Run(() => { info?.Invoke(this, null); return true; });
		}

		/// <summary>One frame: Start once, Update, then each coroutine one step.</summary>
		public static void Frame(){
			// Unlike Unity, which skips Start and Update on inactive objects, this stub calls them
			// on every component whatever activeSelf says.
			foreach(GameObject go in GameObject.all.ToArray()){
				foreach(MonoBehaviour c in go.components.ToArray()){
					if(!c.started) c.Call("Start");
					c.started = true;
					c.Call("Update");
				}
			}
			foreach(IEnumerator routine in coroutines.ToArray()){
				if(!Run(routine.MoveNext)) coroutines.Remove(routine);
			}
		}
	}

	public class GameObject {
		public static List<GameObject> all = new List<GameObject>();
		public List<MonoBehaviour> components = new List<MonoBehaviour>();
		public string name;
		public bool activeSelf = true;
		public Transform transform = new Transform();

		public GameObject(string name){
			this.name = name;
			all.Add(this);
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public T AddComponent<T>() where T : MonoBehaviour, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			c.Call("Awake");
			return c;
		}
	}

	public class Transform {
		public Vector3 position;
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Camera {
		public static Camera main = new Camera();
		public Transform transform = new Transform();
	}

	public class Font {}

	public struct Rect {
		public Rect(float x, float y, float width, float height){}
	}

	public static class Screen {
		public static int width = 720, height = 1280;
	}

	public class Texture2D {
		public int width, height;

		public Texture2D(int width, int height){
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int x, int y){}
		public void Apply(){}
	}

	public class WaitForSeconds {
		/// <summary>
		/// The seconds are ignored: in this stub a yield of this waits one frame, where Unity waits
		/// the given time.
		/// </summary>
		public WaitForSeconds(float seconds){}
	}

	public class WaitForEndOfFrame {}

	public static class Debug {
		public static void Log(object message){
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live only in this process's memory, unlike Unity, which saves them to storage.
		/// </summary>
		static Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static void SetInt(string key, int value){
			prefs[key] = value;
		}

		public static int GetInt(string key){
			return prefs.GetValueOrDefault(key);
		}
	}

	public static class Application {
		public static bool quit;

		/// <summary>Unloads the scene: every object and coroutine goes.</summary>
		public static void LoadLevel(int level){
			GameObject.all.Clear();
			MonoBehaviour.coroutines.Clear();
			Debug.Log("LoadLevel " + level);
		}

		public static void OpenURL(string url){
			Debug.Log("OpenURL " + url);
		}

		public static void Quit(){
			quit = true;
		}
	}
}
