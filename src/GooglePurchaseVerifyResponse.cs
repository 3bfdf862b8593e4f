/*
 * Carries a purchase verification result as a product ID, the purchase data and a valid flag. It
 * supports two wire layouts. WriteData and InnerRead prefix each field with a 0x10 byte and
 * consult ShouldReadNext. WriteDataV1 and InnerReadV1 prefix each field with the int 42 and stop
 * at the first missing or wrong marker. Fields not reached keep their prior values. The string
 * setters turn null into empty, which Equals and GetHashCode depend on.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
    public class GooglePurchaseVerifyResponse : GruntMessage {
        private const string FULL_NAME = "GooglePurchaseVerifyResponse1";
        
        private string productID = "";
        
        private string purchaseData = "";
        
        /// <summary>
        /// Holds false until InnerRead, InnerReadV1 or the setter assigns it.
        /// </summary>
        private bool valid;
        
        public GooglePurchaseVerifyResponse() : 
                base(FULL_NAME) {
        }
        
        public GooglePurchaseVerifyResponse(GruntReader reader) : 
                base(FULL_NAME, reader) {
        }
        
        /// <summary>
        /// SKIP on the first or second field ends the read; any other non-READ action moves on to
        /// the next field. Example: SKIP at purchaseData leaves productID read, while purchaseData
        /// and valid keep their values.
        /// </summary>
        public override void InnerRead(GruntReader reader) {
            if (reader.DataLeftInGroup()) {
                switch (ShouldReadNext(0x10, reader)) {
                    case ReadAction.READ:
                        this.productID = reader.ReadString();
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                switch (ShouldReadNext(0x10, reader)) {
                    case ReadAction.READ:
                        this.purchaseData = reader.ReadString();
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                // For the final field, any non-READ action ends the read.
                if ((ShouldReadNext(0x10, reader) != ReadAction.READ)) {
                    return;
                }
                this.valid = reader.ReadBoolean();
            }
        }
        
        /// <summary>
        /// Writes productID, purchaseData and valid in this order. Both read methods expect the
        /// same order.
        /// </summary>
        public override void WriteData(GruntWriter writer) {
            writer.Write(((byte)(0x10)));
            writer.Write(this.ProductID);
            writer.Write(((byte)(0x10)));
            writer.Write(this.PurchaseData);
            writer.Write(((byte)(0x10)));
            writer.Write(this.Valid);
            writer.Flush();
        }
        
        /// <summary>
        /// If skipFirst is true, the leading 42 is not read, so the reader must already be at
        /// productID. Each marker int is consumed even when it is not 42.
        /// </summary>
        public override void InnerReadV1(GruntReader reader, bool skipFirst) {
            if ((skipFirst != true)) {
                if (((reader.DataLeftInGroup() != true) 
                            || (reader.ReadInt32() != 42))) {
                    return;
                }
            }
            this.productID = reader.ReadString();
            // Example: if data remains but the next int is anything other than 42, the method
            // returns. purchaseData and valid then stay as they were.
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.purchaseData = reader.ReadString();
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.valid = reader.ReadBoolean();
        }
        
        /// <summary>
        /// Writes the fields directly. The properties return the same values, so the output equals
        /// what they would give.
        /// </summary>
        public override void WriteDataV1(GruntWriter writer) {
            writer.Write(42);
            writer.Write(this.productID);
            writer.Write(42);
            writer.Write(this.purchaseData);
            writer.Write(42);
            writer.Write(this.valid);
            writer.Flush();
        }
        
        public string ProductID {
            get {
                return this.productID;
            }
            set {
                this.productID = ((value == null) ? "" : value);
            }
        }
        
        public string PurchaseData {
            get {
                return this.purchaseData;
            }
            set {
                this.purchaseData = ((value == null) ? "" : value);
            }
        }
        
        public bool Valid {
            get {
                return this.valid;
            }
            set {
                this.valid = value;
            }
        }
        
        /// <summary>
        /// Only a non-null instance of this exact type reaches the typed Equals. Other arguments go
        /// to the base class comparison.
        /// </summary>
        public override bool Equals(object obj) {
            GooglePurchaseVerifyResponse o = (obj as GooglePurchaseVerifyResponse);
            if ((o != null)) {
                return this.Equals(o);
            }
            return base.Equals(obj);
        }
        
        /// <summary>
        /// A null argument gives false. String fields are never null because the setters and
        /// defaults use empty strings.
        /// </summary>
        public bool Equals(GooglePurchaseVerifyResponse o) {
            if ((o == null)) {
                return false;
            }
            if ((o.ProductID.Equals(this.ProductID) != true)) {
                return false;
            }
            if ((o.PurchaseData.Equals(this.PurchaseData) != true)) {
                return false;
            }
            if ((o.Valid.Equals(this.Valid) != true)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hashes the same three values that Equals compares, so equal responses get equal hashes.
        /// </summary>
        public override int GetHashCode() {
            return StaticComparer.Hash(this.ProductID, this.PurchaseData, this.Valid);
        }
    }
}
