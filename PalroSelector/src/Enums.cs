namespace PalroSelector
{
	/// <summary>
	/// How the robot given to SetDefaultPalro is identified.
	/// </summary>
	public enum LastSelectType
	{
		LAST_SELECTED_MODE_SERIAL,
	}

	/// <summary>
	/// The robot pictures of the selector dialog.
	/// </summary>
	public enum PALROIcon
	{
		PALOROID_COMM,
		PALOROID_NEUTRAL,
		PALOROID_HAPPY,
	}
}
