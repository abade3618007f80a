// Stands in for UFE's GameMode, the fighting engine's game modes that the menus pick.
public enum GameMode {
	VersusMode,
	MapMode,
	KnockoutMode,
	MultiEnimies,
	StoryMode
}
