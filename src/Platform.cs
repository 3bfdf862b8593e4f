/*
 * Five platforms, from DEFAULT as 0 to WEB as 4.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum Platform
	{
		DEFAULT,
		ANDROID,
		IPHONE,
		IPAD,
		WEB
	}
}
