// The host, in Unity's place: builds each scene's objects in code, as Unity would from the scene
// files, with placeholder art named after what it stands for, and feeds the commands typed on stdin.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Command runs each stdin line; the private helpers build placeholder objects, and Register maps
/// build indices to the scene builders that Engine runs when a level loads.
/// </summary>
public static class Host {

	public static void Main () {
		// Register has to fill Engine.scenes first, because "load" checks that dictionary and
		// would print "no scene 0" without it.
		Register();
		Command("load 0");
		string line;
		while ((line = Console.ReadLine()) != null) Command(line);
	}

	/// <summary>
	/// Runs one command: tap, down, up, type, wait, load or show. Each runs at least one frame.
	/// </summary>
	public static void Command (string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		// This looks among all objects, active or not, and takes the first whose name matches, so
		// "show" also reports hidden objects such as the inactive ones built by Look.
		GameObject target = GameObject.all.FirstOrDefault(g => g.name == arg);
		float number;
		// An empty line, an error and "wait" return before the closing Frame call; every other
		// case falls through to it.
		switch (words[0]) {
		case "":
			return;
		case "tap":
		case "down":
		case "up":
			// GameObject.Find sees only objects active in the hierarchy, so children of an
			// inactive popup cannot be tapped until the popup is shown.
			if (!GameObject.Find(arg)) { Console.WriteLine("no active object " + arg); return; }
			// "tap" sends OnMouseDown then OnMouseUp in the same frame, while "down" and "up" send
			// one each; SendMessage reaches every component on the object.
			if (words[0] != "up") target.SendMessage("OnMouseDown");
			if (words[0] != "down") target.SendMessage("OnMouseUp");
			break;
		case "type":
			if (TouchScreenKeyboard.opened == null || !TouchScreenKeyboard.opened.active) { Console.WriteLine("no keyboard open"); return; }
			// FBMenu.Update copies this text into stringToEdit while the gate is open, and the
			// Frame call at the end of this method runs that Update.
			TouchScreenKeyboard.opened.text = arg;
			break;
		case "wait":
			// The invariant culture makes "0.5" parse on any locale; "wait 1" runs 50 frames of
			// 0.02 seconds, and Run runs at least one.
			if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) { Console.WriteLine("wait takes seconds"); return; }
			Engine.Run(number);
			return;
		case "load":
			int index;
			if (!int.TryParse(arg, out index) || !Engine.scenes.ContainsKey(index)) { Console.WriteLine("no scene " + arg); return; }
			// The load is queued in the current frame and completes in StepLoads of the next one,
			// so this loop normally runs one frame.
			AsyncOperation load = Application.LoadLevelAsync(index);
			while (!load.isDone) Engine.Frame();
			break;
		case "show":
			if (target == null) { Console.WriteLine("no object " + arg); return; }
			Renderer renderer = target.GetComponent<Renderer>();
			// The cast to Behaviour lets the ?? operator choose between a Renderer and a GUIText,
			// so on/off is reported for whichever the object has.
			Behaviour look = (Behaviour)renderer ?? target.GetComponent<GUIText>();
			SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
			// A GUIText's text takes precedence over a TextMesh's; with neither, text stays null
			// and the text field is left out.
			string text = target.GetComponent<GUIText>()?.text ?? target.GetComponent<TextMesh>()?.text;
			// A visible menu button prints as "fbButton: active True, position (0, 0, 0), scale
			// (1, 1, 1), sprite fb, renderer on, alpha 1".
			Console.WriteLine(arg + ": active " + target.activeInHierarchy + ", position " + target.transform.position + ", scale " + target.transform.localScale
				+ (sprite && sprite.sprite ? ", sprite " + sprite.sprite.name : "") + (text != null ? ", text \"" + text + "\"" : "")
				+ (look ? ", renderer " + (look.enabled ? "on" : "off") : "") + (renderer ? ", alpha " + renderer.alpha.ToString("0.##", CultureInfo.InvariantCulture) : ""));
			break;
		default:
			Console.WriteLine("unknown command " + words[0]);
			return;
		}
		// After a load, this extra frame is the one in which the new scene's scripts get Awake,
		// Start and their first Update.
		Engine.Frame();
	}

	/// <summary>
	/// A placeholder asset is only an object carrying a name, so the output identifies it by that
	/// name alone.
	/// </summary>
	static T Asset<T> (string name) where T : UnityEngine.Object, new() {
		return new T { name = name };
	}

	/// <summary>
	/// Assets&lt;Sprite&gt;(27, i =&gt; i == 0 ? "blank" : Letter(i)) gives "blank" and then "A" to
	/// "Z", so the array index equals the letter number.
	/// </summary>
	static T[] Assets<T> (int count, Func<int, string> name) where T : UnityEngine.Object, new() {
		return Enumerable.Range(0, count).Select(i => Asset<T>(name(i))).ToArray();
	}

	/// <summary>
	/// Letter 1 gives "A" and 26 gives "Z"; callers pass only 1 to 26.
	/// </summary>
	static string Letter (int n) { return ((char)('A' + n - 1)).ToString(); }

	/// <summary>An object with a sprite; hidden ones keep their renderer off.</summary>
	static SpriteRenderer Obj (string name, string sprite, bool hidden = false, GameObject parent = null) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		SpriteRenderer renderer = g.AddComponent<SpriteRenderer>();
		renderer.sprite = Asset<Sprite>(sprite);
		// A hidden object stays active, so it can still be found and tapped; only its renderer is
		// off.
		renderer.enabled = !hidden;
		return renderer;
	}

	/// <summary>A sprite that a button script copies, kept on an inactive object.</summary>
	static SpriteRenderer Look (string sprite) {
		SpriteRenderer renderer = Obj(sprite, sprite);
		// Deactivating keeps the copied sprite out of Find and tap, while the button scripts can
		// still read it through their fields.
		renderer.gameObject.SetActive(false);
		return renderer;
	}

	static GUIText Text (string name, GameObject parent = null) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		GUIText text = g.AddComponent<GUIText>();
		// Texts start disabled, so they show only after a script turns them on.
		text.enabled = false;
		return text;
	}

	static AnimationClip Clip (string name, float length, params object[] events) {
		AnimationClip clip = Asset<AnimationClip>(name);
		clip.length = length;
		// The arguments alternate time and function name: (0.5f, "playAnimalName", 1f,
		// "playAnimalSound") gives events at 0.5 and 1 seconds, and a trailing unpaired value is
		// dropped by the integer division.
		clip.events = Enumerable.Range(0, events.Length / 2).Select(i => new AnimationEvent { time = Convert.ToSingle(events[2 * i]), functionName = (string)events[2 * i + 1] }).ToArray();
		return clip;
	}

	/// <summary>
	/// Index 0 is the menu, 1 the letter list, 2 to 27 letters A to Z (n + 1), 28 the letter puzzle
	/// and 29 the animal puzzle.
	/// </summary>
	public static void Register () {
		Engine.scenes[0] = Menu;
		Engine.scenes[1] = Letters;
		for (int n = 1; n <= 26; n++) {
			// The copy gives each lambda its own value; the for loop's n is a single variable, so
			// every lambda capturing it would see 27.
			int letter = n;
			Engine.scenes[n + 1] = () => LetterScene(letter);
		}
		Engine.scenes[28] = () => PuzzleScene(true);
		Engine.scenes[29] = () => PuzzleScene(false);
	}

	static void Menu () {
		new GameObject("androidBackButton").AddComponent<androidBackButton>();
		SpriteRenderer fb = Obj("fbButton", "fb");
		SpriteRenderer rate = Obj("rateButton", "rate");

		SpriteRenderer play = Obj("playButton", "play");
		play.gameObject.AddComponent<Animator>();
		StartPlay start = play.gameObject.AddComponent<StartPlay>();
		start.playHover = Asset<Sprite>("playHover");
		start.fbButton = fb;
		Obj("PlayAnimation", "bird").gameObject.AddComponent<Animator>();
		// The loading sprite and the fade quad start at alpha 0, fully transparent.
		Obj("Loading", "loading").alpha = 0;
		Obj("fadeQuad", "black").alpha = 0;

		FBMenu menu = fb.gameObject.AddComponent<FBMenu>();
		ButtonSelectEffect2 fbLook = fb.gameObject.AddComponent<ButtonSelectEffect2>();
		fbLook.normal = Look("fb");
		fbLook.selected = Look("fbSelected");
		fbLook.fbButton = fb;

		rate.gameObject.AddComponent<RateReview>().fbButton = fb;
		rate.gameObject.AddComponent<gotoRatePage>().fbButton = fb;
		ButtonSelectEffect rateLook = rate.gameObject.AddComponent<ButtonSelectEffect>();
		rateLook.normal = Look("rate");
		rateLook.selected = Look("rateSelected");

		// The parental gate, hidden.
		SpriteRenderer popup = Obj("popup", "gatePopup", true);
		SpriteRenderer ok = Obj("okButton", "ok", true);
		SpriteRenderer close = Obj("closeButton", "close", true);
		CheckParentalGate check = ok.gameObject.AddComponent<CheckParentalGate>();
		ClosePopUp gate = close.gameObject.AddComponent<ClosePopUp>();
		// CheckParentalGate and ClosePopUp share these two GUIText objects, so the digits FBMenu
		// writes through ClosePopUp are the same ones the checker reads.
		check.digit4 = gate.digit4 = Text("digit4");
		check.digit7 = gate.digit7 = Text("digit7");
		gate.text = Text("text");
		check.RateButton = rate;
		check.fbButton = gate.fbButton = fb;
		gate.popup = popup;
		gate.okButton = ok;
		menu.closeButton = close;
		menu.ParentPopUpMain = new GameObject("ParentPopUpMain");
		menu.ParentPopUpMain.SetActive(false);

		// The wrong-answer popup, hidden.
		menu.WrongPopUpMain = Obj("WrongPopUpMain", "wrongPopup").gameObject;
		SpriteRenderer wrongClose = Obj("wrongCloseButton", "close", false, menu.WrongPopUpMain);
		wrongClose.gameObject.AddComponent<CloseWrongPopUp>().fbButton = fb;
		ShowPopUpAgain retry = Obj("retryButton", "retry", false, menu.WrongPopUpMain).gameObject.AddComponent<ShowPopUpAgain>();
		retry.fbButton = fb;
		retry.closeButton = wrongClose;
		// No frame has run yet, so no script is awake and deactivating sends no OnDisable.
		menu.WrongPopUpMain.SetActive(false);

		SuccessFbPost success = Obj("successButton", "success").gameObject.AddComponent<SuccessFbPost>();
		success.fbButton = fb;
		// The success popup itself starts active and visible, while its background, buttons and
		// texts start hidden.
		success.successPopUp = Obj("successPopUp", "successPopup");
		GameObject parent = success.successPopUp.gameObject;
		success.popUp = Obj("successBackground", "successBackground", true, parent);
		success.yesButton = Obj("yesButton", "yes", true, parent);
		success.noButton = Obj("noButton", "no", true, parent);
		success.closeButton = Obj("successCloseButton", "close", true, parent);
		success.text1 = Text("successText1", parent);
		success.text2 = Text("successText2", parent);
	}

	static void Letters () {
		new GameObject("androidBackButton").AddComponent<androidBackButton>();
		new GameObject("InitializeFirstScene").AddComponent<InitializeFirstScene>();
		Sprite[] letters = Assets<Sprite>(27, i => i == 0 ? "blank" : Letter(i));
		foreach (string side in new[] { "left", "right" }) {
			// The sides are tagged "left" and "right"; the left starts blank because nothing
			// precedes A, and the right starts on B.
			SpriteRenderer touch = Obj(side + "TouchSprite", side == "left" ? "blank" : "B");
			touch.tag = side;
			touch.transform.localScale = PositionController.sideLetterScale;
			touch.gameObject.AddComponent<PositionController>().spriteImages = letters;
			// The side sprites start at zero scale, invisible until something scales them up.
			Obj(side + "Sprite", "blank").transform.localScale = Vector3.zero;
		}
		new GameObject("nameObject").AddComponent<TextMesh>();
		Obj("ScrollList", "list");
		Obj("listTouchSprite", "listTouch");
		ShowList list = Obj("listButton", "listButton").gameObject.AddComponent<ShowList>();
		list.hoverButton = Asset<Sprite>("listButtonHover");
		list.simpleButton = Asset<Sprite>("listButton");
		Obj("background_1", "background_1");
	}

	/// <summary>
	/// Scenes 2 to 27 are loaded additively on top of the letter list, so this scene builds only
	/// the middle letter, its sounds and its neighbours' backgrounds.
	/// </summary>
	static void LetterScene (int n) {
		SpriteRenderer mid = Obj("midSprite_" + n, Letter(n));
		mid.transform.localScale = PositionController.midLetterScale;
		// The forward clip lasts 1.5 seconds and sends events at 0.5, 1 and 1.5 seconds; the
		// reverse clip lasts 1 second and sends one event at its end.
		mid.gameObject.AddComponent<Animator>().clips = new[] {
			Clip("forwardAnimation", 1.5f, 0.5f, "playAnimalName", 1f, "playAnimalSound", 1.5f, "onforwardAnimationCompleted"),
			Clip("reverseAnimation", 1f, 1f, "onReverseAnimationCompleted")
		};
		AnimationController morph = mid.gameObject.AddComponent<AnimationController>();
		morph.animalName = "animal " + Letter(n);
		morph.letterSound = Asset<AudioClip>("letter_" + Letter(n));
		morph.morphingSound = Asset<AudioClip>("morph");
		morph.nameSound = Asset<AudioClip>("name_" + Letter(n));
		morph.animalSound = Asset<AudioClip>("animal_" + Letter(n));
		// The neighbours' backgrounds wait off-screen.
		foreach (int b in new[] { n - 1, n + 1 }.Where(b => b >= 1 && b <= 26)) {
			SpriteRenderer background = Obj("background_" + b, "background_" + b);
			background.transform.position = new Vector3(100, 0, 0);
			background.alpha = 0;
		}
	}

	static void PuzzleScene (bool letters) {
		new GameObject("androidBackButton").AddComponent<androidBackButton>();
		for (int i = 0; i < 6; i++) {
			// Integer division puts pairs i = 0,1 / 2,3 / 4,5 in rows at y = 3, 0 and −3; each
			// quad sits at the same place at z = 0.5.
			Obj("Sprite" + i, "blank").transform.position = new Vector3(0, 3 - 3 * (i / 2), 0);
			GameObject quad = new GameObject("Quad" + i);
			quad.AddComponent<Renderer>();
			// Each quad is tagged with its index, "0" to "5".
			quad.tag = i.ToString();
			quad.transform.position = new Vector3(0, 3 - 3 * (i / 2), 0.5f);
			quad.AddComponent<PuzzleQuadsWidth>();
		}
		Puzzle puzzle = new GameObject("Puzzle").AddComponent<Puzzle>();
		// Every 26-entry array is indexed 0 to 25 for A to Z; the sound arrays hold 9, 11, 4 and
		// 14 clips.
		puzzle.spriteImages = Assets<Sprite>(26, i => letters ? Letter(i + 1) : "animal " + Letter(i + 1));
		puzzle.materials = Assets<Material>(26, i => "card " + Letter(i + 1));
		puzzle.letterSound = Assets<AudioClip>(26, i => "letter_" + Letter(i + 1));
		puzzle.wrongSound = Assets<AudioClip>(9, i => "wrong_" + i);
		puzzle.correctSound = Assets<AudioClip>(11, i => "correct_" + i);
		puzzle.wrongVoice = Assets<AudioClip>(4, i => "wrongVoice_" + i);
		puzzle.correctVoice = Assets<AudioClip>(14, i => "correctVoice_" + i);
		puzzle.questionSound = Asset<AudioClip>("question");
		// Both containers exist in either puzzle scene, and only the view matching the letters
		// flag receives them.
		GameObject free = new GameObject("freeContainer"), paid = new GameObject("paidContainer");
		if (letters) {
			PuzzleLetterView view = new GameObject("PuzzleLetterView").AddComponent<PuzzleLetterView>();
			view.freeContainer = free;
			view.paidContainer = paid;
		} else {
			PuzzleAnimalView view = new GameObject("PuzzleAnimalView").AddComponent<PuzzleAnimalView>();
			view.freeContainer = free;
			view.paidContainer = paid;
		}
	}
}
