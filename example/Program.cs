/*
 * Plays a night from standard input. BuildScene loads level 1 and wires the gameplay component to
 * objects whose textures carry readable names. Main runs one frame so Start can run, then hands
 * each line to Act. Act flips shared SaveManager flags or picks a key, then advances the engine in
 * 0.1 s frames, and Main prints the resulting state.
 */
using System;
using UnityEngine;

/// <summary>
/// Does Unity's part for one night: builds the scene, runs frames of 0.1 s and does the player's
/// actions, read from standard input one a line, as the game's buttons do.
/// </summary>
public static class Program {
	static Texture2D Blank(string name) => new Texture2D(1, 1) { name = name };

	static GameObject Shown(Texture2D texture) {
		var shown = new GameObject();
		shown.AddComponent<Renderer>().material.SetTexture("_MainTex", texture);
		return shown;
	}

	public static string TextureName(GameObject shown) => shown.GetComponent<Renderer>().material.GetTexture("_MainTex").name;

	/// <summary>
	/// Loads the night's level on an empty scene and builds it from blank placeholder textures.
	/// </summary>
	public static realfivenightgameplay BuildScene() {
		// Loading the level empties the engine's behaviour and timer lists, so a repeated
		// BuildScene, as in the tests, starts with nothing left running.
		Application.LoadLevel(1);
		// The component is registered with the engine now, but its Start only runs on the next
		// frame, after every field below is filled.
		var night = new GameObject().AddComponent<realfivenightgameplay>();
		// Index 0 is the office and 1 to 4 are the cameras, the same numbers the cam action writes
		// to mapstate.
		foreach (var view in new[] { "office", "cam 1", "cam 2", "cam 3", "cam 4" }) {
			night.myListBG.Add(Blank(view));
			night.myListMap.Add(Blank("map " + view));
		}
		foreach (var door in new[] { "door 1 open", "door 1 closed", "door 2 open", "door 2 closed" }) night.myListDoor.Add(Blank(door));
		night.myListRute1.AddRange([1, 2, 11]);
		night.myListRute2.AddRange([3, 4, 12]);
		night.myListRute3.AddRange([2, 1, 11]);
		night.myListRute4.AddRange([4, 3, 12]);
		night.BG = Shown(night.myListBG[0]);
		night.map = Shown(night.myListMap[0]);
		night.door1 = Shown(night.myListDoor[0]);
		night.door2 = Shown(night.myListDoor[2]);
		night.freddy = Shown(null);
		foreach (var hidden in new[] { night.retry = Shown(null), night.quit = Shown(null), night.staticscreen = Shown(null) }) {
			hidden.SetActive(false);
		}
		var flicker = night.staticscreen.AddComponent<staticeffect>();
		flicker.s1 = Blank("static 1");
		flicker.s2 = Blank("static 2");
		night.scream = night.gameObject.AddComponent<AudioSource>();
		night.campower = new GameObject().AddComponent<TextMesh>();
		night.doorpower = new GameObject().AddComponent<TextMesh>();
		return night;
	}

	/// <summary>
	/// Does one action and runs the frames it takes; false for an action it does not know.
	/// </summary>
	public static bool Act(string action) {
		// Empty entries are dropped, so extra spaces do no harm, and a blank line yields no words
		// and falls to default.
		var words = action.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var frames = 1;
		var key = KeyCode.None;
		switch (words.Length > 0 ? words[0] : "") {
			case "door1": SaveManager.door1closed = !SaveManager.door1closed; break;
			case "door2": SaveManager.door2closed = !SaveManager.door2closed; break;
			case "map": SaveManager.mapdisplayed = !SaveManager.mapdisplayed; break;
			// A missing, non-numeric or out-of-range view falls through to default, so nothing
			// changes and false is returned.
			case "cam" when words.Length == 2 && int.TryParse(words[1], out var view) && view is >= 0 and <= 4:
				SaveManager.mapstate = view;
				break;
			// Frames are seconds times ten, rounded half to even: wait 0.5 runs 5 frames, wait
			// 0.25 runs 2, and wait 0.04 runs none.
			case "wait" when words.Length == 2 && double.TryParse(words[1], out var seconds):
				frames = (int)Math.Round(seconds * 10);
				break;
			case "esc": key = KeyCode.Escape; break;
			default: return false;
		}
		SaveManager.buttonhaspressed = words[0] != "wait" && words[0] != "esc";
		for (var frame = 0; frame < frames; frame++) {
			// The key goes only to the first frame, so GetKeyDown reports it once, like a single
			// press.
			Engine.RunFrame(0.1f, frame == 0 ? key : KeyCode.None);
		}
		return true;
	}

	static void Main() {
		var night = BuildScene();
		Engine.RunFrame(0.1f);
		string action;
		while (Application.loadedLevel != 0 && (action = Console.ReadLine()) != null) {
			if (!Act(action)) {
				Console.WriteLine("unknown action, skipped: " + action);
				continue;
			}
			var view = night.staticscreen.activeSelf ? "static shows" : TextureName(night.door1) + ", " + TextureName(night.door2);
			var creature = night.freddy.GetComponent<Renderer>().enabled ? "shown" : "hidden";
			Console.WriteLine($"{night.campower.text} | {night.doorpower.text} | {TextureName(night.BG)} | {view} | creature {creature}"
				+ (night.retry.activeSelf ? " | GAME OVER" : "") + (night.scream.isPlaying ? " | scream" : ""));
		}
		if (Application.loadedLevel == 0) Console.WriteLine("The menu (level 0) was loaded.");
	}
}
