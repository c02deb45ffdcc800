// The engine's part (stand-in): builds in code the scene that the scripts expect, links their fields,
// wakes and starts them, turns typed lines into the clicks the scene's buttons would make, and prints
// what the screen shows. Sprites and clips are blank placeholders with a name.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class Scene {
	/// <summary>
	/// find returns the first object of a name in this list and show prints in this order, so an
	/// earlier object shadows a later one with the same name.
	/// </summary>
	public readonly List<GameObject> objects = new List<GameObject>();		// in order of creation, parents first
	/// <summary>
	/// Every MonoBehaviour added through attach, in attach order. run takes as its target the first
	/// script whose type name matches, so of the MenuMonsterControllers only MenuMonster's can be a
	/// target, and of the bots only Bot1's EnemyController; other bots can still be named as
	/// arguments.
	/// </summary>
	public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();

	public GameLogic gameLogic;
	public MenuInterfaceController menu;
	public ShopController shop;
	public SoundManager sound;
	public InputField nameField;

	/// <summary>
	/// Builds and links every object the scripts use, in an order that also fixes show's print
	/// order; no script's Awake or Start runs until start is called.
	/// </summary>
	public Scene() {
		gameLogic = add<GameLogic>("GameLogic", null);
		GameObject canvas = make("Canvas", null);
		GameObject gamePlay = gameLogic.objGamePlay = make("GamePlay", null);

		// Skins and sounds
		SkinController skin = gameLogic.SkinController = add<SkinController>("Skins", null);
		// Nine sprites per part, named DamageLeft0 to DamageLeft8 and so on, one per upgrade step
		// 0..8 that SkinController.changeSkin indexes; a step outside that range throws
		// IndexOutOfRangeException there.
		skin.sprDamageLeft = sprites("DamageLeft", 9);
		skin.sprDamageRight = sprites("DamageRight", 9);
		skin.sprBody = sprites("Body", 9);
		skin.sprSpeedLeft = sprites("SpeedLeft", 9);
		skin.sprSpeedRight = sprites("SpeedRight", 9);
		skin.sprTail = sprites("Tail", 9);
		sound = add<SoundManager>("SoundManager", null);
		sound.audioBackMenu = clip("MenuMusic");
		sound.audioBackGame = clip("GameMusic");
		sound.audioEat = clip("Eat");
		sound.audioButtonClick = clip("ButtonClick");
		sound.audioMonsterAttack = new AudioClip[] { clip("Attack1"), clip("Attack2"), clip("Attack3") };
		sound.audioRandMonster = new AudioClip[] { clip("Monster1"), clip("Monster2") };
		// Both sources are child objects of the SoundManager's own object, so show prints each on
		// a line of its own with its clip.
		sound.sourceBackground = add<AudioSource>("BackgroundSource", sound.gameObject);
		sound.sourceSound = add<AudioSource>("SoundSource", sound.gameObject);

		// Main menu
		GameObject mainMenu = gameLogic.objMainMenu = make("MainMenu", canvas);
		menu = attach<MenuInterfaceController>(mainMenu);
		menu.subMenuAgainGame = make("AgainGameDialog", mainMenu);
		menu.sprSoundOn = new Sprite { name = "SoundOn" };
		menu.sprSoundOff = new Sprite { name = "SoundOff" };
		menu.imgSoundSpr = add<Image>("SoundButton", mainMenu);
		gameLogic.txtPlayerNickName = add<Text>("NickName", mainMenu);
		nameField = gameLogic.txtPlayerNickNameField = add<InputField>("NameField", mainMenu);
		// One Text is both the field's label and the menu's inptInputName, so setting
		// nameField.text writes straight into that label as well.
		nameField.textComponent = menu.inptInputName = add<Text>("NameFieldLabel", nameField.gameObject);
		GameObject uiMonster = make("MenuMonsterUI", mainMenu);
		gameLogic.objMenuMonster = monster("MenuMonster", uiMonster).gameObject;
		gameLogic.menuMonsterController = gameLogic.objMenuMonster.GetComponent<MenuMonsterController>();
		gameLogic.menuMonsterController.objUIMonster = uiMonster;

		// Shop
		shop = gameLogic.shopController = add<ShopController>("Shop", mainMenu);
		shop.subConfirmMenuBuy = make("ConfirmBuyDialog", shop.gameObject);
		shop.subConfirmText = add<Text>("ConfirmText", shop.subConfirmMenuBuy);
		shop.subConfirmCost = add<Text>("ConfirmCost", shop.subConfirmMenuBuy);
		shop.txtPlayerLevel = add<Text>("Level", shop.gameObject);
		shop.txtPlayerExp = add<Text>("Exp", shop.gameObject);
		shop.txtImproDamage = add<Text>("DamageStep", shop.gameObject);
		shop.txtImproHealth = add<Text>("HealthStep", shop.gameObject);
		shop.txtImproSpeed = add<Text>("SpeedStep", shop.gameObject);
		shop.imgButDamage = add<Image>("PlusDamage", shop.gameObject);
		shop.imgButHealth = add<Image>("PlusHealth", shop.gameObject);
		shop.imgButSpeed = add<Image>("PlusSpeed", shop.gameObject);
		shop.sprButActivePlus = new Sprite { name = "PlusActive" };
		shop.sprButInActivePlus = new Sprite { name = "PlusInactive" };

		// Game interface and end menu
		GameObject gameInterface = gameLogic.objGameInterface = make("GameInterface", canvas);
		GameInterfaceController interf = gameLogic.InterfController = attach<GameInterfaceController>(gameInterface);
		// add makes the object first, then the RectTransform replaces its Transform and keeps that
		// Transform's parent, so the bar stays under GameInterface.
		interf.trsHPBarUnderPlayer = add<RectTransform>("PlayerHealthBar", gameInterface);
		interf.btnTempSpeed = add<Button>("TempSpeedButton", gameInterface);
		shop.txtGameExp = add<Text>("GameExp", gameInterface);
		gameLogic.objEndGameMenu = make("EndGameMenu", canvas);
		interf.objTextGameEnd = make("GameEndText", gameLogic.objEndGameMenu);
		interf.objTextGameEnd.AddComponent<Text>().text = "Game over";

		// Gameplay: food, monster food, bots and the player
		gameLogic.sprEat = sprites("Food", 3);
		// Fixed pools: eight food objects, four monster-food objects and six bots, named
		// Food1..Food8, MonsterFood1..MonsterFood4 and Bot1..Bot6.
		gameLogic.objPoolEat = Enumerable.Range(1, 8).Select(i => add<SpriteRenderer>("Food" + i, gamePlay).gameObject).ToArray();
		gameLogic.objPoolMonsterEat = Enumerable.Range(1, 4).Select(i => add<SpriteRenderer>("MonsterFood" + i, gamePlay).gameObject).ToArray();
		gameLogic.objPoolEnemy = Enumerable.Range(1, 6).Select(i => bot("Bot" + i, gamePlay)).ToArray();
		// The player is a monster too: its MenuMonsterController and parts come first, then
		// PlayerController joins the same object, so skinning and show treat it like any other
		// monster.
		PlayerController player = gameLogic.plController = attach<PlayerController>(monster("Player", gamePlay).gameObject);
		player.rBody = player.gameObject.AddComponent<Rigidbody2D>();
		player.objParticleBubbles = make("Bubbles", player.gameObject);
		player.playerTransform = player.transform;
		player.objTmpSpeedAvailable = add<Image>("TempSpeedFill", interf.btnTempSpeed.gameObject);
	}

	private GameObject make(string name, GameObject parent) {
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent == null ? null : parent.transform;
		objects.Add(obj);
		return obj;
	}

	private T add<T>(string name, GameObject parent) where T : Component, new() {
		return attach<T>(make(name, parent));
	}

	// Scripts are kept to be woken, started and called by name.
	private T attach<T>(GameObject obj) where T : Component, new() {
		// Only MonoBehaviours join scripts; Text, Image, SpriteRenderer, AudioSource, Button and
		// the transforms derive from Component alone and are left out.
		T component = obj.AddComponent<T>();
		if (component is MonoBehaviour script) {
			scripts.Add(script);
		}
		return component;
	}

	private static Sprite[] sprites(string name, int count) {
		// Names count from 0: sprites("Food", 3) gives Food0, Food1 and Food2.
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	private static AudioClip clip(string name) {
		return new AudioClip { name = name };
	}

	// A monster's parts are renderers on child objects, linked by its MenuMonsterController.
	private MenuMonsterController monster(string name, GameObject parent) {
		// The controller sits on the monster's own object and each of its six parts on a child
		// named after it, e.g. PlayerBody.
		MenuMonsterController parts = add<MenuMonsterController>(name, parent);
		parts.sprDamageLeft = add<SpriteRenderer>(name + "DamageLeft", parts.gameObject);
		parts.sprDamageRight = add<SpriteRenderer>(name + "DamageRight", parts.gameObject);
		parts.sprBody = add<SpriteRenderer>(name + "Body", parts.gameObject);
		parts.sprSpeedLeft = add<SpriteRenderer>(name + "SpeedLeft", parts.gameObject);
		parts.sprSpeedRight = add<SpriteRenderer>(name + "SpeedRight", parts.gameObject);
		parts.sprTail = add<SpriteRenderer>(name + "Tail", parts.gameObject);
		return parts;
	}

	private GameObject bot(string name, GameObject parent) {
		GameObject obj = monster(name, parent).gameObject;
		// EnemyController shares the object with the monster's MenuMonsterController; its bar and
		// name are children, so show skips them and prints their state on the bot's own line.
		EnemyController enemy = attach<EnemyController>(obj);
		enemy.trsHealthBar = add<RectTransform>(name + "HealthBar", obj);
		enemy.txtBarName = add<Text>(name + "Name", obj);
		return obj;
	}

	// Every script's Awake, then every Start, GameLogic's first.
	public void start() {
		foreach (string message in new[] { "Awake", "Start" }) {
			// OrderBy keeps attach order among equal keys, so only GameLogic moves to the front;
			// the outer loop finishes every Awake before any Start.
			foreach (MonoBehaviour script in scripts.OrderBy(s => s is GameLogic ? 0 : 1)) {
				// Private methods are found too; a script without the method is skipped, and the
				// call passes no arguments.
				MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke(script, null);
				}
			}
		}
	}

	/// <summary>
	/// One typed line: "Script.method [arguments]" calls that public method as a button's OnClick does
	/// (an object or script argument is a scene object's name); "name TEXT" pastes TEXT into the name
	/// field. Returns what went wrong, or null.
	/// </summary>
	public string run(string line) {
		// Outer spaces are dropped and runs of spaces split as one, so a blank line does nothing.
		string typed = line.Trim();
		string[] words = typed.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return null;
		}
		if (words[0] == "name") {
			// Everything after "name " is kept, inner spaces included: "name Rex" gives "Rex", and
			// a lone "name" gives an empty text.
			nameField.text = typed.Length > 4 ? typed.Substring(5) : "";
			menu.inputChangeSymbol();	// On Value Changed
			menu.inputSetName();		// On End Edit
			return null;
		}
		// A word without a dot gives one part and one with two dots three; either can pass the
		// lookup on its first part, then fails the length check with the same message as an
		// unknown script.
		string[] call = words[0].Split('.');
		MonoBehaviour target = scripts.FirstOrDefault(s => s.GetType().Name == call[0]);
		if (target == null || call.Length != 2) {
			return "unknown script: " + words[0];
		}
		string[] args = words.Skip(1).ToArray();
		// GetMethods lists public members only, DeclaringType keeps out inherited ones such as
		// GetComponent, and the count test lets optional parameters be left off; of overloads that
		// fit, the first listed wins.
		MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == call[1]
			&& m.DeclaringType == target.GetType()
			&& args.Length <= m.GetParameters().Length
			&& args.Length >= m.GetParameters().Count(p => !p.IsOptional));
		if (method == null) {
			return "unknown method: " + words[0] + " with " + args.Length + " arguments";
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++) {
			System.Type type = parameters[i].ParameterType;
			if (i >= args.Length) {
				values[i] = parameters[i].DefaultValue;
			} else if (type == typeof(GameObject)) {
				values[i] = find(args[i]);
			} else if (typeof(Component).IsAssignableFrom(type)) {
				// A component argument is matched only among scripts, by object name and type:
				// "Bot6" for an EnemyController passes over Bot6's MenuMonsterController, and a
				// Text or Image parameter never finds a match.
				values[i] = scripts.FirstOrDefault(s => s.gameObject.name == args[i] && type.IsInstanceOfType(s));
			} else {
				try {
					// Invariant culture reads "0.5" as a float on any system; "abc" for an int
					// fails with "not a Int32: abc".
					values[i] = System.Convert.ChangeType(args[i], type, CultureInfo.InvariantCulture);
				} catch (System.Exception) {
					return "not a " + type.Name + ": " + args[i];
				}
			}
			// A name that matched nothing leaves null in a reference-type slot and stops the call
			// before it runs.
			if (values[i] == null && !type.IsValueType) {
				return "unknown object: " + args[i];
			}
		}
		try {
			// A void method yields null and prints nothing; a method with a result prints it, e.g.
			// "GameLogic.getPlayerLevel returned 4", and a result of 0 prints too, as a boxed 0 is
			// not null.
			object result = method.Invoke(target, values);
			return result == null ? null : words[0] + " returned " + result;
		} catch (TargetInvocationException e) {
			// Reflection wraps an exception thrown inside the method; the inner one's message is
			// reported.
			return words[0] + " failed: " + e.InnerException.Message;
		}
	}

	public GameObject find(string name) {
		return objects.FirstOrDefault(o => o.name == name);
	}

	// What the screen shows: one line a shown object; a monster's parts and bars stand in its own line.
	public string show() {
		StringBuilder screen = new StringBuilder();
		// shown checks every ancestor, so a whole menu drops out with its root; inMonster looks at
		// the direct parent only.
		foreach (GameObject obj in objects.Where(o => shown(o) && !inMonster(o))) {
			screen.Append(obj.name);
			Text text = obj.GetComponent<Text>();
			Image image = obj.GetComponent<Image>();
			SpriteRenderer renderer = obj.GetComponent<SpriteRenderer>();
			MenuMonsterController parts = obj.GetComponent<MenuMonsterController>();
			EnemyController enemy = obj.GetComponent<EnemyController>();
			PlayerController player = obj.GetComponent<PlayerController>();
			RectTransform bar = obj.GetComponent<RectTransform>();
			AudioSource source = obj.GetComponent<AudioSource>();
			Button button = obj.GetComponent<Button>();
			// Each kind of component adds its part in this fixed order, so a line can carry
			// several: a bot gets its position, then its name, level and health, then its skin.
			if (text != null) screen.Append(" \"" + text.text + "\"");
			if (image != null) screen.Append(" sprite " + nameOf(image.sprite) + " fill " + num(image.fillAmount));
			if (renderer != null || parts != null) screen.Append(" at " + at(obj.transform.position));
			if (renderer != null) screen.Append(" sprite " + nameOf(renderer.sprite));
			if (enemy != null) screen.Append(" \"" + enemy.txtBarName.text + "\" level " + enemy.botLevel
				+ " health " + num(enemy.enemyHealth) + "/" + num(enemy.enemyMaxHealth) + " bar edge " + num(enemy.trsHealthBar.offsetMax.x));
			if (player != null) screen.Append(" level " + player.plLevel + " health " + num(player.pHealth) + "/" + num(player.pMaxHealth));
			if (parts != null) screen.Append(" skin " + skinOf(parts));
			// Any object whose Transform was replaced by a RectTransform shows its right edge,
			// e.g. PlayerHealthBar.
			if (bar != null) screen.Append(" bar edge " + num(bar.offsetMax.x));
			if (source != null) screen.Append(" clip " + nameOf(source.clip) + (source.isPlaying ? " playing" : "") + (source.mute ? " muted" : ""));
			if (button != null) screen.Append(button.interactable ? " ready" : " not ready");
			screen.Append('\n');
		}
		return screen.ToString();
	}

	// The part sprites' names, claws to tail.
	public static string skinOf(MenuMonsterController parts) {
		// Order is damage left, damage right, body, speed left, speed right, tail: changeSkin with
		// 3, 5 and 7 reads DamageLeft3/DamageRight3/Body5/SpeedLeft7/SpeedRight7/Tail7; a part
		// without a sprite reads "none".
		return string.Join("/", new[] { parts.sprDamageLeft, parts.sprDamageRight,
			parts.sprBody, parts.sprSpeedLeft, parts.sprSpeedRight, parts.sprTail }.Select(p => nameOf(p.sprite)));
	}

	private static bool shown(GameObject obj) {
		// Walks from the object up through every parent; one inactive ancestor hides it.
		for (Transform t = obj.transform; t != null; t = t.parent) {
			if (!t.gameObject.activeSelf) {
				return false;
			}
		}
		return true;
	}

	private static bool inMonster(GameObject obj) {
		return obj.transform.parent != null && obj.transform.parent.GetComponent<MenuMonsterController>() != null;
	}

	private static string nameOf(Object asset) {
		return asset == null ? "none" : asset.name;
	}

	private static string at(Vector3 position) {
		return "(" + num(position.x) + ", " + num(position.y) + ")";
	}

	private static string num(float value) {
		// At most two decimals, trailing zeros dropped and always a dot: 120 prints as "120", 0.5
		// as "0.5", -59.996 as "-60".
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
