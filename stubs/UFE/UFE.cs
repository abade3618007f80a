// Stands in for UFE (Universal Fighting Engine), the fighting engine the game drives: the roster
// read from Resources/UFE_Config.txt, the settings the menus set, and a battle with no fighting
// (a ControlsScript per side) that ends with OnGameEnds.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class UFE {
	public delegate void GameEndsHandler(CharacterInfoEditor.CharacterInfo winner, CharacterInfoEditor.CharacterInfo loser);

	public class Config {
		// One per roster slot, in the order of UFE_Config.txt.
		public CharacterInfoEditor.CharacterInfo[] characters;
		public CharacterInfoEditor.CharacterInfo player1Character;
		public CharacterInfoEditor.CharacterInfo player2Character;
		public bool music = true;
		public bool soundfx = true;
	}

	public static event GameEndsHandler OnGameEnds;

	public static GameMode gameMode;
	public static bool player1CPU;
	public static bool player2CPU;
	public static bool musicPlaying;
	public static bool canvasScalerEnabled;
	// The engine screen opened last: "Options", "StoryModeOpening" or "Battle"; null for none.
	public static string screen;
	// The sides of the running battle; null when none is running.
	public static ControlsScript player1;
	public static ControlsScript player2;

	static Config mConfig;

	public static Config config {
		get {
			if (mConfig == null) {
				mConfig = LoadConfig();
			}
			return mConfig;
		}
	}

	static Config LoadConfig() {
		Config loaded = new Config();
		List<CharacterInfoEditor.CharacterInfo> characters = new List<CharacterInfoEditor.CharacterInfo>();
		TextAsset file = Resources.Load<TextAsset>("UFE_Config");
		string text = file != null && file.text != null ? file.text : "";
		// One line per slot: name,lifePoints,maxGaugePoints
		foreach (string line in text.Split('\n')) {
			if (line.Trim().Length == 0) {
				continue;
			}
			string[] parts = line.Split(',');
			if (parts.Length != 3) {
				throw new System.FormatException("UFE_Config: expected name,lifePoints,maxGaugePoints: " + line.Trim());
			}
			CharacterInfoEditor.CharacterInfo character = new CharacterInfoEditor.CharacterInfo();
			character.characterName = parts[0].Trim();
			character.lifePoints = int.Parse(parts[1].Trim(), CultureInfo.InvariantCulture);
			character.maxGaugePoints = int.Parse(parts[2].Trim(), CultureInfo.InvariantCulture);
			characters.Add(character);
		}
		loaded.characters = characters.ToArray();
		return loaded;
	}

	public static void SetCPU(int player, bool cpuOn) {
		if (player == 1) {
			player1CPU = cpuOn;
		} else if (player == 2) {
			player2CPU = cpuOn;
		}
	}

	public static void SetMusic(bool on) {
		config.music = on;
		if (!on) {
			StopMusic();
		}
	}

	public static void SetSoundFX(bool on) {
		config.soundfx = on;
	}

	// Music plays only while the music setting is on.
	public static void PlayMusic() {
		musicPlaying = config.music;
	}

	public static void StopMusic() {
		musicPlaying = false;
	}

	public static void EnableCanvasScaler() {
		canvasScalerEnabled = true;
	}

	public static void StartOptionsScreen() {
		screen = "Options";
	}

	public static void StartStoryModeOpeningScreen() {
		screen = "StoryModeOpening";
	}

	/// <summary>
	/// Starts a battle of config.player1Character against config.player2Character; a battle still
	/// running is dropped without an end.
	/// </summary>
	public static void StartGame() {
		if (player1 != null) {
			Object.Destroy(player1.gameObject);
		}
		if (player2 != null) {
			Object.Destroy(player2.gameObject);
		}
		player1 = NewSide(1, config.player1Character);
		player2 = NewSide(2, config.player2Character);
		ControlsScript.Share = player1;
		screen = "Battle";
	}

	static ControlsScript NewSide(int number, CharacterInfoEditor.CharacterInfo character) {
		ControlsScript side = new GameObject("Player" + number).AddComponent<ControlsScript>();
		side.playerNumber = number;
		side.character = character;
		side.life = character != null ? character.lifePoints : 0;
		return side;
	}

	/// <summary>
	/// STAND-IN ONLY (the host's win/lose): ends the running battle with player 1 or 2 winning,
	/// destroys its objects and raises OnGameEnds. Nothing when no battle is running.
	/// </summary>
	public static void EndBattle(int winningPlayer) {
		// Unity's == also makes sides destroyed by a scene load count as gone.
		if (player1 == null || player2 == null) {
			player1 = null;
			player2 = null;
			return;
		}
		ControlsScript winner = winningPlayer == 1 ? player1 : player2;
		ControlsScript loser = winningPlayer == 1 ? player2 : player1;
		player1 = null;
		player2 = null;
		screen = null;
		Object.Destroy(winner.gameObject);
		Object.Destroy(loser.gameObject);
		if (OnGameEnds != null) {
			OnGameEnds(winner.character, loser.character);
		}
	}
}
