namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Three special manager kinds: DEFAULT 0, UPGRADER 1, QUICK_BUY 2.
	/// </summary>
	public enum SpecialManagerType
	{
		DEFAULT,
		UPGRADER,
		QUICK_BUY
	}
}
