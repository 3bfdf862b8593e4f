/*
 * Carries an Amazon purchase verification request made of six strings: user, product, purchase
 * token, package name, purchase ID and entry point. It supports two wire formats. WriteData and
 * InnerRead put a byte 16 tag before each string, while WriteDataV1 and InnerReadV1 put an Int32
 * 42 marker before each one. Neither format names its fields, so each reader must take the strings
 * in exactly the order its writer wrote them. The setters turn null into "", and Equals and
 * GetHashCode cover all six strings.
 */
using System;
using GalneZa.Grunt;
namespace GalneZa.Pebble.GameServerNotifications.Messages {
	public class AmazonPurchaseVerifyRequest : GruntMessage {
		/// <summary>
		/// Same text as the name both constructors pass to GruntMessage.
		/// </summary>
		private const string FULL_NAME = "AmazonPurchaseVerifyRequest1";
		
		
		/// <summary>
		/// Every string field starts as "", so a field the read never reaches keeps "" on a new
		/// message.
		/// </summary>
		private string userID = "";
		
		private string productID = "";
		
		private string purchaseToken = "";
		
		private string packageName = "";
		
		private string purchaseID = "";
		
		private string entryPoint = "";
		
		public AmazonPurchaseVerifyRequest() : 
				base("AmazonPurchaseVerifyRequest1") {
		}
		
		public AmazonPurchaseVerifyRequest(GruntReader reader) : 
				base("AmazonPurchaseVerifyRequest1", reader) {
		}
		
		/// <summary>
		/// Tagged read: each field is taken only while the group has data and ShouldReadNext
		/// answers READ; SKIP stops reading, and any other answer leaves the field at its current
		/// value and goes on to the next one.
		/// </summary>
		public override void InnerRead(GruntReader reader) {
			if (reader.DataLeftInGroup()) {
				// 16 matches the tag byte that WriteData writes before each string, and the answer
				// decides whether userID is read.
				switch (this.ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						this.userID = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				switch (this.ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						this.productID = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				switch (this.ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						this.purchaseToken = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup()) {
				switch (this.ShouldReadNext(16, reader)) {
					case ReadAction.READ:
						this.packageName = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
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
				// For the last field every answer other than READ ends the read, because no field
				// follows it.
				ReadAction tagActionEntryPoint = this.ShouldReadNext(16, reader);
				if ((tagActionEntryPoint != ReadAction.READ)) {
					return;
				}
				this.entryPoint = reader.ReadString();
			}
		}
		
		public override void WriteData(GruntWriter writer) {
			// The cast makes this a single byte rather than an Int32, matching the 16 that
			// InnerRead passes to ShouldReadNext. The order user, product, token, package,
			// purchase, entry must match InnerRead field for field.
			writer.Write(((byte)(16)));
			writer.Write(this.UserID);
			writer.Write(((byte)(16)));
			writer.Write(this.ProductID);
			writer.Write(((byte)(16)));
			writer.Write(this.PurchaseToken);
			writer.Write(((byte)(16)));
			writer.Write(this.PackageName);
			writer.Write(((byte)(16)));
			writer.Write(this.PurchaseID);
			writer.Write(((byte)(16)));
			writer.Write(this.EntryPoint);
			writer.Flush();
		}
		
		/// <summary>
		/// With skipFirst true the caller has already taken the first 42 marker, so userID is read
		/// at once. Each later string needs data left in the group and a next Int32 equal to 42,
		/// and the first failed check ends the read. Example: a group holding only 42, userID, 42,
		/// productID stops at the third DataLeftInGroup check, leaving purchaseToken and the fields
		/// after it unchanged.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			if (!skipFirst) {
				if (!reader.DataLeftInGroup()) {
					return;
				}
				// The marker is consumed even when it is not 42, so on a mismatch the reader is
				// left past it.
				if ((reader.ReadInt32() != 42)) {
					return;
				}
			}
			this.userID = reader.ReadString();
			if (!reader.DataLeftInGroup()) {
				return;
			}
			if ((reader.ReadInt32() != 42)) {
				return;
			}
			this.productID = reader.ReadString();
			if (!reader.DataLeftInGroup()) {
				return;
			}
			if ((reader.ReadInt32() != 42)) {
				return;
			}
			this.purchaseToken = reader.ReadString();
			if (!reader.DataLeftInGroup()) {
				return;
			}
			if ((reader.ReadInt32() != 42)) {
				return;
			}
			this.packageName = reader.ReadString();
			if (!reader.DataLeftInGroup()) {
				return;
			}
			if ((reader.ReadInt32() != 42)) {
				return;
			}
			this.purchaseID = reader.ReadString();
			if (!reader.DataLeftInGroup()) {
				return;
			}
			if ((reader.ReadInt32() != 42)) {
				return;
			}
			this.entryPoint = reader.ReadString();
		}
		
		public override void WriteDataV1(GruntWriter writer) {
			// Writes the Int32 42 marker that InnerReadV1 checks before each string. This uses the
			// fields directly, which hold the same values the getters return to WriteData.
			writer.Write(42);
			writer.Write(this.userID);
			writer.Write(42);
			writer.Write(this.productID);
			writer.Write(42);
			writer.Write(this.purchaseToken);
			writer.Write(42);
			writer.Write(this.packageName);
			writer.Write(42);
			writer.Write(this.purchaseID);
			writer.Write(42);
			writer.Write(this.entryPoint);
			writer.Flush();
		}
		
		public string UserID {
			get {
				return this.userID;
			}
			set {
				// Null is stored as "", so Equals and GetHashCode never meet a null set through
				// this property.
				this.userID = value == null ? "" : value;
			}
		}
		
		public string ProductID {
			get {
				return this.productID;
			}
			set {
				this.productID = value == null ? "" : value;
			}
		}
		
		public string PurchaseToken {
			get {
				return this.purchaseToken;
			}
			set {
				this.purchaseToken = value == null ? "" : value;
			}
		}
		
		public string PackageName {
			get {
				return this.packageName;
			}
			set {
				this.packageName = value == null ? "" : value;
			}
		}
		
		public string PurchaseID {
			get {
				return this.purchaseID;
			}
			set {
				this.purchaseID = value == null ? "" : value;
			}
		}
		
		public string EntryPoint {
			get {
				return this.entryPoint;
			}
			set {
				this.entryPoint = value == null ? "" : value;
			}
		}
		
		/// <summary>
		/// For null or any other type this falls back to base.Equals, so only another
		/// AmazonPurchaseVerifyRequest is compared field by field.
		/// </summary>
		public override bool Equals(object obj) {
			AmazonPurchaseVerifyRequest castObj = (obj as AmazonPurchaseVerifyRequest);
			if ((castObj != null)) {
				return this.Equals(castObj);
			}
			return base.Equals(obj);
		}
		
		/// <summary>
		/// A null obj gives false.
		/// </summary>
		public bool Equals(AmazonPurchaseVerifyRequest obj) {
			if ((obj == null)) {
				return false;
			}
			// string.Equals is ordinal and case-sensitive, so "ABC" and "abc" count as different.
			if ((obj.UserID.Equals(this.UserID) == false)) {
				return false;
			}
			if ((obj.ProductID.Equals(this.ProductID) == false)) {
				return false;
			}
			if ((obj.PurchaseToken.Equals(this.PurchaseToken) == false)) {
				return false;
			}
			if ((obj.PackageName.Equals(this.PackageName) == false)) {
				return false;
			}
			if ((obj.PurchaseID.Equals(this.PurchaseID) == false)) {
				return false;
			}
			if ((obj.EntryPoint.Equals(this.EntryPoint) == false)) {
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Built from the fields that Equals compares, so equal messages hash alike.
		/// </summary>
		public override int GetHashCode() {
			return StaticComparer.Hash(this.UserID, this.ProductID, this.PurchaseToken,
				this.PackageName, this.PurchaseID, this.EntryPoint);
		}
	}
}
