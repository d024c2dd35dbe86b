// The scenes as the Unity editor holds them: the objects each scene starts with, built inactive,
// their scripts' object fields filled with objects named after the fields, then activated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
	static readonly List<GameObject> roots = new List<GameObject>();

	public static void Menu()
	{
		MenuManager menu = Add<MenuManager>();
		Size(menu, 8, "materialsM", "materialsW", "costGloves", "costBondage", "costKimono", "costPants", "beltSprite");
		Size(menu, 7, "animators", "personsMeshKimono", "personsMeshBondage", "personsMeshGloves", "personsMeshPants", "Model_Ninja", "FightScreen_MyNinjas");
		Size(menu, 4, "enemyMeshKimono", "enemyMeshBondage", "enemyMeshGloves", "enemyMeshPants", "enemyMeshBelt", "FightScreen_EnemyNinjas",
			"btnBuyCustoms", "btnSelectCustoms", "btnSelectedCustoms", "textCosts", "Model_Location", "LocationName");
		menu.genderPlayer = new[] { true, false, true, false, true, false, true };
		menu.genderEnemy = new[] { true, false, true, false };
		menu.costGloves = menu.costBondage = menu.costKimono = menu.costPants = new[] { 0, 50, 100, 150, 200, 250, 300, 400 };
		menu.maxbeltlvl = 8;
		menu.maxdamage = menu.maxstamina = new[] { 2, 3, 4, 5, 6, 7, 8, 9 };
		menu.animcountneed = 10;
		Fill(menu);
		foreach (GameObject hidden in new[] { menu.Panel_NinjaSelect, menu.Panel_LocationSelect, menu.Panel_LeagueSelect })
			hidden.SetActive(false);
		foreach (GameObject hidden in menu.FightScreen_EnemyNinjas.Concat(menu.btnSelectCustoms).Concat(menu.btnSelectedCustoms))
			hidden.SetActive(false);
		Add<GBNHZinit>();
		Add<GBNHZshow>();
		Add<GBNHZCrosspromoShow>();
		GBNHZbtnReward reward = Add<GBNHZbtnReward>("btnReward");
		reward.loading.SetActive(false);
		reward.loading.AddComponent<Text>().text = "Loading...";
		Add<ButtonYouTube>();
		Add<LANRIDORFlurry>();
		Activate();
	}

	/// <summary>
	/// A new inactive root object with the script, its object fields filled.
	/// </summary>
	static T Add<T>(string name = null) where T : Component
	{
		GameObject root = new GameObject(name ?? typeof(T).Name);
		root.SetActive(false);
		roots.Add(root);
		T script = root.AddComponent<T>();
		Fill(script);
		return script;
	}

	static void Activate()
	{
		foreach (GameObject root in roots)
			root.SetActive(true);
		roots.Clear();
	}

	static void Size(object script, int length, params string[] fields)
	{
		foreach (string name in fields)
		{
			FieldInfo field = script.GetType().GetField(name);
			field.SetValue(script, Array.CreateInstance(field.FieldType.GetElementType(), length));
		}
	}

	/// <summary>
	/// Fills each empty public object field, and each empty place in an object array, with an
	/// object named after it (Model_Ninja[3]), made a child of the script's object.
	/// </summary>
	static void Fill(Component script)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (!typeof(Object).IsAssignableFrom(type))
				continue;
			if (field.GetValue(script) is Array array)
			{
				for (int i = 0; i < array.Length; i++)
					array.SetValue(array.GetValue(i) ?? Make(type, field.Name + "[" + i + "]", script.transform), i);
			}
			else if (!field.FieldType.IsArray && field.GetValue(script) == null)
				field.SetValue(script, Make(type, field.Name, script.transform));
		}
	}

	static Object Make(Type type, string name, Transform parent)
	{
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
		{
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		if (type == typeof(GameObject))
			return made;
		Component part = made.AddComponent(type);
		if (part is Renderer renderer)
			renderer.materials = new Material[4];
		return part;
	}
}
