/*
 * Holds a message payload made of a server timestamp, two flags, a diamond count, a login-event
 * string, a product catalog, a map of per-empire records and a nested user save record, and moves
 * it to and from a stream in two layouts. InnerRead and WriteData use a grouped layout: each field
 * follows the tag 16, nested records sit between EnterGroup and ExitGroup, and lists and maps are
 * laid out column by column. InnerReadV1 and WriteDataV1 use a flat layout where each field
 * follows the integer 42 and nested records serialize themselves. Both readers stop at the first
 * missing or refused field, leaving later fields unchanged.
 */
using System;
using System.Collections.Generic;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Both constructors pass FULL_NAME to GruntMessage. The field work is done by the four read
	/// and write overrides below, and each reader must take fields in exactly the order its
	/// matching writer emits them.
	/// </summary>
	public class BootData : GruntMessage
	{
		private const string FULL_NAME = "BootData1";

		// Inner Data.
		private long serverTime;
		private bool updateAvailable;
		private int diamonds;
		/// <summary>
		/// Starts as an empty string, and the LoginEvent setter also replaces null with an empty
		/// string. Equals calls LoginEvent.Equals directly, so it relies on this value being
		/// non-null.
		/// </summary>
		private string loginEvent = "";
		/// <summary>
		/// Created eagerly, like userData, so a freshly constructed message already has an instance
		/// for the writers and Equals to dereference. The setter replaces null with a new empty
		/// instance.
		/// </summary>
		private IAPProducts iAPProducts = new IAPProducts();
		/// <summary>
		/// Keyed by empire type. The grouped reader fills it through the indexer, so a repeated key
		/// overwrites the earlier entry. The V1 reader uses Add, so a repeated key throws
		/// ArgumentException there. Both writers read its Count, so it must be non-null when
		/// writing.
		/// </summary>
		private Dictionary<EmpireType, BusinessEmpireBootData> businessEmpireBootData = new Dictionary<EmpireType, BusinessEmpireBootData>();
		private bool newUser;
		/// <summary>
		/// In the grouped layout its Extra and Info parts are read and written field by field in
		/// this class. The V1 path delegates to UserSaveData's own V1 methods.
		/// </summary>
		private UserSaveData userData = new UserSaveData();
		
		/// <summary>
		/// Creates a new message.
		/// </summary>
		public BootData() : base(FULL_NAME)
		{
		}
		
		/// <summary>
		/// Reads in a message.
		/// </summary>
		public BootData(GruntReader reader) : base(FULL_NAME, reader)
		{
		}
		
		/// <summary>
		/// Reads the grouped layout written by WriteData, in the same field order. Before each
		/// field it checks DataLeftInGroup and asks ShouldReadNext. READ parses the field, and SKIP
		/// returns at once, abandoning every later field. When DataLeftInGroup is false, that field
		/// is left unchanged and the next one is tried. A SKIP inside a nested record returns
		/// without the matching ExitGroup. Fields never reached keep their previous values, which
		/// on a new instance are the initializer defaults.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				// 16 is the same tag byte that WriteData writes ahead of every field at every
				// nesting level. A ReadAction other than READ or SKIP matches no case, so the
				// field is left as is and reading goes on to the next one.
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						serverTime = reader.ReadInt64();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						updateAvailable = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						diamonds = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						loginEvent = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// The catalog is two groups deep: an outer group for the IAPProducts record and an
			// inner one for its Products list. This matches the two EnterGroup calls that
			// WriteData issues.
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						reader.EnterGroup();
						// A fresh instance replaces the current one, so a catalog from an earlier
						// read is discarded even if the list below is then skipped.
						iAPProducts = new IAPProducts();
						if (reader.DataLeftInGroup())
						{
							switch (ShouldReadNext(16, reader))
							{
								case ReadAction.READ:
									reader.EnterGroup();
									// The list is column-oriented. One count is read, every
									// product is created empty, and then each column (ProductID,
									// BaseDiamonds, BonusDiamonds) is filled across all products.
									// For two products, the stream after the count is: tag, both
									// IDs, tag, both base amounts, tag, both bonus amounts.
									int iAPProductsCount = reader.ReadInt32();
									// List<T> rejects a negative capacity with
									// ArgumentOutOfRangeException, so a negative count fails here
									// instead of yielding an empty list.
									iAPProducts.Products = new List<IAPProduct>(iAPProductsCount);
									for (int i = 0; i < iAPProductsCount; i++)
									{
										IAPProduct innerProducts0 = new IAPProduct();
										iAPProducts.Products.Add(innerProducts0);
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												// All products were added to the list before any
												// column is read. A SKIP on a later column therefore
												// leaves every product with only the earlier columns
												// set.
												foreach (IAPProduct innerProducts0 in iAPProducts.Products)
												{
													innerProducts0.ProductID = reader.ReadString();
												}
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												foreach (IAPProduct innerProducts0 in iAPProducts.Products)
												{
													innerProducts0.BaseDiamonds = reader.ReadInt32();
												}
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												foreach (IAPProduct innerProducts0 in iAPProducts.Products)
												{
													innerProducts0.BonusDiamonds = reader.ReadInt32();
												}
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									// Closes the Products group. The ExitGroup after the outer
									// switch closes the IAPProducts group.
									reader.ExitGroup();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						// Reached only when the catalog was read or its list was absent; any SKIP
						// inside has already returned.
						reader.ExitGroup();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// The empire map's count and keys follow the tag directly, outside any group. Only the
			// value columns that come after them are grouped.
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						// The count, key and value holders each hold a single row at index 0.
						// businessEmpireBootDataCounter is set back to 0 before every access, so
						// every read reaches that row despite the increments between steps.
						List<int> businessEmpireBootDataCount = new List<int>();
						// The map is replaced before parsing. If a SKIP returns before the pairing
						// loop at the end, the map stays empty instead of keeping the previous
						// entries.
						businessEmpireBootData = new Dictionary<EmpireType, BusinessEmpireBootData>();
						businessEmpireBootDataCount.Add(reader.ReadInt32());
						List<List<EmpireType>> businessEmpireBootDataKeys = new List<List<EmpireType>>();
						int businessEmpireBootDataCounter = 0;
						businessEmpireBootDataKeys.Add(new List<EmpireType>());
						// A negative count makes this loop and the later ones run zero times,
						// giving an empty map rather than an exception.
						for (int i = businessEmpireBootDataCount[businessEmpireBootDataCounter], keysCounter = 0; keysCounter < i; keysCounter++)
						{
							EmpireType key = (EmpireType)reader.ReadInt32();
							businessEmpireBootDataKeys[businessEmpireBootDataCounter].Add(key);
						}
						businessEmpireBootDataCounter++;
						List<List<BusinessEmpireBootData>> businessEmpireBootDataValues = new List<List<BusinessEmpireBootData>>();
						// Values live in a group opened only after all keys are read. This matches
						// the EnterGroup that WriteData issues once it has written the keys.
						reader.EnterGroup();
						businessEmpireBootDataCounter = 0;
						businessEmpireBootDataValues.Add(new List<BusinessEmpireBootData>());
						// Every value object is created before any column is read. A column absent
						// from the data leaves that property at whatever BusinessEmpireBootData's
						// constructor set.
						for (int i = businessEmpireBootDataCount[businessEmpireBootDataCounter], indexCounter = 0; indexCounter < i; indexCounter++)
						{
							BusinessEmpireBootData index0 = new BusinessEmpireBootData();
							businessEmpireBootDataValues[businessEmpireBootDataCounter].Add(index0);
						}
						businessEmpireBootDataCounter++;
						if (reader.DataLeftInGroup())
						{
							switch (ShouldReadNext(16, reader))
							{
								case ReadAction.READ:
									businessEmpireBootDataCounter = 0;
									// Columns are filled in the order the keys were read, so the
									// nth EmpireId belongs to the nth key.
									foreach (BusinessEmpireBootData index0 in businessEmpireBootDataValues[businessEmpireBootDataCounter])
									{
										index0.EmpireId = reader.ReadInt64();
									}
									businessEmpireBootDataCounter++;
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						// Type travels as an Int32 and is cast back to EmpireType. The cast does
						// not check that the number is a defined enum value.
						if (reader.DataLeftInGroup())
						{
							switch (ShouldReadNext(16, reader))
							{
								case ReadAction.READ:
									businessEmpireBootDataCounter = 0;
									foreach (BusinessEmpireBootData index0 in businessEmpireBootDataValues[businessEmpireBootDataCounter])
									{
										index0.Type = (EmpireType)reader.ReadInt32();
									}
									businessEmpireBootDataCounter++;
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						// DiamondUpgradesBought is a map inside each map value, so it spreads over
						// three runs: one count per empire, then every empire's keys back to back,
						// then every empire's values. For example, two empires holding {3:1} and
						// {} arrive as counts 1,0; keys 3; values 1.
						if (reader.DataLeftInGroup())
						{
							switch (ShouldReadNext(16, reader))
							{
								case ReadAction.READ:
									List<int> businessEmpireBootData_DiamondUpgradesBoughtCount = new List<int>();
									businessEmpireBootDataCounter = 0;
									foreach (BusinessEmpireBootData index0 in businessEmpireBootDataValues[businessEmpireBootDataCounter])
									{
										// Each empire gets a new dictionary before any counts are
										// known, replacing whatever its constructor set.
										index0.DiamondUpgradesBought = new Dictionary<int, int>();
										businessEmpireBootData_DiamondUpgradesBoughtCount.Add(reader.ReadInt32());
									}
									businessEmpireBootDataCounter++;
									List<List<int>> businessEmpireBootData_DiamondUpgradesBoughtKeys = new List<List<int>>();
									int businessEmpireBootData_DiamondUpgradesBoughtCounter = 0;
									businessEmpireBootDataCounter = 0;
									foreach (BusinessEmpireBootData index0 in businessEmpireBootDataValues[businessEmpireBootDataCounter])
									{
										businessEmpireBootData_DiamondUpgradesBoughtKeys.Add(new List<int>());
										// The count recorded for the same empire decides how many
										// keys to take. Counts, keys and values must therefore
										// stay aligned by position.
										// businessEmpireBootData_DiamondUpgradesBoughtCounter
										// walks those rows, one per empire.
										for (int i = businessEmpireBootData_DiamondUpgradesBoughtCount[businessEmpireBootData_DiamondUpgradesBoughtCounter], keysCounter = 0; keysCounter < i; keysCounter++)
										{
											int key = reader.ReadInt32();
											businessEmpireBootData_DiamondUpgradesBoughtKeys[businessEmpireBootData_DiamondUpgradesBoughtCounter].Add(key);
										}
										businessEmpireBootData_DiamondUpgradesBoughtCounter++;
									}
									businessEmpireBootDataCounter++;
									List<List<int>> businessEmpireBootData_DiamondUpgradesBoughtValues = new List<List<int>>();
									businessEmpireBootData_DiamondUpgradesBoughtCounter = 0;
									businessEmpireBootDataCounter = 0;
									foreach (BusinessEmpireBootData index0 in businessEmpireBootDataValues[businessEmpireBootDataCounter])
									{
										businessEmpireBootData_DiamondUpgradesBoughtValues.Add(new List<int>());
										for (int i = businessEmpireBootData_DiamondUpgradesBoughtCount[businessEmpireBootData_DiamondUpgradesBoughtCounter], indexCounter = 0; indexCounter < i; indexCounter++)
										{
											int index1 = reader.ReadInt32();
											businessEmpireBootData_DiamondUpgradesBoughtValues[businessEmpireBootData_DiamondUpgradesBoughtCounter].Add(index1);
										}
										businessEmpireBootData_DiamondUpgradesBoughtCounter++;
									}
									businessEmpireBootDataCounter++;
									// Both counters are reset so the pairing pass starts again
									// from the first empire and its first row.
									businessEmpireBootData_DiamondUpgradesBoughtCounter = 0;
									businessEmpireBootDataCounter = 0;
									foreach (BusinessEmpireBootData index0 in businessEmpireBootDataValues[businessEmpireBootDataCounter])
									{
										List<int> businessEmpireBootData_DiamondUpgradesBoughtRowDescKeys = businessEmpireBootData_DiamondUpgradesBoughtKeys[businessEmpireBootData_DiamondUpgradesBoughtCounter];
										List<int> businessEmpireBootData_DiamondUpgradesBoughtRowDescValues = businessEmpireBootData_DiamondUpgradesBoughtValues[businessEmpireBootData_DiamondUpgradesBoughtCounter];
										// Pairs this empire's jth key with its jth value. The
										// indexer lets a repeated key overwrite the earlier value
										// instead of throwing.
										for (int j = 0; j < businessEmpireBootData_DiamondUpgradesBoughtCount[businessEmpireBootData_DiamondUpgradesBoughtCounter]; j++)
										{
											index0.DiamondUpgradesBought[businessEmpireBootData_DiamondUpgradesBoughtRowDescKeys[j]] = businessEmpireBootData_DiamondUpgradesBoughtRowDescValues[j];
										}
										businessEmpireBootData_DiamondUpgradesBoughtCounter++;
									}
									businessEmpireBootDataCounter++;
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						// Closes the value group, then pairs key i with value object i into the
						// map. For example, keys [A,B] and values [v0,v1] give map[A]=v0 and
						// map[B]=v1. A repeated key keeps the later value.
						reader.ExitGroup();
						businessEmpireBootDataCounter = 0;
						List<EmpireType> rowDescKeys = businessEmpireBootDataKeys[businessEmpireBootDataCounter];
						List<BusinessEmpireBootData> rowDescValues = businessEmpireBootDataValues[businessEmpireBootDataCounter];
						for (int i = 0; i < businessEmpireBootDataCount[businessEmpireBootDataCounter]; i++)
						{
							businessEmpireBootData[rowDescKeys[i]] = rowDescValues[i];
						}
						businessEmpireBootDataCounter++;
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						newUser = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// The user record spans nested groups: one for UserSaveData, one for Extra inside it
			// and then one for Info, which holds a further group for BasicInfo.
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						reader.EnterGroup();
						// A new UserSaveData replaces the current one. Its Extra and Info are then
						// only what this read sets or what the constructor gives them.
						userData = new UserSaveData();
						if (reader.DataLeftInGroup())
						{
							switch (ShouldReadNext(16, reader))
							{
								case ReadAction.READ:
									reader.EnterGroup();
									// Extra is replaced before its fields are read, so fields
									// absent from the data keep UserExtra's constructor values.
									userData.Extra = new UserExtra();
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												// Uses the same single-row pattern as the empire
												// map: the count, all keys, all values, then pairing
												// by position. For example, {"music":1,"sfx":0}
												// arrives as 2, "music", "sfx", 1, 0 and is rebuilt
												// as Settings["music"]=1 and Settings["sfx"]=0.
												List<int> userData_Extra_SettingsCount = new List<int>();
												userData.Extra.Settings = new Dictionary<string, int>();
												userData_Extra_SettingsCount.Add(reader.ReadInt32());
												List<List<string>> userData_Extra_SettingsKeys = new List<List<string>>();
												int userData_Extra_SettingsCounter = 0;
												userData_Extra_SettingsKeys.Add(new List<string>());
												for (int i = userData_Extra_SettingsCount[userData_Extra_SettingsCounter], keysCounter = 0; keysCounter < i; keysCounter++)
												{
													string key = reader.ReadString();
													userData_Extra_SettingsKeys[userData_Extra_SettingsCounter].Add(key);
												}
												userData_Extra_SettingsCounter++;
												List<List<int>> userData_Extra_SettingsValues = new List<List<int>>();
												userData_Extra_SettingsCounter = 0;
												userData_Extra_SettingsValues.Add(new List<int>());
												for (int i = userData_Extra_SettingsCount[userData_Extra_SettingsCounter], indexCounter = 0; indexCounter < i; indexCounter++)
												{
													int index0 = reader.ReadInt32();
													userData_Extra_SettingsValues[userData_Extra_SettingsCounter].Add(index0);
												}
												userData_Extra_SettingsCounter++;
												userData_Extra_SettingsCounter = 0;
												List<string> userData_Extra_SettingsRowDescKeys = userData_Extra_SettingsKeys[userData_Extra_SettingsCounter];
												List<int> userData_Extra_SettingsRowDescValues = userData_Extra_SettingsValues[userData_Extra_SettingsCounter];
												for (int j = 0; j < userData_Extra_SettingsCount[userData_Extra_SettingsCounter]; j++)
												{
													userData.Extra.Settings[userData_Extra_SettingsRowDescKeys[j]] = userData_Extra_SettingsRowDescValues[j];
												}
												userData_Extra_SettingsCounter++;
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.LastLogout = reader.ReadDateTime();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.Admin = reader.ReadBoolean();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.Language = reader.ReadString();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												// AppReviewStatus, like Gender and MainTutorialStep
												// below, travels as an Int32 and is cast to its enum
												// without a range check.
												userData.Extra.AppReviewStatus = (AppReviewStatus)reader.ReadInt32();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.FacebookName = reader.ReadString();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.GooglePlusName = reader.ReadString();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.GameCenterName = reader.ReadString();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.GameCircleName = reader.ReadString();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												// LoginDays is a plain list: a count followed by
												// that many DateTime values, with no tags between
												// the items. A negative count makes the List
												// constructor throw ArgumentOutOfRangeException.
												int userData_Extra_LoginDaysCount = reader.ReadInt32();
												userData.Extra.LoginDays = new List<DateTime>(userData_Extra_LoginDaysCount);
												for (int i = 0; i < userData_Extra_LoginDaysCount; i++)
												{
													DateTime userData_Extra_LoginDays0 = reader.ReadDateTime();
													userData.Extra.LoginDays.Add(userData_Extra_LoginDays0);
												}
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.Country = reader.ReadString();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.TimeZoneOffset = reader.ReadInt32();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									// ABGroups, Flags, Counts, Times, Resources and
									// ProductPurchases all repeat the Settings layout and differ
									// only in key and value types. Enum keys travel as Int32 and
									// are cast back unchecked, and a repeated key keeps the later
									// value.
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												List<int> userData_Extra_ABGroupsCount = new List<int>();
												userData.Extra.ABGroups = new Dictionary<string, int>();
												userData_Extra_ABGroupsCount.Add(reader.ReadInt32());
												List<List<string>> userData_Extra_ABGroupsKeys = new List<List<string>>();
												int userData_Extra_ABGroupsCounter = 0;
												userData_Extra_ABGroupsKeys.Add(new List<string>());
												for (int i = userData_Extra_ABGroupsCount[userData_Extra_ABGroupsCounter], keysCounter = 0; keysCounter < i; keysCounter++)
												{
													string key = reader.ReadString();
													userData_Extra_ABGroupsKeys[userData_Extra_ABGroupsCounter].Add(key);
												}
												userData_Extra_ABGroupsCounter++;
												List<List<int>> userData_Extra_ABGroupsValues = new List<List<int>>();
												userData_Extra_ABGroupsCounter = 0;
												userData_Extra_ABGroupsValues.Add(new List<int>());
												for (int i = userData_Extra_ABGroupsCount[userData_Extra_ABGroupsCounter], indexCounter = 0; indexCounter < i; indexCounter++)
												{
													int index1 = reader.ReadInt32();
													userData_Extra_ABGroupsValues[userData_Extra_ABGroupsCounter].Add(index1);
												}
												userData_Extra_ABGroupsCounter++;
												userData_Extra_ABGroupsCounter = 0;
												List<string> userData_Extra_ABGroupsRowDescKeys = userData_Extra_ABGroupsKeys[userData_Extra_ABGroupsCounter];
												List<int> userData_Extra_ABGroupsRowDescValues = userData_Extra_ABGroupsValues[userData_Extra_ABGroupsCounter];
												for (int j = 0; j < userData_Extra_ABGroupsCount[userData_Extra_ABGroupsCounter]; j++)
												{
													userData.Extra.ABGroups[userData_Extra_ABGroupsRowDescKeys[j]] = userData_Extra_ABGroupsRowDescValues[j];
												}
												userData_Extra_ABGroupsCounter++;
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												List<int> userData_Extra_FlagsCount = new List<int>();
												userData.Extra.Flags = new Dictionary<UserFlag, bool>();
												userData_Extra_FlagsCount.Add(reader.ReadInt32());
												List<List<UserFlag>> userData_Extra_FlagsKeys = new List<List<UserFlag>>();
												int userData_Extra_FlagsCounter = 0;
												userData_Extra_FlagsKeys.Add(new List<UserFlag>());
												for (int i = userData_Extra_FlagsCount[userData_Extra_FlagsCounter], keysCounter = 0; keysCounter < i; keysCounter++)
												{
													UserFlag key = (UserFlag)reader.ReadInt32();
													userData_Extra_FlagsKeys[userData_Extra_FlagsCounter].Add(key);
												}
												userData_Extra_FlagsCounter++;
												List<List<bool>> userData_Extra_FlagsValues = new List<List<bool>>();
												userData_Extra_FlagsCounter = 0;
												userData_Extra_FlagsValues.Add(new List<bool>());
												for (int i = userData_Extra_FlagsCount[userData_Extra_FlagsCounter], indexCounter = 0; indexCounter < i; indexCounter++)
												{
													bool index2 = reader.ReadBoolean();
													userData_Extra_FlagsValues[userData_Extra_FlagsCounter].Add(index2);
												}
												userData_Extra_FlagsCounter++;
												userData_Extra_FlagsCounter = 0;
												List<UserFlag> userData_Extra_FlagsRowDescKeys = userData_Extra_FlagsKeys[userData_Extra_FlagsCounter];
												List<bool> userData_Extra_FlagsRowDescValues = userData_Extra_FlagsValues[userData_Extra_FlagsCounter];
												for (int j = 0; j < userData_Extra_FlagsCount[userData_Extra_FlagsCounter]; j++)
												{
													userData.Extra.Flags[userData_Extra_FlagsRowDescKeys[j]] = userData_Extra_FlagsRowDescValues[j];
												}
												userData_Extra_FlagsCounter++;
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												List<int> userData_Extra_CountsCount = new List<int>();
												userData.Extra.Counts = new Dictionary<UserCount, int>();
												userData_Extra_CountsCount.Add(reader.ReadInt32());
												List<List<UserCount>> userData_Extra_CountsKeys = new List<List<UserCount>>();
												int userData_Extra_CountsCounter = 0;
												userData_Extra_CountsKeys.Add(new List<UserCount>());
												for (int i = userData_Extra_CountsCount[userData_Extra_CountsCounter], keysCounter = 0; keysCounter < i; keysCounter++)
												{
													UserCount key = (UserCount)reader.ReadInt32();
													userData_Extra_CountsKeys[userData_Extra_CountsCounter].Add(key);
												}
												userData_Extra_CountsCounter++;
												List<List<int>> userData_Extra_CountsValues = new List<List<int>>();
												userData_Extra_CountsCounter = 0;
												userData_Extra_CountsValues.Add(new List<int>());
												for (int i = userData_Extra_CountsCount[userData_Extra_CountsCounter], indexCounter = 0; indexCounter < i; indexCounter++)
												{
													int index3 = reader.ReadInt32();
													userData_Extra_CountsValues[userData_Extra_CountsCounter].Add(index3);
												}
												userData_Extra_CountsCounter++;
												userData_Extra_CountsCounter = 0;
												List<UserCount> userData_Extra_CountsRowDescKeys = userData_Extra_CountsKeys[userData_Extra_CountsCounter];
												List<int> userData_Extra_CountsRowDescValues = userData_Extra_CountsValues[userData_Extra_CountsCounter];
												for (int j = 0; j < userData_Extra_CountsCount[userData_Extra_CountsCounter]; j++)
												{
													userData.Extra.Counts[userData_Extra_CountsRowDescKeys[j]] = userData_Extra_CountsRowDescValues[j];
												}
												userData_Extra_CountsCounter++;
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												List<int> userData_Extra_TimesCount = new List<int>();
												userData.Extra.Times = new Dictionary<UserTime, DateTime>();
												userData_Extra_TimesCount.Add(reader.ReadInt32());
												List<List<UserTime>> userData_Extra_TimesKeys = new List<List<UserTime>>();
												int userData_Extra_TimesCounter = 0;
												userData_Extra_TimesKeys.Add(new List<UserTime>());
												for (int i = userData_Extra_TimesCount[userData_Extra_TimesCounter], keysCounter = 0; keysCounter < i; keysCounter++)
												{
													UserTime key = (UserTime)reader.ReadInt32();
													userData_Extra_TimesKeys[userData_Extra_TimesCounter].Add(key);
												}
												userData_Extra_TimesCounter++;
												List<List<DateTime>> userData_Extra_TimesValues = new List<List<DateTime>>();
												userData_Extra_TimesCounter = 0;
												userData_Extra_TimesValues.Add(new List<DateTime>());
												for (int i = userData_Extra_TimesCount[userData_Extra_TimesCounter], indexCounter = 0; indexCounter < i; indexCounter++)
												{
													DateTime index4 = reader.ReadDateTime();
													userData_Extra_TimesValues[userData_Extra_TimesCounter].Add(index4);
												}
												userData_Extra_TimesCounter++;
												userData_Extra_TimesCounter = 0;
												List<UserTime> userData_Extra_TimesRowDescKeys = userData_Extra_TimesKeys[userData_Extra_TimesCounter];
												List<DateTime> userData_Extra_TimesRowDescValues = userData_Extra_TimesValues[userData_Extra_TimesCounter];
												for (int j = 0; j < userData_Extra_TimesCount[userData_Extra_TimesCounter]; j++)
												{
													userData.Extra.Times[userData_Extra_TimesRowDescKeys[j]] = userData_Extra_TimesRowDescValues[j];
												}
												userData_Extra_TimesCounter++;
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												List<int> userData_Extra_ResourcesCount = new List<int>();
												userData.Extra.Resources = new Dictionary<ResourceType, double>();
												userData_Extra_ResourcesCount.Add(reader.ReadInt32());
												List<List<ResourceType>> userData_Extra_ResourcesKeys = new List<List<ResourceType>>();
												int userData_Extra_ResourcesCounter = 0;
												userData_Extra_ResourcesKeys.Add(new List<ResourceType>());
												for (int i = userData_Extra_ResourcesCount[userData_Extra_ResourcesCounter], keysCounter = 0; keysCounter < i; keysCounter++)
												{
													ResourceType key = (ResourceType)reader.ReadInt32();
													userData_Extra_ResourcesKeys[userData_Extra_ResourcesCounter].Add(key);
												}
												userData_Extra_ResourcesCounter++;
												List<List<double>> userData_Extra_ResourcesValues = new List<List<double>>();
												userData_Extra_ResourcesCounter = 0;
												userData_Extra_ResourcesValues.Add(new List<double>());
												for (int i = userData_Extra_ResourcesCount[userData_Extra_ResourcesCounter], indexCounter = 0; indexCounter < i; indexCounter++)
												{
													double index5 = reader.ReadDouble();
													userData_Extra_ResourcesValues[userData_Extra_ResourcesCounter].Add(index5);
												}
												userData_Extra_ResourcesCounter++;
												userData_Extra_ResourcesCounter = 0;
												List<ResourceType> userData_Extra_ResourcesRowDescKeys = userData_Extra_ResourcesKeys[userData_Extra_ResourcesCounter];
												List<double> userData_Extra_ResourcesRowDescValues = userData_Extra_ResourcesValues[userData_Extra_ResourcesCounter];
												for (int j = 0; j < userData_Extra_ResourcesCount[userData_Extra_ResourcesCounter]; j++)
												{
													userData.Extra.Resources[userData_Extra_ResourcesRowDescKeys[j]] = userData_Extra_ResourcesRowDescValues[j];
												}
												userData_Extra_ResourcesCounter++;
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												List<int> userData_Extra_ProductPurchasesCount = new List<int>();
												userData.Extra.ProductPurchases = new Dictionary<string, int>();
												userData_Extra_ProductPurchasesCount.Add(reader.ReadInt32());
												List<List<string>> userData_Extra_ProductPurchasesKeys = new List<List<string>>();
												int userData_Extra_ProductPurchasesCounter = 0;
												userData_Extra_ProductPurchasesKeys.Add(new List<string>());
												for (int i = userData_Extra_ProductPurchasesCount[userData_Extra_ProductPurchasesCounter], keysCounter = 0; keysCounter < i; keysCounter++)
												{
													string key = reader.ReadString();
													userData_Extra_ProductPurchasesKeys[userData_Extra_ProductPurchasesCounter].Add(key);
												}
												userData_Extra_ProductPurchasesCounter++;
												List<List<int>> userData_Extra_ProductPurchasesValues = new List<List<int>>();
												userData_Extra_ProductPurchasesCounter = 0;
												userData_Extra_ProductPurchasesValues.Add(new List<int>());
												for (int i = userData_Extra_ProductPurchasesCount[userData_Extra_ProductPurchasesCounter], indexCounter = 0; indexCounter < i; indexCounter++)
												{
													int index6 = reader.ReadInt32();
													userData_Extra_ProductPurchasesValues[userData_Extra_ProductPurchasesCounter].Add(index6);
												}
												userData_Extra_ProductPurchasesCounter++;
												userData_Extra_ProductPurchasesCounter = 0;
												List<string> userData_Extra_ProductPurchasesRowDescKeys = userData_Extra_ProductPurchasesKeys[userData_Extra_ProductPurchasesCounter];
												List<int> userData_Extra_ProductPurchasesRowDescValues = userData_Extra_ProductPurchasesValues[userData_Extra_ProductPurchasesCounter];
												for (int j = 0; j < userData_Extra_ProductPurchasesCount[userData_Extra_ProductPurchasesCounter]; j++)
												{
													userData.Extra.ProductPurchases[userData_Extra_ProductPurchasesRowDescKeys[j]] = userData_Extra_ProductPurchasesRowDescValues[j];
												}
												userData_Extra_ProductPurchasesCounter++;
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.Gender = (Gender)reader.ReadInt32();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Extra.MainTutorialStep = (MainTutorialStep)reader.ReadInt32();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									// Closes the Extra group. Reading continues with the Info
									// group at the UserSaveData level.
									reader.ExitGroup();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						// Info holds BasicInfo in its own group, followed by three plain fields.
						if (reader.DataLeftInGroup())
						{
							switch (ShouldReadNext(16, reader))
							{
								case ReadAction.READ:
									reader.EnterGroup();
									userData.Info = new UserInfo();
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												reader.EnterGroup();
												userData.Info.BasicInfo = new BasicUserInfo();
												if (reader.DataLeftInGroup())
												{
													switch (ShouldReadNext(16, reader))
													{
														case ReadAction.READ:
															userData.Info.BasicInfo.ID = reader.ReadInt64();
															break;
														case ReadAction.SKIP:
															return;
													}
												}
												if (reader.DataLeftInGroup())
												{
													switch (ShouldReadNext(16, reader))
													{
														case ReadAction.READ:
															userData.Info.BasicInfo.Name = reader.ReadString();
															break;
														case ReadAction.SKIP:
															return;
													}
												}
												if (reader.DataLeftInGroup())
												{
													switch (ShouldReadNext(16, reader))
													{
														case ReadAction.READ:
															userData.Info.BasicInfo.UserLastActive = reader.ReadInt64();
															break;
														case ReadAction.SKIP:
															return;
													}
												}
												// Closes BasicInfo. Diamonds, CreationTime and
												// LastLoginTime follow inside the Info group.
												reader.ExitGroup();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Info.Diamonds = reader.ReadInt32();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Info.CreationTime = reader.ReadDateTime();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										switch (ShouldReadNext(16, reader))
										{
											case ReadAction.READ:
												userData.Info.LastLoginTime = reader.ReadDateTime();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									reader.ExitGroup();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						// Closes the UserSaveData group entered at the start of this field.
						reader.ExitGroup();
						break;
					// Unlike the other fields, here every answer other than READ returns. Because
					// this is the last field, returning and falling through end the method the
					// same way.
					default:
						return;
				}
			}
		}
		
		/// <summary>
		/// Writes the grouped layout that InnerRead parses. Every field is preceded by the byte 16
		/// and written even when it holds its default. Nested records are wrapped in
		/// EnterGroup/ExitGroup, and list and map contents go column by column. It reads through
		/// the properties, so IAPProducts.Products, BusinessEmpireBootData, each
		/// DiamondUpgradesBought and every collection and record under UserData must be non-null.
		/// The nested braces only scope the key-order helpers; the write order itself is linear.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(ServerTime);
			writer.Write((byte)16);
			writer.Write(UpdateAvailable);
			writer.Write((byte)16);
			writer.Write(Diamonds);
			writer.Write((byte)16);
			writer.Write(LoginEvent);
			writer.Write((byte)16);
			// Outer group for the IAPProducts record, inner group for its Products list. The two
			// ExitGroup calls close them once the three columns are written.
			writer.EnterGroup();
			writer.Write((byte)16);
			writer.EnterGroup();
			// The count precedes the first column tag because InnerRead reads the count straight
			// after entering the inner group.
			writer.Write(this.IAPProducts.Products.Count);
			writer.Write((byte)16);
			foreach (IAPProduct innerProducts0 in this.IAPProducts.Products)
			{
				writer.Write(innerProducts0.ProductID);
			}
			writer.Write((byte)16);
			foreach (IAPProduct innerProducts0 in this.IAPProducts.Products)
			{
				writer.Write(innerProducts0.BaseDiamonds);
			}
			writer.Write((byte)16);
			foreach (IAPProduct innerProducts0 in this.IAPProducts.Products)
			{
				writer.Write(innerProducts0.BonusDiamonds);
			}
			writer.ExitGroup();
			writer.ExitGroup();
			writer.Write((byte)16);
			// The empire map's count and keys go right after the tag, outside any group. Only the
			// value columns are grouped.
			writer.Write(this.BusinessEmpireBootData.Count);
			{
				// Records the key order once so every value column is written in exactly that
				// order. InnerRead pairs the nth key with the nth entry of each column, so any
				// reordering would attach values to the wrong key. The helper dictionary is keyed
				// by the map instance itself.
				Dictionary<object, List<EmpireType>> keyIndicies = new Dictionary<object, List<EmpireType>>();
				keyIndicies[this.BusinessEmpireBootData] = new List<EmpireType>();
				foreach (EmpireType key in this.BusinessEmpireBootData.Keys)
				{
					writer.Write((int)key);
					keyIndicies[this.BusinessEmpireBootData].Add(key);
				}
				writer.EnterGroup();
				writer.Write((byte)16);
				foreach (EmpireType key in keyIndicies[this.BusinessEmpireBootData])
				{
					BusinessEmpireBootData index0 = this.BusinessEmpireBootData[key];
					writer.Write(index0.EmpireId);
				}
				writer.Write((byte)16);
				foreach (EmpireType key in keyIndicies[this.BusinessEmpireBootData])
				{
					BusinessEmpireBootData index0 = this.BusinessEmpireBootData[key];
					writer.Write((int)index0.Type);
				}
				// DiamondUpgradesBought is written as three runs across all empires: all counts,
				// then all keys, then all values. Only this first run has a tag before it.
				writer.Write((byte)16);
				foreach (EmpireType key in keyIndicies[this.BusinessEmpireBootData])
				{
					BusinessEmpireBootData index0 = this.BusinessEmpireBootData[key];
					writer.Write(index0.DiamondUpgradesBought.Count);
				}
				{
					// Each empire's key order is captured while its keys are written and reused
					// when its values are written, keeping every value aligned with its key.
					Dictionary<object, List<int>> innerDiamondUpgradesBoughtKeyIndicies = new Dictionary<object, List<int>>();
					foreach (EmpireType key in keyIndicies[this.BusinessEmpireBootData])
					{
						BusinessEmpireBootData index0 = this.BusinessEmpireBootData[key];
						innerDiamondUpgradesBoughtKeyIndicies[index0.DiamondUpgradesBought] = new List<int>();
						foreach (int innerKey in index0.DiamondUpgradesBought.Keys)
						{
							writer.Write(innerKey);
							innerDiamondUpgradesBoughtKeyIndicies[index0.DiamondUpgradesBought].Add(innerKey);
						}
					}
					foreach (EmpireType key in keyIndicies[this.BusinessEmpireBootData])
					{
						BusinessEmpireBootData index0 = this.BusinessEmpireBootData[key];
						foreach (int innerKey in innerDiamondUpgradesBoughtKeyIndicies[index0.DiamondUpgradesBought])
						{
							int index1 = index0.DiamondUpgradesBought[innerKey];
							writer.Write(index1);
						}
					}
					// Closes the value group entered just before the EmpireId column.
					writer.ExitGroup();
				}
				writer.Write((byte)16);
				writer.Write(NewUser);
				writer.Write((byte)16);
				// Opens the UserSaveData group and then the Extra group, mirroring the nested
				// EnterGroup calls in InnerRead.
				writer.EnterGroup();
				writer.Write((byte)16);
				writer.EnterGroup();
				writer.Write((byte)16);
				// Settings count, keys and values are written with no group and no tags between
				// them, as InnerRead expects.
				writer.Write(UserData.Extra.Settings.Count);
				{
					Dictionary<object, List<string>> innerSettingsKeyIndicies = new Dictionary<object, List<string>>();
					innerSettingsKeyIndicies[UserData.Extra.Settings] = new List<string>();
					foreach (string innerKey in UserData.Extra.Settings.Keys)
					{
						writer.Write(innerKey);
						innerSettingsKeyIndicies[UserData.Extra.Settings].Add(innerKey);
					}
					foreach (string innerKey in innerSettingsKeyIndicies[UserData.Extra.Settings])
					{
						int index0 = UserData.Extra.Settings[innerKey];
						writer.Write(index0);
					}
					writer.Write((byte)16);
					writer.Write(UserData.Extra.LastLogout);
					writer.Write((byte)16);
					writer.Write(UserData.Extra.Admin);
					writer.Write((byte)16);
					writer.Write(UserData.Extra.Language);
					writer.Write((byte)16);
					writer.Write((int)UserData.Extra.AppReviewStatus);
					writer.Write((byte)16);
					writer.Write(UserData.Extra.FacebookName);
					writer.Write((byte)16);
					writer.Write(UserData.Extra.GooglePlusName);
					writer.Write((byte)16);
					writer.Write(UserData.Extra.GameCenterName);
					writer.Write((byte)16);
					writer.Write(UserData.Extra.GameCircleName);
					writer.Write((byte)16);
					// Writes the count followed by each DateTime in list order.
					writer.Write(UserData.Extra.LoginDays.Count);
					foreach (DateTime index0 in UserData.Extra.LoginDays)
					{
						writer.Write(index0);
					}
					writer.Write((byte)16);
					writer.Write(UserData.Extra.Country);
					writer.Write((byte)16);
					writer.Write(UserData.Extra.TimeZoneOffset);
					writer.Write((byte)16);
					// ABGroups through ProductPurchases each follow the Settings pattern: tag,
					// count, keys, then values in the captured key order. Enum keys are written as
					// Int32.
					writer.Write(UserData.Extra.ABGroups.Count);
					{
						Dictionary<object, List<string>> innerABGroupsKeyIndicies = new Dictionary<object, List<string>>();
						innerABGroupsKeyIndicies[UserData.Extra.ABGroups] = new List<string>();
						foreach (string innerKey in UserData.Extra.ABGroups.Keys)
						{
							writer.Write(innerKey);
							innerABGroupsKeyIndicies[UserData.Extra.ABGroups].Add(innerKey);
						}
						foreach (string innerKey in innerABGroupsKeyIndicies[UserData.Extra.ABGroups])
						{
							int index0 = UserData.Extra.ABGroups[innerKey];
							writer.Write(index0);
						}
						writer.Write((byte)16);
						writer.Write(UserData.Extra.Flags.Count);
						{
							Dictionary<object, List<UserFlag>> innerFlagsKeyIndicies = new Dictionary<object, List<UserFlag>>();
							innerFlagsKeyIndicies[UserData.Extra.Flags] = new List<UserFlag>();
							foreach (UserFlag innerKey in UserData.Extra.Flags.Keys)
							{
								writer.Write((int)innerKey);
								innerFlagsKeyIndicies[UserData.Extra.Flags].Add(innerKey);
							}
							foreach (UserFlag innerKey in innerFlagsKeyIndicies[UserData.Extra.Flags])
							{
								bool index0 = UserData.Extra.Flags[innerKey];
								writer.Write(index0);
							}
							writer.Write((byte)16);
							writer.Write(UserData.Extra.Counts.Count);
							{
								Dictionary<object, List<UserCount>> innerCountsKeyIndicies = new Dictionary<object, List<UserCount>>();
								innerCountsKeyIndicies[UserData.Extra.Counts] = new List<UserCount>();
								foreach (UserCount innerKey in UserData.Extra.Counts.Keys)
								{
									writer.Write((int)innerKey);
									innerCountsKeyIndicies[UserData.Extra.Counts].Add(innerKey);
								}
								foreach (UserCount innerKey in innerCountsKeyIndicies[UserData.Extra.Counts])
								{
									int index0 = UserData.Extra.Counts[innerKey];
									writer.Write(index0);
								}
								writer.Write((byte)16);
								writer.Write(UserData.Extra.Times.Count);
								{
									Dictionary<object, List<UserTime>> innerTimesKeyIndicies = new Dictionary<object, List<UserTime>>();
									innerTimesKeyIndicies[UserData.Extra.Times] = new List<UserTime>();
									foreach (UserTime innerKey in UserData.Extra.Times.Keys)
									{
										writer.Write((int)innerKey);
										innerTimesKeyIndicies[UserData.Extra.Times].Add(innerKey);
									}
									foreach (UserTime innerKey in innerTimesKeyIndicies[UserData.Extra.Times])
									{
										DateTime index0 = UserData.Extra.Times[innerKey];
										writer.Write(index0);
									}
									writer.Write((byte)16);
									writer.Write(UserData.Extra.Resources.Count);
									{
										Dictionary<object, List<ResourceType>> innerResourcesKeyIndicies = new Dictionary<object, List<ResourceType>>();
										innerResourcesKeyIndicies[UserData.Extra.Resources] = new List<ResourceType>();
										foreach (ResourceType innerKey in UserData.Extra.Resources.Keys)
										{
											writer.Write((int)innerKey);
											innerResourcesKeyIndicies[UserData.Extra.Resources].Add(innerKey);
										}
										foreach (ResourceType innerKey in innerResourcesKeyIndicies[UserData.Extra.Resources])
										{
											double index0 = UserData.Extra.Resources[innerKey];
											writer.Write(index0);
										}
										writer.Write((byte)16);
										writer.Write(UserData.Extra.ProductPurchases.Count);
										{
											Dictionary<object, List<string>> innerProductPurchasesKeyIndicies = new Dictionary<object, List<string>>();
											innerProductPurchasesKeyIndicies[UserData.Extra.ProductPurchases] = new List<string>();
											foreach (string innerKey in UserData.Extra.ProductPurchases.Keys)
											{
												writer.Write(innerKey);
												innerProductPurchasesKeyIndicies[UserData.Extra.ProductPurchases].Add(innerKey);
											}
											foreach (string innerKey in innerProductPurchasesKeyIndicies[UserData.Extra.ProductPurchases])
											{
												int index0 = UserData.Extra.ProductPurchases[innerKey];
												writer.Write(index0);
											}
											writer.Write((byte)16);
											writer.Write((int)UserData.Extra.Gender);
											writer.Write((byte)16);
											writer.Write((int)UserData.Extra.MainTutorialStep);
											// Closes the Extra group. Info follows at the
											// UserSaveData level.
											writer.ExitGroup();
											writer.Write((byte)16);
											// Opens the Info group and then the BasicInfo group
											// inside it.
											writer.EnterGroup();
											writer.Write((byte)16);
											writer.EnterGroup();
											writer.Write((byte)16);
											writer.Write(UserData.Info.BasicInfo.ID);
											writer.Write((byte)16);
											writer.Write(UserData.Info.BasicInfo.Name);
											writer.Write((byte)16);
											writer.Write(UserData.Info.BasicInfo.UserLastActive);
											writer.ExitGroup();
											writer.Write((byte)16);
											writer.Write(UserData.Info.Diamonds);
											writer.Write((byte)16);
											writer.Write(UserData.Info.CreationTime);
											writer.Write((byte)16);
											writer.Write(UserData.Info.LastLoginTime);
											// These two ExitGroup calls close Info and then
											// UserSaveData, balancing the two EnterGroup calls of
											// the user record.
											writer.ExitGroup();
											writer.ExitGroup();
											writer.Flush();
										}
									}
								}
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Reads in the message V1.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			// Reads the flat V1 layout. Before each field an Int32 marker must equal 42; a missing
			// marker, a different value or no remaining data ends the read and leaves later fields
			// unchanged. skipFirst set to true means the caller already consumed the first marker,
			// so only that first check is skipped.
			if (!skipFirst)
			{
				// A marker of the wrong value is still consumed by ReadInt32, so the stream has
				// moved past it when the method returns.
				if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
				{
					return;	
				}
			}
			serverTime = reader.ReadInt64();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;	
			}
			updateAvailable = reader.ReadBoolean();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;	
			}
			diamonds = reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;	
			}
			loginEvent = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;	
			}
			// A new catalog replaces the old one before it reads itself. skipFirst is false, so
			// the nested reader performs its own first check instead of treating it as done here.
			iAPProducts = new IAPProducts();
			iAPProducts.InnerReadV1(reader, false);
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;	
			}
			// No marker separates entries. Each entry is an Int32 empire key followed immediately
			// by that value's own V1 data. A negative count leaves the map empty.
			int businessEmpireBootDataCount = reader.ReadInt32();
			businessEmpireBootData = new Dictionary<EmpireType, BusinessEmpireBootData>();
			for (int i = 0; i < businessEmpireBootDataCount; i++)
			{
				EmpireType empireValue2 = (EmpireType)reader.ReadInt32();
				BusinessEmpireBootData businessEmpireBootData2 = new BusinessEmpireBootData();
				businessEmpireBootData2.InnerReadV1(reader, false);
				// Dictionary.Add throws ArgumentException on a repeated key, unlike the indexer
				// that InnerRead uses.
				businessEmpireBootData.Add(empireValue2, businessEmpireBootData2);
			}
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;	
			}
			newUser = reader.ReadBoolean();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;	
			}
			// The user record reads itself the same way as the catalog, performing its own first
			// check.
			userData = new UserSaveData();
			userData.InnerReadV1(reader, false);
		}
		
		/// <summary>
		/// Writes the V1 layout that InnerReadV1 parses: the Int32 42 before each top-level field,
		/// with nested records written through their own WriteDataV1. It uses the backing fields,
		/// so businessEmpireBootData must be non-null. Map entries go in the dictionary's
		/// enumeration order, with no marker between a key and its value.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(serverTime);
			writer.Write(42);
			writer.Write(updateAvailable);
			writer.Write(42);
			writer.Write(diamonds);
			writer.Write(42);
			writer.Write(loginEvent);
			writer.Write(42);
			// Only the marker comes from this class; the catalog writes everything after it, which
			// InnerReadV1 hands to IAPProducts.InnerReadV1.
			iAPProducts.WriteDataV1(writer);
			
			writer.Write(42);
			writer.Write(businessEmpireBootData.Count);
			// Each entry is written as the key cast to Int32 followed by the value's V1 data,
			// which is the exact sequence InnerReadV1 reads per entry.
			foreach (KeyValuePair<EmpireType, BusinessEmpireBootData> pair in businessEmpireBootData)
			{
				writer.Write((int)pair.Key);
				pair.Value.WriteDataV1(writer);
			}
			writer.Write(42);
			writer.Write(newUser);
			writer.Write(42);
			userData.WriteDataV1(writer);
			writer.Flush();
		}

		#region property Props

		/// <summary>
		/// Gets or sets ServerTime value.
		/// </summary>
		public long ServerTime
		{
			get
			{
				return serverTime;
			}
			set
			{
				serverTime = value;
			}
		}

		/// <summary>
		/// Gets or sets UpdateAvailable value.
		/// </summary>
		public bool UpdateAvailable
		{
			get
			{
				return updateAvailable;
			}
			set
			{
				updateAvailable = value;
			}
		}

		/// <summary>
		/// Gets or sets Diamonds value.
		/// </summary>
		public int Diamonds
		{
			get
			{
				return diamonds;
			}
			set
			{
				diamonds = value;
			}
		}

		/// <summary>
		/// Gets or sets LoginEvent value.
		/// </summary>
		public string LoginEvent
		{
			get
			{
				return loginEvent;
			}
			set
			{
				// Null becomes an empty string, so LoginEvent stays non-null for Equals and for
				// both writers.
				loginEvent = value == null ? "" : value;
			}
		}

		/// <summary>
		/// Gets or sets IAPProducts value.
		/// </summary>
		public IAPProducts IAPProducts
		{
			get
			{
				return iAPProducts;
			}
			set
			{
				// Null is replaced with a new empty catalog, so this setter never leaves the
				// property null.
				iAPProducts = (value == null) ? new IAPProducts() : value;
			}
		}

		/// <summary>
		/// Gets or sets BusinessEmpireBootData value.
		/// </summary>
		public Dictionary<EmpireType, BusinessEmpireBootData> BusinessEmpireBootData
		{
			get
			{
				return businessEmpireBootData;
			}
			set
			{
				// Unlike IAPProducts and UserData, null is stored as given. Both writers read its
				// Count, so it must be non-null before writing.
				businessEmpireBootData = value;
			}
		}

		/// <summary>
		/// Gets or sets NewUser value.
		/// </summary>
		public bool NewUser
		{
			get
			{
				return newUser;
			}
			set
			{
				newUser = value;
			}
		}

		/// <summary>
		/// Gets or sets UserData value.
		/// </summary>
		public UserSaveData UserData
		{
			get
			{
				return userData;
			}
			set
			{
				// Null is replaced with a new UserSaveData, so this setter never leaves the
				// property null.
				userData = (value == null) ? new UserSaveData() : value;
			}
		}

		#endregion

		/// <summary>
		/// Another BootData goes to the typed overload. Anything else, including null, is compared
		/// by base.Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			BootData castParam = obj as BootData;
			if (castParam != null)
			{
				return Equals(castParam);
			}
			else
			{
				return base.Equals(obj);
			}
		}
		
		/// <summary>
		/// Checks equality with another instance.
		/// </summary>
		public bool Equals(BootData o)
		{
			// Compares the same eight values that GetHashCode combines and returns false at the
			// first difference. The map goes through StaticComparer.DictionaryEquals because
			// Dictionary's own Equals compares references only.
			if (o == null)
			{
				return false;
			}
			if (!o.ServerTime.Equals(ServerTime))
			{
				return false;
			}
			if (!o.UpdateAvailable.Equals(UpdateAvailable))
			{
				return false;
			}
			if (!o.Diamonds.Equals(Diamonds))
			{
				return false;
			}
			if (!o.LoginEvent.Equals(LoginEvent))
			{
				return false;
			}
			if (!o.IAPProducts.Equals(IAPProducts))
			{
				return false;
			}
			if (!StaticComparer.DictionaryEquals<EmpireType, BusinessEmpireBootData>(o.BusinessEmpireBootData, BusinessEmpireBootData))
			{
				return false;
			}
			if (!o.NewUser.Equals(NewUser))
			{
				return false;
			}
			if (!o.UserData.Equals(UserData))
			{
				return false;
			}
			return true;
		}
		
		public override int GetHashCode()
		{
			 // Combines the same eight values that Equals compares, so two equal messages pass
			 // identical inputs to StaticComparer.Hash.
			 return StaticComparer.Hash(ServerTime, UpdateAvailable, Diamonds, LoginEvent,
				IAPProducts, BusinessEmpireBootData, NewUser, UserData);
		}
	}
}
