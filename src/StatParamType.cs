namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Four stat parameter kinds: DEFAULT 0, ID 1, NAME 2, TIME 3.
	/// </summary>
	public enum StatParamType
	{
		DEFAULT,
		ID,
		NAME,
		TIME
	}
}
