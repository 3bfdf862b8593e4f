/*
 * Carries the answer to an Amazon purchase verification, a purchase ID and a success flag. It has
 * the same two wire formats as the request. WriteData and InnerRead use a byte 16 tag before each
 * value, while WriteDataV1 and InnerReadV1 use an Int32 42 marker. Each reader takes the ID first
 * and the flag second, and Equals and GetHashCode use both values.
 */
using System;
using GalneZa.Grunt;
namespace GalneZa.Pebble.GameServerNotifications.Messages {
	public class AmazonPurchaseVerifyResponse : GruntMessage {
		private const string FULL_NAME = "AmazonPurchaseVerifyResponse1";
		
		
		private string purchaseID = "";
		
		/// <summary>
		/// Written with writer.Write(bool) in both formats and read back with ReadBoolean.
		/// </summary>
		private bool success;
		
		public AmazonPurchaseVerifyResponse() : 
				base("AmazonPurchaseVerifyResponse1") {
		}
		
		public AmazonPurchaseVerifyResponse(GruntReader reader) : 
				base("AmazonPurchaseVerifyResponse1", reader) {
		}
		
		/// <summary>
		/// Same tagged scheme as the request: SKIP stops, and any answer other than READ skips the
		/// purchase ID.
		/// </summary>
		public override void InnerRead(GruntReader reader) {
			if (reader.DataLeftInGroup()) {
				switch (this.ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						this.purchaseID = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				// success stays false unless the tag answers READ, so an absent flag reads as
				// failure.
				ReadAction tagActionSuccess = this.ShouldReadNext(16, reader);
				if ((tagActionSuccess != ReadAction.READ)) {
					return;
				}
				this.success = reader.ReadBoolean();
			}
		}
		
		public override void WriteData(GruntWriter writer) {
			writer.Write(((byte)(16)));
			writer.Write(this.PurchaseID);
			writer.Write(((byte)(16)));
			writer.Write(this.Success);
			writer.Flush();
		}
		
		/// <summary>
		/// With skipFirst false the first 42 marker is checked here. If the data runs out or the
		/// next marker is not 42 before the flag, success keeps the value it had.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			if (!skipFirst) {
				if (!reader.DataLeftInGroup()) {
					return;
				}
				if ((reader.ReadInt32() != 42)) {
					return;
				}
			}
			this.purchaseID = reader.ReadString();
			if (!reader.DataLeftInGroup()) {
				return;
			}
			if ((reader.ReadInt32() != 42)) {
				return;
			}
			// Read only after the second marker matched 42, so the ID always comes before the
			// flag.
			this.success = reader.ReadBoolean();
		}
		
		public override void WriteDataV1(GruntWriter writer) {
			writer.Write(42);
			writer.Write(this.purchaseID);
			writer.Write(42);
			writer.Write(this.success);
			writer.Flush();
		}
		
		public string PurchaseID {
			get {
				return this.purchaseID;
			}
			set {
				this.purchaseID = value == null ? "" : value;
			}
		}
		
		public bool Success {
			get {
				return this.success;
			}
			set {
				this.success = value;
			}
		}
		
		public override bool Equals(object obj) {
			AmazonPurchaseVerifyResponse castObj = (obj as AmazonPurchaseVerifyResponse);
			if ((castObj != null)) {
				return this.Equals(castObj);
			}
			return base.Equals(obj);
		}
		
		/// <summary>
		/// A null obj gives false.
		/// </summary>
		public bool Equals(AmazonPurchaseVerifyResponse obj) {
			if ((obj == null)) {
				return false;
			}
			if ((obj.PurchaseID.Equals(this.PurchaseID) == false)) {
				return false;
			}
			// Two responses with the same purchase ID but different Success values are not equal.
			if ((obj.Success.Equals(this.Success) == false)) {
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() {
			return StaticComparer.Hash(this.PurchaseID, this.Success);
		}
	}
}
