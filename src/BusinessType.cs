/*
 * Eleven business kinds: DEFAULT is 0, then GROW_POT 1 through MARIJUANA_LAND 10.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum BusinessType
	{
		DEFAULT,
		GROW_POT,
		ROLL_JOINTS,
		BAKERY,
		HEAD_SHOP,
		MUNCHIES,
		DISPENSARY,
		DELIVERY,
		RESEARCH,
		GENETICS,
		MARIJUANA_LAND
	}
}
