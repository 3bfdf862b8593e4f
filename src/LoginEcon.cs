/*
 * Holds a long time value and a nested BusinessEmpireSimpleEcon, and moves them through the same
 * two layouts as the other messages. In the tagged layout, the six values of the nested object are
 * written inline between EnterGroup and ExitGroup, after their own tag byte. The V1 layout hands
 * the nested object to its own InnerReadV1 and WriteDataV1. Every assignment to starter shown here
 * stores a non-null object, so Equals, GetHashCode and the writers call into it without null
 * tests.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages {
    using GalneZa.Grunt;
    using System;

    public class LoginEcon : GruntMessage {
        private const string FULL_NAME = "LoginEcon1";
        private long time;
        /// <summary>
        /// Starts as a new empty economy, so a message whose starter was never set still has six
        /// values to write.
        /// </summary>
        private BusinessEmpireSimpleEcon starter = new BusinessEmpireSimpleEcon();
        
        public LoginEcon() : 
                base(FULL_NAME) {
        }
        
        public LoginEcon(GruntReader reader) : 
                base(FULL_NAME, reader) {
        }
        
        public long Time {
            get {
                return this.time;
            }
            set {
                this.time = value;
            }
        }
        
        public BusinessEmpireSimpleEcon Starter {
            get {
                return this.starter;
            }
            set {
                // Null is replaced by a new economy instead of being stored, which keeps Starter
                // non-null for the writers and Equals.
                if ((value == null)) {
                    this.starter = new BusinessEmpireSimpleEcon();
                    return;
                }
                this.starter = value;
            }
        }
        
        /// <summary>
        /// Reads time, then the nested group, in the order WriteData writes them. SKIP ends the
        /// read, and any result other than READ or SKIP leaves the value unchanged and moves on.
        /// </summary>
        public override void InnerRead(GruntReader reader) {
            if (reader.DataLeftInGroup()) {
                ReadAction curAction;
                curAction = this.ShouldReadNext(16, reader);
                if ((curAction == ReadAction.SKIP)) {
                    return;
                }
                if ((curAction == ReadAction.READ)) {
                    this.time = reader.ReadInt64();
                }
            }
            // The nested economy is read inside its own group. Anything other than READ here stops
            // reading without entering the group.
            if (reader.DataLeftInGroup()) {
                ReadAction curAction56;
                curAction56 = this.ShouldReadNext(16, reader);
                if ((curAction56 != ReadAction.READ)) {
                    return;
                }
                reader.EnterGroup();
                // The old starter is replaced as soon as the group is entered. A nested value
                // missing from the stream therefore takes the new object's default, not the
                // previous value. Example: if the group holds only Cash, the other five values are
                // those of a new BusinessEmpireSimpleEcon.
                this.starter = new BusinessEmpireSimpleEcon();
                if (reader.DataLeftInGroup()) {
                    ReadAction curAction57;
                    curAction57 = this.ShouldReadNext(16, reader);
                    if ((curAction57 == ReadAction.SKIP)) {
                        return;
                    }
                    if ((curAction57 == ReadAction.READ)) {
                        this.starter.Cash = reader.ReadDouble();
                    }
                }
                if (reader.DataLeftInGroup()) {
                    ReadAction curAction58;
                    curAction58 = this.ShouldReadNext(16, reader);
                    if ((curAction58 == ReadAction.SKIP)) {
                        return;
                    }
                    if ((curAction58 == ReadAction.READ)) {
                        this.starter.CashSinceLastSession = reader.ReadDouble();
                    }
                }
                if (reader.DataLeftInGroup()) {
                    ReadAction curAction59;
                    curAction59 = this.ShouldReadNext(16, reader);
                    if ((curAction59 == ReadAction.SKIP)) {
                        return;
                    }
                    if ((curAction59 == ReadAction.READ)) {
                        this.starter.CashLifetime = reader.ReadDouble();
                    }
                }
                if (reader.DataLeftInGroup()) {
                    ReadAction curAction60;
                    curAction60 = this.ShouldReadNext(16, reader);
                    if ((curAction60 == ReadAction.SKIP)) {
                        return;
                    }
                    if ((curAction60 == ReadAction.READ)) {
                        this.starter.Seeds = reader.ReadDouble();
                    }
                }
                if (reader.DataLeftInGroup()) {
                    ReadAction curAction61;
                    curAction61 = this.ShouldReadNext(16, reader);
                    if ((curAction61 == ReadAction.SKIP)) {
                        return;
                    }
                    if ((curAction61 == ReadAction.READ)) {
                        this.starter.SeedsLifetime = reader.ReadDouble();
                    }
                }
                if (reader.DataLeftInGroup()) {
                    ReadAction curAction62;
                    curAction62 = this.ShouldReadNext(16, reader);
                    if ((curAction62 == ReadAction.SKIP)) {
                        return;
                    }
                    if ((curAction62 == ReadAction.READ)) {
                        // PrestigeCount is the one nested int; the other five nested values are
                        // doubles, and each read must use the type WriteData writes.
                        this.starter.PrestigeCount = reader.ReadInt32();
                    }
                }
                // Pairs with the EnterGroup above; the six nested values are read only between
                // these two calls.
                reader.ExitGroup();
            }
        }
        
        /// <summary>
        /// Writes time, then the tag byte for the nested value, then a group holding the six
        /// economy values, each with its own tag byte. The six writes go through Starter, and their
        /// order must match the reads in InnerRead.
        /// </summary>
        public override void WriteData(GruntWriter writer) {
            writer.Write(((byte)(16)));
            writer.Write(this.Time);
            writer.Write(((byte)(16)));
            writer.EnterGroup();
            writer.Write(((byte)(16)));
            writer.Write(this.Starter.Cash);
            writer.Write(((byte)(16)));
            writer.Write(this.Starter.CashSinceLastSession);
            writer.Write(((byte)(16)));
            writer.Write(this.Starter.CashLifetime);
            writer.Write(((byte)(16)));
            writer.Write(this.Starter.Seeds);
            writer.Write(((byte)(16)));
            writer.Write(this.Starter.SeedsLifetime);
            writer.Write(((byte)(16)));
            writer.Write(this.Starter.PrestigeCount);
            writer.ExitGroup();
            writer.Flush();
        }
        
        /// <summary>
        /// The V1 read checks for the int 42 before time and again before the nested economy. A
        /// failed second check keeps the current starter. Otherwise a new economy reads itself with
        /// skipFirst false, so it also runs its own leading data and marker checks.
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
            this.time = reader.ReadInt64();
            if ((reader.DataLeftInGroup() == false)) {
                return;
            }
            if ((reader.ReadInt32() != 42)) {
                return;
            }
            this.starter = new BusinessEmpireSimpleEcon();
            this.starter.InnerReadV1(reader, false);
        }
        
        public override void WriteDataV1(GruntWriter writer) {
            writer.Write(42);
            writer.Write(this.time);
            writer.Write(42);
            // The nested object writes its own V1 form, so its part of the layout is set by
            // BusinessEmpireSimpleEcon's methods, not here.
            this.starter.WriteDataV1(writer);
            writer.Flush();
        }
        
        public override bool Equals(object obj) {
            LoginEcon casted;
            casted = obj as LoginEcon;
            if ((casted != null)) {
                return this.Equals(casted);
            }
            return base.Equals(obj);
        }
        
        public bool Equals(LoginEcon o) {
            if ((o == null)) {
                return false;
            }
            if ((o.Time.Equals(this.Time) == false)) {
                return false;
            }
            // Starter equality is whatever BusinessEmpireSimpleEcon.Equals decides, and Starter is
            // non-null on both sides, so the call has an object to run on.
            if ((o.Starter.Equals(this.Starter) == false)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Hashes the same two values Equals compares, so equal messages hash alike as long as
        /// BusinessEmpireSimpleEcon's hash agrees with its Equals.
        /// </summary>
        public override int GetHashCode() {
            return StaticComparer.Hash(this.Time, this.Starter);
        }
    }
}
