/*
 * Builds each scene named in buildList as plain GameObjects, in the shape the game scripts expect,
 * and fills the scripts' public fields. Engine calls Build while its loading flag is set, so no
 * Awake or OnEnable runs until the whole scene exists. Small helpers make named, tagged,
 * positioned objects, hidden ones, quads with a starting alpha, labels and trigger boxes. The
 * per-scene methods combine these helpers and wire the scripts to the objects they need.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game's scenes in their plainest form: the objects that the scripts find by name, tag or
/// field, each with the components that its scripts use, wired as they expect. Art is blank.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Order matters: Engine.level is the index of the loaded name in this array, and Host loads
	/// entry 0 when no scene is named.
	/// </summary>
	public static readonly string[] buildList = { "Logo", "PreMenu", "Menu", "LoadMenu", "Level" };

	public static void Build (string scene) {
		// An unknown name builds nothing and leaves an empty scene, with no error.
		switch (scene) {
		case "Logo":
			Logo ();
			break;
		case "PreMenu":
			PreMenu ();
			break;
		case "Menu":
			Menu ();
			break;
		case "LoadMenu":
			Obj ("LoadMenu").AddComponent<LoadMenu> ();
			break;
		case "Level":
			Level ();
			break;
		}
	}

	/// <summary>
	/// x and y are local: with a parent, the world position is the parent's position plus (x, y).
	/// </summary>
	static GameObject Obj (string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged") {
		GameObject go = new GameObject (name);
		go.tag = tag;
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static GameObject Hidden (string name, GameObject parent = null) {
		// Deactivated straight after creation. During a load this comes before any Awake, so
		// scripts on a hidden object wake only when something later activates it.
		GameObject go = Obj (name, 0, 0, parent);
		go.SetActive (false);
		return go;
	}

	// A blank quad whose material starts at the given alpha.
	static GameObject Quad (string name, float alpha) {
		GameObject go = Obj (name);
		// White at the given alpha: 0 starts invisible, 1 opaque.
		go.AddComponent<MeshRenderer> ().material.color = new Color (1, 1, 1, alpha);
		return go;
	}

	static Text Label (string name, GameObject parent = null) {
		return Obj (name, 0, 0, parent).AddComponent<Text> ();
	}

	// Something the player can touch: a trigger box.
	static GameObject Trigger (string name, string tag, float x = 0, float y = 0) {
		// A default 1 by 1 box. The engine here runs no collisions, so a touch comes only from
		// Host's touch command.
		GameObject go = Obj (name, x, y, null, tag);
		go.AddComponent<BoxCollider2D> ();
		return go;
	}

	static Sprite Art (string name) {
		// A named sprite with no image, so show can print which sprite an Image holds.
		return new Sprite { name = name };
	}

	static void Settings () {
		// Creates Settings only when no active object already has that name, so a Settings that
		// survives a load is not duplicated.
		if (GameObject.Find ("Settings") == null)
			Obj ("Settings").AddComponent<GameSettings> ();
	}

	static GameObject Player () {
		GameObject player = Obj ("Player");
		player.AddComponent<Animator> ();
		player.AddComponent<Rigidbody2D> ();
		// groundCheck is a child of the player, one unit below it, so it moves with the player.
		Obj ("groundCheck", 0, -1, player);
		GameObject ground = Obj ("ground", 0, -1);
		// A 2000-unit-wide box one unit down, on the layer named Ground.
		ground.layer = LayerMask.NameToLayer ("Ground");
		ground.AddComponent<BoxCollider2D> ().size = new Vector2 (2000, 1);
		return player;
	}

	static GameObject Piece<T> (string name) where T : Component, new() {
		// Every piece gets the tag piece and stands at x 10, with an emitter, an audio source and
		// a sprite child.
		GameObject piece = Trigger (name, "piece", 10);
		piece.AddComponent<ParticleEmitter> ();
		piece.AddComponent<AudioSource> ();
		Obj ("sprite", 0, 0, piece);
		piece.AddComponent<T> ();
		return piece;
	}

	static void Blackboard () {
		// The blackboard quad starts at alpha 0, fully transparent, until goBlack fades it to 1.
		Quad ("blackboard", 0).AddComponent<BlackBoard> ();
	}

	static FilterTV Filter () {
		GameObject filter = Obj ("FilterTV");
		filter.AddComponent<Image> ();
		FilterTV tv = filter.AddComponent<FilterTV> ();
		tv.filter = new[] { Art ("filter1"), Art ("filter2"), Art ("filter3") };
		return tv;
	}

	/// <summary>
	/// Wires one Music to the given sound button. The button gets an Image, and the two sound
	/// labels are created at the top level, not under the button.
	/// </summary>
	static Music Music (GameObject soundButton) {
		GameObject go = Obj ("Music");
		go.AddComponent<AudioSource> ().clip = new AudioClip { name = "music" };
		soundButton.AddComponent<Image> ();
		Music music = go.AddComponent<Music> ();
		music.b_sound = soundButton;
		music.image_soundOn = Art ("soundOn");
		music.image_soundOff = Art ("soundOff");
		music.t_sound = Label ("t_sound");
		music.t_sound_shadow = Label ("t_sound_shadow");
		return music;
	}

	// The moving scenery that the hub and the level share.
	static void Scenery () {
		// Menu and Level both call this, so each of those scenes builds its own copy of these
		// objects.
		Quad ("OffsetScroller", 1).AddComponent<OffsetScroller> ().scrollSpeed = 0.2f;
		Obj ("SimpleRotate").AddComponent<SimpleRotate> ();
		Quad ("rotationCube", 1).AddComponent<rotationCube> ();
		Quad ("SortLayer", 1).AddComponent<SortLayer> ().layerName = "Front";
		GameObject text = Obj ("TranslateText");
		text.AddComponent<TextMesh> ().text = "Jump";
		TranslateText translate = text.AddComponent<TranslateText> ();
		translate.br_text = "Pule___alto";
		translate.es_text = "Salta___alto";
	}

	static void Logo () {
		Settings ();
		// Logo is entry 0, the default first scene, and creates Settings.
		Quad ("logo", 1).AddComponent<FadeLogo> ();
		Obj ("UnityAnalyticsIntegration").AddComponent<UnityAnalyticsIntegration> ();
	}

	static void PreMenu () {
		GameObject controller = Obj ("MenuController");
		MenuController menu = controller.AddComponent<MenuController> ();
		menu._eventSystem = controller.AddComponent<EventSystem> ();
		menu.b_Play = Obj ("b_Play");
		menu.b_Options = Obj ("b_Options");
		menu.b_Credits = Obj ("b_Credits");
		menu.b_exit = Obj ("b_exit");
		// The buttons array repeats the four visible buttons in this order.
		menu.buttons = new[] { menu.b_Play, menu.b_Options, menu.b_Credits, menu.b_exit };
		// The option, credit and back panels and buttons start hidden; scripts reach them only
		// through these fields.
		menu.b_filter = Hidden ("b_filter");
		menu.b_filter.AddComponent<Text> ();
		menu.b_sound = Hidden ("b_sound");
		menu.b_sound.AddComponent<Text> ();
		menu.b_reset = Hidden ("b_reset");
		menu.b_reset.AddComponent<Button> ();
		menu.b_backCredits = Hidden ("b_backCredits");
		menu.b_backOptions = Hidden ("b_backOptions");
		menu.t_title = Obj ("t_title");
		menu.credits = Hidden ("credits");
		menu.options = Hidden ("options");
		menu.menuBackground = Obj ("menuBackground");
		menu.menuBackground.AddComponent<Animator> ();
		Quad ("WhiteFadeMenu", 1).AddComponent<WhiteFadeMenu> ();
		Filter ();
		Obj ("MovingBackground", 26).AddComponent<MovingBackground> ();
		Text subtitle = Label ("t_subtitle");
		subtitle.text = "Wake up";
		TranslateTextUI translate = subtitle.gameObject.AddComponent<TranslateTextUI> ();
		translate.br_text = "Acorde___agora";
		translate.es_text = "Despierta___ya";
		GameObject sounds = Obj ("Sounds");
		sounds.AddComponent<AudioSource> ();
		sounds.AddComponent<Sounds> ().click = new AudioClip { name = "click" };
		Obj ("MenuManager").AddComponent<MenuManager> ();
		Obj ("JoystickInput").AddComponent<JoystickInput> ();
	}

	static void Menu () {
		// The hub scene: a player with tutorial markers, three world doors, menu triggers, one
		// piece and the shared scenery.
		GameObject player = Player ();
		PlayerControlMenu control = player.AddComponent<PlayerControlMenu> ();
		control.ativo = true;
		control.m_tutorial = Obj ("tutorial");
		control.m_textLeft = Obj ("t_tutorialLeft", -5, 0, control.m_tutorial);
		control.m_blackLeft = Obj ("blackLeft", -5, 0, control.m_tutorial);
		control.m_texRight = Obj ("t_tutorialRight", 5, 0, control.m_tutorial);
		control.m_blackRight = Obj ("blackRight", 5, 0, control.m_tutorial);
		control.m_whitePillar = Obj ("whitePillar", 0, 0, control.m_tutorial);
		// The right-hand tutorial objects are moved to z -500 after creation; their x and y stay 5
		// and 0.
		control.m_texRight.transform.localPosition = new Vector3 (5, 0, -500);
		control.m_blackRight.transform.localPosition = new Vector3 (5, 0, -500);
		Blackboard ();
		Quad ("whiteboard", 1).AddComponent<WhiteBoard> ();
		// world0 must exist and stay active before the loop, because GameObject.Find skips
		// inactive objects and each door finds world0 by name.
		Obj ("world0");
		string[] tags = { "exit", "exit2", "exit3" };
		for (int i = 1; i <= 3; i++) {
			// Door i gets tag tags[i - 1] and stands at x 20·i. For example, door 2 has tag exit2,
			// x 40, posx1 to posx4 of 200, 210, 220 and 230, posy 5, and turns on the hidden
			// world2.
			exitWorld door = Trigger ("doorWorld" + i, tags [i - 1], 20 * i).AddComponent<exitWorld> ();
			door.posx1 = 100 * i;
			door.posx2 = 100 * i + 10;
			door.posx3 = 100 * i + 20;
			door.posx4 = 100 * i + 30;
			door.posy = 5;
			door.turnOff = GameObject.Find ("world0");
			door.turnOn = Hidden ("world" + i);
		}
		Trigger ("teleport", "teleport", 80).AddComponent<Door> ().targetPos = new Vector2 (-50, 20);
		Trigger ("Play", "menu").AddComponent<PlayGame> ();
		Trigger ("ButtonPlay", "menu").AddComponent<ButtonPlay> ();
		Trigger ("BackMenu", "menu").AddComponent<BackMenu> ();
		Trigger ("RemoveAds", "menu").AddComponent<RemoveAds> ();
		Trigger ("Rate", "menu").AddComponent<Rate> ();
		Trigger ("MoreGames", "menu").AddComponent<MoreGames> ();
		for (int tier = 1; tier <= 3; tier++)
			Trigger ("SupportDev" + tier, "menu").AddComponent<SupportDev> ().tier = tier;
		Quad ("QuadBlack", 0).AddComponent<BlackFadeMenu> ();
		Obj ("IAP").AddComponent<IAP> ();
		Obj ("Quit").AddComponent<Quit> ();
		Obj ("HUD");
		Piece<RedPiece> ("Card1");
		// Here the sound button is a new, visible object; Level passes Pause's hidden one instead.
		Music (Obj ("b_sound"));
		Scenery ();
		WorldMark mark = Obj ("WorldMark").AddComponent<WorldMark> ();
		mark.backWhite1 = Hidden ("backWhite1");
		mark.backWhite2 = Hidden ("backWhite2");
		mark.backWhite3 = Hidden ("backWhite3");
		mark.keyHole = Obj ("keyHole");
		foreach (GameObject image in new[] { mark.backWhite1, mark.backWhite2, mark.backWhite3, mark.keyHole })
			image.AddComponent<Image> ();
	}

	static void Level () {
		Settings ();
		// Level also creates Settings, so it can be loaded directly without Logo having run.
		Player ().AddComponent<PlayerControl> ().ativo = true;

		HUD hud = Obj ("HUD").AddComponent<HUD> ();
		// Labels and colour names share indices: 0 blue, 1 green, 2 red, 3 yellow, 4 black. Each
		// label is a child of HUD and has an Animation.
		Text[] labels = new Text[5];
		string[] colours = { "blue", "green", "red", "yellow", "black" };
		for (int i = 0; i < 5; i++) {
			labels [i] = Label ("t_" + colours [i], hud.gameObject);
			labels [i].gameObject.AddComponent<Animation> ();
		}
		hud.t_blue = labels [0];
		hud.t_green = labels [1];
		hud.t_red = labels [2];
		hud.t_yellow = labels [3];
		hud.t_black = labels [4];
		// The hub counters are TextMesh objects at the top level, not under HUD.
		hud.t_hub_blue = Obj ("t_hub_blue").AddComponent<TextMesh> ();
		hud.t_hub_green = Obj ("t_hub_green").AddComponent<TextMesh> ();
		hud.t_hub_red = Obj ("t_hub_red").AddComponent<TextMesh> ();
		hud.t_hub_yellow = Obj ("t_hub_yellow").AddComponent<TextMesh> ();
		hud.finalTextBlue = Hidden ("finalTextBlue");
		hud.finalTextGreen = Hidden ("finalTextGreen");
		hud.finalTextRed = Hidden ("finalTextRed");
		hud.finalTextYellow = Hidden ("finalTextYellow");
		// The four exit objects are bare, with no components.
		Obj ("exitBlue");
		Obj ("exitGreen");
		Obj ("exitRed");
		Obj ("exitYellow");
		Piece<BluePiece> ("Blue1");
		Piece<GreenPiece> ("Green1");
		Piece<RedPiece> ("Red1");
		Piece<YellowPiece> ("Yellow1");
		Blackboard ();
		Background back = Obj ("back").AddComponent<Background> ();
		back.primary = Obj ("backPrimary", 0, 0, back.gameObject);
		back.secondary = Hidden ("backSecondary", back.gameObject);

		GameObject mainCamera = Obj ("Main Camera", 0, 0, null, "MainCamera");
		// Tagged MainCamera and holding an enabled Camera, so Camera.main returns this one.
		mainCamera.AddComponent<Camera> ().fieldOfView = 16;
		MainCameraEffects effects = mainCamera.AddComponent<MainCameraEffects> ();
		effects.offcamera = Obj ("offcamera");
		effects.textEnd1 = Hidden ("textEnd1");
		effects.textEnd2 = Hidden ("textEnd2");
		effects.whitePanel = Quad ("whitePanel", 0);
		effects.whitePanel.AddComponent<FadeEndGame> ();
		// FadeEndGame is added before the panel is hidden, so the script exists but has not woken.
		effects.whitePanel.SetActive (false);
		effects.blueBackground = Hidden ("blueBackground");
		effects.enviroment = Obj ("enviroment");

		GameObject time = Obj ("t_time");
		time.AddComponent<TextMesh> ();
		time.AddComponent<AudioSource> ();
		Clock clock = time.AddComponent<Clock> ();
		clock.fade = Quad ("fade", 0);
		clock.fade.AddComponent<FadeEndGame> ();
		clock.fade.SetActive (false);
		clock.alarmSound = new AudioClip { name = "alarm" };
		string[] screens = { "alarmScreen", "alarmTitle", "b_snooze", "b_sleepingPills", "b_wakeUp", "alarmText" };
		// Writes slots 0 to 5 of Clock's screenOutOfTime, so that array must already have at least
		// six entries. Slot 0 then gets an Animator, and slot 2 (b_snooze) gets a Button and the
		// snooze count label.
		for (int i = 0; i < 6; i++)
			clock.screenOutOfTime [i] = Hidden (screens [i]);
		clock.screenOutOfTime [0].AddComponent<Animator> ();
		clock.screenOutOfTime [2].AddComponent<Button> ();
		Label ("t_snoozeCount", clock.screenOutOfTime [2]);
		GameObject backButton = Obj ("b_back");
		backButton.AddComponent<ButtonToMenu> ();
		// The back button is both the ButtonToMenu and the Button that ButtonsManager.lockBack
		// makes non-interactable.
		Obj ("buttonsManager").AddComponent<ButtonsManager> ().backButton = backButton.AddComponent<Button> ();

		// The doors and the teleport reuse the tags exit, exit2, exit3 and teleport from the hub.
		Trigger ("door", "exit", 30).AddComponent<Door> ().targetPos = new Vector2 (200, 10);
		Trigger ("doorDeep", "exit3", 40).AddComponent<Door> ().targetPos = new Vector2 (300, -800);
		// Only posx1 and posy are set here; posx2 to posx4 keep their defaults.
		exitWorld doorWorld = Trigger ("doorWorld", "exit2", 50).AddComponent<exitWorld> ();
		doorWorld.posx1 = 400;
		doorWorld.posy = 20;
		Trigger ("teleport", "teleport", 60).AddComponent<Door> ().targetPos = new Vector2 (500, 0);

		// Every stage event shares the stageEvent tag and sits at the origin as a 1 by 1 box.
		ColorPath paths = Trigger ("ColorPath", "stageEvent").AddComponent<ColorPath> ();
		paths.redPath = Obj ("redPath");
		paths.greenPath = Obj ("greenPath");
		paths.bluePath = Obj ("bluePath");
		paths.yellowPath = Obj ("yellowPath");
		paths.clock = time;
		SlowTime slow = Trigger ("SlowTime", "stageEvent").AddComponent<SlowTime> ();
		slow.textColor = Obj ("textSlow");
		slow.targetPos = new Vector3 (0, 2, 0);
		slow.textLevel = Hidden ("textLevel");
		GameObject exitHub = Obj ("exitHub");
		// One SpeedTime per colour. For example, red gets color "redText" and the redText object,
		// and all four share the same exitHub.
		foreach (string colour in new[] { "red", "blue", "green", "yellow" }) {
			SpeedTime speed = Trigger ("SpeedTime_" + colour, "stageEvent").AddComponent<SpeedTime> ();
			speed.color = colour + "Text";
			speed.textColor = Obj (colour + "Text");
			speed.exitHub = exitHub;
		}
		StageName stage = Trigger ("StageName", "stageEvent").AddComponent<StageName> ();
		stage.stage = "1-1";
		stage.world = Label ("t_world").gameObject;
		stage.b_world = Label ("t_world_shadow").gameObject;
		stage.world.AddComponent<Animation> ();
		stage.b_world.AddComponent<Animation> ();
		Trigger ("EndGame", "stageEvent").AddComponent<EndGame> ();
		Trigger ("EndGame2", "stageEvent").AddComponent<EndGame2> ();

		GameObject overlay = Quad ("Pause", 0);
		// The pause overlay moves to x -103 and z 500, and its text to z 1000.
		overlay.transform.localPosition = new Vector3 (-103, 1, 500);
		Pause pause = overlay.AddComponent<Pause> ();
		pause.t_paused = Obj ("t_paused");
		pause.t_paused.transform.localPosition = new Vector3 (-103, 1, 1000);
		pause.tutorial_low = Hidden ("tutorial_low");
		pause.tutorial_high = Hidden ("tutorial_high");
		// Level's b_sound is hidden and serves both Pause and the Music built on it.
		pause.b_sound = Hidden ("b_sound");
		pause.b_pause = Obj ("b_pause");
		pause.b_resume = Obj ("b_resume");
		pause.b_filter = Hidden ("b_filter");
		pause.t_filter = Label ("t_filter");
		pause.t_filter_shadow = Label ("t_filter_shadow");
		pause.m_filter = Filter ().gameObject;
		pause.sfx = Music (pause.b_sound);

		GameObject platform = Obj ("MovingPlatform", 70, 4);
		platform.AddComponent<MovingPlatform> ().speed = 2;
		Quad ("InvisiblePlatform", 1).AddComponent<InvisiblePlatform> ();
		GameObject ghost = Obj ("GhostPlatform");
		ghost.AddComponent<BoxCollider2D> ();
		ghost.AddComponent<GhostPlatform> ().condition = "GreenComplete";
		GhostCube cube = Quad ("GhostCube", 0.3f).AddComponent<GhostCube> ();
		cube.condition = "YellowComplete";
		// A yellow default material; the quad itself starts at alpha 0.3.
		cube.matDefault = new Material { color = new Color (1, 1, 0) };
		GameObject gravity = Obj ("GravityCube");
		gravity.AddComponent<Rigidbody> ();
		gravity.AddComponent<GravityCube> ();
		// Scenery comes last, so its objects follow Level's own in Engine's object list and in
		// show's output.
		Scenery ();
	}
}
