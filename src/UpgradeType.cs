namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Upgrade kinds; each *_PROFITS value equals its BusinessType value, for example
	/// BAKERY_PROFITS 3.
	/// </summary>
	public enum UpgradeType
	{
		DEFAULT,
		GROW_POT_PROFITS,
		ROLL_JOINTS_PROFITS,
		BAKERY_PROFITS,
		HEAD_SHOP_PROFITS,
		MUNCHIES_PROFITS,
		DISPENSARY_PROFITS,
		DELIVERY_PROFITS,
		RESEARCH_PROFITS,
		GENETICS_PROFITS,
		MARIJUANA_LAND_PROFITS,
		ALL_BUSINESS_PROFITS,
		/// <summary>
		/// Each BUY_ value is its BusinessType value plus 11, for example BUY_BAKERY 14.
		/// </summary>
		BUY_GROW_POT,
		BUY_ROLL_JOINTS,
		BUY_BAKERY,
		BUY_HEAD_SHOP,
		BUY_MUNCHIES,
		BUY_DISPENSARY,
		BUY_DELIVERY,
		BUY_RESEARCH,
		BUY_GENETICS,
		BUY_MARIJUANA_LAND,
		SEED_POTENCY,
		COLLECT_SEEDS,
		SKIP_DAY,
		SKIP_WEEK
	}
}
