/*
 * Two gender values: MALE is 0 and FEMALE is 1.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum Gender
	{
		MALE,
		FEMALE
	}
}
