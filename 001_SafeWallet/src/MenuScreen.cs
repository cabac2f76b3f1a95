/// <summary>
/// The screens of MainMenuForm. Each tile's row on the main menu is the value of the screen it
/// opens.
/// </summary>
public enum MenuScreen
{
	MainMenu = 0,
	AndroidSetup = 1,
	Help = 2,
	BonjourSearch = 3,
	DevicePicker = 4,
	AndroidSettings = 5
}
