// Stands in for UFE's ControlsScript, the engine's controller of one fighter: here one side of
// a battle with no fighting, holding its character and current life.
using UnityEngine;

public class ControlsScript : MonoBehaviour {
	// Player 1's side of the battle UFE.StartGame started last.
	public static ControlsScript Share;

	public int playerNumber;
	public CharacterInfoEditor.CharacterInfo character;
	public int life;

	/// <summary>
	/// The knocked-down player stands up with full life and time runs again.
	/// </summary>
	public void PinUp() {
		if (character != null) {
			life = character.lifePoints;
		}
		Time.timeScale = 1;
	}

	/// <summary>
	/// The player stays down: time runs again and the battle ends with the opponent winning.
	/// </summary>
	public void DontPinUp() {
		Time.timeScale = 1;
		EndGame();
	}

	/// <summary>
	/// Ends the running battle with the opponent winning; nothing when this side's battle is over.
	/// </summary>
	public void EndGame() {
		if (UFE.player1 == this || UFE.player2 == this) {
			UFE.EndBattle(playerNumber == 1 ? 2 : 1);
		}
	}
}
