/*
 * Five manager kinds, from DEFAULT as 0 to DISCOUNTER as 4.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum ManagerType
	{
		DEFAULT,
		MANAGER,
		SPECIAL,
		ACCOUNTANT,
		DISCOUNTER
	}
}
