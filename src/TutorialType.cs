namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Two tutorial kinds: DEFAULT is 0 and MAIN is 1.
	/// </summary>
	public enum TutorialType
	{
		DEFAULT,
		MAIN
	}
}
