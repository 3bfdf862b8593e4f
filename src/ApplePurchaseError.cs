/*
 * Carries an Apple purchase error report made of a product ID, a transaction ID and an error
 * message. WriteData writes each string after a byte 16 tag for InnerRead, and WriteDataV1 writes
 * it after an Int32 42 marker for InnerReadV1. Both readers expect the order product, transaction,
 * message. The setters replace null with "", and equality needs all three strings to match.
 */
using System;
using GalneZa.Grunt;
namespace GalneZa.Pebble.GameServerNotifications.Messages {
	public class ApplePurchaseError : GruntMessage {
		private const string FULL_NAME = "ApplePurchaseError1";
		
		
		private string productId = "";
		
		private string transactionId = "";
		
		/// <summary>
		/// The error text is carried as a single string in both formats and is not parsed here.
		/// </summary>
		private string errorMessage = "";
		
		public ApplePurchaseError() : 
				base("ApplePurchaseError1") {
		}
		
		public ApplePurchaseError(GruntReader reader) : 
				base("ApplePurchaseError1", reader) {
		}
		
		/// <summary>
		/// Tagged read; SKIP stops early and any answer other than READ leaves that field as "".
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
				// Last field: any answer other than READ ends the read without touching
				// errorMessage.
				ReadAction tagActionErrorMessage = this.ShouldReadNext(16, reader);
				if ((tagActionErrorMessage != ReadAction.READ)) {
					return;
				}
				this.errorMessage = reader.ReadString();
			}
		}
		
		public override void WriteData(GruntWriter writer) {
			// The order product, transaction, message must stay in step with InnerRead, which
			// takes the fields by position.
			writer.Write(((byte)(16)));
			writer.Write(this.ProductId);
			writer.Write(((byte)(16)));
			writer.Write(this.TransactionId);
			writer.Write(((byte)(16)));
			writer.Write(this.ErrorMessage);
			writer.Flush();
		}
		
		/// <summary>
		/// Reading stops at the first point where the group has no data or a marker other than 42
		/// turns up. Example: a group holding 42, productId, 42, transactionId fills those two
		/// fields and returns at the third DataLeftInGroup check, leaving errorMessage as it was.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			if (!skipFirst) {
				if (!reader.DataLeftInGroup()) {
					return;
				}
				// The marker has already been consumed when this comparison fails.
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
			this.errorMessage = reader.ReadString();
		}
		
		public override void WriteDataV1(GruntWriter writer) {
			// 42 is the marker InnerReadV1 compares against before each string.
			writer.Write(42);
			writer.Write(this.productId);
			writer.Write(42);
			writer.Write(this.transactionId);
			writer.Write(42);
			writer.Write(this.errorMessage);
			writer.Flush();
		}
		
		public string ProductId {
			get {
				return this.productId;
			}
			set {
				// Null is stored as "", so Equals can call Equals on each getter's result without
				// a null check.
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
		
		public string ErrorMessage {
			get {
				return this.errorMessage;
			}
			set {
				this.errorMessage = value == null ? "" : value;
			}
		}
		
		/// <summary>
		/// Null or a different type goes to base.Equals rather than the field comparison.
		/// </summary>
		public override bool Equals(object obj) {
			ApplePurchaseError castObj = (obj as ApplePurchaseError);
			if ((castObj != null)) {
				return this.Equals(castObj);
			}
			return base.Equals(obj);
		}
		
		/// <summary>
		/// A null obj gives false; all three strings have to match.
		/// </summary>
		public bool Equals(ApplePurchaseError obj) {
			if ((obj == null)) {
				return false;
			}
			if ((obj.ProductId.Equals(this.ProductId) == false)) {
				return false;
			}
			if ((obj.TransactionId.Equals(this.TransactionId) == false)) {
				return false;
			}
			if ((obj.ErrorMessage.Equals(this.ErrorMessage) == false)) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Built from the fields that Equals compares, so equal messages hash alike.
		/// </summary>
		public override int GetHashCode() {
			return StaticComparer.Hash(this.ProductId, this.TransactionId, this.ErrorMessage);
		}
	}
}
