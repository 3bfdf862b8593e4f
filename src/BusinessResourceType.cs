/*
 * Seven business resource kinds, numbered in declaration order from 0.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum BusinessResourceType
	{
		DEFAULT,
		CASH,
		SEEDS,
		SPENT_SEEDS,
		PRESTIGED_CASH,
		SPENT_CASH,
		PRESTIGE_COUNT
	}
}
