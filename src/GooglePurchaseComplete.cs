/*
 * Holds one purchase-data string and writes it in two layouts. WriteData and InnerRead put a 0x10
 * byte before the string, while WriteDataV1 and InnerReadV1 put the int 42 before it. Both readers
 * leave the field unchanged when the group has no data left or the marker step does not pass. The
 * setter maps null to empty, so Equals and GetHashCode can use the string without null checks.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
    public class GooglePurchaseComplete : GruntMessage {
        /// <summary>
        /// Both constructors pass this name to the base class.
        /// </summary>
        private const string FULL_NAME = "GooglePurchaseComplete1";
        
        /// <summary>
        /// Starts empty, and the setter turns null into empty, so it is never null.
        /// </summary>
        private string purchaseData = "";
        
        public GooglePurchaseComplete() : 
                base(FULL_NAME) {
        }
        
        public GooglePurchaseComplete(GruntReader reader) : 
                base(FULL_NAME, reader) {
        }
        
        /// <summary>
        /// There is only one field, so any action other than READ, SKIP included, ends the read and
        /// leaves purchaseData as it was.
        /// </summary>
        public override void InnerRead(GruntReader reader) {
            if (reader.DataLeftInGroup()) {
                if ((ShouldReadNext(0x10, reader) != ReadAction.READ)) {
                    return;
                }
                this.purchaseData = reader.ReadString();
            }
        }
        
        public override void WriteData(GruntWriter writer) {
            writer.Write(((byte)(0x10)));
            writer.Write(this.PurchaseData);
            writer.Flush();
        }
        
        /// <summary>
        /// If skipFirst is true, the leading 42 is not read here, so the reader must already be
        /// positioned on the string. Otherwise the int is consumed whatever its value, and any
        /// value other than 42 leaves purchaseData unchanged.
        /// </summary>
        public override void InnerReadV1(GruntReader reader, bool skipFirst) {
            if ((skipFirst != true)) {
                if (((reader.DataLeftInGroup() != true) 
                            || (reader.ReadInt32() != 42))) {
                    return;
                }
            }
            this.purchaseData = reader.ReadString();
        }
        
        public override void WriteDataV1(GruntWriter writer) {
            writer.Write(42);
            writer.Write(this.purchaseData);
            writer.Flush();
        }
        
        public string PurchaseData {
            get {
                return this.purchaseData;
            }
            set {
                this.purchaseData = ((value == null) ? "" : value);
            }
        }
        
        /// <summary>
        /// A non-null argument of this exact type goes to the typed Equals. Anything else, null
        /// included, goes to the base class comparison.
        /// </summary>
        public override bool Equals(object obj) {
            GooglePurchaseComplete o = (obj as GooglePurchaseComplete);
            if ((o != null)) {
                return this.Equals(o);
            }
            return base.Equals(obj);
        }
        
        public bool Equals(GooglePurchaseComplete o) {
            if ((o == null)) {
                return false;
            }
            // string.Equals here is ordinal and case-sensitive.
            if ((o.PurchaseData.Equals(this.PurchaseData) != true)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Built from the fields that Equals compares, so equal messages hash alike.
        /// </summary>
        public override int GetHashCode() {
            return StaticComparer.Hash(this.PurchaseData);
        }
    }
}
