/*
 * Builds a ChangeServer, an IAPProducts with three products and a SettingsSync with three
 * settings. For each message it writes with Write and then with WriteV1 into a fresh MemoryStream,
 * rewinds the stream and reads the message back through MessageFactory.Instance. It then prints
 * the type name, the format, the byte count and a summary of the message read, and whether that
 * message equals the one written. Each pass gets its own stream and writer, so one format's bytes
 * never precede another's.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GalneZa.Grunt;
using GalneZa.Pebble.GameServerNotifications.Messages;

namespace GalneZa.Pebble.GameServerNotifications.Examples
{
	/// <summary>
	/// Writes three messages in both formats and reads each back through MessageFactory.
	/// </summary>
	public static class Program
	{
		public static void Main() {
			ChangeServer change = new ChangeServer();
			change.Host = "localhost";
			change.Port = 7777;
			change.ContentLocation = "content/v2";

			IAPProducts products = new IAPProducts();
			products.Products.Add(new IAPProduct { ProductID = "diamonds.small", BaseDiamonds = 100, BonusDiamonds = 0 });
			products.Products.Add(new IAPProduct { ProductID = "diamonds.medium", BaseDiamonds = 550, BonusDiamonds = 50 });
			products.Products.Add(new IAPProduct { ProductID = "diamonds.large", BaseDiamonds = 1200, BonusDiamonds = 200 });

			SettingsSync settings = new SettingsSync();
			settings.Settings["music"] = 1;
			settings.Settings["sound"] = 0;
			settings.Settings["notifications"] = 1;

			foreach (GruntMessage message in new GruntMessage[] { change, products, settings }) {
				foreach (bool v1 in new[] { false, true }) {
					// A new stream per pass means ReadMessage finds exactly one message, starting
					// at position zero.
					MemoryStream stream = new MemoryStream();
					GruntWriter writer = new GruntWriter(stream);
					if (v1) {
						message.WriteV1(writer);
					} else {
						message.Write(writer);
					}
					// Writing leaves the position at the end, and ReadMessage reads from the
					// current position, so without this rewind it would find no bytes.
					stream.Position = 0;
					GruntMessage read = MessageFactory.Instance.ReadMessage(stream);
					// The length counts the length-prefixed type name, the Int32 group length and
					// the body.
					Console.WriteLine("{0} ({1}, {2} bytes): {3}", read.GetType().Name, v1 ? "WriteV1" : "Write",
						stream.Length, Describe(read));
					Console.WriteLine("  equals what was written: {0}", message.Equals(read));
				}
			}
		}

		/// <summary>
		/// Picks a summary by runtime type; anything that is neither ChangeServer nor IAPProducts
		/// is cast to SettingsSync, so any other message type throws InvalidCastException.
		/// </summary>
		private static string Describe(GruntMessage message) {
			ChangeServer change = message as ChangeServer;
			if (change != null) {
				return string.Format("Host={0} Port={1} ContentLocation={2}", change.Host, change.Port, change.ContentLocation);
			}
			IAPProducts products = message as IAPProducts;
			if (products != null) {
				return string.Join(", ", products.Products.Select(p =>
					string.Format("{0} ({1}+{2} diamonds)", p.ProductID, p.BaseDiamonds, p.BonusDiamonds)));
			}
			SettingsSync settings = (SettingsSync) message;
			return string.Join(", ", settings.Settings.Select(s => s.Key + "=" + s.Value));
		}
	}
}
