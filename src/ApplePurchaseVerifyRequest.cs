/*
 * Carries a request to verify an Apple purchase, made of a product ID, a transaction ID and the
 * receipt data. WriteData writes each string after a byte 16 tag for InnerRead, and WriteDataV1
 * writes it after an Int32 42 marker for InnerReadV1. Both readers expect product, transaction,
 * receipt in that order. The setters keep null out of the fields, and Equals and GetHashCode use
 * all three strings.
 */
using System;
using GalneZa.Grunt;
namespace GalneZa.Pebble.GameServerNotifications.Messages {
	public class ApplePurchaseVerifyRequest : GruntMessage {
		private const string FULL_NAME = "ApplePurchaseVerifyRequest1";
		
		
		private string productId = "";
		
		private string transactionId = "";
		
		/// <summary>
		/// The receipt is stored and sent as one string in both formats, with no parsing here.
		/// </summary>
		private string receiptData = "";
		
		public ApplePurchaseVerifyRequest() : 
				base("ApplePurchaseVerifyRequest1") {
		}
		
		public ApplePurchaseVerifyRequest(GruntReader reader) : 
				base("ApplePurchaseVerifyRequest1", reader) {
		}
		
		/// <summary>
		/// Tagged read: SKIP stops, any answer other than READ skips a field and leaves it "", and
		/// READ reads it.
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
				switch (this.ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						this.transactionId = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				// receiptData comes last, so any answer other than READ simply ends the read.
				ReadAction tagActionReceiptData = this.ShouldReadNext(16, reader);
				if ((tagActionReceiptData != ReadAction.READ)) {
					return;
				}
				this.receiptData = reader.ReadString();
			}
		}
		
		public override void WriteData(GruntWriter writer) {
			// Each string is written after a single byte 16 tag, and InnerRead reads them back in
			// this same order.
			writer.Write(((byte)(16)));
			writer.Write(this.ProductId);
			writer.Write(((byte)(16)));
			writer.Write(this.TransactionId);
			writer.Write(((byte)(16)));
			writer.Write(this.ReceiptData);
			writer.Flush();
		}
		
		/// <summary>
		/// With skipFirst false the first marker must be 42 before productId is read. Each later
		/// string needs remaining data and another 42 marker. Example: a group ending after 42,
		/// productId returns at the second DataLeftInGroup check, leaving transactionId and
		/// receiptData unchanged.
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
			if (!reader.DataLeftInGroup()) {
				return;
			}
			if ((reader.ReadInt32() != 42)) {
				return;
			}
			this.receiptData = reader.ReadString();
		}
		
		public override void WriteDataV1(GruntWriter writer) {
			// 42 is the marker InnerReadV1 expects before each of the three strings.
			writer.Write(42);
			writer.Write(this.productId);
			writer.Write(42);
			writer.Write(this.transactionId);
			writer.Write(42);
			writer.Write(this.receiptData);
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
		
		public string ReceiptData {
			get {
				return this.receiptData;
			}
			set {
				// Null is stored as "", so GetHashCode and Equals work on non-null strings set
				// through this property.
				this.receiptData = value == null ? "" : value;
			}
		}
		
		/// <summary>
		/// Null or a different type goes to base.Equals, so only this message type is compared
		/// field by field.
		/// </summary>
		public override bool Equals(object obj) {
			ApplePurchaseVerifyRequest castObj = (obj as ApplePurchaseVerifyRequest);
			if ((castObj != null)) {
				return this.Equals(castObj);
			}
			return base.Equals(obj);
		}
		
		/// <summary>
		/// A null obj gives false; receipt data is compared as an exact string match.
		/// </summary>
		public bool Equals(ApplePurchaseVerifyRequest obj) {
			if ((obj == null)) {
				return false;
			}
			if ((obj.ProductId.Equals(this.ProductId) == false)) {
				return false;
			}
			if ((obj.TransactionId.Equals(this.TransactionId) == false)) {
				return false;
			}
			if ((obj.ReceiptData.Equals(this.ReceiptData) == false)) {
				return false;
			}
			return true;
		}
		
		public override int GetHashCode() {
			// Uses the same three strings that Equals compares, so equal requests get equal
			// hashes.
			return StaticComparer.Hash(this.ProductId, this.TransactionId, this.ReceiptData);
		}
	}
}
