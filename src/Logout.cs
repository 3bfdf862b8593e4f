/*
 * Holds an inactive flag and a system volume integer and moves them through the tagged layout
 * (byte 16 before each value) and the V1 layout (int 42 before each value), with Equals and
 * GetHashCode over the same two values.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages {
    using GalneZa.Grunt;
    using System;

    public class Logout : GruntMessage {
        private const string FULL_NAME = "Logout1";
        private bool inactive;
        private int systemVolume;
        
        public Logout() : 
                base(FULL_NAME) {
        }
        
        public Logout(GruntReader reader) : 
                base(FULL_NAME, reader) {
        }
        
        public bool Inactive {
            get {
                return this.inactive;
            }
            set {
                this.inactive = value;
            }
        }
        
        public int SystemVolume {
            get {
                return this.systemVolume;
            }
            set {
                this.systemVolume = value;
            }
        }
        
        /// <summary>
        /// Reads the flag, then the volume. SKIP on the flag ends the read; for the volume,
        /// anything other than READ ends it, and the volume keeps its current value.
        /// </summary>
        public override void InnerRead(GruntReader reader) {
            if (reader.DataLeftInGroup()) {
                ReadAction curAction;
                curAction = this.ShouldReadNext(16, reader);
                if ((curAction == ReadAction.SKIP)) {
                    return;
                }
                if ((curAction == ReadAction.READ)) {
                    this.inactive = reader.ReadBoolean();
                }
            }
            if (reader.DataLeftInGroup()) {
                ReadAction curAction7;
                curAction7 = this.ShouldReadNext(16, reader);
                if ((curAction7 != ReadAction.READ)) {
                    return;
                }
                this.systemVolume = reader.ReadInt32();
            }
        }
        
        /// <summary>
        /// The order must stay flag, then volume, to match InnerRead, and each value keeps its own
        /// tag byte in front.
        /// </summary>
        public override void WriteData(GruntWriter writer) {
            writer.Write(((byte)(16)));
            writer.Write(this.Inactive);
            writer.Write(((byte)(16)));
            writer.Write(this.SystemVolume);
            writer.Flush();
        }
        
        /// <summary>
        /// With skipFirst false, an empty group or a first int other than 42 leaves both values
        /// unchanged. A failed check after the flag leaves only the volume unchanged.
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
            this.inactive = reader.ReadBoolean();
            if ((reader.DataLeftInGroup() == false)) {
                return;
            }
            if ((reader.ReadInt32() != 42)) {
                return;
            }
            this.systemVolume = reader.ReadInt32();
        }
        
        public override void WriteDataV1(GruntWriter writer) {
            writer.Write(42);
            // Written from the fields, in the same order and with the same int marker before each
            // value that InnerReadV1 checks.
            writer.Write(this.inactive);
            writer.Write(42);
            writer.Write(this.systemVolume);
            writer.Flush();
        }
        
        public override bool Equals(object obj) {
            Logout casted;
            casted = obj as Logout;
            if ((casted != null)) {
                return this.Equals(casted);
            }
            return base.Equals(obj);
        }
        
        /// <summary>
        /// A null argument gives false.
        /// </summary>
        public bool Equals(Logout o) {
            if ((o == null)) {
                return false;
            }
            if ((o.Inactive.Equals(this.Inactive) == false)) {
                return false;
            }
            if ((o.SystemVolume.Equals(this.SystemVolume) == false)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Uses the same two values Equals compares, so equal Logout messages produce the same
        /// hash.
        /// </summary>
        public override int GetHashCode() {
            return StaticComparer.Hash(this.Inactive, this.SystemVolume);
        }
    }
}
