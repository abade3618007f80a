// Stands in for UFE's character data: one roster slot of the fighting engine, named as the
// callers name it (CharacterInfoEditor.CharacterInfo).
public class CharacterInfoEditor {

	public class CharacterInfo {
		public string characterName;
		public int lifePoints;
		public int maxGaugePoints;
	}
}
