namespace OpaqueMail.Net
{
	/// <summary>
	/// Represents the behavior of an SmimeMessage when the settings used to open or save certificate
	/// stores cannot be satisfied.
	/// </summary>
	public enum SmimeSettingsMode
	{
		/// <summary>
		/// No unusual behavior. If the settings cannot be satisfied, the object will fall back to default settings.
		/// </summary>
		BestEffort = 0,
		/// <summary>
		/// Indicates that the object will throw an exception if the S/MiME settings cannot be satisfied exactly.
		/// </summary>
		RequireExactSettings = 1
	}
}
