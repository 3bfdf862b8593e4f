/*
 * Named extra fields for an action, from DEFAULT as 0 up to TIME as 10.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum ActionExtraType
	{
		DEFAULT,
		UPSELL,
		ID,
		ENTRY_POINT,
		PRODUCT_ID,
		REASON,
		REASON_2,
		TYPE,
		COUNT,
		INDEX,
		TIME
	}
}
