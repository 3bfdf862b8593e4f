/*
 * Holds seven values (device ID, platform, start and end times, screen, duration and load count)
 * and moves them to and from a stream in two layouts through GruntReader and GruntWriter.
 * WriteData and InnerRead use the tagged layout, where each value follows the byte 16 and the
 * reader asks ShouldReadNext before each one. WriteDataV1 and InnerReadV1 use the V1 layout, where
 * each value follows the int 42. Each writer and reader pair handles the fields in one fixed
 * order, so a field added or moved must change both methods of that pair. MessageFactory builds
 * this class through the reader constructor when the stream names it LoadTime1, and Equals and
 * GetHashCode work over the same seven values.
 */
namespace GalneZa.Pebble.GameServerNotifications.Messages {
    using GalneZa.Grunt;
    using System;

    public class LoadTime : GruntMessage {
        /// <summary>
        /// Must equal the string MessageFactory.ReadMessage tests to build this class, and both
        /// constructors pass it to the base constructor.
        /// </summary>
        private const string FULL_NAME = "LoadTime1";
        private Platform platform;
        private long duration;
        private int loadCount;
        /// <summary>
        /// Empty rather than null by default, so Equals can call DeviceID.Equals on a message that
        /// was never filled in.
        /// </summary>
        private string deviceID = "";
        /// <summary>
        /// Both times start at the same fixed DateTime, so two fresh messages compare equal on
        /// StartTime and EndTime.
        /// </summary>
        private DateTime startTime = new DateTime(1970, 1, 1);
        private DateTime endTime = new DateTime(1970, 1, 1);
        private string screen = "";
        
        public LoadTime() : 
                base(FULL_NAME) {
        }
        
        /// <summary>
        /// MessageFactory calls this after it has read the name string from the stream, and the
        /// reader goes on to the base constructor.
        /// </summary>
        public LoadTime(GruntReader reader) : 
                base(FULL_NAME, reader) {
        }
        
        public string DeviceID {
            get {
                return this.deviceID;
            }
            set {
                // Null is stored as an empty string, so a value set through the property can still
                // be compared and written.
                this.deviceID = ((value == null) ? "" : value);
            }
        }
        
        public Platform Platform {
            get {
                return this.platform;
            }
            set {
                this.platform = value;
            }
        }
        
        public DateTime StartTime {
            get {
                return this.startTime;
            }
            set {
                this.startTime = value;
            }
        }
        
        public DateTime EndTime {
            get {
                return this.endTime;
            }
            set {
                this.endTime = value;
            }
        }
        
        public string Screen {
            get {
                return this.screen;
            }
            set {
                // Same null-to-empty rule as DeviceID.
                this.screen = ((value == null) ? "" : value);
            }
        }
        
        public long Duration {
            get {
                return this.duration;
            }
            set {
                this.duration = value;
            }
        }
        
        public int LoadCount {
            get {
                return this.loadCount;
            }
            set {
                this.loadCount = value;
            }
        }
        
        /// <summary>
        /// Reads the tagged layout in the order WriteData writes it. Before each field it checks
        /// DataLeftInGroup and asks ShouldReadNext with 16. SKIP ends the read, READ reads the
        /// field, and any other answer leaves that field unchanged and moves on. If the group ends
        /// after startTime, endTime through loadCount keep their current values.
        /// </summary>
        public override void InnerRead(GruntReader reader) {
            if (reader.DataLeftInGroup()) {
                ReadAction curAction;
                curAction = this.ShouldReadNext(16, reader);
                if ((curAction == ReadAction.SKIP)) {
                    return;
                }
                if ((curAction == ReadAction.READ)) {
                    this.deviceID = reader.ReadString();
                }
            }
            if (reader.DataLeftInGroup()) {
                ReadAction curAction13;
                curAction13 = this.ShouldReadNext(16, reader);
                if ((curAction13 == ReadAction.SKIP)) {
                    return;
                }
                if ((curAction13 == ReadAction.READ)) {
                    // The platform travels as an int and is cast back, so an int that matches no
                    // named Platform member is still stored without complaint.
                    this.platform = ((Platform)(reader.ReadInt32()));
                }
            }
            if (reader.DataLeftInGroup()) {
                ReadAction curAction14;
                curAction14 = this.ShouldReadNext(16, reader);
                if ((curAction14 == ReadAction.SKIP)) {
                    return;
                }
                if ((curAction14 == ReadAction.READ)) {
                    this.startTime = reader.ReadDateTime();
                }
            }
            if (reader.DataLeftInGroup()) {
                ReadAction curAction15;
                curAction15 = this.ShouldReadNext(16, reader);
                if ((curAction15 == ReadAction.SKIP)) {
                    return;
                }
                if ((curAction15 == ReadAction.READ)) {
                    this.endTime = reader.ReadDateTime();
                }
            }
            if (reader.DataLeftInGroup()) {
                ReadAction curAction16;
                curAction16 = this.ShouldReadNext(16, reader);
                if ((curAction16 == ReadAction.SKIP)) {
                    return;
                }
                if ((curAction16 == ReadAction.READ)) {
                    this.screen = reader.ReadString();
                }
            }
            if (reader.DataLeftInGroup()) {
                ReadAction curAction17;
                curAction17 = this.ShouldReadNext(16, reader);
                if ((curAction17 == ReadAction.SKIP)) {
                    return;
                }
                if ((curAction17 == ReadAction.READ)) {
                    // A 64-bit read, matching Write(long) in WriteData; reading a different width
                    // here would shift every value after it.
                    this.duration = reader.ReadInt64();
                }
            }
            // The last field needs no separate skip branch, since anything other than READ just
            // ends the method.
            if (reader.DataLeftInGroup()) {
                ReadAction curAction18;
                curAction18 = this.ShouldReadNext(16, reader);
                if ((curAction18 != ReadAction.READ)) {
                    return;
                }
                this.loadCount = reader.ReadInt32();
            }
        }
        
        /// <summary>
        /// Writes the seven values in InnerRead's order, each after the byte 16, then flushes. The
        /// byte cast picks the one-byte Write overload rather than the int overload that
        /// WriteDataV1 uses for 42.
        /// </summary>
        public override void WriteData(GruntWriter writer) {
            writer.Write(((byte)(16)));
            writer.Write(this.DeviceID);
            writer.Write(((byte)(16)));
            // Written as its int value, which matches the ReadInt32 and cast in InnerRead.
            writer.Write(((int)(this.Platform)));
            writer.Write(((byte)(16)));
            writer.Write(this.StartTime);
            writer.Write(((byte)(16)));
            writer.Write(this.EndTime);
            writer.Write(((byte)(16)));
            writer.Write(this.Screen);
            writer.Write(((byte)(16)));
            writer.Write(this.Duration);
            writer.Write(((byte)(16)));
            writer.Write(this.LoadCount);
            writer.Flush();
        }
        
        /// <summary>
        /// Reads the V1 layout. Before each value the reader needs data left in the group and an
        /// int equal to 42. The first failure ends the read, and that value and all later ones stay
        /// unchanged. With skipFirst true, deviceID is read at once without the first check.
        /// Example: a stream holding 42, a device ID, 42, a platform value and then 7 sets deviceID
        /// and platform and stops at the 7.
        /// </summary>
        public override void InnerReadV1(GruntReader reader, bool skipFirst) {
            if ((skipFirst == false)) {
                if ((reader.DataLeftInGroup() == false)) {
                    return;
                }
                // The int is consumed even when it is not 42, so the reader is left just past it.
                if ((reader.ReadInt32() != 42)) {
                    return;
                }
            }
            this.deviceID = reader.ReadString();
            if ((reader.DataLeftInGroup() == false)) {
                return;
            }
            if ((reader.ReadInt32() != 42)) {
                return;
            }
            this.platform = ((Platform)(reader.ReadInt32()));
            if ((reader.DataLeftInGroup() == false)) {
                return;
            }
            if ((reader.ReadInt32() != 42)) {
                return;
            }
            this.startTime = reader.ReadDateTime();
            if ((reader.DataLeftInGroup() == false)) {
                return;
            }
            if ((reader.ReadInt32() != 42)) {
                return;
            }
            this.endTime = reader.ReadDateTime();
            if ((reader.DataLeftInGroup() == false)) {
                return;
            }
            if ((reader.ReadInt32() != 42)) {
                return;
            }
            this.screen = reader.ReadString();
            if ((reader.DataLeftInGroup() == false)) {
                return;
            }
            if ((reader.ReadInt32() != 42)) {
                return;
            }
            this.duration = reader.ReadInt64();
            if ((reader.DataLeftInGroup() == false)) {
                return;
            }
            if ((reader.ReadInt32() != 42)) {
                return;
            }
            this.loadCount = reader.ReadInt32();
        }
        
        /// <summary>
        /// Mirrors InnerReadV1. Every value, the first included, goes out after the int 42 in the
        /// same order. It writes the fields directly, which gives the same values as WriteData,
        /// because each getter returns its field unchanged.
        /// </summary>
        public override void WriteDataV1(GruntWriter writer) {
            writer.Write(42);
            writer.Write(this.deviceID);
            writer.Write(42);
            writer.Write(((int)(this.platform)));
            writer.Write(42);
            writer.Write(this.startTime);
            writer.Write(42);
            writer.Write(this.endTime);
            writer.Write(42);
            writer.Write(this.screen);
            writer.Write(42);
            writer.Write(this.duration);
            writer.Write(42);
            writer.Write(this.loadCount);
            writer.Flush();
        }
        
        /// <summary>
        /// A LoadTime argument goes to the field-by-field Equals; any other object, null included,
        /// is left to base.Equals.
        /// </summary>
        public override bool Equals(object obj) {
            LoadTime casted;
            casted = obj as LoadTime;
            if ((casted != null)) {
                return this.Equals(casted);
            }
            return base.Equals(obj);
        }
        
        /// <summary>
        /// Compares field by field. A null argument gives false.
        /// </summary>
        public bool Equals(LoadTime o) {
            if ((o == null)) {
                return false;
            }
            // string.Equals is ordinal and case-sensitive, so device IDs differing only in letter
            // case count as different.
            if ((o.DeviceID.Equals(this.DeviceID) == false)) {
                return false;
            }
            if ((o.Platform.Equals(this.Platform) == false)) {
                return false;
            }
            // DateTime.Equals compares ticks only, so the same instant stored with a different
            // DateTimeKind still counts as equal.
            if ((o.StartTime.Equals(this.StartTime) == false)) {
                return false;
            }
            if ((o.EndTime.Equals(this.EndTime) == false)) {
                return false;
            }
            if ((o.Screen.Equals(this.Screen) == false)) {
                return false;
            }
            if ((o.Duration.Equals(this.Duration) == false)) {
                return false;
            }
            if ((o.LoadCount.Equals(this.LoadCount) == false)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Built from the fields that Equals compares, so equal messages hash alike.
        /// </summary>
        public override int GetHashCode() {
            return StaticComparer.Hash(this.DeviceID, this.Platform, this.StartTime, this.EndTime,
                this.Screen, this.Duration, this.LoadCount);
        }
    }
}
