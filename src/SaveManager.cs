/// <summary>
/// State that the night and the game's buttons share.
/// </summary>
public static class SaveManager {
	public static bool door1closed, door2closed, mapdisplayed, buttonhaspressed, moergamers;
	public static int doorpower, camerapower, mapstate, day = 1;
}
