/*
 * Holds a time, an EmpireType, a BusinessType, a double cost and a BusinessResourceType currency
 * in the same layout as HireAccountant, under its own message name. WriteData and InnerRead write
 * and read each value after a 0x10 byte, with ShouldReadNext choosing the action at every field.
 * WriteDataV1 and InnerReadV1 use the int 42 as the marker instead and stop once the group runs
 * out or a marker fails. Enums go over the wire as ints and come back through an unchecked cast.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
    public class HireDiscounter : GruntMessage {
        /// <summary>
        /// Both constructors pass this name to the base class.
        /// </summary>
        private const string FULL_NAME = "HireDiscounter1";
        
        /// <summary>
        /// Written with the long overload and read with ReadInt64 in both layouts.
        /// </summary>
        private long time;
        
        /// <summary>
        /// Enum fields start at 0 until read or set.
        /// </summary>
        private EmpireType empireType;
        
        private BusinessType businessType;
        
        private double cost;
        
        private BusinessResourceType currencyType;
        
        public HireDiscounter() : 
                base(FULL_NAME) {
        }
        
        public HireDiscounter(GruntReader reader) : 
                base(FULL_NAME, reader) {
        }
        
        /// <summary>
        /// SKIP at any of the first four fields returns at once; any other non-READ action falls
        /// through to the next field. Example: SKIP at cost leaves time, empireType and
        /// businessType read. cost and currencyType keep their prior values.
        /// </summary>
        public override void InnerRead(GruntReader reader) {
            if (reader.DataLeftInGroup()) {
                switch (ShouldReadNext(0x10, reader)) {
                    case ReadAction.READ:
                        this.time = reader.ReadInt64();
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                switch (ShouldReadNext(0x10, reader)) {
                    case ReadAction.READ:
                        // Any int is accepted by this cast, whether or not EmpireType names it.
                        this.empireType = ((EmpireType)(reader.ReadInt32()));
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                switch (ShouldReadNext(0x10, reader)) {
                    case ReadAction.READ:
                        this.businessType = ((BusinessType)(reader.ReadInt32()));
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                switch (ShouldReadNext(0x10, reader)) {
                    case ReadAction.READ:
                        this.cost = reader.ReadDouble();
                        break;
                    
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                // At the final field, any action other than READ ends the read.
                if ((ShouldReadNext(0x10, reader) != ReadAction.READ)) {
                    return;
                }
                this.currencyType = ((BusinessResourceType)(reader.ReadInt32()));
            }
        }
        
        /// <summary>
        /// Enums are written as ints so both readers can read them with ReadInt32. The field order
        /// here must stay in step with InnerRead.
        /// </summary>
        public override void WriteData(GruntWriter writer) {
            writer.Write(((byte)(0x10)));
            writer.Write(this.Time);
            writer.Write(((byte)(0x10)));
            writer.Write(((int)(this.EmpireType)));
            writer.Write(((byte)(0x10)));
            writer.Write(((int)(this.BusinessType)));
            writer.Write(((byte)(0x10)));
            writer.Write(this.Cost);
            writer.Write(((byte)(0x10)));
            writer.Write(((int)(this.CurrencyType)));
            writer.Flush();
        }
        
        /// <summary>
        /// If skipFirst is true, the leading 42 is not read, so the reader must already be
        /// positioned on time. Otherwise a missing group, or any int other than 42, ends the method
        /// before any field is set.
        /// </summary>
        public override void InnerReadV1(GruntReader reader, bool skipFirst) {
            if ((skipFirst != true)) {
                if (((reader.DataLeftInGroup() != true) 
                            || (reader.ReadInt32() != 42))) {
                    return;
                }
            }
            this.time = reader.ReadInt64();
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.empireType = ((EmpireType)(reader.ReadInt32()));
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.businessType = ((BusinessType)(reader.ReadInt32()));
            // Example: if the int read here is 7, the method returns. cost and currencyType keep
            // their earlier values, although the four bytes of that int have already been
            // consumed.
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.cost = reader.ReadDouble();
            if (((reader.DataLeftInGroup() != true) 
                        || (reader.ReadInt32() != 42))) {
                return;
            }
            this.currencyType = ((BusinessResourceType)(reader.ReadInt32()));
        }
        
        /// <summary>
        /// Writes the fields directly, in the same order InnerReadV1 reads them. The properties
        /// would return the same values.
        /// </summary>
        public override void WriteDataV1(GruntWriter writer) {
            writer.Write(42);
            writer.Write(this.time);
            writer.Write(42);
            writer.Write(((int)(this.empireType)));
            writer.Write(42);
            writer.Write(((int)(this.businessType)));
            writer.Write(42);
            writer.Write(this.cost);
            writer.Write(42);
            writer.Write(((int)(this.currencyType)));
            writer.Flush();
        }
        
        public long Time {
            get {
                return this.time;
            }
            set {
                this.time = value;
            }
        }
        
        public EmpireType EmpireType {
            get {
                return this.empireType;
            }
            set {
                this.empireType = value;
            }
        }
        
        public BusinessType BusinessType {
            get {
                return this.businessType;
            }
            set {
                this.businessType = value;
            }
        }
        
        public double Cost {
            get {
                return this.cost;
            }
            set {
                this.cost = value;
            }
        }
        
        public BusinessResourceType CurrencyType {
            get {
                return this.currencyType;
            }
            set {
                this.currencyType = value;
            }
        }
        
        /// <summary>
        /// A non-null HireDiscounter goes to the typed Equals. Anything else, including a
        /// HireAccountant with equal values, goes to the base class comparison.
        /// </summary>
        public override bool Equals(object obj) {
            HireDiscounter o = (obj as HireDiscounter);
            if ((o != null)) {
                return this.Equals(o);
            }
            return base.Equals(obj);
        }
        
        /// <summary>
        /// Cost is compared with double.Equals, so NaN matches NaN. A null argument gives false.
        /// </summary>
        public bool Equals(HireDiscounter o) {
            if ((o == null)) {
                return false;
            }
            // The first differing field ends the comparison with false.
            if ((o.Time.Equals(this.Time) != true)) {
                return false;
            }
            if ((o.EmpireType.Equals(this.EmpireType) != true)) {
                return false;
            }
            if ((o.BusinessType.Equals(this.BusinessType) != true)) {
                return false;
            }
            if ((o.Cost.Equals(this.Cost) != true)) {
                return false;
            }
            if ((o.CurrencyType.Equals(this.CurrencyType) != true)) {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Built from the fields that Equals compares, so equal messages hash alike.
        /// </summary>
        public override int GetHashCode() {
            return StaticComparer.Hash(this.Time, this.EmpireType, this.BusinessType, this.Cost,
                this.CurrencyType);
        }
    }
}
