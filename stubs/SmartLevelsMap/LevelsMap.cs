// Stands in for SmartLevelsMap's LevelsMap, the level map plug-in on the map menu: 50 levels,
// their stars kept in PlayerPrefs, level locks, the tap on a level and the map's marker.
using System;
using UnityEngine;

namespace Assets.Plugins.SmartLevelsMap.Scripts
{
	public class LevelsMap : MonoBehaviour {
		public static LevelsMap _instance;

		// Raised by a tap on a level (OnLevelSelected).
		public static event EventHandler<LevelReachedEventArgs> LevelSelected;

		// The level objects, level n being child n-1.
		public GameObject Levels;
		// The marker that stands on the level reached.
		public Transform Marker;

		void Awake() {
			_instance = this;
		}

		static string StarsKey(int number) {
			return "LevelsMap.Stars" + number;
		}

		public static void CompleteLevel(int number, int stars) {
			PlayerPrefs.SetInt(StarsKey(number), stars);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Level 1 is always open; level n opens once level n-1 has stars.
		/// </summary>
		public static bool IsLevelLocked(int number) {
			return number > 1 && PlayerPrefs.GetInt(StarsKey(number - 1), 0) == 0;
		}

		/// <summary>
		/// A tap on level `number`.
		/// </summary>
		public static void OnLevelSelected(int number) {
			if (LevelSelected != null) {
				LevelSelected(_instance, new LevelReachedEventArgs(number));
			}
		}

		/// <summary>
		/// Puts the marker on the level; there is no walk along the path, so quietly or not the
		/// marker is there at once.
		/// </summary>
		public void TeleportToLevelInternal(int number, bool isQuietly) {
			if (Marker == null || Levels == null || number < 1 || number > Levels.transform.childCount) {
				return;
			}
			Marker.position = Levels.transform.GetChild(number - 1).position;
		}
	}

	public class LevelReachedEventArgs : EventArgs {
		public int Number { get; private set; }

		public LevelReachedEventArgs(int number) {
			Number = number;
		}
	}
}
