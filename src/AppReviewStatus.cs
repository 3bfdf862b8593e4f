/*
 * Three review answers: NO_RESPONSE as 0, REVIEWED as 1, NEVER as 2.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public enum AppReviewStatus
	{
		NO_RESPONSE,
		REVIEWED,
		NEVER
	}
}
