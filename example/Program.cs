// The start: does the player's part. Builds the scene in code, then runs one frame for each line
// read from standard input and prints what a screen would show.
using System;
using System.Linq;
using UnityEngine;
using Vuforia;

public static class Scene
{
	/// <summary>
	/// Each name labels a cylinder-menu object and, with "3D" appended, its model. The index is
	/// passed to that letter as typeObj, so the order matters. Names with a space, such as "Lam
	/// Alif", still work with send because Run takes the method from the last word.
	/// </summary>
	public static readonly string[] letters = "Alif,Ba,Ta,Tsa,Jim,Ha,Kha,Dal,Dzal,Ra,Zai,Sin,Syin,Shad,Dhad,Tha,Zha,Ain,Ghain,Fa,Qaf,Kaf,Lam,Mim,Nun,Wau,Haa,Lam Alif,Hamzah,Ya".Split(',');
	public static MainControl MC;
	/// <summary>
	/// One TextMesh shared by every letter and by the info panels, so it holds whichever text was
	/// set last; Status prints it.
	/// </summary>
	static TextMesh latin;

	static GameObject Make(string name, GameObject parent)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent?.transform);
		return g;
	}

	static T Add<T>(string name, GameObject parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

	static Texture2D[] Blank(int count) => Enumerable.Range(0, count).Select(i => new Texture2D(1, 1)).ToArray();

	/// <summary>
	/// Searches every object, inactive ones too (GameObject.Find skips them), and returns the first
	/// with that name.
	/// </summary>
	public static GameObject Get(string name) => Player.objects.Find(g => g.name == name);

	public static void Build()
	{
		// Clears the object list first: Get and Find return the first match, so objects left from
		// an earlier Build would shadow the new ones.
		Player.Clear();
		Screen.width = 1280;
		Screen.height = 720;
		// At 60 frames a second, "wait 0.5" in Run becomes 30 frames.
		Time.deltaTime = 1f / 60;

		MC = Add<MainControl>("MainControl", null);
		MC.gameObject.AddComponent<AudioSource>();
		MC.gameObject.AddComponent<exitMenu>().textureExit = new Texture2D(1, 1);
		Add<AudioSource>("Click", MC.gameObject);
		MC.textIcon = Blank(5);
		MC.soundT = Blank(2);
		MC.animalBtn = Blank(2);
		string[] screens = { "ARCamera", "ARMenu", "Viewer", "MainMenu", "Game", "WritingMenu", "WritingLetter" };
		MC.myCam = new GameObject[screens.Length];
		// Indices 5 and 6 (WritingMenu, WritingLetter) hang under Game, so they can be active only
		// while Game is; Screens then lists, for example, "Game WritingMenu".
		for (int i = 0; i < screens.Length; i++)
			MC.myCam[i] = Make(screens[i], i > 4 ? MC.myCam[4] : null);

		// AR: markers in view, each with its letter and animal, and the animals' content.
		MC.markerParent = new GameObject[3];
		for (int i = 0; i < MC.markerParent.Length; i++)
		{
			// Letter is made before Animal because DefaultTrackableEventHandler switches them as
			// child 0 and child 1; only the letter starts shown.
			MC.markerParent[i] = Add<DefaultTrackableEventHandler>("Marker" + i, MC.myCam[0]).gameObject;
			Make("Letter" + i, MC.markerParent[i]);
			Make("Animal" + i, MC.markerParent[i]).SetActive(false);
		}
		var animal = Get("Animal0");
		animal.AddComponent<Animator>();
		animal.AddComponent<biteAction>();
		Add<animalInfo>("Label", animal);
		var walker = Add<moving>("Walker", Get("Animal1"));
		walker.target = Make("Target", Get("Animal1")).transform;
		walker.target.position = new Vector3(0, 0, 5);
		walker.carAnim = walker.gameObject.AddComponent<Animator>();
		walker.speed = 2;
		walker.distance = 1;
		walker.rotationSpeed = 5;
		Add<ARMenu>("ARButtons", MC.myCam[1]).MC = MC;

		// The 3D viewer: the letters on the cylinder menu, their models and the info panels.
		var viewer = MC.myCam[2];
		var menu = viewer.AddComponent<infoMenu>();
		menu.MC = MC;
		menu.CylinderMenu = Make("CylinderMenu", viewer).transform;
		latin = Add<TextMesh>("Latin", viewer);
		var models = Make("Models", viewer);
		models.AddComponent<hijayahControl>();
		var effect = Make("Effect", null).transform;
		var effectPos = Make("EffectPos", viewer);
		effectPos.transform.position = new Vector3(0, 1, 3);
		for (int i = 0; i < letters.Length; i++)
		{
			var model = Make(letters[i] + "3D", models);
			for (int j = 0; j < 4; j++) Make(letters[i] + "3D part" + j, model);
			var letter = Add<selectHijayah>(letters[i], menu.CylinderMenu.gameObject);
			letter.gameObject.AddComponent<AudioSource>();
			letter.typeObj = i;
			letter.LatinHijaiyah = latin;
			letter.hijaiyahParent = models.transform;
			letter.createThis = effect;
			letter.parentPos = effectPos;
		}
		var info = Add<infoTambahan>("Info", viewer);
		info.gameObject.AddComponent<AudioSource>();
		// Each panel is an object with its own AudioSource, kept in the order the tests pair with
		// bacaHijaiyah: opening Kasrah shows "i", and closing all shows "a i u".
		info.info = new[] { "Fathah", "Kasrah", "Dhammah" }.Select(n => Add<AudioSource>(n, info.gameObject).gameObject).ToArray();
		foreach (var panel in info.info) panel.SetActive(false);
		info.bacaHijaiyah = new[] { "a", "i", "u", "a i u" };
		info.LatinHijaiyah = latin;

		// The main menu, whose title keeps its place on any screen.
		var main = MC.myCam[3];
		main.AddComponent<menuSelect>().MC = MC;
		Add<Menu3d>("Menu3d", main).MC = MC;
		Add<Menu4d>("Menu4d", main).MC = MC;
		Add<MenuGame>("MenuGame", main).MC = MC;
		var title = Add<positionText>("Title", main);
		title.cam = Add<Camera>("MenuCamera", main);
		title.margin = new Vector3(0.5f, 0.8f, 10);

		Add<WritingMenu>("WritingButtons", MC.myCam[5]).MC = MC;
	}

	/// <summary>
	/// Active screens in myCam order, joined by spaces.
	/// </summary>
	public static string Screens() => string.Join(" ", MC.myCam.Where(c => c.activeInHierarchy).Select(c => c.name));

	public static void Run(string line)
	{
		var word = line.Split(' ');
		float Number(int i) => float.Parse(word[i]);
		int frames = 1;
		Action send = null;
		switch (word[0])
		{
			case "click":
				Input.tap = new Vector2(Number(1), Number(2));
				break;
			case "key":
				Input.keys.Add(Enum.Parse<KeyCode>(word[1]));
				break;
			case "touch":
				Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(word[1]), position = new Vector2(Number(2), Number(3)) } };
				break;
			case "send":
				// The object name may contain spaces, so it runs from after "send " to the last
				// space, and the method is the last word: "send Lam Alif OnMouseUp" gives "Lam
				// Alif" and "OnMouseUp". Find skips inactive objects, so a message to a hidden one
				// does nothing.
				send = () => GameObject.Find(line.Substring(5, line.LastIndexOf(' ') - 5))?.SendMessage(word[^1]);
				break;
			case "wait":
				// Seconds become whole frames: 0.4 s gives 24 frames, 1.1 s gives 66.
				frames = (int)MathF.Round(Number(1) / Time.deltaTime);
				break;
			case "show":
				var g = Get(line.Substring(5));
				Console.WriteLine(g == null ? "no such object" : $"{g.name}: active {g.activeInHierarchy}, position {g.transform.position}, rotation {g.transform.rotation.eulerAngles}, "
					+ $"sound {(g.audio?.isPlaying == true ? "played" : "-")}, animator {string.Join(" ", g.GetComponent<Animator>()?.bools ?? new())}, text {g.GetComponent<TextMesh>()?.text}");
				break;
		}
		// Frame clears input after each frame, so a click, key or touch reaches only the first
		// frame. send is nulled after that frame, so the message goes once. Any other word, or an
		// empty line, runs one frame with no input, and the loop stops early once the app quits.
		for (int i = 0; i < frames && !Application.hasQuit; i++, send = null) Player.Frame(send);
	}

	public static string Status() => $"screens: {Screens()} | volume {MC.audio.volume} | {(MC.hijaiyahActive ? "letters" : "animals")} | latin: {latin.text}";
}

static class Program
{
	static void Main()
	{
		Scene.Build();
		string line;
		// Ends at the end of input or as soon as a command has made the app quit.
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			Scene.Run(line);
			Console.WriteLine(Scene.Status());
		}
	}
}
