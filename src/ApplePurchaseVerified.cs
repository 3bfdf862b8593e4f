/*
 * Reports that an Apple purchase passed verification, as a product ID and a transaction ID.
 * WriteData tags each string with byte 16 for InnerRead, and WriteDataV1 marks each with Int32 42
 * for InnerReadV1. Both readers take the product ID first and the transaction ID second. The
 * setters store null as "", and Equals and GetHashCode use both IDs.
 */
using System;
using GalneZa.Grunt;
namespace GalneZa.Pebble.GameServerNotifications.Messages {
	public class ApplePurchaseVerified : GruntMessage {
		private const string FULL_NAME = "ApplePurchaseVerified1";
		
		
		private string productId = "";
		
		private string transactionId = "";
		
		public ApplePurchaseVerified() : 
				base("ApplePurchaseVerified1") {
		}
		
		public ApplePurchaseVerified(GruntReader reader) : 
				base("ApplePurchaseVerified1", reader) {
		}
		
		/// <summary>
		/// Tagged read of two strings; SKIP stops, and any answer other than READ skips productId.
		/// </summary>
		public override void InnerRead(GruntReader reader) {
			if (reader.DataLeftInGroup()) {
				switch (this.ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						this.productId = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				// transactionId is set only on READ; otherwise it stays "" or the value it had
				// before.
				ReadAction tagActionTransactionId = this.ShouldReadNext(16, reader);
				if ((tagActionTransactionId != ReadAction.READ)) {
					return;
				}
				this.transactionId = reader.ReadString();
			}
		}
		
		public override void WriteData(GruntWriter writer) {
			// The tag byte and string order must match the two reads in InnerRead.
			writer.Write(((byte)(16)));
			writer.Write(this.ProductId);
			writer.Write(((byte)(16)));
			writer.Write(this.TransactionId);
			writer.Flush();
		}
		
		/// <summary>
		/// With skipFirst true the first marker check is left to the caller. transactionId is read
		/// only if the group still has data and the next Int32 is 42, and otherwise it keeps its
		/// value.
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
			this.productId = reader.ReadString();
			if (!reader.DataLeftInGroup()) {
				return;
			}
			if ((reader.ReadInt32() != 42)) {
				return;
			}
			this.transactionId = reader.ReadString();
		}
		
		public override void WriteDataV1(GruntWriter writer) {
			// Writes the 42 markers that InnerReadV1 checks, one before each string.
			writer.Write(42);
			writer.Write(this.productId);
			writer.Write(42);
			writer.Write(this.transactionId);
			writer.Flush();
		}
		
		public string ProductId {
			get {
				return this.productId;
			}
			set {
				this.productId = value == null ? "" : value;
			}
		}
		
		public string TransactionId {
			get {
				return this.transactionId;
			}
			set {
				this.transactionId = value == null ? "" : value;
			}
		}
		
		/// <summary>
		/// Only another ApplePurchaseVerified is compared by ID; anything else goes to base.Equals.
		/// </summary>
		public override bool Equals(object obj) {
			ApplePurchaseVerified castObj = (obj as ApplePurchaseVerified);
			if ((castObj != null)) {
				return this.Equals(castObj);
			}
			return base.Equals(obj);
		}
		
		/// <summary>
		/// A null obj gives false.
		/// </summary>
		public bool Equals(ApplePurchaseVerified obj) {
			if ((obj == null)) {
				return false;
			}
			// Ordinal, case-sensitive comparison of the two IDs.
			if ((obj.ProductId.Equals(this.ProductId) == false)) {
				return false;
			}
			if ((obj.TransactionId.Equals(this.TransactionId) == false)) {
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() {
			return StaticComparer.Hash(this.ProductId, this.TransactionId);
		}
	}
}
