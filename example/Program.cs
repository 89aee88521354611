using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The engine's part: builds the menu scene in code and turns typed commands into the taps that call Menu.
/// </summary>
public static class Program {
	
	/// <summary>The menu scene as the editor would hold it.</summary>
	public static Menu LoadScene(){
		Application.LoadLevel(0);
		Menu menu = new GameObject("Menu").AddComponent<Menu>();
		foreach(FieldInfo field in typeof(Menu).GetFields().Where(f => f.FieldType == typeof(GameObject))){
			GameObject go = new GameObject(field.Name);
			go.SetActive(field.Name == "startMenu" || field.Name == "upperScreen");
			field.SetValue(menu, go);
		}
		menu.screens = new[] { menu.startMenu, menu.lvlSlelectScreen, menu.finishScreen, menu.RateScreen, menu.friendInvitationScreen };
		menu.shadow = new GameObject("shadow").AddComponent<UI2DSprite>();
		menu.shadow.gameObject.SetActive(false);
		menu.patgen = new GameObject("patgen").AddComponent<PatternGenerator>();
		menu.patgen.levelElements = new GameObject("levelElements");
		menu.patgen.levelElements.SetActive(false);
		GameObject services = new GameObject("services");
		services.AddComponent<GameStatistics>();
		services.AddComponent<GlobalAssets>().frintGameImg = new Texture2D(1, 1);
		services.AddComponent<ScreenShot>();
		services.AddComponent<AdManager>();
		services.AddComponent<UpsightServices>();
		services.AddComponent<LeaderBoard>();
		services.AddComponent<SocialNetInteraction>();
		return menu;
	}
	
	public static void Main(){
		Menu menu = LoadScene();
		string line;
		while(!Application.quit && (line = Console.ReadLine()) != null){
			Tap(menu, line);
			for(int i = 0; i < 200; i++) MonoBehaviour.Frame();
			Console.WriteLine("Shown: " + string.Join(" ", GameObject.all.Where(go => go.activeSelf).Select(go => go.name))
				+ (menu.patgen.levelReady ? "; level " + menu.patgen.pattern : ""));
		}
	}
	
	/// <summary>A tap: a public Menu method, with an int or a Menu GameObject field's name, or a Menu bool field.</summary>
	static void Tap(Menu menu, string line){
		try {
			string[] words = line.Split(' ');
			FieldInfo flag = typeof(Menu).GetField(words[0]);
			if(flag?.FieldType == typeof(bool)){
				flag.SetValue(menu, true);
				return;
			}
			MethodInfo method = typeof(Menu).GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			method.Invoke(menu, method.GetParameters().Select(p => p.ParameterType == typeof(int) ? int.Parse(words[1]) : typeof(Menu).GetField(words[1]).GetValue(menu)).ToArray());
		} catch(TargetInvocationException e){
			Debug.Log(e.GetBaseException());
		} catch {
			Console.WriteLine("Unknown command: " + line);
		}
	}
}
