/*
 * Two notification kinds: INVALID is 0 and INACTIVITY is 1.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum NotificationType
	{
		INVALID,
		INACTIVITY
	}
}
