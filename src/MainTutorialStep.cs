namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// FINISHED is 5, but GROW_POT_2 and ROLL_JOINTS_PURCHASED follow it as 6 and 7.
	/// </summary>
	public enum MainTutorialStep
	{
		START,
		GROW_POT,
		PURCHASE_GROW_POT,
		GROW_MORE_POT,
		PURCHASE_ROLL_JOINTS,
		FINISHED,
		GROW_POT_2,
		ROLL_JOINTS_PURCHASED
	}
}
