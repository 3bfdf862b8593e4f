namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Holds only DEFAULT, so every value declared here is 0.
	/// </summary>
	public enum UpgradeNameType
	{
		DEFAULT
	}
}
