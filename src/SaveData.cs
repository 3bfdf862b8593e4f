/*
 * Holds one player's saved state, a user record and a business empire record, and converts it to
 * and from the tagged Grunt stream format. InnerRead walks the stream one field at a time: before
 * each field it checks that data remains in the current group, then asks ShouldReadNext with tag
 * 16 whether to read it. WriteData emits the same fields in the same order, each behind a 16 tag
 * byte, with EnterGroup and ExitGroup calls around every nested record, mirroring the reader.
 * InnerReadV1 and WriteDataV1 handle a second format in which a 42 marker precedes each of the two
 * parts and each part serializes itself. All of these methods share the two fields, and no path
 * here ever sets either field to null.
 */
using System;
using System.Collections.Generic;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
	/// <summary>
	/// Equality and hashing depend only on the two parts below. The message name and anything the
	/// base class holds play no part.
	/// </summary>
	public class SaveData : GruntMessage {
		/// <summary>
		/// Both constructors pass this name to the base class, so every instance carries the same
		/// message name whichever way it is built.
		/// </summary>
		private const string FULL_NAME = "SaveData1";
		/// <summary>
		/// Starts as an empty record so the UserInfo getter returns an object before any read. Both
		/// InnerRead and InnerReadV1 put a fresh instance here instead of filling in the existing
		/// one.
		/// </summary>
		private UserSaveData userInfo = new UserSaveData();
		/// <summary>
		/// Like userInfo, starts as an empty record and is replaced with a new instance when the
		/// stream reaches the empire part.
		/// </summary>
		private BusinessEmpires businessEmpires = new BusinessEmpires();

		/// <summary>
		/// Builds a message for writing. Both parts start as default records that the caller fills
		/// through the properties.
		/// </summary>
		public SaveData() : base(FULL_NAME) {
		}

		/// <summary>
		/// Passes the reader to the base constructor together with the message name. C# runs the
		/// field initializers above before the base constructor, so both parts are non-null during
		/// whatever that constructor does.
		/// </summary>
		public SaveData(GruntReader reader) : base(FULL_NAME, reader) {
		}

		/// <summary>
		/// Every field follows one pattern: if the current group still has data, ShouldReadNext(16,
		/// reader) decides what happens. READ consumes the value. SKIP returns from the whole
		/// method at once, so the current record and every field after it keep whatever they held
		/// at that moment. If a group runs out of data early, its remaining fields keep their
		/// defaults and reading continues in the enclosing group.
		/// </summary>
		public override void InnerRead(GruntReader reader) {
			ReadAction action;
			if (reader.DataLeftInGroup()) {
				action = ShouldReadNext(16, reader);
				switch(action) {
				case ReadAction.READ: {
					// Entering the group limits the DataLeftInGroup checks below to the user
					// record. They can then detect where that record's fields end without looking
					// at the empire data that follows.
					reader.EnterGroup();
					// The old record is replaced before any of its fields are read. A SKIP partway
					// through therefore leaves a partly filled new record, not the previous one.
					userInfo = new UserSaveData();
					if (reader.DataLeftInGroup()) {
						action = ShouldReadNext(16, reader);
						switch(action) {
						case ReadAction.READ: {
							reader.EnterGroup();
							// Extra is the first sub-record inside the user group. Like the outer
							// record, it is created fresh before its own group is read.
							userInfo.Extra = new UserExtra();
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// Maps are stored as a count, then every key, then every
									// value, and are paired by position at the end. The
									// list-of-lists scaffolding only ever holds one group, at
									// index i0 = 0. Example: count 2, keys "a" and "b", then
									// values 5 and 7 give Settings {"a": 5, "b": 7}.
									List<int> settingsGroupCounts = new List<int>();
									userInfo.Extra.Settings = new Dictionary<string, int>();
									// The single count is read once and used for all three passes,
									// so the key pass and the value pass consume the same number
									// of entries.
									settingsGroupCounts.Add(reader.ReadInt32());
									List<List<string>> settingsKeys = new List<List<string>>();
									int i0 = 0;
									settingsKeys.Add(new List<string>());
									// Counts down from the stored count, reading exactly that many
									// strings before any value. A count of zero or below runs no
									// iterations.
									for (int i1 = settingsGroupCounts[i0]; i1 > 0; --i1) {
										string keysEntry;
										keysEntry = reader.ReadString();
										settingsKeys[i0].Add(keysEntry);
									}
									++i0;
									List<List<int>> valuesEntries = new List<List<int>>();
									i0 = 0;
									valuesEntries.Add(new List<int>());
									// Values come only after all keys, in the same order, so they
									// are read in a separate pass. Interleaving the two reads
									// would misalign every entry after the first.
									for (int i1 = settingsGroupCounts[i0]; i1 > 0; --i1) {
										int valuesEntry;
										valuesEntry = reader.ReadInt32();
										valuesEntries[i0].Add(valuesEntry);
									}
									++i0;
									i0 = 0;
									List<string> curKeys = settingsKeys[i0];
									List<int> curValues = valuesEntries[i0];
									// Position i1 pairs the i1-th key with the i1-th value, and
									// both lists hold exactly count entries, so the indices stay
									// in range. A repeated key keeps the later value because the
									// indexer overwrites it, leaving the dictionary with fewer
									// entries than the count.
									for (int i1 = 0; i1 < settingsGroupCounts[i0]; ++i1) {
										userInfo.Extra.Settings[curKeys[i1]] = curValues[i1];
									}
									++i0;
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// Each scalar field is read with the reader method that
									// matches its type. WriteData must write it with the same
									// type, or every later field shifts.
									userInfo.Extra.LastLogout = reader.ReadDateTime();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									userInfo.Extra.Admin = reader.ReadBoolean();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									userInfo.Extra.Language = reader.ReadString();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// Stored as its Int32 value. The cast accepts any number,
									// including one with no named AppReviewStatus member.
									userInfo.Extra.AppReviewStatus = (AppReviewStatus) reader.ReadInt32();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// The name fields from here on are each a plain string read in
									// sequence. Their order has to match the order WriteData uses.
									userInfo.Extra.FacebookName = reader.ReadString();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									userInfo.Extra.GooglePlusName = reader.ReadString();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									userInfo.Extra.GameCenterName = reader.ReadString();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									userInfo.Extra.GameCircleName = reader.ReadString();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// A list is a count followed by that many DateTime values. A
									// count of zero or less gives an empty list, not null.
									int LoginDaysCount = reader.ReadInt32();
									userInfo.Extra.LoginDays = new List<DateTime>();
									for (int LoginDaysIndex = 0; LoginDaysIndex < LoginDaysCount; LoginDaysIndex++) {
										DateTime _LoginDaysEntry = reader.ReadDateTime();
										userInfo.Extra.LoginDays.Add(_LoginDaysEntry);
									}
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									userInfo.Extra.Country = reader.ReadString();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// Read as a raw Int32, with no conversion or range check.
									userInfo.Extra.TimeZoneOffset = reader.ReadInt32();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									List<int> ABGroupsGroupCounts = new List<int>();
									// Uses the same count, keys, values layout as Settings, with
									// string keys and Int32 values.
									userInfo.Extra.ABGroups = new Dictionary<string, int>();
									ABGroupsGroupCounts.Add(reader.ReadInt32());
									List<List<string>> ABGroupsKeys = new List<List<string>>();
									int i0 = 0;
									ABGroupsKeys.Add(new List<string>());
									for (int i1 = ABGroupsGroupCounts[i0]; i1 > 0; --i1) {
										string keysEntry;
										keysEntry = reader.ReadString();
										ABGroupsKeys[i0].Add(keysEntry);
									}
									++i0;
									List<List<int>> valuesEntries = new List<List<int>>();
									i0 = 0;
									valuesEntries.Add(new List<int>());
									for (int i1 = ABGroupsGroupCounts[i0]; i1 > 0; --i1) {
										int valuesEntry;
										valuesEntry = reader.ReadInt32();
										valuesEntries[i0].Add(valuesEntry);
									}
									++i0;
									i0 = 0;
									List<string> curKeys = ABGroupsKeys[i0];
									List<int> curValues = valuesEntries[i0];
									for (int i1 = 0; i1 < ABGroupsGroupCounts[i0]; ++i1) {
										userInfo.Extra.ABGroups[curKeys[i1]] = curValues[i1];
									}
									++i0;
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									List<int> FlagsGroupCounts = new List<int>();
									// Keys arrive as Int32 and are cast to UserFlag, and each
									// value is one boolean. Pairing works as in Settings.
									userInfo.Extra.Flags = new Dictionary<UserFlag, bool>();
									FlagsGroupCounts.Add(reader.ReadInt32());
									List<List<UserFlag>> FlagsKeys = new List<List<UserFlag>>();
									int i0 = 0;
									FlagsKeys.Add(new List<UserFlag>());
									for (int i1 = FlagsGroupCounts[i0]; i1 > 0; --i1) {
										UserFlag keysEntry;
										keysEntry = (UserFlag) reader.ReadInt32();
										FlagsKeys[i0].Add(keysEntry);
									}
									++i0;
									List<List<bool>> valuesEntries = new List<List<bool>>();
									i0 = 0;
									valuesEntries.Add(new List<bool>());
									for (int i1 = FlagsGroupCounts[i0]; i1 > 0; --i1) {
										bool valuesEntry;
										valuesEntry = reader.ReadBoolean();
										valuesEntries[i0].Add(valuesEntry);
									}
									++i0;
									i0 = 0;
									List<UserFlag> curKeys = FlagsKeys[i0];
									List<bool> curValues = valuesEntries[i0];
									for (int i1 = 0; i1 < FlagsGroupCounts[i0]; ++i1) {
										userInfo.Extra.Flags[curKeys[i1]] = curValues[i1];
									}
									++i0;
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									List<int> CountsGroupCounts = new List<int>();
									// Same layout, with keys cast from Int32 to UserCount and
									// Int32 values.
									userInfo.Extra.Counts = new Dictionary<UserCount, int>();
									CountsGroupCounts.Add(reader.ReadInt32());
									List<List<UserCount>> CountsKeys = new List<List<UserCount>>();
									int i0 = 0;
									CountsKeys.Add(new List<UserCount>());
									for (int i1 = CountsGroupCounts[i0]; i1 > 0; --i1) {
										UserCount keysEntry;
										keysEntry = (UserCount) reader.ReadInt32();
										CountsKeys[i0].Add(keysEntry);
									}
									++i0;
									List<List<int>> valuesEntries = new List<List<int>>();
									i0 = 0;
									valuesEntries.Add(new List<int>());
									for (int i1 = CountsGroupCounts[i0]; i1 > 0; --i1) {
										int valuesEntry;
										valuesEntry = reader.ReadInt32();
										valuesEntries[i0].Add(valuesEntry);
									}
									++i0;
									i0 = 0;
									List<UserCount> curKeys = CountsKeys[i0];
									List<int> curValues = valuesEntries[i0];
									for (int i1 = 0; i1 < CountsGroupCounts[i0]; ++i1) {
										userInfo.Extra.Counts[curKeys[i1]] = curValues[i1];
									}
									++i0;
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									List<int> TimesGroupCounts = new List<int>();
									// Same layout, with keys cast to UserTime and DateTime values
									// read with ReadDateTime.
									userInfo.Extra.Times = new Dictionary<UserTime, DateTime>();
									TimesGroupCounts.Add(reader.ReadInt32());
									List<List<UserTime>> TimesKeys = new List<List<UserTime>>();
									int i0 = 0;
									TimesKeys.Add(new List<UserTime>());
									for (int i1 = TimesGroupCounts[i0]; i1 > 0; --i1) {
										UserTime keysEntry;
										keysEntry = (UserTime) reader.ReadInt32();
										TimesKeys[i0].Add(keysEntry);
									}
									++i0;
									List<List<DateTime>> valuesEntries = new List<List<DateTime>>();
									i0 = 0;
									valuesEntries.Add(new List<DateTime>());
									for (int i1 = TimesGroupCounts[i0]; i1 > 0; --i1) {
										DateTime valuesEntry;
										valuesEntry = reader.ReadDateTime();
										valuesEntries[i0].Add(valuesEntry);
									}
									++i0;
									i0 = 0;
									List<UserTime> curKeys = TimesKeys[i0];
									List<DateTime> curValues = valuesEntries[i0];
									for (int i1 = 0; i1 < TimesGroupCounts[i0]; ++i1) {
										userInfo.Extra.Times[curKeys[i1]] = curValues[i1];
									}
									++i0;
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									List<int> ResourcesGroupCounts = new List<int>();
									// Same layout, with keys cast to ResourceType and double
									// values. The business resources further down reuse this shape
									// with a different key enum.
									userInfo.Extra.Resources = new Dictionary<ResourceType, double>();
									ResourcesGroupCounts.Add(reader.ReadInt32());
									List<List<ResourceType>> ResourcesKeys = new List<List<ResourceType>>();
									int i0 = 0;
									ResourcesKeys.Add(new List<ResourceType>());
									for (int i1 = ResourcesGroupCounts[i0]; i1 > 0; --i1) {
										ResourceType keysEntry;
										keysEntry = (ResourceType) reader.ReadInt32();
										ResourcesKeys[i0].Add(keysEntry);
									}
									++i0;
									List<List<double>> valuesEntries = new List<List<double>>();
									i0 = 0;
									valuesEntries.Add(new List<double>());
									for (int i1 = ResourcesGroupCounts[i0]; i1 > 0; --i1) {
										double valuesEntry;
										valuesEntry = reader.ReadDouble();
										valuesEntries[i0].Add(valuesEntry);
									}
									++i0;
									i0 = 0;
									List<ResourceType> curKeys = ResourcesKeys[i0];
									List<double> curValues = valuesEntries[i0];
									for (int i1 = 0; i1 < ResourcesGroupCounts[i0]; ++i1) {
										userInfo.Extra.Resources[curKeys[i1]] = curValues[i1];
									}
									++i0;
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									List<int> ProductPurchasesGroupCounts = new List<int>();
									// Same layout as Settings, with string keys and Int32 values.
									userInfo.Extra.ProductPurchases = new Dictionary<string, int>();
									ProductPurchasesGroupCounts.Add(reader.ReadInt32());
									List<List<string>> ProductPurchasesKeys = new List<List<string>>();
									int i0 = 0;
									ProductPurchasesKeys.Add(new List<string>());
									for (int i1 = ProductPurchasesGroupCounts[i0]; i1 > 0; --i1) {
										string keysEntry;
										keysEntry = reader.ReadString();
										ProductPurchasesKeys[i0].Add(keysEntry);
									}
									++i0;
									List<List<int>> valuesEntries = new List<List<int>>();
									i0 = 0;
									valuesEntries.Add(new List<int>());
									for (int i1 = ProductPurchasesGroupCounts[i0]; i1 > 0; --i1) {
										int valuesEntry;
										valuesEntry = reader.ReadInt32();
										valuesEntries[i0].Add(valuesEntry);
									}
									++i0;
									i0 = 0;
									List<string> curKeys = ProductPurchasesKeys[i0];
									List<int> curValues = valuesEntries[i0];
									for (int i1 = 0; i1 < ProductPurchasesGroupCounts[i0]; ++i1) {
										userInfo.Extra.ProductPurchases[curKeys[i1]] = curValues[i1];
									}
									++i0;
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// Stored as its Int32 value. The cast does not check that the
									// number names a Gender member.
									userInfo.Extra.Gender = (Gender) reader.ReadInt32();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// The last field of Extra. Any data left in the group after it
									// is neither read nor checked before ExitGroup.
									userInfo.Extra.MainTutorialStep = (MainTutorialStep) reader.ReadInt32();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							// Closes the Extra group. It runs only when no SKIP fired inside, so
							// it always pairs with the EnterGroup that opened Extra.
							reader.ExitGroup();
							break;
						}
						case ReadAction.SKIP: {
							return;
						}
						}
					}
					// Info is the second sub-record of the user group and is read only after
					// Extra's group has been closed.
					if (reader.DataLeftInGroup()) {
						action = ShouldReadNext(16, reader);
						switch(action) {
						case ReadAction.READ: {
							reader.EnterGroup();
							userInfo.Info = new UserInfo();
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// BasicInfo is a group nested inside Info, three levels below
									// the top.
									reader.EnterGroup();
									userInfo.Info.BasicInfo = new BasicUserInfo();
									if (reader.DataLeftInGroup()) {
										action = ShouldReadNext(16, reader);
										switch(action) {
										case ReadAction.READ: {
											// The ID is read as an Int64, so WriteData must write
											// a long here.
											userInfo.Info.BasicInfo.ID = reader.ReadInt64();
											break;
										}
										case ReadAction.SKIP: {
											return;
										}
										}
									}
									if (reader.DataLeftInGroup()) {
										action = ShouldReadNext(16, reader);
										switch(action) {
										case ReadAction.READ: {
											userInfo.Info.BasicInfo.Name = reader.ReadString();
											break;
										}
										case ReadAction.SKIP: {
											return;
										}
										}
									}
									if (reader.DataLeftInGroup()) {
										action = ShouldReadNext(16, reader);
										switch(action) {
										case ReadAction.READ: {
											// Read as a raw Int64, not through ReadDateTime like
											// the time fields of Info.
											userInfo.Info.BasicInfo.UserLastActive = reader.ReadInt64();
											break;
										}
										case ReadAction.SKIP: {
											return;
										}
										}
									}
									// Closes BasicInfo, so the next checks look at Info's own
									// remaining fields.
									reader.ExitGroup();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									// Read as an Int32.
									userInfo.Info.Diamonds = reader.ReadInt32();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									userInfo.Info.CreationTime = reader.ReadDateTime();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							if (reader.DataLeftInGroup()) {
								action = ShouldReadNext(16, reader);
								switch(action) {
								case ReadAction.READ: {
									userInfo.Info.LastLoginTime = reader.ReadDateTime();
									break;
								}
								case ReadAction.SKIP: {
									return;
								}
								}
							}
							// Closes Info.
							reader.ExitGroup();
							break;
						}
						case ReadAction.SKIP: {
							return;
						}
						}
					}
					// Closes the user group, so the next field read is at the top level again.
					reader.ExitGroup();
					break;
				}
				case ReadAction.SKIP: {
					return;
				}
				}
			}
			// The empire part is the second and last top-level field.
			if (reader.DataLeftInGroup()) {
				action = ShouldReadNext(16, reader);
				// Here any result other than READ ends the read, not only SKIP.
				if (action != ReadAction.READ) {
					return;
				}
				reader.EnterGroup();
				// As with the user record, the old value is discarded before its fields are read.
				businessEmpires = new BusinessEmpires();
				if (reader.DataLeftInGroup()) {
					action = ShouldReadNext(16, reader);
					switch(action) {
					case ReadAction.READ: {
						reader.EnterGroup();
						// Starter is the only empire record read inside this group.
						businessEmpires.Starter = new BusinessEmpireData();
						if (reader.DataLeftInGroup()) {
							action = ShouldReadNext(16, reader);
							switch(action) {
							case ReadAction.READ: {
								businessEmpires.Starter.EmpireId = reader.ReadInt64();
								break;
							}
							case ReadAction.SKIP: {
								return;
							}
							}
						}
						if (reader.DataLeftInGroup()) {
							action = ShouldReadNext(16, reader);
							switch(action) {
							case ReadAction.READ: {
								// Stored as its Int32 value. The cast does not check that it names
								// an EmpireType member.
								businessEmpires.Starter.Type = (EmpireType) reader.ReadInt32();
								break;
							}
							case ReadAction.SKIP: {
								return;
							}
							}
						}
						if (reader.DataLeftInGroup()) {
							action = ShouldReadNext(16, reader);
							switch(action) {
							case ReadAction.READ: {
								// BasicData is a nested group holding the resources, businesses,
								// managers and upgrade lists.
								reader.EnterGroup();
								businessEmpires.Starter.BasicData = new BasicEmpireData();
								if (reader.DataLeftInGroup()) {
									action = ShouldReadNext(16, reader);
									switch(action) {
									case ReadAction.READ: {
										// Same count, keys, values layout as the user resources,
										// with keys cast to BusinessResourceType and double
										// values.
										List<int> ResourcesGroupCounts = new List<int>();
										businessEmpires.Starter.BasicData.Resources = new Dictionary<BusinessResourceType, double>();
										ResourcesGroupCounts.Add(reader.ReadInt32());
										List<List<BusinessResourceType>> ResourcesKeys = new List<List<BusinessResourceType>>();
										int i0 = 0;
										ResourcesKeys.Add(new List<BusinessResourceType>());
										for (int i1 = ResourcesGroupCounts[i0]; i1 > 0; --i1) {
											BusinessResourceType keysEntry;
											keysEntry = (BusinessResourceType) reader.ReadInt32();
											ResourcesKeys[i0].Add(keysEntry);
										}
										++i0;
										List<List<double>> valuesEntries = new List<List<double>>();
										i0 = 0;
										valuesEntries.Add(new List<double>());
										for (int i1 = ResourcesGroupCounts[i0]; i1 > 0; --i1) {
											double valuesEntry;
											valuesEntry = reader.ReadDouble();
											valuesEntries[i0].Add(valuesEntry);
										}
										++i0;
										i0 = 0;
										List<BusinessResourceType> curKeys = ResourcesKeys[i0];
										List<double> curValues = valuesEntries[i0];
										for (int i1 = 0; i1 < ResourcesGroupCounts[i0]; ++i1) {
											businessEmpires.Starter.BasicData.Resources[curKeys[i1]] = curValues[i1];
										}
										++i0;
										break;
									}
									case ReadAction.SKIP: {
										return;
									}
									}
								}
								if (reader.DataLeftInGroup()) {
									action = ShouldReadNext(16, reader);
									switch(action) {
									case ReadAction.READ: {
										// Businesses stores its values column by column. After the
										// keys, the reader enters a nested group and creates one
										// empty BusinessData per key. It then reads each field as
										// a tagged column holding one value per business, in key
										// order. Example: keys [A, B] with a Count column of 3, 5
										// give A.Count = 3 and B.Count = 5.
										List<int> BusinessesGroupCounts = new List<int>();
										businessEmpires.Starter.BasicData.Businesses = new Dictionary<BusinessType, BusinessData>();
										BusinessesGroupCounts.Add(reader.ReadInt32());
										List<List<BusinessType>> BusinessesKeys = new List<List<BusinessType>>();
										int i0 = 0;
										BusinessesKeys.Add(new List<BusinessType>());
										for (int i1 = BusinessesGroupCounts[i0]; i1 > 0; --i1) {
											BusinessType keysEntry;
											keysEntry = (BusinessType) reader.ReadInt32();
											BusinessesKeys[i0].Add(keysEntry);
										}
										++i0;
										List<List<BusinessData>> valuesEntries = new List<List<BusinessData>>();
										// The column group opens before the placeholders are
										// created. It stays open through all six columns and
										// closes just before the pairing step.
										reader.EnterGroup();
										i0 = 0;
										valuesEntries.Add(new List<BusinessData>());
										// Every placeholder exists before any column is read. A
										// column missing from the stream therefore leaves that
										// field at BusinessData's default on every entry.
										for (int i1 = BusinessesGroupCounts[i0]; i1 > 0; --i1) {
											BusinessData valuesEntry;
											valuesEntry = new BusinessData();
											valuesEntries[i0].Add(valuesEntry);
										}
										++i0;
										if (reader.DataLeftInGroup()) {
											action = ShouldReadNext(16, reader);
											switch(action) {
											case ReadAction.READ: {
												i0 = 0;
												// Reads one Int32 per placeholder, in the order the
												// keys were read. The column carries no count of its
												// own, so it relies on the key count read earlier.
												foreach (BusinessData curValue in valuesEntries[i0]) {
													curValue.Count = reader.ReadInt32();
												}
												++i0;
												break;
											}
											case ReadAction.SKIP: {
												return;
											}
											}
										}
										if (reader.DataLeftInGroup()) {
											action = ShouldReadNext(16, reader);
											switch(action) {
											case ReadAction.READ: {
												i0 = 0;
												foreach (BusinessData curValue in valuesEntries[i0]) {
													// Same per-business column shape as Count.
													curValue.FreeCount = reader.ReadInt32();
												}
												++i0;
												break;
											}
											case ReadAction.SKIP: {
												return;
											}
											}
										}
										if (reader.DataLeftInGroup()) {
											action = ShouldReadNext(16, reader);
											switch(action) {
											case ReadAction.READ: {
												i0 = 0;
												foreach (BusinessData curValue in valuesEntries[i0]) {
													// One DateTime per business, in key order.
													curValue.LastActivated = reader.ReadDateTime();
												}
												++i0;
												break;
											}
											case ReadAction.SKIP: {
												return;
											}
											}
										}
										if (reader.DataLeftInGroup()) {
											action = ShouldReadNext(16, reader);
											switch(action) {
											case ReadAction.READ: {
												i0 = 0;
												foreach (BusinessData curValue in valuesEntries[i0]) {
													// The three boolean columns follow one another in a
													// fixed order. Swapping two of them would silently
													// exchange their values.
													curValue.HasManager = reader.ReadBoolean();
												}
												++i0;
												break;
											}
											case ReadAction.SKIP: {
												return;
											}
											}
										}
										if (reader.DataLeftInGroup()) {
											action = ShouldReadNext(16, reader);
											switch(action) {
											case ReadAction.READ: {
												i0 = 0;
												foreach (BusinessData curValue in valuesEntries[i0]) {
													curValue.HasAccountant = reader.ReadBoolean();
												}
												++i0;
												break;
											}
											case ReadAction.SKIP: {
												return;
											}
											}
										}
										if (reader.DataLeftInGroup()) {
											action = ShouldReadNext(16, reader);
											switch(action) {
											case ReadAction.READ: {
												i0 = 0;
												foreach (BusinessData curValue in valuesEntries[i0]) {
													curValue.HasDiscounter = reader.ReadBoolean();
												}
												++i0;
												break;
											}
											case ReadAction.SKIP: {
												return;
											}
											}
										}
										// Leaves the column group before pairing keys with the
										// filled objects. A SKIP inside any column returns before
										// this point, so in that case the Businesses dictionary
										// stays empty.
										reader.ExitGroup();
										i0 = 0;
										List<BusinessType> curKeys = BusinessesKeys[i0];
										List<BusinessData> curValues = valuesEntries[i0];
										// Key i1 gets the i1-th BusinessData object. A repeated
										// key keeps the later object.
										for (int i1 = 0; i1 < BusinessesGroupCounts[i0]; ++i1) {
											businessEmpires.Starter.BasicData.Businesses[curKeys[i1]] = curValues[i1];
										}
										++i0;
										break;
									}
									case ReadAction.SKIP: {
										return;
									}
									}
								}
								if (reader.DataLeftInGroup()) {
									action = ShouldReadNext(16, reader);
									switch(action) {
									case ReadAction.READ: {
										// Same layout as the other maps, with keys cast to
										// SpecialManagerType and one boolean per key.
										List<int> SpecialManagersGroupCounts = new List<int>();
										businessEmpires.Starter.BasicData.SpecialManagers = new Dictionary<SpecialManagerType, bool>();
										SpecialManagersGroupCounts.Add(reader.ReadInt32());
										List<List<SpecialManagerType>> SpecialManagersKeys = new List<List<SpecialManagerType>>();
										int i0 = 0;
										SpecialManagersKeys.Add(new List<SpecialManagerType>());
										for (int i1 = SpecialManagersGroupCounts[i0]; i1 > 0; --i1) {
											SpecialManagerType keysEntry;
											keysEntry = (SpecialManagerType) reader.ReadInt32();
											SpecialManagersKeys[i0].Add(keysEntry);
										}
										++i0;
										List<List<bool>> valuesEntries = new List<List<bool>>();
										i0 = 0;
										valuesEntries.Add(new List<bool>());
										for (int i1 = SpecialManagersGroupCounts[i0]; i1 > 0; --i1) {
											bool valuesEntry;
											valuesEntry = reader.ReadBoolean();
											valuesEntries[i0].Add(valuesEntry);
										}
										++i0;
										i0 = 0;
										List<SpecialManagerType> curKeys = SpecialManagersKeys[i0];
										List<bool> curValues = valuesEntries[i0];
										for (int i1 = 0; i1 < SpecialManagersGroupCounts[i0]; ++i1) {
											businessEmpires.Starter.BasicData.SpecialManagers[curKeys[i1]] = curValues[i1];
										}
										++i0;
										break;
									}
									case ReadAction.SKIP: {
										return;
									}
									}
								}
								if (reader.DataLeftInGroup()) {
									action = ShouldReadNext(16, reader);
									switch(action) {
									case ReadAction.READ: {
										// Count followed by that many Int32 entries. A count of
										// zero or below gives an empty list.
										int CashUpgradesCount = reader.ReadInt32();
										businessEmpires.Starter.BasicData.CashUpgrades = new List<int>();
										for (int CashUpgradesIndex = 0; CashUpgradesIndex < CashUpgradesCount; CashUpgradesIndex++) {
											int _CashUpgradesEntry = reader.ReadInt32();
											businessEmpires.Starter.BasicData.CashUpgrades.Add(_CashUpgradesEntry);
										}
										break;
									}
									case ReadAction.SKIP: {
										return;
									}
									}
								}
								if (reader.DataLeftInGroup()) {
									action = ShouldReadNext(16, reader);
									switch(action) {
									case ReadAction.READ: {
										// Same shape as CashUpgrades, read right after it.
										int SeedUpgradesCount = reader.ReadInt32();
										businessEmpires.Starter.BasicData.SeedUpgrades = new List<int>();
										for (int SeedUpgradesIndex = 0; SeedUpgradesIndex < SeedUpgradesCount; SeedUpgradesIndex++) {
											int _SeedUpgradesEntry = reader.ReadInt32();
											businessEmpires.Starter.BasicData.SeedUpgrades.Add(_SeedUpgradesEntry);
										}
										break;
									}
									case ReadAction.SKIP: {
										return;
									}
									}
								}
								// Closes BasicData, so the fields after it belong to Starter
								// again.
								reader.ExitGroup();
								break;
							}
							case ReadAction.SKIP: {
								return;
							}
							}
						}
						if (reader.DataLeftInGroup()) {
							action = ShouldReadNext(16, reader);
							switch(action) {
							case ReadAction.READ: {
								// A map with Int32 on both sides, stored as the count, then all
								// keys, then all values.
								List<int> DiamondUpgradesBoughtGroupCounts = new List<int>();
								businessEmpires.Starter.DiamondUpgradesBought = new Dictionary<int, int>();
								DiamondUpgradesBoughtGroupCounts.Add(reader.ReadInt32());
								List<List<int>> DiamondUpgradesBoughtKeys = new List<List<int>>();
								int i0 = 0;
								DiamondUpgradesBoughtKeys.Add(new List<int>());
								for (int i1 = DiamondUpgradesBoughtGroupCounts[i0]; i1 > 0; --i1) {
									int keysEntry;
									keysEntry = reader.ReadInt32();
									DiamondUpgradesBoughtKeys[i0].Add(keysEntry);
								}
								++i0;
								List<List<int>> valuesEntries = new List<List<int>>();
								i0 = 0;
								valuesEntries.Add(new List<int>());
								for (int i1 = DiamondUpgradesBoughtGroupCounts[i0]; i1 > 0; --i1) {
									int valuesEntry;
									valuesEntry = reader.ReadInt32();
									valuesEntries[i0].Add(valuesEntry);
								}
								++i0;
								i0 = 0;
								List<int> curKeys = DiamondUpgradesBoughtKeys[i0];
								List<int> curValues = valuesEntries[i0];
								for (int i1 = 0; i1 < DiamondUpgradesBoughtGroupCounts[i0]; ++i1) {
									businessEmpires.Starter.DiamondUpgradesBought[curKeys[i1]] = curValues[i1];
								}
								++i0;
								break;
							}
							case ReadAction.SKIP: {
								return;
							}
							}
						}
						if (reader.DataLeftInGroup()) {
							action = ShouldReadNext(16, reader);
							switch(action) {
							case ReadAction.READ: {
								// The remaining Starter fields are plain scalars read in a fixed
								// order.
								businessEmpires.Starter.LastCollectionTime = reader.ReadDateTime();
								break;
							}
							case ReadAction.SKIP: {
								return;
							}
							}
						}
						if (reader.DataLeftInGroup()) {
							action = ShouldReadNext(16, reader);
							switch(action) {
							case ReadAction.READ: {
								businessEmpires.Starter.WatchedAdCount = reader.ReadInt32();
								break;
							}
							case ReadAction.SKIP: {
								return;
							}
							}
						}
						if (reader.DataLeftInGroup()) {
							action = ShouldReadNext(16, reader);
							switch(action) {
							case ReadAction.READ: {
								businessEmpires.Starter.LastWatchedAdTime = reader.ReadDateTime();
								break;
							}
							case ReadAction.SKIP: {
								return;
							}
							}
						}
						if (reader.DataLeftInGroup()) {
							action = ShouldReadNext(16, reader);
							switch(action) {
							case ReadAction.READ: {
								businessEmpires.Starter.LastAdResetTime = reader.ReadDateTime();
								break;
							}
							case ReadAction.SKIP: {
								return;
							}
							}
						}
						// Closes Starter.
						reader.ExitGroup();
						break;
					}
					case ReadAction.SKIP: {
						return;
					}
					}
				}
				// Closes the empire group. No further top-level field exists, so the method ends
				// here.
				reader.ExitGroup();
				return;
			}
		}

		public override void WriteData(GruntWriter writer) {
			// Every field is written unconditionally, each behind the 16 tag byte that
			// ShouldReadNext examines, in exactly the order InnerRead expects. Reordering fields
			// or dropping a tag would shift every later field on read. Each nested object and
			// collection is dereferenced without a check, so a null one throws a
			// NullReferenceException partway through the output.
			writer.Write((byte) 16);
			// Opens the user group. Groups open and close in strictly nested order, matching the
			// reader's EnterGroup and ExitGroup pairs.
			writer.EnterGroup();
			writer.Write((byte) 16);
			writer.EnterGroup();
			writer.Write((byte) 16);
			// Map layout is the count, then every key, then every value, which is what the
			// reader's three passes expect.
			writer.Write(UserInfo.Extra.Settings.Count);
			// Records the keys in the order they are written, stored under the dictionary object
			// itself. The value loop then walks this recorded list, so value i is written for key
			// i.
			Dictionary<object, List<string>> SettingsKeyToValuesEntries = new Dictionary<object, List<string>>();
			SettingsKeyToValuesEntries[UserInfo.Extra.Settings] = new List<string>();
			foreach (string curKey in UserInfo.Extra.Settings.Keys) {
				writer.Write(curKey);
				SettingsKeyToValuesEntries[UserInfo.Extra.Settings].Add(curKey);
			}
			// Looks up each value by its recorded key, so the pairing on read matches the pairing
			// here.
			foreach (string SettingsKeyToValuesEntry in SettingsKeyToValuesEntries[UserInfo.Extra.Settings]) {
				int curValue = UserInfo.Extra.Settings[SettingsKeyToValuesEntry];
				writer.Write(curValue);
			}
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.LastLogout);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.Admin);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.Language);
			writer.Write((byte) 16);
			writer.Write((Int32) UserInfo.Extra.AppReviewStatus);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.FacebookName);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.GooglePlusName);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.GameCenterName);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.GameCircleName);
			writer.Write((byte) 16);
			// The count comes first so the reader knows how many DateTime entries follow.
			writer.Write(UserInfo.Extra.LoginDays.Count);
			foreach (DateTime LoginDaysEntry in UserInfo.Extra.LoginDays) {
				writer.Write(LoginDaysEntry);
			}
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.Country);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.TimeZoneOffset);
			writer.Write((byte) 16);
			// ABGroups and the maps after it follow the same record-then-replay key order as
			// Settings.
			writer.Write(UserInfo.Extra.ABGroups.Count);
			Dictionary<object, List<string>> ABGroupsKeyToValuesEntries = new Dictionary<object, List<string>>();
			ABGroupsKeyToValuesEntries[UserInfo.Extra.ABGroups] = new List<string>();
			foreach (string curKey in UserInfo.Extra.ABGroups.Keys) {
				writer.Write(curKey);
				ABGroupsKeyToValuesEntries[UserInfo.Extra.ABGroups].Add(curKey);
			}
			foreach (string ABGroupsKeyToValuesEntry in ABGroupsKeyToValuesEntries[UserInfo.Extra.ABGroups]) {
				int curValue = UserInfo.Extra.ABGroups[ABGroupsKeyToValuesEntry];
				writer.Write(curValue);
			}
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.Flags.Count);
			Dictionary<object, List<UserFlag>> FlagsKeyToValuesEntries = new Dictionary<object, List<UserFlag>>();
			FlagsKeyToValuesEntries[UserInfo.Extra.Flags] = new List<UserFlag>();
			foreach (UserFlag curKey in UserInfo.Extra.Flags.Keys) {
				// Enum keys are written as Int32 to match the reader's cast from ReadInt32.
				writer.Write((Int32) curKey);
				FlagsKeyToValuesEntries[UserInfo.Extra.Flags].Add(curKey);
			}
			foreach (UserFlag FlagsKeyToValuesEntry in FlagsKeyToValuesEntries[UserInfo.Extra.Flags]) {
				bool curValue = UserInfo.Extra.Flags[FlagsKeyToValuesEntry];
				writer.Write(curValue);
			}
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.Counts.Count);
			Dictionary<object, List<UserCount>> CountsKeyToValuesEntries = new Dictionary<object, List<UserCount>>();
			CountsKeyToValuesEntries[UserInfo.Extra.Counts] = new List<UserCount>();
			foreach (UserCount curKey in UserInfo.Extra.Counts.Keys) {
				writer.Write((Int32) curKey);
				CountsKeyToValuesEntries[UserInfo.Extra.Counts].Add(curKey);
			}
			foreach (UserCount CountsKeyToValuesEntry in CountsKeyToValuesEntries[UserInfo.Extra.Counts]) {
				int curValue = UserInfo.Extra.Counts[CountsKeyToValuesEntry];
				writer.Write(curValue);
			}
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.Times.Count);
			Dictionary<object, List<UserTime>> TimesKeyToValuesEntries = new Dictionary<object, List<UserTime>>();
			TimesKeyToValuesEntries[UserInfo.Extra.Times] = new List<UserTime>();
			foreach (UserTime curKey in UserInfo.Extra.Times.Keys) {
				writer.Write((Int32) curKey);
				TimesKeyToValuesEntries[UserInfo.Extra.Times].Add(curKey);
			}
			foreach (UserTime TimesKeyToValuesEntry in TimesKeyToValuesEntries[UserInfo.Extra.Times]) {
				DateTime curValue = UserInfo.Extra.Times[TimesKeyToValuesEntry];
				writer.Write(curValue);
			}
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.Resources.Count);
			Dictionary<object, List<ResourceType>> ResourcesKeyToValuesEntries = new Dictionary<object, List<ResourceType>>();
			ResourcesKeyToValuesEntries[UserInfo.Extra.Resources] = new List<ResourceType>();
			foreach (ResourceType curKey in UserInfo.Extra.Resources.Keys) {
				writer.Write((Int32) curKey);
				ResourcesKeyToValuesEntries[UserInfo.Extra.Resources].Add(curKey);
			}
			foreach (ResourceType ResourcesKeyToValuesEntry in ResourcesKeyToValuesEntries[UserInfo.Extra.Resources]) {
				double curValue = UserInfo.Extra.Resources[ResourcesKeyToValuesEntry];
				writer.Write(curValue);
			}
			writer.Write((byte) 16);
			writer.Write(UserInfo.Extra.ProductPurchases.Count);
			Dictionary<object, List<string>> ProductPurchasesKeyToValuesEntries = new Dictionary<object, List<string>>();
			ProductPurchasesKeyToValuesEntries[UserInfo.Extra.ProductPurchases] = new List<string>();
			foreach (string curKey in UserInfo.Extra.ProductPurchases.Keys) {
				writer.Write(curKey);
				ProductPurchasesKeyToValuesEntries[UserInfo.Extra.ProductPurchases].Add(curKey);
			}
			foreach (string ProductPurchasesKeyToValuesEntry in ProductPurchasesKeyToValuesEntries[UserInfo.Extra.ProductPurchases]) {
				int curValue = UserInfo.Extra.ProductPurchases[ProductPurchasesKeyToValuesEntry];
				writer.Write(curValue);
			}
			writer.Write((byte) 16);
			writer.Write((Int32) UserInfo.Extra.Gender);
			writer.Write((byte) 16);
			writer.Write((Int32) UserInfo.Extra.MainTutorialStep);
			// Closes Extra, mirroring the reader's first inner ExitGroup.
			writer.ExitGroup();
			// Tag and group for Info. BasicInfo opens one more group inside it and closes it after
			// its three fields.
			writer.Write((byte) 16);
			writer.EnterGroup();
			writer.Write((byte) 16);
			writer.EnterGroup();
			writer.Write((byte) 16);
			// Written as a long, so it matches the reader's ReadInt64.
			writer.Write(UserInfo.Info.BasicInfo.ID);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Info.BasicInfo.Name);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Info.BasicInfo.UserLastActive);
			writer.ExitGroup();
			writer.Write((byte) 16);
			writer.Write(UserInfo.Info.Diamonds);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Info.CreationTime);
			writer.Write((byte) 16);
			writer.Write(UserInfo.Info.LastLoginTime);
			// Closes Info.
			writer.ExitGroup();
			// Closes the user group, before the tag for the empire part.
			writer.ExitGroup();
			// Tag and group for the empire part. Starter opens a further group inside it.
			writer.Write((byte) 16);
			writer.EnterGroup();
			writer.Write((byte) 16);
			writer.EnterGroup();
			writer.Write((byte) 16);
			writer.Write(BusinessEmpires.Starter.EmpireId);
			writer.Write((byte) 16);
			// Written as Int32, matching the reader's cast.
			writer.Write((Int32) BusinessEmpires.Starter.Type);
			writer.Write((byte) 16);
			// BasicData is a nested group opened directly after its tag, with no count.
			writer.EnterGroup();
			writer.Write((byte) 16);
			writer.Write(BusinessEmpires.Starter.BasicData.Resources.Count);
			Dictionary<object, List<BusinessResourceType>> BusinessResourcesKeyToValuesEntries = new Dictionary<object, List<BusinessResourceType>>();
			BusinessResourcesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Resources] = new List<BusinessResourceType>();
			foreach (BusinessResourceType curKey in BusinessEmpires.Starter.BasicData.Resources.Keys) {
				writer.Write((Int32) curKey);
				BusinessResourcesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Resources].Add(curKey);
			}
			foreach (BusinessResourceType ResourcesKeyToValuesEntry in BusinessResourcesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Resources]) {
				double curValue = BusinessEmpires.Starter.BasicData.Resources[ResourcesKeyToValuesEntry];
				writer.Write(curValue);
			}
			// Businesses writes its count and keys like a normal map, but its values go into a
			// separate column group below.
			writer.Write((byte) 16);
			writer.Write(BusinessEmpires.Starter.BasicData.Businesses.Count);
			Dictionary<object, List<BusinessType>> BusinessesKeyToValuesEntries = new Dictionary<object, List<BusinessType>>();
			BusinessesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Businesses] = new List<BusinessType>();
			foreach (BusinessType curKey in BusinessEmpires.Starter.BasicData.Businesses.Keys) {
				writer.Write((Int32) curKey);
				BusinessesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Businesses].Add(curKey);
			}
			// Columns live in their own group: one tagged column per BusinessData field, each
			// listing that field for every business in the recorded key order. InnerRead rebuilds
			// the objects from exactly this layout.
			writer.EnterGroup();
			writer.Write((byte) 16);
			// Replays the recorded key list so each column follows the same key order as the keys
			// written above.
			foreach (BusinessType curKey in BusinessesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Businesses]) {
				BusinessData curValue = BusinessEmpires.Starter.BasicData.Businesses[curKey];
				writer.Write(curValue.Count);
			}
			writer.Write((byte) 16);
			foreach (BusinessType curKey in BusinessesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Businesses]) {
				BusinessData curValue = BusinessEmpires.Starter.BasicData.Businesses[curKey];
				writer.Write(curValue.FreeCount);
			}
			writer.Write((byte) 16);
			foreach (BusinessType curKey in BusinessesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Businesses]) {
				BusinessData curValue = BusinessEmpires.Starter.BasicData.Businesses[curKey];
				writer.Write(curValue.LastActivated);
			}
			writer.Write((byte) 16);
			foreach (BusinessType curKey in BusinessesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Businesses]) {
				BusinessData curValue = BusinessEmpires.Starter.BasicData.Businesses[curKey];
				writer.Write(curValue.HasManager);
			}
			writer.Write((byte) 16);
			foreach (BusinessType curKey in BusinessesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Businesses]) {
				BusinessData curValue = BusinessEmpires.Starter.BasicData.Businesses[curKey];
				writer.Write(curValue.HasAccountant);
			}
			writer.Write((byte) 16);
			foreach (BusinessType curKey in BusinessesKeyToValuesEntries[BusinessEmpires.Starter.BasicData.Businesses]) {
				BusinessData curValue = BusinessEmpires.Starter.BasicData.Businesses[curKey];
				writer.Write(curValue.HasDiscounter);
			}
			// Closes the column group before the next BasicData field.
			writer.ExitGroup();
			writer.Write((byte) 16);
			// SpecialManagers follows the standard map layout with booleans as values.
			writer.Write(BusinessEmpires.Starter.BasicData.SpecialManagers.Count);
			Dictionary<object, List<SpecialManagerType>> SpecialManagersKeyToValuesEntries = new Dictionary<object, List<SpecialManagerType>>();
			SpecialManagersKeyToValuesEntries[BusinessEmpires.Starter.BasicData.SpecialManagers] = new List<SpecialManagerType>();
			foreach (SpecialManagerType curKey in BusinessEmpires.Starter.BasicData.SpecialManagers.Keys) {
				writer.Write((Int32) curKey);
				SpecialManagersKeyToValuesEntries[BusinessEmpires.Starter.BasicData.SpecialManagers].Add(curKey);
			}
			foreach (SpecialManagerType SpecialManagersKeyToValuesEntry in SpecialManagersKeyToValuesEntries[BusinessEmpires.Starter.BasicData.SpecialManagers]) {
				bool curValue = BusinessEmpires.Starter.BasicData.SpecialManagers[SpecialManagersKeyToValuesEntry];
				writer.Write(curValue);
			}
			writer.Write((byte) 16);
			// Count followed by the entries, matching the reader's list loop.
			writer.Write(BusinessEmpires.Starter.BasicData.CashUpgrades.Count);
			foreach (int CashUpgradesEntry in BusinessEmpires.Starter.BasicData.CashUpgrades) {
				writer.Write(CashUpgradesEntry);
			}
			writer.Write((byte) 16);
			writer.Write(BusinessEmpires.Starter.BasicData.SeedUpgrades.Count);
			foreach (int SeedUpgradesEntry in BusinessEmpires.Starter.BasicData.SeedUpgrades) {
				writer.Write(SeedUpgradesEntry);
			}
			// Closes BasicData.
			writer.ExitGroup();
			writer.Write((byte) 16);
			// Both keys and values are raw Int32s.
			writer.Write(BusinessEmpires.Starter.DiamondUpgradesBought.Count);
			Dictionary<object, List<int>> DiamondUpgradesBoughtKeyToValuesEntries = new Dictionary<object, List<int>>();
			DiamondUpgradesBoughtKeyToValuesEntries[BusinessEmpires.Starter.DiamondUpgradesBought] = new List<int>();
			foreach (int curKey in BusinessEmpires.Starter.DiamondUpgradesBought.Keys) {
				writer.Write(curKey);
				DiamondUpgradesBoughtKeyToValuesEntries[BusinessEmpires.Starter.DiamondUpgradesBought].Add(curKey);
			}
			foreach (int DiamondUpgradesBoughtKeyToValuesEntry in DiamondUpgradesBoughtKeyToValuesEntries[BusinessEmpires.Starter.DiamondUpgradesBought]) {
				int curValue = BusinessEmpires.Starter.DiamondUpgradesBought[DiamondUpgradesBoughtKeyToValuesEntry];
				writer.Write(curValue);
			}
			writer.Write((byte) 16);
			// The final Starter scalars, in the order the reader expects.
			writer.Write(BusinessEmpires.Starter.LastCollectionTime);
			writer.Write((byte) 16);
			writer.Write(BusinessEmpires.Starter.WatchedAdCount);
			writer.Write((byte) 16);
			writer.Write(BusinessEmpires.Starter.LastWatchedAdTime);
			writer.Write((byte) 16);
			writer.Write(BusinessEmpires.Starter.LastAdResetTime);
			// Closes Starter.
			writer.ExitGroup();
			// Closes the empire group. This is the last group, so every EnterGroup in this method
			// now has its ExitGroup.
			writer.ExitGroup();
			// Runs only after every group has been closed.
			writer.Flush();
		}

		/// <summary>
		/// Older format: a 42 marker before each part, then that part's own V1 reader. A true
		/// skipFirst skips checking the first marker, which the caller is expected to have
		/// consumed. A missing or different marker stops the read, and a mismatched marker's Int32
		/// is still consumed. If the first check fails, userInfo keeps its previous value; if the
		/// second fails, businessEmpires does.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			if (!skipFirst) {
				if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
					return;
				}
			}
			// A fresh record is created before the nested read, so a partial V1 read never mixes
			// old and new user data.
			userInfo = new UserSaveData();
			userInfo.InnerReadV1(reader, false);
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
				return;
			}
			// Reached only when the second 42 marker was present.
			businessEmpires = new BusinessEmpires();
			businessEmpires.InnerReadV1(reader, false);
		}

		public override void WriteDataV1(GruntWriter writer) {
			// Each part is preceded by the 42 marker that InnerReadV1 checks. The literal is an
			// int, so it matches the reader's ReadInt32.
			writer.Write(42);
			userInfo.WriteDataV1(writer);
			writer.Write(42);
			businessEmpires.WriteDataV1(writer);
			writer.Flush();
		}

		/// <summary>
		/// Never returns null, because the setter turns a null assignment into a fresh empty
		/// record.
		/// </summary>
		public UserSaveData UserInfo {
			get {
				return userInfo;
			}
			set {
				userInfo = value == null ? new UserSaveData() : value;
			}
		}

		/// <summary>
		/// Same null handling as UserInfo, so code that reads BusinessEmpires never sees null.
		/// </summary>
		public BusinessEmpires BusinessEmpires {
			get {
				return businessEmpires;
			}
			set {
				businessEmpires = value == null ? new BusinessEmpires() : value;
			}
		}

		/// <summary>
		/// Hands SaveData instances, including subclasses, to the typed overload. Any other object
		/// goes to the base comparison.
		/// </summary>
		public override bool Equals(object obj) {
			SaveData saveData = obj as SaveData;
			if (saveData != null) {
				return Equals(saveData);
			} else {
				return base.Equals(obj);
			}
		}

		/// <summary>
		/// Two messages are equal when both parts are equal, as decided by the parts' own Equals
		/// called on o's parts. A null argument gives false.
		/// </summary>
		public bool Equals(SaveData o) {
			if (o == null) {
				return false;
			}
			if (!o.UserInfo.Equals(UserInfo)) {
				return false;
			}
			if (!o.BusinessEmpires.Equals(BusinessEmpires)) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashes the same two parts that Equals compares, so equal messages produce equal hashes
		/// as long as StaticComparer.Hash depends only on its arguments.
		/// </summary>
		public override int GetHashCode() {
			return StaticComparer.Hash(UserInfo, BusinessEmpires);
		}
	}

}
