namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// User flags numbered from DEFAULT as 0 to TUTORIAL_SEEDS_3 as 19.
	/// </summary>
	public enum UserFlag
	{
		DEFAULT,
		IS_GALNEZA_STAFF,
		IS_ADMIN,
		IS_DEVTOOL_ALLOWED,
		SUPPRESS_TESTING_FREE_DIAMONDS_ON_LOGIN,
		ALLOW_SKIP_TUTORIAL,
		HAS_FREE_NAME_CHANGE,
		/// <summary>
		/// Its value is 7, and it sits between HAS_FREE_NAME_CHANGE (6) and PURCHASED_DIAMONDS (8).
		/// </summary>
		NUMBER_7,
		PURCHASED_DIAMONDS,
		PURCHASED_VIP,
		FB_CONNECT,
		TUTORIAL_UNLOCKS,
		TUTORIAL_UPGRADES,
		TUTORIAL_MANAGERS,
		TUTORIAL_SEEDS,
		TUTORIAL_FIRST_UPGRADE,
		TUTORIAL_FIRST_MANAGER,
		TUTORIAL_FIRST_PRESTIGE,
		TUTORIAL_SEEDS_2,
		TUTORIAL_SEEDS_3
	}
}
