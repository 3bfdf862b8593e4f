/*
 * Carries a purchase verification request as six values: five strings (signature, signed data,
 * product ID, entry point and purchase ID) and a success flag. The values move in a fixed order
 * through two wire layouts. In WriteData and InnerRead each field follows a 0x10 byte and goes
 * through ShouldReadNext. In WriteDataV1 and InnerReadV1 each field follows the int 42. Both
 * readers stop early when the group runs out or a marker step fails, so fields after the stopping
 * point keep their earlier values. The null-to-empty setters let Equals and GetHashCode treat
 * every string as non-null.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
    public class GooglePurchaseVerifyRequest : GruntMessage {
        private const string FULL_NAME = "GooglePurchaseVerifyRequest1";
        
        /// <summary>
        /// All five string fields start empty, and their setters store empty for null. Equals
        /// relies on this when it calls Equals on them directly.
        /// </summary>
        private string signature = "";
        
        private string signedData = "";
        
        private string productID = "";
        
        private string entryPoint = "";
        
        /// <summary>
        /// Holds false until a read or the setter supplies a value.
        /// </summary>
        private bool success;
        
        private string purchaseID = "";
        
        public GooglePurchaseVerifyRequest() : 
                base(FULL_NAME) {
        }
        
        public GooglePurchaseVerifyRequest(GruntReader reader) : 
                base(FULL_NAME, reader) {
        }
        
        /// <summary>
        /// Fields are read in the same order WriteData writes them. SKIP ends the read,
        /// leaving later fields at their defaults; any other non-READ action falls through to the
        /// next field.
        /// </summary>
        public override void InnerRead(GruntReader reader) {
            if (reader.DataLeftInGroup()) {
                switch (ShouldReadNext(0x10, reader)) {
                    case ReadAction.READ:
                        this.signature = reader.ReadString();
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                switch (ShouldReadNext(0x10, reader)) {
                    case ReadAction.READ:
                        this.signedData = reader.ReadString();
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            // Example: if this third ShouldReadNext returns SKIP, only signature and signedData
            // are filled. On a new instance, productID, entryPoint and purchaseID stay empty and
            // success stays false.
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
                        this.entryPoint = reader.ReadString();
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                switch (ShouldReadNext(0x10, reader)) {
                    case ReadAction.READ:
                        // ReadBoolean has to match the Write(bool) call that WriteData makes for
                        // the fifth field.
                        this.success = reader.ReadBoolean();
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                // This is the last field, so nothing remains to fall through to, and any non-READ
                // action just ends the read.
                if ((ShouldReadNext(0x10, reader) != ReadAction.READ)) {
                    return;
                }
                this.purchaseID = reader.ReadString();
            }
        }
        
        /// <summary>
        /// Writes all six fields unconditionally, each after a 0x10 byte, in the order InnerRead
        /// expects them. Reordering here needs the same change in InnerRead.
        /// </summary>
        public override void WriteData(GruntWriter writer) {
            writer.Write(((byte)(0x10)));
            writer.Write(this.Signature);
            writer.Write(((byte)(0x10)));
            writer.Write(this.SignedData);
            writer.Write(((byte)(0x10)));
            writer.Write(this.ProductID);
            writer.Write(((byte)(0x10)));
            writer.Write(this.EntryPoint);
            writer.Write(((byte)(0x10)));
            writer.Write(this.Success);
            writer.Write(((byte)(0x10)));
            writer.Write(this.PurchaseID);
            writer.Flush();
        }
        
        /// <summary>
        /// If skipFirst is true, the first 42 is not read here, so the reader must already be on
        /// the signature string. Each later marker int is consumed whatever its value. A value
        /// other than 42, or an empty group, ends the method.
        /// </summary>
        public override void InnerReadV1(GruntReader reader, bool skipFirst) {
            if ((skipFirst != true)) {
                if (((reader.DataLeftInGroup() != true) 
                            || (reader.ReadInt32() != 42))) {
                    return;
                }
            }
            this.signature = reader.ReadString();
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.signedData = reader.ReadString();
            // Example: a group that ends right after signedData fails here. productID, entryPoint,
            // success and purchaseID then keep whatever they held before.
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.productID = reader.ReadString();
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.entryPoint = reader.ReadString();
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.success = reader.ReadBoolean();
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.purchaseID = reader.ReadString();
        }
        
        /// <summary>
        /// Writes the fields directly, not through the properties. The getters return the fields
        /// unchanged, so the output is the same. The field order matches InnerReadV1.
        /// </summary>
        public override void WriteDataV1(GruntWriter writer) {
            writer.Write(42);
            writer.Write(this.signature);
            writer.Write(42);
            writer.Write(this.signedData);
            writer.Write(42);
            writer.Write(this.productID);
            writer.Write(42);
            writer.Write(this.entryPoint);
            writer.Write(42);
            writer.Write(this.success);
            writer.Write(42);
            writer.Write(this.purchaseID);
            writer.Flush();
        }
        
        public string Signature {
            get {
                return this.signature;
            }
            set {
                // Assigning null stores an empty string; the other string setters below do the
                // same.
                this.signature = ((value == null) ? "" : value);
            }
        }
        
        public string SignedData {
            get {
                return this.signedData;
            }
            set {
                this.signedData = ((value == null) ? "" : value);
            }
        }
        
        public string ProductID {
            get {
                return this.productID;
            }
            set {
                this.productID = ((value == null) ? "" : value);
            }
        }
        
        public string EntryPoint {
            get {
                return this.entryPoint;
            }
            set {
                this.entryPoint = ((value == null) ? "" : value);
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
        
        public string PurchaseID {
            get {
                return this.purchaseID;
            }
            set {
                this.purchaseID = ((value == null) ? "" : value);
            }
        }
        
        /// <summary>
        /// A non-null argument of this exact type goes to the typed Equals. Anything else falls
        /// back to the base class comparison.
        /// </summary>
        public override bool Equals(object obj) {
            GooglePurchaseVerifyRequest o = (obj as GooglePurchaseVerifyRequest);
            if ((o != null)) {
                return this.Equals(o);
            }
            return base.Equals(obj);
        }
        
        /// <summary>
        /// Compares every field, including Success. A null argument gives false.
        /// </summary>
        public bool Equals(GooglePurchaseVerifyRequest o) {
            if ((o == null)) {
                return false;
            }
            // Both sides are read through properties that can never return null, so no null guard
            // is needed before each call. Comparison stops at the first mismatch.
            if ((o.Signature.Equals(this.Signature) != true)) {
                return false;
            }
            if ((o.SignedData.Equals(this.SignedData) != true)) {
                return false;
            }
            if ((o.ProductID.Equals(this.ProductID) != true)) {
                return false;
            }
            if ((o.EntryPoint.Equals(this.EntryPoint) != true)) {
                return false;
            }
            if ((o.Success.Equals(this.Success) != true)) {
                return false;
            }
            if ((o.PurchaseID.Equals(this.PurchaseID) != true)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Built from the fields that Equals compares, so equal messages hash alike.
        /// </summary>
        public override int GetHashCode() {
            return StaticComparer.Hash(this.Signature, this.SignedData, this.ProductID,
                this.EntryPoint, this.Success, this.PurchaseID);
        }
    }
}
