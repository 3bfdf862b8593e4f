/*
 * Four error kinds: DEFAULT 0, RETRY 1, STICKY 2, DISCONNECT 3.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum ErrorType
	{
		DEFAULT,
		RETRY,
		STICKY,
		DISCONNECT
	}
}
