/*
 * Holds one business empire's saved state as a GruntMessage and converts it to and from two binary
 * layouts. WriteData and InnerRead form the tagged layout. In it each field follows byte 16 and is
 * checked with ShouldReadNext, BasicData sits inside its own group, and each dictionary is a
 * count, then all keys, then all values in the same key order. WriteDataV1 and InnerReadV1 form a
 * second layout that puts int 42 before each field, hands BasicData to that type's own V1 methods
 * and writes dictionary entries as key/value pairs. Equals and GetHashCode cover the same eight
 * fields that both writers emit.
 */
using System;
using System.Collections.Generic;
using GalneZa.Grunt;
namespace GalneZa.Pebble.GameServerNotifications.Messages {
    public class BusinessEmpireData : GruntMessage {
        /// <summary>
        /// Passed to the GruntMessage base by both constructors; none of the read or write methods
        /// below put it into the stream themselves.
        /// </summary>
        private const string FULL_NAME = "BusinessEmpireData1";
        private long empireId;
        /// <summary>
        /// Kept as the enum but written and read as its int value in both layouts.
        /// </summary>
        private EmpireType type;
        /// <summary>
        /// Starts as an empty instance, and the BasicData setter replaces null with a new one, so
        /// the getter hands out a non-null object for Equals and WriteData to call into.
        /// </summary>
        private BasicEmpireData basicData = new BasicEmpireData();
        /// <summary>
        /// Plain int keys and values. Both readers replace the whole dictionary when they process
        /// this field, but they treat a repeated key in the stream differently: InnerRead keeps the
        /// later value, InnerReadV1 uses Add.
        /// </summary>
        private Dictionary<int, int> diamondUpgradesBought = new Dictionary<int, int>();
        /// <summary>
        /// The three timestamps start at the value constructed here rather than DateTime.MinValue,
        /// and keep it when a read stops before reaching them.
        /// </summary>
        private DateTime lastCollectionTime = new DateTime(1970, 1, 1);
        /// <summary>
        /// Starts at zero and, like every field, changes only when a reader gets as far as this
        /// field.
        /// </summary>
        private int watchedAdCount;
        private DateTime lastWatchedAdTime = new DateTime(1970, 1, 1);
        private DateTime lastAdResetTime = new DateTime(1970, 1, 1);
        /// <summary>
        /// Builds an empty message whose fields hold the initializer values above.
        /// </summary>
        public BusinessEmpireData() : base(FULL_NAME) {
        }
        /// <summary>
        /// This class does no reading in the constructor body; the reader goes to the base
        /// constructor together with the message name.
        /// </summary>
        public BusinessEmpireData(GruntReader reader) : base(FULL_NAME, reader) {
        }
        /// <summary>
        /// Reads the tagged layout written by WriteData. Every field is guarded by DataLeftInGroup,
        /// so a stream that ends early leaves the remaining fields at their current values instead
        /// of failing. ShouldReadNext decides per field whether to process it or to stop. On
        /// SKIP the method returns at once, even from inside a nested group, without calling
        /// ExitGroup.
        /// </summary>
        public override void InnerRead(GruntReader reader) {
            // Reused for every field check, including those inside the nested groups.
            ReadAction currentAction;
            // Preamble.
            if(reader.DataLeftInGroup()) {
                // The same value 16 that WriteData writes before each field is passed to
                // ShouldReadNext. A result other than READ or SKIP matches no case, so this
                // field's value is not read here and control moves on to the next check.
                currentAction = ShouldReadNext(16, reader);
                switch(currentAction) {
                case ReadAction.READ:
                    // Process EmpireId.
                    empireId = reader.ReadInt64();
                    break;
                case ReadAction.SKIP:
                    return;
                }
            }
            if(reader.DataLeftInGroup()) {
                currentAction = ShouldReadNext(16, reader);
                switch(currentAction) {
                case ReadAction.READ:
                    // Process Type.
                    type = (EmpireType)reader.ReadInt32();
                    break;
                case ReadAction.SKIP:
                    return;
                }
            }
            if(reader.DataLeftInGroup()) {
                currentAction = ShouldReadNext(16, reader);
                switch(currentAction) {
                case ReadAction.READ:
                    // Process BasicData.
                    reader.EnterGroup();
                    // A fresh instance replaces the old one before any of its fields arrive, so
                    // values from before the read are dropped even if the group is cut short.
                    basicData = new BasicEmpireData();
                    if(reader.DataLeftInGroup()) {
                        currentAction = ShouldReadNext(16, reader);
                        switch(currentAction) {
                        case ReadAction.READ:
                            // Process Resources.
                            List<int> currentListCounts_1 = new List<int>();
                            int numListsToRead_1 = 0;
                            basicData.Resources = new Dictionary<BusinessResourceType, double>();
                            // One count covers both the run of keys and the run of values that
                            // follow it.
                            currentListCounts_1.Add(reader.ReadInt32());
                            List<List<BusinessResourceType>> currentKeyLists_1 = new List<List<BusinessResourceType>> ();
                            int keyListsIndex_1 = 0;
                            currentKeyLists_1.Add(new List<BusinessResourceType>());
                            // Counts down from the stored count, so a count of zero or a negative
                            // count reads no keys.
                            for(int i_1 = currentListCounts_1[keyListsIndex_1]; i_1 > 0; i_1--) {
                                BusinessResourceType currentKey_1 = (BusinessResourceType)reader.ReadInt32();
                                currentKeyLists_1[keyListsIndex_1].Add(currentKey_1);
                            }
                            keyListsIndex_1++;
                            List<List<double>> currentValueLists_1 = new List<List<double>> ();
                            numListsToRead_1 = 0;
                            currentValueLists_1.Add(new List<double>());
                            // Values are a second run after all keys, in the same order, matching
                            // the two loops in WriteData.
                            for(int i_1 = currentListCounts_1[numListsToRead_1]; i_1 > 0; i_1--) {
                                double currentValue_1 = reader.ReadDouble();
                                currentValueLists_1[numListsToRead_1].Add(currentValue_1);
                            }
                            numListsToRead_1++;
                            int valueListsIndex_1 = 0;
                            numListsToRead_1 = 0;
                            List<BusinessResourceType> currentKeys_1 = currentKeyLists_1[valueListsIndex_1];
                            List<double> currentValues_1 = currentValueLists_1[valueListsIndex_1];
                            // Pairs keys and values by position. Example: count 2, keys [k, k],
                            // values [1.5, 2.0] leaves Resources[k] = 2.0, because the indexer
                            // overwrites and the later entry wins.
                            for(int i_1 = 0; i_1 < currentListCounts_1[numListsToRead_1]; i_1++) {
                                basicData.Resources[currentKeys_1[i_1]] = currentValues_1[i_1];
                            }
                            numListsToRead_1++;
                            break;
                        case ReadAction.SKIP:
                            return;
                        }
                    }
                    if(reader.DataLeftInGroup()) {
                        currentAction = ShouldReadNext(16, reader);
                        switch(currentAction) {
                        case ReadAction.READ:
                            // Process Businesses.
                            List<int> currentListCounts_1 = new List<int>();
                            int numListsToRead_1 = 0;
                            // Businesses is replaced here, and a SKIP anywhere below returns with
                            // it still empty, because entries are only added after all the column
                            // reads.
                            basicData.Businesses = new Dictionary<BusinessType, BusinessData>();
                            currentListCounts_1.Add(reader.ReadInt32());
                            List<List<BusinessType>> currentKeyLists_1 = new List<List<BusinessType>> ();
                            int keyListsIndex_1 = 0;
                            currentKeyLists_1.Add(new List<BusinessType>());
                            for(int i_1 = currentListCounts_1[keyListsIndex_1]; i_1 > 0; i_1--) {
                                BusinessType currentKey_1 = (BusinessType)reader.ReadInt32();
                                currentKeyLists_1[keyListsIndex_1].Add(currentKey_1);
                            }
                            keyListsIndex_1++;
                            List<List<BusinessData>> currentValueLists_1 = new List<List<BusinessData>> ();
                            // A second group, nested in the BasicData group, holds the
                            // per-business fields as columns.
                            reader.EnterGroup();
                            numListsToRead_1 = 0;
                            currentValueLists_1.Add(new List<BusinessData>());
                            // One BusinessData per key is created before any property is read, so
                            // a column that is absent or not read leaves that property as the
                            // BusinessData constructor set it, for every business.
                            for(int i_1 = currentListCounts_1[numListsToRead_1]; i_1 > 0; i_1--) {
                                BusinessData currentValue_1 = new BusinessData();
                                currentValueLists_1[numListsToRead_1].Add(currentValue_1);
                            }
                            numListsToRead_1++;
                            if(reader.DataLeftInGroup()) {
                                currentAction = ShouldReadNext(16, reader);
                                switch(currentAction) {
                                case ReadAction.READ:
                                    // Process Count.
                                    numListsToRead_1 = 0;
                                    // Columns are laid out field by field: every Count in key
                                    // order, then every FreeCount, and so on. Example with two
                                    // businesses: tag, Count1, Count2, tag, FreeCount1,
                                    // FreeCount2.
                                    foreach(BusinessData businessData in currentValueLists_1[numListsToRead_1]) {
                                        businessData.Count = reader.ReadInt32();
                                    }
                                    numListsToRead_1++;
                                    break;
                                case ReadAction.SKIP:
                                    return;
                                }
                            }
                            if(reader.DataLeftInGroup()) {
                                currentAction = ShouldReadNext(16, reader);
                                switch(currentAction) {
                                case ReadAction.READ:
                                    // Process FreeCount.
                                    numListsToRead_1 = 0;
                                    foreach(BusinessData businessData in currentValueLists_1[numListsToRead_1]) {
                                        businessData.FreeCount = reader.ReadInt32();
                                    }
                                    numListsToRead_1++;
                                    break;
                                case ReadAction.SKIP:
                                    return;
                                }
                            }
                            if(reader.DataLeftInGroup()) {
                                currentAction = ShouldReadNext(16, reader);
                                switch(currentAction) {
                                case ReadAction.READ:
                                    // Process LastActivated.
                                    numListsToRead_1 = 0;
                                    foreach(BusinessData businessData in currentValueLists_1[numListsToRead_1]) {
                                        businessData.LastActivated = reader.ReadDateTime();
                                    }
                                    numListsToRead_1++;
                                    break;
                                case ReadAction.SKIP:
                                    return;
                                }
                            }
                            if(reader.DataLeftInGroup()) {
                                currentAction = ShouldReadNext(16, reader);
                                switch(currentAction) {
                                case ReadAction.READ:
                                    // Process HasManager.
                                    numListsToRead_1 = 0;
                                    foreach(BusinessData businessData in currentValueLists_1[numListsToRead_1]) {
                                        businessData.HasManager = reader.ReadBoolean();
                                    }
                                    numListsToRead_1++;
                                    break;
                                case ReadAction.SKIP:
                                    return;
                                }
                            }
                            if(reader.DataLeftInGroup()) {
                                currentAction = ShouldReadNext(16, reader);
                                switch(currentAction) {
                                case ReadAction.READ:
                                    // Process HasAccountant.
                                    numListsToRead_1 = 0;
                                    foreach(BusinessData businessData in currentValueLists_1[numListsToRead_1]) {
                                        businessData.HasAccountant = reader.ReadBoolean();
                                    }
                                    numListsToRead_1++;
                                    break;
                                case ReadAction.SKIP:
                                    return;
                                }
                            }
                            if(reader.DataLeftInGroup()) {
                                currentAction = ShouldReadNext(16, reader);
                                switch(currentAction) {
                                case ReadAction.READ:
                                    // Process HasDiscounter.
                                    numListsToRead_1 = 0;
                                    foreach(BusinessData businessData in currentValueLists_1[numListsToRead_1]) {
                                        businessData.HasDiscounter = reader.ReadBoolean();
                                    }
                                    numListsToRead_1++;
                                    break;
                                case ReadAction.SKIP:
                                    return;
                                }
                            }
                            // Closes the per-business group so the reader is back in the BasicData
                            // group before SpecialManagers.
                            reader.ExitGroup();
                            int valueListsIndex_1 = 0;
                            numListsToRead_1 = 0;
                            List<BusinessType> currentKeys_1 = currentKeyLists_1[valueListsIndex_1];
                            List<BusinessData> currentValues_1 = currentValueLists_1[valueListsIndex_1];
                            for(int i_1 = 0; i_1 < currentListCounts_1[numListsToRead_1]; i_1++) {
                                // Position i in the key list and in the value list refer to the
                                // same business, because WriteData wrote both from one saved key
                                // order.
                                basicData.Businesses[currentKeys_1[i_1]] = currentValues_1[i_1];
                            }
                            numListsToRead_1++;
                            break;
                        case ReadAction.SKIP:
                            return;
                        }
                    }
                    if(reader.DataLeftInGroup()) {
                        currentAction = ShouldReadNext(16, reader);
                        switch(currentAction) {
                        case ReadAction.READ:
                            // Process SpecialManagers.
                            List<int> currentListCounts_1 = new List<int>();
                            int numListsToRead_1 = 0;
                            // Same count, key run, value run layout as Resources, with one bool
                            // per key; a repeated key again keeps the later value.
                            basicData.SpecialManagers = new Dictionary<SpecialManagerType, bool>();
                            currentListCounts_1.Add(reader.ReadInt32());
                            List<List<SpecialManagerType>> currentKeyLists_1 = new List<List<SpecialManagerType>> ();
                            int keyListsIndex_1 = 0;
                            currentKeyLists_1.Add(new List<SpecialManagerType>());
                            for(int i_1 = currentListCounts_1[keyListsIndex_1]; i_1 > 0; i_1--) {
                                SpecialManagerType currentKey_1 = (SpecialManagerType)reader.ReadInt32();
                                currentKeyLists_1[keyListsIndex_1].Add(currentKey_1);
                            }
                            keyListsIndex_1++;
                            List<List<bool>> currentValueLists_1 = new List<List<bool>> ();
                            numListsToRead_1 = 0;
                            currentValueLists_1.Add(new List<bool>());
                            for(int i_1 = currentListCounts_1[numListsToRead_1]; i_1 > 0; i_1--) {
                                bool currentValue_1 = reader.ReadBoolean();
                                currentValueLists_1[numListsToRead_1].Add(currentValue_1);
                            }
                            numListsToRead_1++;
                            int valueListsIndex_1 = 0;
                            numListsToRead_1 = 0;
                            List<SpecialManagerType> currentKeys_1 = currentKeyLists_1[valueListsIndex_1];
                            List<bool> currentValues_1 = currentValueLists_1[valueListsIndex_1];
                            for(int i_1 = 0; i_1 < currentListCounts_1[numListsToRead_1]; i_1++) {
                                basicData.SpecialManagers[currentKeys_1[i_1]] = currentValues_1[i_1];
                            }
                            numListsToRead_1++;
                            break;
                        case ReadAction.SKIP:
                            return;
                        }
                    }
                    if(reader.DataLeftInGroup()) {
                        currentAction = ShouldReadNext(16, reader);
                        switch(currentAction) {
                        case ReadAction.READ:
                            // Process CashUpgrades.
                            int cashUpgradesListCount_1 = reader.ReadInt32();
                            // Assigned only after the count is read, so the previous list is
                            // replaced only when this field is actually processed.
                            basicData.CashUpgrades = new List<int>();
                            for(int i_2 = 0; i_2 < cashUpgradesListCount_1; i_2++) {
                                int currentValue_1 = reader.ReadInt32();
                                basicData.CashUpgrades.Add(currentValue_1);
                            }
                            break;
                        case ReadAction.SKIP:
                            return;
                        }
                    }
                    if(reader.DataLeftInGroup()) {
                        currentAction = ShouldReadNext(16, reader);
                        switch(currentAction) {
                        case ReadAction.READ:
                            // Process SeedUpgrades.
                            int seedUpgradesListCount_1 = reader.ReadInt32();
                            // Same layout and rules as CashUpgrades above.
                            basicData.SeedUpgrades = new List<int>();
                            for(int i_3 = 0; i_3 < seedUpgradesListCount_1; i_3++) {
                                int currentValue_1 = reader.ReadInt32();
                                basicData.SeedUpgrades.Add(currentValue_1);
                            }
                            break;
                        case ReadAction.SKIP:
                            return;
                        }
                    }
                    // Leaves the BasicData group, so the fields that follow are read at the top
                    // level again.
                    reader.ExitGroup();
                    break;
                case ReadAction.SKIP:
                    return;
                }
            }
            if(reader.DataLeftInGroup()) {
                currentAction = ShouldReadNext(16, reader);
                switch(currentAction) {
                case ReadAction.READ:
                    // Process DiamondUpgradesBought.
                    List<int> currentListCounts_1 = new List<int>();
                    int numListsToRead_1 = 0;
                    // Same count, key run, value run layout as the BasicData dictionaries; with
                    // the indexer below a repeated key keeps its later value instead of throwing.
                    diamondUpgradesBought = new Dictionary<int, int>();
                    currentListCounts_1.Add(reader.ReadInt32());
                    List<List<int>> currentKeyLists_1 = new List<List<int>> ();
                    int keyListsIndex_1 = 0;
                    currentKeyLists_1.Add(new List<int>());
                    for(int i_1 = currentListCounts_1[keyListsIndex_1]; i_1 > 0; i_1--) {
                        int currentKey_1 = reader.ReadInt32();
                        currentKeyLists_1[keyListsIndex_1].Add(currentKey_1);
                    }
                    keyListsIndex_1++;
                    List<List<int>> currentValueLists_1 = new List<List<int>> ();
                    numListsToRead_1 = 0;
                    currentValueLists_1.Add(new List<int>());
                    for(int i_1 = currentListCounts_1[numListsToRead_1]; i_1 > 0; i_1--) {
                        int currentValue_1 = reader.ReadInt32();
                        currentValueLists_1[numListsToRead_1].Add(currentValue_1);
                    }
                    numListsToRead_1++;
                    int valueListsIndex_1 = 0;
                    numListsToRead_1 = 0;
                    List<int> currentKeys_1 = currentKeyLists_1[valueListsIndex_1];
                    List<int> currentValues_1 = currentValueLists_1[valueListsIndex_1];
                    for(int i_1 = 0; i_1 < currentListCounts_1[numListsToRead_1]; i_1++) {
                        diamondUpgradesBought[currentKeys_1[i_1]] = currentValues_1[i_1];
                    }
                    numListsToRead_1++;
                    break;
                case ReadAction.SKIP:
                    return;
                }
            }
            if(reader.DataLeftInGroup()) {
                currentAction = ShouldReadNext(16, reader);
                switch(currentAction) {
                case ReadAction.READ:
                    // Process LastCollectionTime.
                    lastCollectionTime = reader.ReadDateTime();
                    break;
                case ReadAction.SKIP:
                    return;
                }
            }
            if(reader.DataLeftInGroup()) {
                currentAction = ShouldReadNext(16, reader);
                switch(currentAction) {
                case ReadAction.READ:
                    // Process WatchedAdCount.
                    watchedAdCount = reader.ReadInt32();
                    break;
                case ReadAction.SKIP:
                    return;
                }
            }
            if(reader.DataLeftInGroup()) {
                currentAction = ShouldReadNext(16, reader);
                switch(currentAction) {
                case ReadAction.READ:
                    // Process LastWatchedAdTime.
                    lastWatchedAdTime = reader.ReadDateTime();
                    break;
                case ReadAction.SKIP:
                    return;
                }
            }
            if(reader.DataLeftInGroup()) {
                currentAction = ShouldReadNext(16, reader);
                switch(currentAction) {
                case ReadAction.READ:
                    // Process LastAdResetTime.
                    lastAdResetTime = reader.ReadDateTime();
                    // This is the last field, so returning from the READ case ends the method
                    // exactly as break would.
                    return;
                case ReadAction.SKIP:
                    return;
                }
            }
        }
        /// <summary>
        /// Emits the tagged layout in the exact order InnerRead expects; moving a field here
        /// without the same change in InnerRead shifts every later value. It reads through the
        /// properties, so DiamondUpgradesBought and the BasicData collections must be non-null when
        /// this runs.
        /// </summary>
        public override void WriteData(GruntWriter writer) {
            // Write EmpireId.
            writer.Write((byte)16);
            writer.Write(EmpireId);
            // Write Type.
            writer.Write((byte)16);
            writer.Write((int)Type);
            // Write BasicData.
            writer.Write((byte)16);
            // Opens the BasicData group right after its tag, the point at which InnerRead calls
            // EnterGroup.
            writer.EnterGroup();
            // Write BasicData.Resources.
            writer.Write((byte)16);
            // Count first, then all keys, then all values. Example: Resources {k1: 1.5, k2: 2.0}
            // becomes tag 16, 2, (int)k1, (int)k2, 1.5, 2.0.
            writer.Write(BasicData.Resources.Count);
            // Holds one list, keyed by the Resources dictionary itself, recording the keys as they
            // are written, so the values loop walks exactly that order instead of enumerating the
            // dictionary a second time.
            Dictionary<object, List<BusinessResourceType>> currentKeys_1 = new Dictionary<object, List<BusinessResourceType>>();
            currentKeys_1[BasicData.Resources] = new List<BusinessResourceType>();
            foreach(BusinessResourceType currentKey_1 in BasicData.Resources.Keys) {
                writer.Write((int)currentKey_1);
                currentKeys_1[BasicData.Resources].Add(currentKey_1);
            }
            foreach(BusinessResourceType currentKey_1 in currentKeys_1[BasicData.Resources]) {
                double currentValue_1 = BasicData.Resources[currentKey_1];
                writer.Write(currentValue_1);
            }
            // Write BasicData.Businesses.
            writer.Write((byte)16);
            // Writes only the count and keys here; the values follow as columns inside the nested
            // group below.
            writer.Write(BasicData.Businesses.Count);
            Dictionary<object, List<BusinessType>> currentKeys_2 = new Dictionary<object, List<BusinessType>>();
            currentKeys_2[BasicData.Businesses] = new List<BusinessType>();
            foreach(BusinessType currentKey_2 in BasicData.Businesses.Keys) {
                writer.Write((int)currentKey_2);
                currentKeys_2[BasicData.Businesses].Add(currentKey_2);
            }
            // Opens the nested group for the per-business columns; it is closed before
            // SpecialManagers so that it lines up with the reader's nested ExitGroup.
            writer.EnterGroup();
            // Write Count.
            writer.Write((byte)16);
            foreach(BusinessType currentKey_2 in currentKeys_2[BasicData.Businesses]) {
                BusinessData currentValue_2 = BasicData.Businesses[currentKey_2];
                writer.Write(currentValue_2.Count);
            }
            // Write FreeCount.
            writer.Write((byte)16);
            foreach(BusinessType currentKey_2 in currentKeys_2[BasicData.Businesses]) {
                BusinessData currentValue_2 = BasicData.Businesses[currentKey_2];
                writer.Write(currentValue_2.FreeCount);
            }
            // Write LastActivated.
            writer.Write((byte)16);
            foreach(BusinessType currentKey_2 in currentKeys_2[BasicData.Businesses]) {
                BusinessData currentValue_2 = BasicData.Businesses[currentKey_2];
                writer.Write(currentValue_2.LastActivated);
            }
            // Write HasManager.
            writer.Write((byte)16);
            foreach(BusinessType currentKey_2 in currentKeys_2[BasicData.Businesses]) {
                BusinessData currentValue_2 = BasicData.Businesses[currentKey_2];
                writer.Write(currentValue_2.HasManager);
            }
            // Write HasAccountant.
            writer.Write((byte)16);
            foreach(BusinessType currentKey_2 in currentKeys_2[BasicData.Businesses]) {
                BusinessData currentValue_2 = BasicData.Businesses[currentKey_2];
                writer.Write(currentValue_2.HasAccountant);
            }
            // Write HasDiscounter.
            writer.Write((byte)16);
            foreach(BusinessType currentKey_2 in currentKeys_2[BasicData.Businesses]) {
                BusinessData currentValue_2 = BasicData.Businesses[currentKey_2];
                writer.Write(currentValue_2.HasDiscounter);
            }
            writer.ExitGroup();
            // Write BasicData.SpecialManagers.
            writer.Write((byte)16);
            // Same count, keys, values layout as Resources, with bool values.
            writer.Write(BasicData.SpecialManagers.Count);
            Dictionary<object, List<SpecialManagerType>> currentKeys_3 = new Dictionary<object, List<SpecialManagerType>>();
            currentKeys_3[BasicData.SpecialManagers] = new List<SpecialManagerType>();
            foreach(SpecialManagerType currentKey_3 in BasicData.SpecialManagers.Keys) {
                writer.Write((int)currentKey_3);
                currentKeys_3[BasicData.SpecialManagers].Add(currentKey_3);
            }
            foreach(SpecialManagerType currentKey_3 in currentKeys_3[BasicData.SpecialManagers]) {
                bool currentValue_3 = BasicData.SpecialManagers[currentKey_3];
                writer.Write(currentValue_3);
            }
            // Write BasicData.CashUpgrades.
            writer.Write((byte)16);
            // A list is written as its count followed by each item in list order.
            writer.Write(BasicData.CashUpgrades.Count);
            foreach(int arrayItem in BasicData.CashUpgrades) {
                writer.Write(arrayItem);
            }
            // Write BasicData.SeedUpgrades.
            writer.Write((byte)16);
            writer.Write(BasicData.SeedUpgrades.Count);
            foreach(int arrayItem in BasicData.SeedUpgrades) {
                writer.Write(arrayItem);
            }
            // Closes the BasicData group; the fields after it are top-level again.
            writer.ExitGroup();
            // Write DiamondUpgradesBought.
            writer.Write((byte)16);
            // Same count, keys, values layout as the dictionaries inside BasicData, written at the
            // top level.
            writer.Write(DiamondUpgradesBought.Count);
            Dictionary<object, List<int>> currentKeys_4 = new Dictionary<object, List<int>>();
            currentKeys_4[DiamondUpgradesBought] = new List<int>();
            foreach(int currentKey_4 in DiamondUpgradesBought.Keys) {
                writer.Write(currentKey_4);
                currentKeys_4[DiamondUpgradesBought].Add(currentKey_4);
            }
            foreach(int currentKey_4 in currentKeys_4[DiamondUpgradesBought]) {
                int currentValue_4 = DiamondUpgradesBought[currentKey_4];
                writer.Write(currentValue_4);
            }
            // Write LastCollectionTime.
            writer.Write((byte)16);
            // The timestamps and the ad count each follow their own tag, in the same order
            // InnerRead processes them.
            writer.Write(LastCollectionTime);
            // Write WatchedAdCount.
            writer.Write((byte)16);
            writer.Write(WatchedAdCount);
            // Write LastWatchedAdTime.
            writer.Write((byte)16);
            writer.Write(LastWatchedAdTime);
            // Write LastAdResetTime.
            writer.Write((byte)16);
            writer.Write(LastAdResetTime);
            writer.Flush();
        }
        /// <summary>
        /// Reads the layout from WriteDataV1. Before each field it needs data left in the group and
        /// an int equal to 42, or it returns, leaving that field and every later one unchanged.
        /// With skipFirst true the check before EmpireId is dropped, so the stream must then start
        /// directly with the EmpireId value.
        /// </summary>
        public override void InnerReadV1(GruntReader reader, bool skipFirst) {
            // The marker is read inside the condition, so a non-matching int has already been
            // consumed when the method returns.
            if(!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)) {
                return;
            }
            // Process EmpireId.
            empireId = reader.ReadInt64();
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Process Type.
            type = (EmpireType)reader.ReadInt32();
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Process BasicData.
            basicData = new BasicEmpireData();
            basicData.InnerReadV1(reader, false);
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Process DiamondUpgradesBought.
            int diamondUpgradesBoughtCounts_0 = reader.ReadInt32();
            diamondUpgradesBought = new Dictionary<int, int>();
            for(int i_4 = 0; i_4 < diamondUpgradesBoughtCounts_0; i_4++) {
                int currentKey_4 = reader.ReadInt32();
                int currentValue_4 = reader.ReadInt32();
                // Entries are added to the dictionary replaced above. Add throws on a duplicate
                // key in the stream.
                diamondUpgradesBought.Add(currentKey_4, currentValue_4);
            }
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Process LastCollectionTime.
            lastCollectionTime = reader.ReadDateTime();
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Process WatchedAdCount.
            watchedAdCount = reader.ReadInt32();
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Process LastWatchedAdTime.
            lastWatchedAdTime = reader.ReadDateTime();
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Process LastAdResetTime.
            lastAdResetTime = reader.ReadDateTime();
        }
        /// <summary>
        /// Writes each field after int 42, in the order InnerReadV1 checks them. Unlike WriteData
        /// it uses the private fields directly and writes BasicData through that type's own
        /// WriteDataV1, with no group around it.
        /// </summary>
        public override void WriteDataV1(GruntWriter writer) {
            // Write EmpireId.
            writer.Write(42);
            writer.Write(empireId);
            // Write Type.
            writer.Write(42);
            // The enum goes out as its int value, which InnerReadV1 casts back.
            writer.Write((int)type);
            // Write BasicData.
            writer.Write(42);
            // BasicData writes its own markers; InnerReadV1 reads them through
            // basicData.InnerReadV1 with skipFirst false.
            basicData.WriteDataV1(writer);
            // Write DiamondUpgradesBought.
            writer.Write(42);
            // Example: {3: 1, 7: 2} is written as 42, 2, 3, 1, 7, 2.
            writer.Write(diamondUpgradesBought.Count);
            foreach(KeyValuePair<int,int> mapPairValue in diamondUpgradesBought) {
                writer.Write(mapPairValue.Key);
                writer.Write(mapPairValue.Value);
            }
            // Write LastCollectionTime.
            writer.Write(42);
            writer.Write(lastCollectionTime);
            // Write WatchedAdCount.
            writer.Write(42);
            writer.Write(watchedAdCount);
            // Write LastWatchedAdTime.
            writer.Write(42);
            writer.Write(lastWatchedAdTime);
            // Write LastAdResetTime.
            writer.Write(42);
            writer.Write(lastAdResetTime);
            writer.Flush();
        }
        public long EmpireId {
            get { return empireId; }
            set { empireId = value; }
        }
        public EmpireType Type {
            get { return type; }
            set { type = value; }
        }
        /// <summary>
        /// Assigning null stores a new empty BasicEmpireData, so Equals, GetHashCode and WriteData
        /// always get an object from this getter.
        /// </summary>
        public BasicEmpireData BasicData {
            get { return basicData; }
            set { basicData = value == null ? new BasicEmpireData() : value; }
        }
        /// <summary>
        /// Stores whatever is assigned, null included; both writers read its Count, so it must hold
        /// a dictionary when either writer runs.
        /// </summary>
        public Dictionary<int, int> DiamondUpgradesBought {
            get { return diamondUpgradesBought; }
            set { diamondUpgradesBought = value; }
        }
        public DateTime LastCollectionTime {
            get { return lastCollectionTime; }
            set { lastCollectionTime = value; }
        }
        public int WatchedAdCount {
            get { return watchedAdCount; }
            set { watchedAdCount = value; }
        }
        public DateTime LastWatchedAdTime {
            get { return lastWatchedAdTime; }
            set { lastWatchedAdTime = value; }
        }
        public DateTime LastAdResetTime {
            get { return lastAdResetTime; }
            set { lastAdResetTime = value; }
        }
        /// <summary>
        /// Another BusinessEmpireData goes to the typed overload; anything else, null included, is
        /// left to base.Equals.
        /// </summary>
        public override bool Equals(object obj) {
            BusinessEmpireData other = obj as BusinessEmpireData;
            return other != null ? Equals(other) : base.Equals(obj);
        }
        /// <summary>
        /// Compares every serialized field in write order and returns false at the first
        /// difference. A null o gives false.
        /// </summary>
        public bool Equals(BusinessEmpireData o) {
            if(o == null) {
                return false;
            }
            if(!o.EmpireId.Equals(EmpireId)) {
                return false;
            }
            if(!o.Type.Equals(Type)) {
                return false;
            }
            // Uses BasicEmpireData's own Equals, called on the other message's instance.
            if(!o.BasicData.Equals(BasicData)) {
                return false;
            }
            // Dictionaries are compared through StaticComparer, because Dictionary's own Equals
            // only tests whether both refer to the same object.
            if(!StaticComparer.DictionaryEquals(o.DiamondUpgradesBought, DiamondUpgradesBought)) {
                return false;
            }
            if(!o.LastCollectionTime.Equals(LastCollectionTime)) {
                return false;
            }
            if(!o.WatchedAdCount.Equals(WatchedAdCount)) {
                return false;
            }
            if(!o.LastWatchedAdTime.Equals(LastWatchedAdTime)) {
                return false;
            }
            if(!o.LastAdResetTime.Equals(LastAdResetTime)) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Built from the fields that Equals compares, so equal messages hash alike.
        /// </summary>
        public override int GetHashCode() {
            return StaticComparer.Hash(EmpireId, Type, BasicData, DiamondUpgradesBought,
                LastCollectionTime, WatchedAdCount, LastWatchedAdTime, LastAdResetTime);
        }
    }
}
