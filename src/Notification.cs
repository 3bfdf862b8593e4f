/*
 * Carries a single display string, readable and writable in the tagged and V1 layouts, with
 * equality and hashing on that string alone.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages {
    using GalneZa.Grunt;
    using System;

    public class Notification : GruntMessage {
        private const string FULL_NAME = "Notification1";
        /// <summary>
        /// Starts empty, and the setter maps null to empty, so Equals can call DisplayString.Equals
        /// on a message that was never filled in.
        /// </summary>
        private string displayString = "";
        
        public Notification() : 
                base(FULL_NAME) {
        }
        
        public Notification(GruntReader reader) : 
                base(FULL_NAME, reader) {
        }
        
        public string DisplayString {
            get {
                return this.displayString;
            }
            set {
                this.displayString = ((value == null) ? "" : value);
            }
        }
        
        /// <summary>
        /// With no data, or with anything other than READ, the display string stays at its current
        /// value, which is empty for a new message.
        /// </summary>
        public override void InnerRead(GruntReader reader) {
            if (reader.DataLeftInGroup()) {
                ReadAction curAction;
                curAction = this.ShouldReadNext(16, reader);
                if ((curAction != ReadAction.READ)) {
                    return;
                }
                this.displayString = reader.ReadString();
            }
        }
        
        public override void WriteData(GruntWriter writer) {
            writer.Write(((byte)(16)));
            writer.Write(this.DisplayString);
            writer.Flush();
        }
        
        /// <summary>
        /// Reads the one string of the V1 layout. With skipFirst false, there must first be data
        /// left and an int of 42; if either check fails, the string stays as it was.
        /// </summary>
        public override void InnerReadV1(GruntReader reader, bool skipFirst) {
            if ((skipFirst == false)) {
                if ((reader.DataLeftInGroup() == false)) {
                    return;
                }
                if ((reader.ReadInt32() != 42)) {
                    return;
                }
            }
            this.displayString = reader.ReadString();
        }
        
        /// <summary>
        /// Writes the int 42, then the string, which is what InnerReadV1 with skipFirst false
        /// expects.
        /// </summary>
        public override void WriteDataV1(GruntWriter writer) {
            writer.Write(42);
            writer.Write(this.displayString);
            writer.Flush();
        }
        
        /// <summary>
        /// Other message types and null go to base.Equals; only a Notification gets the string
        /// comparison.
        /// </summary>
        public override bool Equals(object obj) {
            Notification casted;
            casted = obj as Notification;
            if ((casted != null)) {
                return this.Equals(casted);
            }
            return base.Equals(obj);
        }
        
        public bool Equals(Notification o) {
            if ((o == null)) {
                return false;
            }
            // Ordinal and case-sensitive, so display strings that differ only in letter case are
            // not equal.
            if ((o.DisplayString.Equals(this.DisplayString) == false)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Built from the fields that Equals compares, so equal messages hash alike.
        /// </summary>
        public override int GetHashCode() {
            return StaticComparer.Hash(this.DisplayString);
        }
    }
}
