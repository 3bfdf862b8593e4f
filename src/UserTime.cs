namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Two user time kinds: DEFAULT is 0 and LAST_LOGOUT is 1.
	/// </summary>
	public enum UserTime
	{
		DEFAULT,
		LAST_LOGOUT
	}
}
