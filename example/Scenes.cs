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
	/// <summary>
	/// Roots made by Add for the scene being built. They are held inactive so that no Awake or
	/// OnEnable runs before Size and Fill have set their fields. Activate turns them on and empties
	/// the list.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>The fight scene's after-battle panel, which UFE shows at a round's end.</summary>
	public static GameObject afterBattle;

	/// <summary>
	/// Builds scene 0, which Play.Start registers. Fixed values are set before Fill, because Fill
	/// only fills what is still null. Objects to hide are hidden after Fill, because Fill is what
	/// makes them.
	/// </summary>
	public static void Menu()
	{
		MenuManager menu = Add<MenuManager>();
		// Size gives each field a new array of eight empty places. Fill later puts one object in
		// each, named materialsM[0] to materialsM[7] and so on.
		Size(menu, 8, "materialsM", "materialsW", "costGloves", "costBondage", "costKimono", "costPants", "beltSprite");
		Size(menu, 7, "animators", "personsMeshKimono", "personsMeshBondage", "personsMeshGloves", "personsMeshPants", "Model_Ninja");
		Size(menu, 4, "enemyMeshKimono", "enemyMeshBondage", "enemyMeshGloves", "enemyMeshPants", "enemyMeshBelt", "FightScreen_EnemyNinjas",
			"btnBuyCustoms", "btnSelectCustoms", "textCosts", "Model_Location", "LocationName");
		// Seven flags for the seven player slots sized above, and four for the four enemy slots.
		menu.genderPlayer = new[] { true, false, true, false, true, false, true };
		menu.genderEnemy = new[] { true, false, true, false };
		// The four cost fields share this one array, as maxdamage and maxstamina share theirs
		// below, so a change made through one field shows in the others.
		menu.costGloves = menu.costBondage = menu.costKimono = menu.costPants = new[] { 0, 50, 100, 150, 200, 250, 300, 400 };
		menu.maxbeltlvl = 8;
		menu.maxdamage = menu.maxstamina = new[] { 2, 3, 4, 5, 6, 7, 8, 9 };
		menu.animcountneed = 10;
		Fill(menu);
		// SetActive(false) clears each object's own flag, so these stay hidden when Activate turns
		// the root on. The three panels exist only once Fill has made them.
		foreach (GameObject hidden in new[] { menu.Panel_NinjaSelect, menu.Panel_LocationSelect, menu.Panel_LeagueSelect }.Concat(menu.FightScreen_EnemyNinjas).Concat(menu.btnSelectCustoms))
			hidden.SetActive(false);
		Add<GBNHZinit>();
		Add<GBNHZshow>();
		Add<GBNHZCrosspromoShow>();
		GBNHZbtnReward reward = Fill(Add<GBNHZbtnReward>("btnReward"));
		reward.loading.SetActive(false);
		// Play.Screen lists only Texts on objects active in the hierarchy, so "loading:
		// Loading..." appears only while StartLoading has it shown.
		reward.loading.AddComponent<Text>().text = "Loading...";
		Add<ButtonYouTube>();
		Add<LANRIDORFlurry>();
		Activate();
	}

	public static void Fight()
	{
		UFE ufe = Add<UFE>();
		// The five stages widen by one unit per side: stage 0 spans -10 to 10 and stage 4 spans
		// -14 to 14. An input's type is its index for the two axes and Button after that. Its
		// engineRelatedButton is the index minus two, floored at zero, so Horizontal, Vertical and
		// Button1 all map to Button1, while Button3 (index 4) maps to Button3.
		ufe.UFE_Config = new UFE_Config
		{
			stages = Enumerable.Range(0, 5).Select(i => new StageOptions { leftBoundary = -10f - i, rightBoundary = 10f + i }).ToArray(),
			aiOptions = new AIOptions
			{
				inputFrequency = 0.5f,
				distanceBehaviour = new[]
				{
					new AIDistanceBehaviour { proximityRangeBegins = 0, proximityRangeEnds = 30, attackProbability = 0.5f, movingBackProbability = 0.2f, jumpingProbability = 0.1f },
					new AIDistanceBehaviour { proximityRangeBegins = 31, proximityRangeEnds = 100, movingForwardProbability = 0.8f, jumpingProbability = 0.1f, attackProbability = 0.1f },
				},
			},
			inputReferences = new[] { "Horizontal", "Vertical", "Button1", "Button2", "Button3", "Button4" }.Select((name, i) => new InputReferences
			{
				inputButtonName = name,
				inputType = i > 1 ? InputType.Button : (InputType)i,
				engineRelatedButton = (ButtonPress)Math.Max(i - 2, 0),
			}).ToArray(),
		};
		Selector selector = Add<Selector>();
		Size(selector, 8, "materialsM", "materialsW");
		selector.players = Enumerable.Range(0, 7).Select(i => Character()).ToArray();
		selector.bots = Enumerable.Range(0, 4).Select(i => Character()).ToArray();
		// Fills materialsM and materialsW with eight Material objects each. Fighter below hands
		// one of these arrays to each model, so this must come first.
		Fill(selector);
		// The names Player1 and Player2 matter: the UFE component finds the fighters by these
		// names when it starts, and Play's KO line reaches them through it.
		Fighter<HumanInputController>("Player1", -2f, GlobalStack.persongender, selector);
		Fighter<RandomAI>("Player2", 2f, GlobalStack.enemygender, selector);
		Add<Collider>("Floor").transform.position = new Vector3(0f, -1f, 0f);
		Add<PlayerFolow>("Shadow").gameObject.AddComponent<MeshRenderer>().transform.position = new Vector3(0f, 3f, 0f);
		GameObject canvas = new GameObject("Canvas");
		// The canvas and its four buttons hang under the InputRig root, so they stay inactive with
		// it until Activate. Their BTN names make Play.Screen list them.
		canvas.transform.parent = Add<ControlFreak2.InputRig>().transform;
		canvas.AddComponent<Canvas>();
		for (int i = 1; i <= 4; i++)
			new GameObject("BTN_Button" + i).AddComponent<AbstractButtonHandler>().transform.parent = canvas.transform;
		Add<Controller_Screen>();
		Add<RELOAD>();
		// Play.Screen shows this as "Text_Round: Fight!" while the object is active.
		DestroyScript round = Add<DestroyScript>("Text_Round");
		round.destroyTime = 1.5f;
		round.gameObject.AddComponent<Text>().text = "Fight!";
		afterBattle = Fill(Add<GameController>("Panel_AfterBattle")).gameObject;
		// Taken out of roots so that Activate leaves the after-battle panel hidden; Play's KO line
		// is what turns it on.
		roots.Remove(afterBattle);
		ShowHide showHide = Add<ShowHide>();
		// Set before Fill, which keeps array places that are already filled, so menu holds this
		// real panel rather than a made one.
		showHide.menu = new[] { afterBattle };
		Fill(showHide);
		// Set before Activate, so the value is in place when the script's Awake and OnEnable run.
		Add<GBNHZshow>().showOnEnable = false;
		Add<LANRIDORFlurry>();
		Activate();
	}

	/// <summary>
	/// One move set with one attack per HitStrengh value, four in all. Each attack has two hits:
	/// the first of that strength and the second at the default, Weak. For example, the Heavy
	/// attack's hits are Heavy then Weak.
	/// </summary>
	static CharacterInfo Character() => new CharacterInfo
	{
		moves = new[]
		{
			new MoveSetData
			{
				attackMoves = Enum.GetValues<HitStrengh>().Select(strength => new MoveInfo { hits = new[] { new Hit { hitStrength = strength }, new Hit() } }).ToArray(),
			},
		},
	};

	/// <summary>
	/// A fighter with its controls, its input controller and a model child dressed by PlayerMesh.
	/// </summary>
	static void Fighter<T>(string name, float x, bool gender, Selector selector) where T : AbstractInputController
	{
		// Placed at y -1, the same height as the Floor object made in Fight.
		ControlsScript fighter = Add<ControlsScript>(name);
		fighter.transform.position = new Vector3(x, -1f, 0f);
		fighter.gameObject.AddComponent<T>();
		PlayerMesh model = new GameObject("Model").AddComponent<PlayerMesh>();
		model.transform.parent = fighter.transform;
		model.gender = gender;
		// True takes materialsM and false takes materialsW. Both arrays must already be filled, as
		// Fight does before calling this.
		model.materials = gender ? selector.materialsM : selector.materialsW;
		Fill(model);
	}

	/// <summary>
	/// A new inactive root object with the script.
	/// </summary>
	static T Add<T>(string name = null) where T : Component
	{
		// Without a name the object takes the type's name; for example, Add<UFE>() makes a root
		// called UFE.
		GameObject root = new GameObject(name ?? typeof(T).Name);
		// Made inactive before AddComponent, so the script's Awake waits for Activate.
		root.SetActive(false);
		roots.Add(root);
		return root.AddComponent<T>();
	}

	static void Activate()
	{
		foreach (GameObject root in roots)
			root.SetActive(true);
		// roots is shared by both builders, so it is emptied for the next scene.
		roots.Clear();
	}

	static void Size(object script, int length, params string[] fields)
	{
		foreach (string name in fields)
		{
			// A name that is not a public field gives null here and a NullReferenceException
			// below. A field that is not an array makes CreateInstance throw, because
			// GetElementType gives null.
			FieldInfo field = script.GetType().GetField(name);
			// Any array already in the field is replaced by a new one of empty places.
			field.SetValue(script, Array.CreateInstance(field.FieldType.GetElementType(), length));
		}
	}

	/// <summary>
	/// Fills each empty public object field, and each empty place in an object array, with an
	/// object named after it (Model_Ninja[3]), made a child of the script's object.
	/// </summary>
	static T Fill<T>(T script) where T : Component
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			// For an array field the element type decides. Fields whose type is not a Unity
			// Object, such as ints and bools, are left alone.
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : field.FieldType;
			if (!typeof(Object).IsAssignableFrom(type))
				continue;
			// An array is filled only if it already exists, so an array field must first get its
			// length from Size or by hand; a null array is skipped.
			if (field.GetValue(script) is Array array)
			{
				// Only null places are filled, and each made object is named after the field and
				// its index, such as animators[2].
				for (int i = 0; i < array.Length; i++)
					array.SetValue(array.GetValue(i) ?? Make(type, field.Name + "[" + i + "]", script.transform), i);
			}
			else if (!field.FieldType.IsArray && field.GetValue(script) == null)
				field.SetValue(script, Make(type, field.Name, script.transform));
		}
		// Returns its argument so that calls can nest, as in
		// Fill(Add<GBNHZbtnReward>("btnReward")).
		return script;
	}

	static Object Make(Type type, string name, Transform parent)
	{
		// Object types that are neither components nor GameObject, such as Material or Sprite, are
		// made directly and named, with no place in the hierarchy.
		if (!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
		{
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject made = new GameObject(name);
		// Parenting ties the new object to the script's object, so it is active only when that
		// object is.
		made.transform.parent = parent;
		if (type == typeof(GameObject))
			return made;
		Component part = made.AddComponent(type);
		// A Renderer starts with no material slots, so reading material would index past the end;
		// four empty slots give scripts room to set them.
		if (part is Renderer renderer)
			renderer.materials = new Material[4];
		return part;
	}
}
