/*
 * Checks, on hand-built byte streams, the rules of reading. An unknown type name gives null, and a
 * wrong tag or marker, or an early end of body, leaves later fields at their defaults. Bytes left
 * unread in a body, even inside a nested group, are passed over so the next message reads cleanly,
 * and Equals tells apart messages that differ in one item. ReadChangeServer wraps a test's fields
 * in the name ChangeServer1 and one group, and WriteTag writes the right or wrong tag for either
 * format.
 */
using System;
using System.IO;
using GalneZa.Grunt;
using GalneZa.Pebble.GameServerNotifications.Messages;
using Xunit;

namespace GalneZa.Pebble.GameServerNotifications.Tests
{
	/// <summary>
	/// The rules that the reading of every message rests on, shown on ChangeServer (host, port,
	/// content location) and on the list and dictionary messages.
	/// </summary>
	public class ReadingRulesTests
	{
		[Fact]
		public void UnknownTypeNameReadsAsNull() {
			MemoryStream stream = new MemoryStream();
			// Only the type name is written; IMessageFactory returns null for an unknown name, so
			// no body is needed.
			new GruntWriter(stream).Write("NoSuchMessage1");
			stream.Position = 0;

			Assert.Null(MessageFactory.Instance.ReadMessage(stream));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void WrongTagOrMarkerStopsTheRead(bool v1) {
			ChangeServer read = ReadChangeServer(writer => {
				WriteTag(writer, v1, true);
				writer.Write("localhost");
				// The wrong tag (17, or marker 43) before the port stops the read here, so Port
				// and ContentLocation keep their defaults even though a right tag follows later.
				WriteTag(writer, v1, false);
				writer.Write(7777);
				WriteTag(writer, v1, true);
				writer.Write("content/v2");
			});

			Assert.Equal("localhost", read.Host);
			Assert.Equal(0, read.Port);
			Assert.Equal("", read.ContentLocation);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void BodyThatEndsEarlyLeavesLaterFieldsAtDefaults(bool v1) {
			// In V1 form the body starts with the Int32 42, which the base constructor consumes as
			// the marker before it calls InnerReadV1 with skipFirst true.
			ChangeServer read = ReadChangeServer(writer => {
				WriteTag(writer, v1, true);
				writer.Write("localhost");
			});

			Assert.Equal("localhost", read.Host);
			Assert.Equal(0, read.Port);
			Assert.Equal("", read.ContentLocation);
		}

		[Fact]
		public void MessagesOnOneStreamReadBackInTurnPastUnreadBytes() {
			MemoryStream stream = new MemoryStream();
			GruntWriter writer = new GruntWriter(stream);
			writer.Write("ChangeServer1");
			writer.EnterGroup();
			writer.Write((byte) 16);
			writer.Write("localhost");
			writer.Write((byte) 16);
			writer.Write(7777);
			writer.Write((byte) 16);
			writer.Write("content/v2");
			// A field this reader does not know.
			writer.Write((byte) 16);
			// The extra Int64 comes after the last known field; exiting the group discards it, as
			// the final position check confirms.
			writer.Write(123456789L);
			writer.ExitGroup();
			Ping ping = new Ping { Timestamp = 1767225600000L, ServerDelay = 12 };
			ping.Write(writer);
			SetLanguage language = new SetLanguage();
			language.Language = "de";
			language.WriteV1(writer);
			stream.Position = 0;

			ChangeServer first = Assert.IsType<ChangeServer>(MessageFactory.Instance.ReadMessage(stream));
			Assert.Equal("content/v2", first.ContentLocation);
			Assert.Equal(ping, MessageFactory.Instance.ReadMessage(stream));
			Assert.Equal(language, MessageFactory.Instance.ReadMessage(stream));
			// A position equal to the length shows that each read consumed exactly its own name
			// and group, the unknown field included.
			Assert.Equal(stream.Length, stream.Position);
		}

		[Fact]
		public void ReaderLeavesTheWholeMessageWhenANestedGroupStopsTheRead() {
			MemoryStream stream = new MemoryStream();
			GruntWriter writer = new GruntWriter(stream);
			writer.Write("LoginEcon1");
			writer.EnterGroup();
			writer.Write((byte) 16);
			writer.Write(1767225600000L);
			writer.Write((byte) 16);
			writer.EnterGroup();
			// A wrong tag before Starter's first field.
			writer.Write((byte) 17);
			writer.Write(250.5);
			// The read stops inside Starter's nested group and leaves it open; the base reading
			// constructor exits every group still open down to its starting depth, so both are
			// left.
			writer.ExitGroup();
			writer.ExitGroup();
			Ping ping = new Ping { Timestamp = 1767225600000L, ServerDelay = 12 };
			ping.Write(writer);
			stream.Position = 0;

			// Reads through one GruntReader by hand, so a group left open by LoginEcon would make
			// the next string read miss the Ping name.
			GruntReader reader = new GruntReader(stream);
			Assert.Equal("LoginEcon1", reader.ReadString());
			Assert.Equal(1767225600000L, new LoginEcon(reader).Time);
			Assert.Equal("Ping1", reader.ReadString());
			Assert.Equal(ping, new Ping(reader));
		}

		[Fact]
		public void EqualsTellsApartOneListItemOrOneDictionaryEntry() {
			// Each pair differs in one place: the second product's bonus, a setting's value, or a
			// setting's key with the same value.
			Assert.NotEqual(Products(50), Products(60));
			Assert.NotEqual(Settings("sound", 0), Settings("sound", 1));
			Assert.NotEqual(Settings("sound", 0), Settings("music", 0));
		}

		private static IAPProducts Products(int bonus) {
			IAPProducts products = new IAPProducts();
			products.Products.Add(new IAPProduct { ProductID = "diamonds.small", BaseDiamonds = 100 });
			products.Products.Add(new IAPProduct { ProductID = "diamonds.large", BaseDiamonds = 500, BonusDiamonds = bonus });
			return products;
		}

		private static SettingsSync Settings(string key, int value) {
			SettingsSync settings = new SettingsSync();
			settings.Settings["language"] = 1;
			settings.Settings[key] = value;
			return settings;
		}

		/// <summary>
		/// Writes the tag byte 16 or the V1 marker 42, or a wrong one of the same size.
		/// </summary>
		private static void WriteTag(GruntWriter writer, bool v1, bool right) {
			if (v1) {
				writer.Write(right ? 42 : 43);
			} else {
				writer.Write((byte) (right ? 16 : 17));
			}
		}

		/// <summary>
		/// Produces the layout GruntMessage.Write gives, the name then one length-prefixed group,
		/// while the test controls every tag and field byte inside it.
		/// </summary>
		private static ChangeServer ReadChangeServer(Action<GruntWriter> body) {
			MemoryStream stream = new MemoryStream();
			GruntWriter writer = new GruntWriter(stream);
			writer.Write("ChangeServer1");
			writer.EnterGroup();
			body(writer);
			writer.ExitGroup();
			stream.Position = 0;
			return Assert.IsType<ChangeServer>(MessageFactory.Instance.ReadMessage(stream));
		}
	}
}
