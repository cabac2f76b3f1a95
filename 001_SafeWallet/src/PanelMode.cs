/// <summary>
/// Which panel RegistrationForm shows: the about text or what registering needs.
/// </summary>
public enum PanelMode
{
	eShowAbout,
	eShowRegInfoRequirement
}
