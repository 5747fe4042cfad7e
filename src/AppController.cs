/// <summary>
/// Settings shared by every scene: music and sound start on; chartBoostMainMenu is armed by the
/// first play_levels, so later entries show an ad.
/// </summary>
public class AppController {

	public static bool isMusic = true, isSound = true, chartBoostMainMenu;
}
