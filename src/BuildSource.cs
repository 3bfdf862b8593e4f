/*
 * Build origins, with DEFAULT as 0 and OTHER as 4.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum BuildSource
	{
		DEFAULT,
		GOOGLE,
		AMAZON,
		IOS,
		OTHER
	}
}
