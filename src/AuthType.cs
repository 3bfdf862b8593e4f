/*
 * Seven sign-in kinds, numbered 0 for EMAIL through 6 for DEVICE.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum AuthType
	{
		EMAIL,
		GOOGLE_PLUS,
		GAME_CENTER,
		FACEBOOK,
		GAME_CIRCLE,
		FORCED,
		DEVICE
	}
}
