/*
 * Holds only GENERIC, which has the value 0.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum InGameNotificationType
	{
		GENERIC
	}
}
