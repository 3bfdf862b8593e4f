namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Six stat kinds, from DEFAULT as 0 to PRESTIGE as 5.
	/// </summary>
	public enum StatType
	{
		DEFAULT,
		BUY_BUSINESSES,
		BUY_CASH_UPGRADE,
		BUY_SEED_UPGRADE,
		HIRE_MANAGER,
		PRESTIGE
	}
}
