/// <summary>
/// The twelve race tracks and the five multiplayer tracks.
/// </summary>
public enum Track
{
	Track1,
	Track2,
	Track3,
	Track4,
	Track5,
	Track6,
	Track7,
	Track8,
	Track9,
	Track10,
	Track11,
	Track12,
	MP1,
	MP2,
	MP3,
	MP4,
	MP5
}

/// <summary>
/// Trial is the race against the clock alone that the default branches of PlayerCalculations serve.
/// </summary>
public enum RaceType
{
	LapRace,
	Knockout,
	Sprint,
	MultiPlayer,
	Trial
}

public enum AIDifficulty
{
}

public enum GenPathSide
{
	Left,
	Right,
	LeftRight
}

public enum AnimationType
{
	Regular,
	Fixed
}

public enum Gazing
{
	None,
	PlayButton,
	DownloadButton
}

public enum CurrentScene
{
	MainMenu,
	Game
}
