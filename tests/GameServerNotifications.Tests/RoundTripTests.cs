/*
 * Round-trips every listed message type. Each case resolves the name to a class in
 * MessageFactory's assembly and namespace, fills its public settable properties with distinct
 * values by reflection, and writes it with Write and then with WriteV1. It then checks that the
 * message read back has the same type, is Equal and has the same hash code. Make builds values by
 * property type and recurses into nested messages, lists and dictionaries, so those paths are
 * covered too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GalneZa.Grunt;
using GalneZa.Pebble.GameServerNotifications.Messages;
using Xunit;

namespace GalneZa.Pebble.GameServerNotifications.Tests
{
	/// <summary>
	/// Each job: a caller fills messages of one group, writes each with Write and with WriteV1,
	/// and reads it back through MessageFactory.
	/// </summary>
	public class RoundTripTests
	{
		[Theory]
		[InlineData("ClientInfo")] [InlineData("LoginEcon")] [InlineData("Logout")] [InlineData("Ping")]
		[InlineData("ReconnectionComplete")] [InlineData("ChangeServer")] [InlineData("UpdateClient")]
		[InlineData("ClearAuthType")] [InlineData("SetLanguage")] [InlineData("SetPlayerName")]
		[InlineData("SettingsSync")] [InlineData("UpdateUserTime")] [InlineData("SuccessResponse")]
		[InlineData("ErrorResponse")]
		public void SignInAndSessionMessagesReadBack(string name) {
			AssertReadsBack(name);
		}

		[Theory]
		[InlineData("BootData")] [InlineData("UserSaveData")] [InlineData("UserExtra")] [InlineData("UserInfo")]
		[InlineData("SaveData")] [InlineData("RequestSaveData")] [InlineData("ClientSaveData")]
		[InlineData("BusinessEmpires")] [InlineData("BusinessEmpireData")] [InlineData("BusinessEmpireBootData")]
		[InlineData("BusinessData")] [InlineData("BasicEmpireData")] [InlineData("RequestResync")]
		[InlineData("ResyncData")] [InlineData("IAPProducts")] [InlineData("IAPProduct")]
		[InlineData("BusinessEmpireSimpleEcon")]
		public void BootSaveAndResyncMessagesReadBack(string name) {
			AssertReadsBack(name);
		}

		[Theory]
		[InlineData("BusinessPurchased")] [InlineData("BusinessPurchasedUnlock")] [InlineData("HireManager")]
		[InlineData("HireAccountant")] [InlineData("HireDiscounter")] [InlineData("HireUpgradeManager")]
		[InlineData("GeneralUpgrade")] [InlineData("DiamondUpgrade")] [InlineData("BuyDiamondUpgrade")]
		[InlineData("BuyDiamondUpgradeResponse")] [InlineData("Prestige")] [InlineData("ResourceUpdate")]
		[InlineData("BusinessResourceUpdate")] [InlineData("DiamondsUpdate")]
		public void EconomyMessagesReadBack(string name) {
			AssertReadsBack(name);
		}

		[Theory]
		[InlineData("GooglePurchaseVerifyRequest")] [InlineData("GooglePurchaseVerifyResponse")]
		[InlineData("GooglePurchaseComplete")] [InlineData("AmazonPurchaseVerifyRequest")]
		[InlineData("AmazonPurchaseVerifyResponse")] [InlineData("ApplePurchaseVerifyRequest")]
		[InlineData("ApplePurchaseVerified")] [InlineData("ApplePurchaseError")] [InlineData("BetaPurchase")]
		public void StorePurchaseMessagesReadBack(string name) {
			AssertReadsBack(name);
		}

		[Theory]
		[InlineData("FacebookUserInfo")] [InlineData("GooglePlusUserInfo")] [InlineData("GameCenterUserInfo")]
		[InlineData("GameCircleUserInfo")] [InlineData("BasicUserInfo")] [InlineData("PrivateUserInfo")]
		[InlineData("UserInfoResponse")] [InlineData("GetExistingUsers")] [InlineData("ExistingUserInfos")]
		[InlineData("GenderChoice")]
		public void AccountMessagesReadBack(string name) {
			AssertReadsBack(name);
		}

		[Theory]
		[InlineData("TutorialStepStart")] [InlineData("TutorialStepFinish")] [InlineData("TutorialFinish")]
		public void TutorialMessagesReadBack(string name) {
			AssertReadsBack(name);
		}

		[Theory]
		[InlineData("Notification")] [InlineData("InGameNotification")]
		public void NotificationMessagesReadBack(string name) {
			AssertReadsBack(name);
		}

		[Theory]
		[InlineData("PerfReport")] [InlineData("LoadTime")] [InlineData("DownloadTime")] [InlineData("ErrorReport")]
		[InlineData("ReferralTracking")] [InlineData("StatStringParam")] [InlineData("StatIntParam")]
		[InlineData("StatDoubleParam")] [InlineData("StoredServerStat")] [InlineData("AdView")]
		[InlineData("ABTestGroups")] [InlineData("Action")] [InlineData("ActionGroup")]
		public void TelemetryMessagesReadBack(string name) {
			AssertReadsBack(name);
		}

		private static void AssertReadsBack(string name) {
			// The name must match a class in that namespace; a misspelt one gives a null type, and
			// CreateInstance then throws.
			Type type = typeof(MessageFactory).Assembly.GetType(typeof(MessageFactory).Namespace + "." + name);
			// Seed 1 starts the values and Fill raises it per property, so in reflection order the
			// first property gets 1 (a string becomes "text 1"), the next 2, and so on.
			GruntMessage written = (GruntMessage) Fill(Activator.CreateInstance(type), 1);
			foreach (bool v1 in new[] { false, true }) {
				MemoryStream stream = new MemoryStream();
				if (v1) {
					// A fresh stream per format keeps the V1 bytes from following the tagged ones.
					written.WriteV1(new GruntWriter(stream));
				} else {
					written.Write(new GruntWriter(stream));
				}
				stream.Position = 0;
				GruntMessage read = MessageFactory.Instance.ReadMessage(stream);
				Assert.IsType(type, read);
				Assert.Equal(written, read);
				// Equal messages must also share hash codes; StaticComparer.Hash hashes lists in
				// order and dictionaries in any order, matching how they compare.
				Assert.Equal(written.GetHashCode(), read.GetHashCode());
			}
		}

		/// <summary>
		/// Sets every public property to a value of its own, lists and dictionaries to two items.
		/// </summary>
		private static object Fill(object message, int seed) {
			foreach (PropertyInfo property in message.GetType().GetProperties()) {
				// Properties without a public setter are left as the constructor made them.
				if (property.GetSetMethod() != null) {
					property.SetValue(message, Make(property.PropertyType, seed++));
				}
			}
			return message;
		}

		private static object Make(Type type, int seed) {
			if (type == typeof(string)) return "text " + seed;
			if (type == typeof(int)) return seed;
			// Scaling pushes longs past the Int32 range: seed 3 gives 30000000000, which a field
			// cut to 32 bits would not read back.
			if (type == typeof(long)) return seed * 10000000000L;
			if (type == typeof(double)) return seed + 0.5;
			if (type == typeof(float)) return seed + 0.25f;
			if (type == typeof(bool)) return seed % 2 == 0;
			// Each seed adds its own number of minutes to one fixed day, so every DateTime
			// property differs.
			if (type == typeof(DateTime)) return new DateTime(2026, 1, 1).AddMinutes(seed);
			if (type.IsEnum) {
				Array values = Enum.GetValues(type);
				// Avoids index 0 when the enum has other values: with four values, seed 5 gives 5
				// % 3 + 1 = 3, the fourth value; a single-value enum gets index 0.
				return values.GetValue(values.Length > 1 ? seed % (values.Length - 1) + 1 : 0);
			}
			// Nested messages start at seed * 100, so for seed 3 their values begin at 300 and
			// differ from the enclosing message's.
			if (typeof(GruntMessage).IsAssignableFrom(type)) return Fill(Activator.CreateInstance(type), seed * 100);
			// Any other type is taken to be a generic list (one type argument) or a dictionary
			// (two), built with two entries.
			Type[] items = type.GetGenericArguments();
			object collection = Activator.CreateInstance(type);
			for (int i = 0; i < 2; i++) {
				if (items.Length == 1) {
					((IList) collection).Add(Make(items[0], seed * 10 + i));
				} else {
					// Enum keys are Enum.ToObject of 0 and 1; other keys use seed * 10 + i, and
					// values seed * 10 + 5 + i, so for seed 2 the keys are 20 and 21 and the
					// values 25 and 26.
					object key = items[0].IsEnum ? Enum.ToObject(items[0], i) : Make(items[0], seed * 10 + i);
					((IDictionary) collection)[key] = Make(items[1], seed * 10 + 5 + i);
				}
			}
			return collection;
		}
	}
}
