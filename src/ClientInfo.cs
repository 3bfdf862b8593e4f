/*
 * Keeps forty-two client values (strings, ints, floats, flags, two enum-typed values, a long and
 * two nested messages) and moves them to and from a Grunt stream in two layouts. The tagged
 * layout, written by WriteData and read by InnerRead, puts the byte FIELD_TYPE before every value
 * and wraps each nested message in a writer or reader group. The V1 layout, written by WriteDataV1
 * and read by InnerReadV1, puts the int V1_FIELD_START before every value and hands nested
 * messages to their own V1 methods. Both readers walk the fields in their writer's order and stop
 * early on short input, leaving the remaining fields as they were. Equals and GetHashCode cover
 * the same values in that same order.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// The readers assign backing fields directly, while the writers, Equals and GetHashCode go
	/// through the properties. The null-replacing setters therefore only guard values set from
	/// outside the readers.
	/// </summary>
	public class ClientInfo : GruntMessage
	{
		/// <summary>
		/// Name handed to the GruntMessage base by both constructors, so every instance passes the
		/// same name to the base.
		/// </summary>
		private const string FULL_NAME = "ClientInfo1";
		/// <summary>
		/// Tag byte written before each tagged-layout value, including the slot of each nested
		/// group and each value inside a group. InnerRead passes this same value to ShouldReadNext
		/// for every field at every nesting depth.
		/// </summary>
		private const byte FIELD_TYPE = 16;
		/// <summary>
		/// Int marker written before each V1 value. InnerReadV1 reads one Int32 before each field
		/// and stops as soon as that Int32 differs from this value or the group has no data left.
		/// </summary>
		private const int V1_FIELD_START = 42;

		/// <summary>
		/// Leaves every field at its initializer: "en" for both language fields, "US" for country,
		/// empty strings elsewhere, zeros, false, and freshly created nested messages.
		/// </summary>
		public ClientInfo() : base(FULL_NAME) { }

		/// <summary>
		/// Passes the reader on to the base constructor together with FULL_NAME; what the base does
		/// with it is not decided in this class.
		/// </summary>
		public ClientInfo(GruntReader reader) : base(FULL_NAME, reader) { }

		/// <summary>
		/// Reads fields in exactly the order WriteData writes them. Every field is guarded by
		/// DataLeftInGroup. A shorter message therefore leaves all later fields at their
		/// initializer values, so new fields may only be added at the end. A SKIP result returns at
		/// once and leaves the remaining fields untouched. Any other result that is not READ leaves
		/// that field as it was and moves on to the next.
		/// </summary>
		public override void InnerRead(GalneZa.Grunt.GruntReader reader)
		{
			// Example: a tagged stream holding only language and platform makes this check and the
			// next one true. The third check is false, and so is every later one, so
			// systemDescription stays "" and country stays "US".
			if (reader.DataLeftInGroup())
			{
				// ShouldReadNext gets the same FIELD_TYPE for every field, so the tag alone cannot
				// tell fields apart; each value is identified only by its position in the stream.
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						// Assigns the backing field rather than Language, so the setter's
						// null-to-empty rule is not applied to what ReadString returns.
						this.language = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						// The Int32 is cast straight to Platform with no range check, so any int
						// in the stream is accepted, including one that matches no named member.
						// This read pairs with the (int) cast in WriteData.
						this.platform = (GalneZa.Pebble.GameServerNotifications.Messages.Platform)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.systemDescription = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.systemVersion = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.sDKVersion = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.phoneName = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.systemName = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.uniqueIdentifier = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.carrierName = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.networkType = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.aPMacAddress = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.aPSSID = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.isConnectedToCell = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.isConnectedToWiFi = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.imei = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.clientVersion = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.timeOffset = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.referalData = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.rawLanguage = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.screenWidth = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.screenHeight = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						// ReadSingle pairs with the float ScreenDensity written at the same
						// position. Each read type in this method must match the type WriteData
						// writes at that position.
						this.screenDensity = reader.ReadSingle();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.phoneModel = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.registrationID = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.country = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.dPIX = reader.ReadSingle();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.dPIY = reader.ReadSingle();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.fullVersion = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.advertisingIdentifier = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.clientConfigsHash = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.screenSize = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.packageName = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.notifType = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.isReconnect = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.buildSource = (GalneZa.Pebble.GameServerNotifications.Messages.BuildSource)reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// The nested PrivateUserInfo travels as a group. On READ the reader enters the group
			// and a new object replaces the current one. The nine nested fields are then read with
			// the same guard-and-ask pattern, and ExitGroup closes the group.
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						// EnterGroup is called only after ShouldReadNext has seen the outer tag,
						// matching WriteData, where the tag comes before the group.
						reader.EnterGroup();
						// Because the object is replaced before reading, nested fields missing
						// from a short group keep the new object's initializer values, not the
						// values held before this call.
						this.privateLoginInfo = new GalneZa.Pebble.GameServerNotifications.Messages.PrivateUserInfo();
						// These guards sit inside the group just entered, so running out of nested
						// data skips only the remaining nested fields before ExitGroup.
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.privateLoginInfo.Email = reader.ReadString();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.privateLoginInfo.FacebookID = reader.ReadInt64();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.privateLoginInfo.GooglePlusID = reader.ReadString();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.privateLoginInfo.GameCenterID = reader.ReadString();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.privateLoginInfo.GameCircleID = reader.ReadString();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.privateLoginInfo.FacebookName = reader.ReadString();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.privateLoginInfo.GooglePlusName = reader.ReadString();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.privateLoginInfo.GameCenterName = reader.ReadString();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.privateLoginInfo.GameCircleName = reader.ReadString();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						// Closes the group opened by EnterGroup above; the pair brackets the nine
						// nested reads just as WriteData's EnterGroup and ExitGroup bracket the
						// nine nested writes.
						reader.ExitGroup();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// After ExitGroup, reading continues with the outer fields, starting with userID.
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.userID = reader.ReadInt64();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.signature = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.dontLinkUser = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.limitAdTracking = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						this.email = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// LoginEcon is read the same way but nests one level deeper. Its Starter value is
			// itself a group inside the LoginEcon group, so two EnterGroup calls are open while
			// Starter's six fields are read.
			if (reader.DataLeftInGroup())
			{
				var action = ShouldReadNext(FIELD_TYPE, reader);
				switch (action)
				{
					case ReadAction.READ:
						reader.EnterGroup();
						this.loginEcon = new GalneZa.Pebble.GameServerNotifications.Messages.LoginEcon();
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									this.loginEcon.Time = reader.ReadInt64();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						if (reader.DataLeftInGroup())
						{
							var action2 = ShouldReadNext(FIELD_TYPE, reader);
							switch (action2)
							{
								case ReadAction.READ:
									reader.EnterGroup();
									// A fresh Starter replaces the one inside the new LoginEcon,
									// so Starter fields missing from the stream keep that new
									// object's initializer values.
									this.loginEcon.Starter = new GalneZa.Pebble.GameServerNotifications.Messages.BusinessEmpireSimpleEcon();
									if (reader.DataLeftInGroup())
									{
										var action3 = ShouldReadNext(FIELD_TYPE, reader);
										switch (action3)
										{
											case ReadAction.READ:
												// Starter's values are read as doubles except
												// PrestigeCount, which is an Int32, matching the
												// writes in WriteData.
												this.loginEcon.Starter.Cash = reader.ReadDouble();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										var action3 = ShouldReadNext(FIELD_TYPE, reader);
										switch (action3)
										{
											case ReadAction.READ:
												this.loginEcon.Starter.CashSinceLastSession = reader.ReadDouble();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										var action3 = ShouldReadNext(FIELD_TYPE, reader);
										switch (action3)
										{
											case ReadAction.READ:
												this.loginEcon.Starter.CashLifetime = reader.ReadDouble();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										var action3 = ShouldReadNext(FIELD_TYPE, reader);
										switch (action3)
										{
											case ReadAction.READ:
												this.loginEcon.Starter.Seeds = reader.ReadDouble();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										var action3 = ShouldReadNext(FIELD_TYPE, reader);
										switch (action3)
										{
											case ReadAction.READ:
												this.loginEcon.Starter.SeedsLifetime = reader.ReadDouble();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									if (reader.DataLeftInGroup())
									{
										var action3 = ShouldReadNext(FIELD_TYPE, reader);
										switch (action3)
										{
											case ReadAction.READ:
												this.loginEcon.Starter.PrestigeCount = reader.ReadInt32();
												break;
											case ReadAction.SKIP:
												return;
										}
									}
									// Closes the Starter group. The ExitGroup below then closes
									// the LoginEcon group, matching the two ExitGroup calls at the
									// end of WriteData.
									reader.ExitGroup();
									break;
								case ReadAction.SKIP:
									return;
							}
						}
						reader.ExitGroup();
						// LoginEcon is the last field, so returning here ends the method exactly
						// as break would.
						return;
					case ReadAction.SKIP:
						return;
				}
			}
		}

		/// <summary>
		/// Writes every value in the order InnerRead expects, each behind one FIELD_TYPE byte.
		/// Nested messages are written inline field by field through the properties.
		/// PrivateLoginInfo and LoginEcon are never null here, because their initializers, their
		/// setters and both readers always give them an object.
		/// </summary>
		public override void WriteData(GalneZa.Grunt.GruntWriter writer)
		{
			// Every field is written as a tag followed by its value. The pair order must not
			// change, because InnerRead calls ShouldReadNext before each read.
			writer.Write(FIELD_TYPE);
			writer.Write(this.Language);
			writer.Write(FIELD_TYPE);
			// Platform goes out as an int so InnerRead's ReadInt32 and cast can restore it;
			// BuildSource below is handled the same way.
			writer.Write((int)this.Platform);
			writer.Write(FIELD_TYPE);
			writer.Write(this.SystemDescription);
			writer.Write(FIELD_TYPE);
			writer.Write(this.SystemVersion);
			writer.Write(FIELD_TYPE);
			writer.Write(this.SDKVersion);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PhoneName);
			writer.Write(FIELD_TYPE);
			writer.Write(this.SystemName);
			writer.Write(FIELD_TYPE);
			writer.Write(this.UniqueIdentifier);
			writer.Write(FIELD_TYPE);
			writer.Write(this.CarrierName);
			writer.Write(FIELD_TYPE);
			writer.Write(this.NetworkType);
			writer.Write(FIELD_TYPE);
			writer.Write(this.APMacAddress);
			writer.Write(FIELD_TYPE);
			writer.Write(this.APSSID);
			writer.Write(FIELD_TYPE);
			writer.Write(this.IsConnectedToCell);
			writer.Write(FIELD_TYPE);
			writer.Write(this.IsConnectedToWiFi);
			writer.Write(FIELD_TYPE);
			writer.Write(this.Imei);
			writer.Write(FIELD_TYPE);
			writer.Write(this.ClientVersion);
			writer.Write(FIELD_TYPE);
			writer.Write(this.TimeOffset);
			writer.Write(FIELD_TYPE);
			writer.Write(this.ReferalData);
			writer.Write(FIELD_TYPE);
			writer.Write(this.RawLanguage);
			writer.Write(FIELD_TYPE);
			writer.Write(this.ScreenWidth);
			writer.Write(FIELD_TYPE);
			writer.Write(this.ScreenHeight);
			writer.Write(FIELD_TYPE);
			writer.Write(this.ScreenDensity);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PhoneModel);
			writer.Write(FIELD_TYPE);
			writer.Write(this.RegistrationID);
			writer.Write(FIELD_TYPE);
			writer.Write(this.Country);
			writer.Write(FIELD_TYPE);
			writer.Write(this.DPIX);
			writer.Write(FIELD_TYPE);
			writer.Write(this.DPIY);
			writer.Write(FIELD_TYPE);
			writer.Write(this.FullVersion);
			writer.Write(FIELD_TYPE);
			writer.Write(this.AdvertisingIdentifier);
			writer.Write(FIELD_TYPE);
			writer.Write(this.ClientConfigsHash);
			writer.Write(FIELD_TYPE);
			writer.Write(this.ScreenSize);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PackageName);
			writer.Write(FIELD_TYPE);
			writer.Write(this.NotifType);
			writer.Write(FIELD_TYPE);
			writer.Write(this.IsReconnect);
			writer.Write(FIELD_TYPE);
			writer.Write((int)this.BuildSource);
			// The tag for the nested PrivateUserInfo is written before EnterGroup. The nested
			// fields, each with its own tag, follow inside the group, and InnerRead mirrors this
			// by calling ShouldReadNext before EnterGroup.
			writer.Write(FIELD_TYPE);
			writer.EnterGroup();
			writer.Write(FIELD_TYPE);
			writer.Write(this.PrivateLoginInfo.Email);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PrivateLoginInfo.FacebookID);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PrivateLoginInfo.GooglePlusID);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PrivateLoginInfo.GameCenterID);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PrivateLoginInfo.GameCircleID);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PrivateLoginInfo.FacebookName);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PrivateLoginInfo.GooglePlusName);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PrivateLoginInfo.GameCenterName);
			writer.Write(FIELD_TYPE);
			writer.Write(this.PrivateLoginInfo.GameCircleName);
			// Ends the PrivateUserInfo group; the values written next are outer fields again.
			writer.ExitGroup();
			writer.Write(FIELD_TYPE);
			writer.Write(this.UserID);
			writer.Write(FIELD_TYPE);
			writer.Write(this.Signature);
			writer.Write(FIELD_TYPE);
			writer.Write(this.DontLinkUser);
			writer.Write(FIELD_TYPE);
			writer.Write(this.LimitAdTracking);
			writer.Write(FIELD_TYPE);
			writer.Write(this.Email);
			writer.Write(FIELD_TYPE);
			// LoginEcon uses the same tag-then-group layout. Starter is opened as a second group
			// inside it, after its own tag.
			writer.EnterGroup();
			writer.Write(FIELD_TYPE);
			writer.Write(this.LoginEcon.Time);
			writer.Write(FIELD_TYPE);
			writer.EnterGroup();
			writer.Write(FIELD_TYPE);
			writer.Write(this.LoginEcon.Starter.Cash);
			writer.Write(FIELD_TYPE);
			writer.Write(this.LoginEcon.Starter.CashSinceLastSession);
			writer.Write(FIELD_TYPE);
			writer.Write(this.LoginEcon.Starter.CashLifetime);
			writer.Write(FIELD_TYPE);
			writer.Write(this.LoginEcon.Starter.Seeds);
			writer.Write(FIELD_TYPE);
			writer.Write(this.LoginEcon.Starter.SeedsLifetime);
			writer.Write(FIELD_TYPE);
			writer.Write(this.LoginEcon.Starter.PrestigeCount);
			writer.ExitGroup();
			// The two ExitGroup calls close Starter first and then LoginEcon, unwinding the
			// nesting in the reverse order of the EnterGroup calls above.
			writer.ExitGroup();

			// Flush runs once, after all values have been written; WriteDataV1 ends the same way.
			writer.Flush();
		}

		/// <summary>
		/// Reads the V1 layout. Before each field it checks that data remains and reads an Int32
		/// that must equal V1_FIELD_START, then it reads the value. On the first failed check it
		/// returns, leaving that field and all later ones unchanged. Example: a stream holding 42,
		/// "fr", 42, 3, 7 sets language to "fr" and platform to (Platform)3. It then reads 7, which
		/// differs from 42, so systemDescription and everything after it keep their current values.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			// skipFirst true means the caller has already consumed the first marker, so reading
			// starts straight at the language value. With false, the method checks that first
			// marker itself, like every later one.
			if (!skipFirst)
			{
				// ReadInt32 runs before the comparison, so the marker is consumed even when it
				// does not match. After a mismatch the stream has already moved past those bytes
				// when the method returns.
				if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
					return;
			}

			
			this.language = reader.ReadString();
			
			// The same check guards every later field. Because || short-circuits, no Int32 is read
			// once the group has no data left.
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			// Cast without a range check, as in InnerRead; pairs with the (int) cast in
			// WriteDataV1.
			this.platform = (GalneZa.Pebble.GameServerNotifications.Messages.Platform)reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.systemDescription = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.systemVersion = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.sDKVersion = reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.phoneName = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.systemName = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.uniqueIdentifier = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.carrierName = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.networkType = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.aPMacAddress = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.aPSSID = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.isConnectedToCell = reader.ReadBoolean();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.isConnectedToWiFi = reader.ReadBoolean();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.imei = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.clientVersion = reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.timeOffset = reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.referalData = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.rawLanguage = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.screenWidth = reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.screenHeight = reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.screenDensity = reader.ReadSingle();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.phoneModel = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.registrationID = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.country = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.dPIX = reader.ReadSingle();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.dPIY = reader.ReadSingle();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.fullVersion = reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.advertisingIdentifier = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.clientConfigsHash = reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.screenSize = reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.packageName = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.notifType = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.isReconnect = reader.ReadBoolean();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.buildSource = (GalneZa.Pebble.GameServerNotifications.Messages.BuildSource)reader.ReadInt32();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			// The outer marker for this field has just been consumed. A new PrivateUserInfo
			// replaces the current one and reads itself with skipFirst false, the same flag value
			// this method uses to mean the first marker is still in the stream.
			this.privateLoginInfo = new GalneZa.Pebble.GameServerNotifications.Messages.PrivateUserInfo();
			// Unlike InnerRead, no EnterGroup or ExitGroup is called here. The nested object's own
			// InnerReadV1 decides how much to read, and the outer reading continues right after it
			// returns.
			this.privateLoginInfo.InnerReadV1(reader, false);
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			// userID is a long, read with ReadInt64 to match the long UserID written at this
			// position by WriteDataV1.
			this.userID = reader.ReadInt64();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.signature = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.dontLinkUser = reader.ReadBoolean();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.limitAdTracking = reader.ReadBoolean();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			
			this.email = reader.ReadString();
			
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != V1_FIELD_START)
				return;

			// Follows the same pattern as privateLoginInfo: a fresh LoginEcon reads its own V1
			// fields. This is the last field, so nothing more is read after it returns.
			this.loginEcon = new GalneZa.Pebble.GameServerNotifications.Messages.LoginEcon();
			this.loginEcon.InnerReadV1(reader, false);
		}

		/// <summary>
		/// Writes the V1 layout in the same field order InnerReadV1 uses, with one V1_FIELD_START
		/// int before each value and no groups. Each nested message is written by its own
		/// WriteDataV1 right after its marker. InnerReadV1 reads it back through the nested
		/// InnerReadV1 with skipFirst false.
		/// </summary>
		public override void WriteDataV1(GalneZa.Grunt.GruntWriter writer)
		{
			// The writer always emits this first marker. A caller that reads with skipFirst true
			// must already have consumed it.
			writer.Write(V1_FIELD_START);
			writer.Write(this.Language);
			
			writer.Write(V1_FIELD_START);
			writer.Write((int)this.Platform);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.SystemDescription);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.SystemVersion);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.SDKVersion);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.PhoneName);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.SystemName);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.UniqueIdentifier);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.CarrierName);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.NetworkType);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.APMacAddress);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.APSSID);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.IsConnectedToCell);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.IsConnectedToWiFi);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.Imei);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.ClientVersion);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.TimeOffset);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.ReferalData);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.RawLanguage);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.ScreenWidth);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.ScreenHeight);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.ScreenDensity);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.PhoneModel);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.RegistrationID);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.Country);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.DPIX);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.DPIY);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.FullVersion);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.AdvertisingIdentifier);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.ClientConfigsHash);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.ScreenSize);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.PackageName);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.NotifType);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.IsReconnect);
			
			writer.Write(V1_FIELD_START);
			writer.Write((int)this.BuildSource);
			
			writer.Write(V1_FIELD_START);
			// The marker written just before this call belongs to this message; whatever the
			// nested WriteDataV1 emits follows it directly.
			this.PrivateLoginInfo.WriteDataV1(writer);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.UserID);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.Signature);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.DontLinkUser);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.LimitAdTracking);
			
			writer.Write(V1_FIELD_START);
			writer.Write(this.Email);
			
			writer.Write(V1_FIELD_START);
			// LoginEcon is written last, matching InnerReadV1, which reads it last and then
			// returns.
			this.LoginEcon.WriteDataV1(writer);

			// Flushes once at the end, after the nested WriteDataV1 calls above have run.
			writer.Flush();
		}

		/// <summary>
		/// Defaults to "en" rather than "", so a fresh instance, or a read that stops before this
		/// field, reports "en".
		/// </summary>
		private string language = "en";
		public string Language
		{
			get { return language; }
			// Null becomes "", so Language never returns null after a set, and Equals can call
			// Equals on the returned value.
			set { this.language = value == null ? "" : value; }
		}

		/// <summary>
		/// Has no initializer, so it holds the enum's zero value until it is read or set.
		/// </summary>
		private GalneZa.Pebble.GameServerNotifications.Messages.Platform platform;
		public GalneZa.Pebble.GameServerNotifications.Messages.Platform Platform
		{
			get { return platform; }
			set { platform = value; }
		}

		private string systemDescription = "";
		public string SystemDescription
		{
			get { return systemDescription; }
			set { this.systemDescription = value == null ? "" : value; }
		}

		private string systemVersion = "";
		public string SystemVersion
		{
			get { return systemVersion; }
			set { this.systemVersion = value == null ? "" : value; }
		}

		private int sDKVersion;
		public int SDKVersion
		{
			get { return sDKVersion; }
			set { sDKVersion = value; }
		}

		private string phoneName = "";
		public string PhoneName
		{
			get { return phoneName; }
			set { this.phoneName = value == null ? "" : value; }
		}

		private string systemName = "";
		public string SystemName
		{
			get { return systemName; }
			set { this.systemName = value == null ? "" : value; }
		}

		private string uniqueIdentifier = "";
		public string UniqueIdentifier
		{
			get { return uniqueIdentifier; }
			set { this.uniqueIdentifier = value == null ? "" : value; }
		}

		private string carrierName = "";
		public string CarrierName
		{
			get { return carrierName; }
			set { this.carrierName = value == null ? "" : value; }
		}

		private string networkType = "";
		public string NetworkType
		{
			get { return networkType; }
			set { this.networkType = value == null ? "" : value; }
		}

		private string aPMacAddress = "";
		public string APMacAddress
		{
			get { return aPMacAddress; }
			set { this.aPMacAddress = value == null ? "" : value; }
		}

		private string aPSSID = "";
		public string APSSID
		{
			get { return aPSSID; }
			set { this.aPSSID = value == null ? "" : value; }
		}

		private bool isConnectedToCell;
		public bool IsConnectedToCell
		{
			get { return isConnectedToCell; }
			set { isConnectedToCell = value; }
		}

		private bool isConnectedToWiFi;
		public bool IsConnectedToWiFi
		{
			get { return isConnectedToWiFi; }
			set { isConnectedToWiFi = value; }
		}

		private string imei = "";
		public string Imei
		{
			get { return imei; }
			set { this.imei = value == null ? "" : value; }
		}

		private int clientVersion;
		public int ClientVersion
		{
			get { return clientVersion; }
			set { clientVersion = value; }
		}

		private int timeOffset;
		public int TimeOffset
		{
			get { return timeOffset; }
			set { timeOffset = value; }
		}

		private string referalData = "";
		public string ReferalData
		{
			get { return referalData; }
			set { this.referalData = value == null ? "" : value; }
		}

		/// <summary>
		/// Shares language's "en" default, but it is a separate field read and written at its own
		/// position in both layouts.
		/// </summary>
		private string rawLanguage = "en";
		public string RawLanguage
		{
			get { return rawLanguage; }
			set { this.rawLanguage = value == null ? "" : value; }
		}

		private int screenWidth;
		public int ScreenWidth
		{
			get { return screenWidth; }
			set { screenWidth = value; }
		}

		private int screenHeight;
		public int ScreenHeight
		{
			get { return screenHeight; }
			set { screenHeight = value; }
		}

		private float screenDensity;
		public float ScreenDensity
		{
			get { return screenDensity; }
			set { screenDensity = value; }
		}

		private string phoneModel = "";
		public string PhoneModel
		{
			get { return phoneModel; }
			set { this.phoneModel = value == null ? "" : value; }
		}

		private string registrationID = "";
		public string RegistrationID
		{
			get { return registrationID; }
			set { this.registrationID = value == null ? "" : value; }
		}

		/// <summary>
		/// Defaults to "US"; the setter still maps null to "", not to "US".
		/// </summary>
		private string country = "US";
		public string Country
		{
			get { return country; }
			set { this.country = value == null ? "" : value; }
		}

		private float dPIX;
		public float DPIX
		{
			get { return dPIX; }
			set { dPIX = value; }
		}

		private float dPIY;
		public float DPIY
		{
			get { return dPIY; }
			set { dPIY = value; }
		}

		private int fullVersion;
		public int FullVersion
		{
			get { return fullVersion; }
			set { fullVersion = value; }
		}

		private string advertisingIdentifier = "";
		public string AdvertisingIdentifier
		{
			get { return advertisingIdentifier; }
			set { this.advertisingIdentifier = value == null ? "" : value; }
		}

		private int clientConfigsHash;
		public int ClientConfigsHash
		{
			get { return clientConfigsHash; }
			set { clientConfigsHash = value; }
		}

		private int screenSize;
		public int ScreenSize
		{
			get { return screenSize; }
			set { screenSize = value; }
		}

		private string packageName = "";
		public string PackageName
		{
			get { return packageName; }
			set { this.packageName = value == null ? "" : value; }
		}

		private string notifType = "";
		public string NotifType
		{
			get { return notifType; }
			set { this.notifType = value == null ? "" : value; }
		}

		private bool isReconnect;
		public bool IsReconnect
		{
			get { return isReconnect; }
			set { isReconnect = value; }
		}

		private GalneZa.Pebble.GameServerNotifications.Messages.BuildSource buildSource;
		public GalneZa.Pebble.GameServerNotifications.Messages.BuildSource BuildSource
		{
			get { return buildSource; }
			set { buildSource = value; }
		}

		/// <summary>
		/// Created at construction and replaced by InnerRead and InnerReadV1 whenever they reach
		/// this field, so a reference to the old object is not updated by a later read.
		/// </summary>
		private GalneZa.Pebble.GameServerNotifications.Messages.PrivateUserInfo privateLoginInfo = new GalneZa.Pebble.GameServerNotifications.Messages.PrivateUserInfo();
		public GalneZa.Pebble.GameServerNotifications.Messages.PrivateUserInfo PrivateLoginInfo
		{
			get { return privateLoginInfo; }
			// Null becomes a new empty PrivateUserInfo, so WriteData, WriteDataV1 and Equals never
			// dereference null through this property.
			set { privateLoginInfo = value == null ? new GalneZa.Pebble.GameServerNotifications.Messages.PrivateUserInfo() : value; }
		}

		/// <summary>
		/// A long, written and read as Int64 in both layouts.
		/// </summary>
		private long userID;
		public long UserID
		{
			get { return userID; }
			set { userID = value; }
		}

		private string signature = "";
		public string Signature
		{
			get { return signature; }
			set { this.signature = value == null ? "" : value; }
		}

		private bool dontLinkUser;
		public bool DontLinkUser
		{
			get { return dontLinkUser; }
			set { dontLinkUser = value; }
		}

		private bool limitAdTracking;
		public bool LimitAdTracking
		{
			get { return limitAdTracking; }
			set { limitAdTracking = value; }
		}

		private string email = "";
		public string Email
		{
			get { return email; }
			set { this.email = value == null ? "" : value; }
		}

		/// <summary>
		/// Has the same lifetime as privateLoginInfo: created at construction and replaced by a new
		/// object whenever a reader reaches this field.
		/// </summary>
		private GalneZa.Pebble.GameServerNotifications.Messages.LoginEcon loginEcon = new GalneZa.Pebble.GameServerNotifications.Messages.LoginEcon();
		public GalneZa.Pebble.GameServerNotifications.Messages.LoginEcon LoginEcon
		{
			get { return loginEcon; }
			// Null becomes a new empty LoginEcon, so the writers' LoginEcon.Time and
			// LoginEcon.Starter accesses start from an object.
			set { loginEcon = value == null ? new GalneZa.Pebble.GameServerNotifications.Messages.LoginEcon() : value; }
		}

		/// <summary>
		/// Any ClientInfo, including one passed as object, goes to the typed Equals below. Other
		/// objects and null fall through to the base implementation.
		/// </summary>
		public override bool Equals(object obj) {
			ClientInfo o = obj as ClientInfo;
			if (o != null)
				return this.Equals(o);
			
			return base.Equals(obj);
		}
		
		/// <summary>
		/// A null argument gives false.
		/// Fields are compared in declaration order and the method returns false at the first
		/// difference. The string comparisons are case-sensitive and ordinal. For the float fields,
		/// float.Equals treats NaN as equal to NaN. Nested messages are compared through their own
		/// Equals.
		/// </summary>
		public bool Equals(ClientInfo o) {
			if (o == null)
				return false;
			if (!o.Language.Equals(this.Language))
				return false;
			if (!o.Platform.Equals(this.Platform))
				return false;
			if (!o.SystemDescription.Equals(this.SystemDescription))
				return false;
			if (!o.SystemVersion.Equals(this.SystemVersion))
				return false;
			if (!o.SDKVersion.Equals(this.SDKVersion))
				return false;
			if (!o.PhoneName.Equals(this.PhoneName))
				return false;
			if (!o.SystemName.Equals(this.SystemName))
				return false;
			if (!o.UniqueIdentifier.Equals(this.UniqueIdentifier))
				return false;
			if (!o.CarrierName.Equals(this.CarrierName))
				return false;
			if (!o.NetworkType.Equals(this.NetworkType))
				return false;
			if (!o.APMacAddress.Equals(this.APMacAddress))
				return false;
			if (!o.APSSID.Equals(this.APSSID))
				return false;
			if (!o.IsConnectedToCell.Equals(this.IsConnectedToCell))
				return false;
			if (!o.IsConnectedToWiFi.Equals(this.IsConnectedToWiFi))
				return false;
			if (!o.Imei.Equals(this.Imei))
				return false;
			if (!o.ClientVersion.Equals(this.ClientVersion))
				return false;
			if (!o.TimeOffset.Equals(this.TimeOffset))
				return false;
			if (!o.ReferalData.Equals(this.ReferalData))
				return false;
			if (!o.RawLanguage.Equals(this.RawLanguage))
				return false;
			if (!o.ScreenWidth.Equals(this.ScreenWidth))
				return false;
			if (!o.ScreenHeight.Equals(this.ScreenHeight))
				return false;
			if (!o.ScreenDensity.Equals(this.ScreenDensity))
				return false;
			if (!o.PhoneModel.Equals(this.PhoneModel))
				return false;
			if (!o.RegistrationID.Equals(this.RegistrationID))
				return false;
			if (!o.Country.Equals(this.Country))
				return false;
			if (!o.DPIX.Equals(this.DPIX))
				return false;
			if (!o.DPIY.Equals(this.DPIY))
				return false;
			if (!o.FullVersion.Equals(this.FullVersion))
				return false;
			if (!o.AdvertisingIdentifier.Equals(this.AdvertisingIdentifier))
				return false;
			if (!o.ClientConfigsHash.Equals(this.ClientConfigsHash))
				return false;
			if (!o.ScreenSize.Equals(this.ScreenSize))
				return false;
			if (!o.PackageName.Equals(this.PackageName))
				return false;
			if (!o.NotifType.Equals(this.NotifType))
				return false;
			if (!o.IsReconnect.Equals(this.IsReconnect))
				return false;
			if (!o.BuildSource.Equals(this.BuildSource))
				return false;
			if (!o.PrivateLoginInfo.Equals(this.PrivateLoginInfo))
				return false;
			if (!o.UserID.Equals(this.UserID))
				return false;
			if (!o.Signature.Equals(this.Signature))
				return false;
			if (!o.DontLinkUser.Equals(this.DontLinkUser))
				return false;
			if (!o.LimitAdTracking.Equals(this.LimitAdTracking))
				return false;
			if (!o.Email.Equals(this.Email))
				return false;
			if (!o.LoginEcon.Equals(this.LoginEcon))
				return false;

			// Reached only when all 42 values compared equal.
			return true;
		}

		/// <summary>
		/// Hashes the same 42 values Equals compares, in the same order; how they are combined is
		/// decided by StaticComparer.Hash. This list must stay in step with Equals, because a value
		/// hashed here but not compared there would let equal instances get different hashes.
		/// </summary>
		public override int GetHashCode() {
		    return StaticComparer.Hash(this.Language, this.Platform, this.SystemDescription,
			this.SystemVersion, this.SDKVersion, this.PhoneName, this.SystemName,
			this.UniqueIdentifier, this.CarrierName, this.NetworkType, this.APMacAddress,
			this.APSSID, this.IsConnectedToCell, this.IsConnectedToWiFi, this.Imei,
			this.ClientVersion, this.TimeOffset, this.ReferalData, this.RawLanguage,
			this.ScreenWidth, this.ScreenHeight, this.ScreenDensity, this.PhoneModel,
			this.RegistrationID, this.Country, this.DPIX, this.DPIY, this.FullVersion,
			this.AdvertisingIdentifier, this.ClientConfigsHash, this.ScreenSize, this.PackageName,
			this.NotifType, this.IsReconnect, this.BuildSource, this.PrivateLoginInfo, this.UserID,
			this.Signature, this.DontLinkUser, this.LimitAdTracking, this.Email, this.LoginEcon);
		}
	}
}
