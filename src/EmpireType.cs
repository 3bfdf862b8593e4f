/*
 * Holds only STARTER, which has the value 0.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum EmpireType
	{
		STARTER
	}
}
