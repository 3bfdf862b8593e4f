/*
 * Holds a user's extra profile state as a GruntMessage and moves it to and from a stream in two
 * layouts. That state covers settings, login history, account names, group and flag maps,
 * counters, timestamps, resource amounts and purchase counts. WriteData and InnerRead form one
 * pair: a byte marker comes before each of the twenty fields, and each dictionary goes out as a
 * count, then all keys, then all values. WriteDataV1 and InnerReadV1 form the other pair: the
 * Int32 42 comes before each field, and dictionary entries go out as interleaved key/value pairs.
 * Each reader takes the fields in the same fixed order its writer uses, and it returns at the
 * first field it does not read. Fields it does not reach keep their earlier values. Equals and
 * GetHashCode work over those same twenty fields.
 */
using System;
using System.Collections.Generic;
using GalneZa.Grunt;
using ICSharpCode.SharpZipLib.GZip;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Neither layout carries field names, only position. Adding, removing or reordering a field
	/// means changing WriteData and InnerRead together, and WriteDataV1 and InnerReadV1 together,
	/// as well as Equals and GetHashCode.
	/// </summary>
	public class UserExtra : GruntMessage
	{
		/// <summary>
		/// Both constructors pass this name to the GruntMessage base.
		/// </summary>
		private const string FULL_NAME = "UserExtra1";
		
        /// <summary>
        /// The fields without initializers start at the language defaults: false, 0, and the zero
        /// value of each enum. A reader leaves these values in place when the stream ends before
        /// their field.
        /// </summary>
        private bool admin;
        private AppReviewStatus appReviewStatus;
        private int timeZoneOffset;
        private Gender gender;
        private MainTutorialStep mainTutorialStep;
        private Dictionary<string, int> settings = new Dictionary<string, int>();
        /// <summary>
        /// This is the value kept when no logout time is read. The DateTime(year, month, day)
        /// constructor gives it DateTimeKind.Unspecified.
        /// </summary>
        private DateTime lastLogout = new DateTime(1970, 1, 1);
        /// <summary>
        /// The string fields start as empty strings, and their property setters turn null into an
        /// empty string. Assignments through the properties therefore never store null, which
        /// Equals relies on when it calls Equals on them.
        /// </summary>
        private string language = "";
        private string facebookName = "";
        private string googlePlusName = "";
        private string gameCenterName = "";
        private string gameCircleName = "";
        /// <summary>
        /// A list, so it keeps order and duplicate days. Equals compares it with ListEquals, and
        /// both writers emit it in index order.
        /// </summary>
        private List<DateTime> loginDays = new List<DateTime>();
        private string country = "";
        /// <summary>
        /// The collections start empty so a freshly built message can be written at once. Their
        /// setters accept null, and both writers read Count, so a null collection makes writing
        /// throw NullReferenceException.
        /// </summary>
        private Dictionary<string, int> aBGroups = new Dictionary<string, int>();
        private Dictionary<UserFlag, bool> flags = new Dictionary<UserFlag, bool>();
        private Dictionary<UserCount, int> counts = new Dictionary<UserCount, int>();
        private Dictionary<UserTime, DateTime> times = new Dictionary<UserTime, DateTime>();
        private Dictionary<ResourceType, double> resources = new Dictionary<ResourceType, double>();
        private Dictionary<string, int> productPurchases = new Dictionary<string, int>();

        /// <summary>
        /// Leaves every field at its initializer.
        /// </summary>
        public UserExtra() : base(FULL_NAME) { }
        /// <summary>
        /// C# runs the field initializers above before this base constructor call. Any reading the
        /// base does through the overridden methods therefore starts from the defaults, not from
        /// nulls.
        /// </summary>
        public UserExtra(GruntReader reader) : base(FULL_NAME, reader) { }
        /// <summary>
        /// Reads the layout WriteData produces, field by field in its order. A field is read only
        /// when DataLeftInGroup reports data and ShouldReadNext returns READ. SKIP returns from the
        /// whole method, so that field and all later ones keep their values. A guard that finds no
        /// data, or a result other than READ or SKIP, leaves that field unchanged and moves on to
        /// the next one.
        /// </summary>
        public override void InnerRead(GruntReader reader)
        {
            if (reader.DataLeftInGroup())
            {
                // The 16 matches the byte WriteData writes before every field. All twenty guards
                // pass this same value.
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    // Dictionary layout: an Int32 count n, then n keys, then n values, where the
                    // k-th key pairs with the k-th value. For n = 2 the stream "a", "b", 5, 7
                    // gives {a: 5, b: 7}.
                    case ReadAction.READ: {
                        List<int> sizes = new List<int>();
                        // Replaced only when this field is actually read, so old entries are
                        // dropped rather than merged with the new ones.
                        settings = new Dictionary<string, int>();
                        sizes.Add(reader.ReadInt32());
                        List<List<string>> keyLists = new List<List<string>>();
                        int level = 0;
                        keyLists.Add(new List<string>());
                        // With a count of zero or below this loop and the two after it do not run.
                        // No keys or values are consumed, and settings ends up empty.
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            string key = reader.ReadString();
                            keyLists[level].Add(key);
                        }
                        level++;
                        List<List<int>> valueLists = new List<List<int>>();
                        level = 0;
                        valueLists.Add(new List<int>());
                        // Values are read only after all n keys, to match the two separate passes
                        // in WriteData.
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            int value = reader.ReadInt32();
                            valueLists[level].Add(value);
                        }
                        level++;
                        level = 0;
                        List<string> keys = keyLists[level];
                        List<int> values = valueLists[level];
                        // Entries are stored through the indexer, so a repeated key keeps its
                        // later value and the dictionary can hold fewer than n entries. Keys "a",
                        // "a" with values 1, 2 give {a: 2}.
                        for (int index = 0; index < sizes[level]; index++) {
                            settings[keys[index]] = values[index];
                        }
                        level++;
                        break;
                    }
                    // Returning here stops the read for every field after this one, not just for
                    // settings.
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // The DateTime is read back with ReadDateTime, the counterpart of the
                        // writer's DateTime overload.
                        lastLogout = reader.ReadDateTime();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // Read with ReadBoolean, matching writer.Write(bool).
                        admin = reader.ReadBoolean();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // Read with ReadString. The property setter's null-to-empty rule does not
                        // apply, because this assigns the field directly.
                        language = reader.ReadString();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // The enum comes back as a raw Int32. C# casts any int to an enum without
                        // checking it, so undefined values are stored as they are.
                        appReviewStatus = (AppReviewStatus)reader.ReadInt32();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // The same single-string step as language, here for the facebookName
                        // field.
                        facebookName = reader.ReadString();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        googlePlusName = reader.ReadString();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        gameCenterName = reader.ReadString();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        gameCircleName = reader.ReadString();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // The list layout is a count, then that many DateTimes. A negative count
                        // runs no iterations and leaves an empty list.
                        int size = reader.ReadInt32();
                        // A new list replaces the old one, so days read earlier into this object
                        // are not kept.
                        loginDays = new List<DateTime>();
                        for (int index = 0; index < size; index++)
                        {
                            DateTime obj = reader.ReadDateTime();
                            loginDays.Add(obj);
                        }
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // The same single-string step, for the country field.
                        country = reader.ReadString();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // Stored as read, with no range check.
                        timeZoneOffset = reader.ReadInt32();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        List<int> sizes = new List<int>();
                        // Same count, keys, values layout as settings, with string keys and Int32
                        // values. A repeated key keeps its later value.
                        aBGroups = new Dictionary<string, int>();
                        sizes.Add(reader.ReadInt32());
                        List<List<string>> keyLists = new List<List<string>>();
                        int level = 0;
                        keyLists.Add(new List<string>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            string key = reader.ReadString();
                            keyLists[level].Add(key);
                        }
                        level++;
                        List<List<int>> valueLists = new List<List<int>>();
                        level = 0;
                        valueLists.Add(new List<int>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            int value = reader.ReadInt32();
                            valueLists[level].Add(value);
                        }
                        level++;
                        level = 0;
                        List<string> keys = keyLists[level];
                        List<int> values = valueLists[level];
                        for (int index = 0; index < sizes[level]; index++) {
                            aBGroups[keys[index]] = values[index];
                        }
                        level++;
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        List<int> sizes = new List<int>();
                        // Keys are read as Int32 enum codes and values with ReadBoolean, all keys
                        // first, then all values. Undefined codes are kept, and a repeated code
                        // keeps its later flag.
                        flags = new Dictionary<UserFlag, bool>();
                        sizes.Add(reader.ReadInt32());
                        List<List<UserFlag>> keyLists = new List<List<UserFlag>>();
                        int level = 0;
                        keyLists.Add(new List<UserFlag>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            UserFlag key = (UserFlag)reader.ReadInt32();
                            keyLists[level].Add(key);
                        }
                        level++;
                        List<List<bool>> valueLists = new List<List<bool>>();
                        level = 0;
                        valueLists.Add(new List<bool>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            bool value = reader.ReadBoolean();
                            valueLists[level].Add(value);
                        }
                        level++;
                        level = 0;
                        List<UserFlag> keys = keyLists[level];
                        List<bool> values = valueLists[level];
                        for (int index = 0; index < sizes[level]; index++) {
                            flags[keys[index]] = values[index];
                        }
                        level++;
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        List<int> sizes = new List<int>();
                        // Same layout, with Int32 enum codes as keys and Int32 counts as values.
                        counts = new Dictionary<UserCount, int>();
                        sizes.Add(reader.ReadInt32());
                        List<List<UserCount>> keyLists = new List<List<UserCount>>();
                        int level = 0;
                        keyLists.Add(new List<UserCount>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            UserCount key = (UserCount)reader.ReadInt32();
                            keyLists[level].Add(key);
                        }
                        level++;
                        List<List<int>> valueLists = new List<List<int>>();
                        level = 0;
                        valueLists.Add(new List<int>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            int value = reader.ReadInt32();
                            valueLists[level].Add(value);
                        }
                        level++;
                        level = 0;
                        List<UserCount> keys = keyLists[level];
                        List<int> values = valueLists[level];
                        for (int index = 0; index < sizes[level]; index++) {
                            counts[keys[index]] = values[index];
                        }
                        level++;
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        List<int> sizes = new List<int>();
                        // Same layout, with Int32 enum codes as keys and DateTime values read
                        // after all keys.
                        times = new Dictionary<UserTime, DateTime>();
                        sizes.Add(reader.ReadInt32());
                        List<List<UserTime>> keyLists = new List<List<UserTime>>();
                        int level = 0;
                        keyLists.Add(new List<UserTime>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            UserTime key = (UserTime)reader.ReadInt32();
                            keyLists[level].Add(key);
                        }
                        level++;
                        List<List<DateTime>> valueLists = new List<List<DateTime>>();
                        level = 0;
                        valueLists.Add(new List<DateTime>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            DateTime value = reader.ReadDateTime();
                            valueLists[level].Add(value);
                        }
                        level++;
                        level = 0;
                        List<UserTime> keys = keyLists[level];
                        List<DateTime> values = valueLists[level];
                        for (int index = 0; index < sizes[level]; index++) {
                            times[keys[index]] = values[index];
                        }
                        level++;
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        List<int> sizes = new List<int>();
                        // Same layout, with Int32 enum codes as keys and doubles as values.
                        resources = new Dictionary<ResourceType, double>();
                        sizes.Add(reader.ReadInt32());
                        List<List<ResourceType>> keyLists = new List<List<ResourceType>>();
                        int level = 0;
                        keyLists.Add(new List<ResourceType>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            ResourceType key = (ResourceType)reader.ReadInt32();
                            keyLists[level].Add(key);
                        }
                        level++;
                        List<List<double>> valueLists = new List<List<double>>();
                        level = 0;
                        valueLists.Add(new List<double>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            double value = (double)reader.ReadDouble();
                            valueLists[level].Add(value);
                        }
                        level++;
                        level = 0;
                        List<ResourceType> keys = keyLists[level];
                        List<double> values = valueLists[level];
                        for (int index = 0; index < sizes[level]; index++) {
                            resources[keys[index]] = values[index];
                        }
                        level++;
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        List<int> sizes = new List<int>();
                        // Same layout as settings: string keys, then Int32 values.
                        productPurchases = new Dictionary<string, int>();
                        sizes.Add(reader.ReadInt32());
                        List<List<string>> keyLists = new List<List<string>>();
                        int level = 0;
                        keyLists.Add(new List<string>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            string key = reader.ReadString();
                            keyLists[level].Add(key);
                        }
                        level++;
                        List<List<int>> valueLists = new List<List<int>>();
                        level = 0;
                        valueLists.Add(new List<int>());
                        for (int remaining = sizes[level]; remaining > 0; remaining--) {
                            int value = reader.ReadInt32();
                            valueLists[level].Add(value);
                        }
                        level++;
                        level = 0;
                        List<string> keys = keyLists[level];
                        List<int> values = valueLists[level];
                        for (int index = 0; index < sizes[level]; index++) {
                            productPurchases[keys[index]] = values[index];
                        }
                        level++;
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // An unchecked enum cast, as for appReviewStatus.
                        gender = (Gender)reader.ReadInt32();
                        break;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                ReadAction action = base.ShouldReadNext(16, reader);
                switch (action)
                {
                    case ReadAction.READ: {
                        // This is the last field, so returning here ends the read just as break
                        // would.
                        mainTutorialStep = (MainTutorialStep)reader.ReadInt32();
                        return;
                    }
                    case ReadAction.SKIP: {
                        return;
                    }
                }
            }
		}

		/// <summary>
		/// Writes the layout InnerRead expects: the byte 16, then the field, for all twenty fields
		/// in InnerRead's order. Unlike WriteDataV1, it goes through the public properties, so it
		/// writes whatever objects those properties currently hold. It ends with Flush.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
            // The explicit byte cast picks the single-byte Write overload for the marker, as
            // opposed to the Int32 42 that WriteDataV1 writes.
            writer.Write((byte)16);
            writer.Write(Settings.Count);
            // Keeps the keys in the order they are written, so the value pass below writes values
            // in that same order. InnerRead pairs the k-th value with the k-th key. For keys
            // written x then y, the values follow as Settings[x], Settings[y].
            Dictionary<object, List<string>> settingsKeys = new Dictionary<object, List<string>>();
            settingsKeys[Settings] = new List<string>();
            // Settings must not change while its keys are enumerated here, or the enumeration
            // throws InvalidOperationException.
            foreach (string key in Settings.Keys) {
                writer.Write(key);
                settingsKeys[Settings].Add(key);
            }
            foreach (string key in settingsKeys[Settings]) {
                int value = Settings[key];
                writer.Write(value);
            }
            writer.Write((byte)16);
            // Written with the DateTime overload, which InnerRead reads back with ReadDateTime.
            writer.Write(LastLogout);
            writer.Write((byte)16);
            writer.Write(this.Admin);
            writer.Write((byte)16);
            writer.Write(this.Language);
            writer.Write((byte)16);
            // Enums go out as their Int32 values, and InnerRead casts them back.
            writer.Write((int)this.AppReviewStatus);
            writer.Write((byte)16);
            writer.Write(this.FacebookName);
            writer.Write((byte)16);
            writer.Write(this.GooglePlusName);
            writer.Write((byte)16);
            writer.Write(this.GameCenterName);
            writer.Write((byte)16);
            writer.Write(this.GameCircleName);
            writer.Write((byte)16);
            // The count comes first, then each day in list order, so InnerRead rebuilds the list
            // in the same order.
            writer.Write(this.LoginDays.Count);
            for (int i = 0; i < this.LoginDays.Count; i++) {
                writer.Write(this.LoginDays[i]);
            }
            writer.Write((byte)16);
            writer.Write(this.Country);
            writer.Write((byte)16);
            writer.Write(this.TimeZoneOffset);
            writer.Write((byte)16);
            // Same count, keys, values pattern as Settings, with the key order captured once and
            // reused for the values.
            writer.Write(ABGroups.Count);
            Dictionary<object, List<string>> groupKeys = new Dictionary<object, List<string>>();
            groupKeys[ABGroups] = new List<string>();
            foreach (string key in ABGroups.Keys) {
                writer.Write(key);
                groupKeys[ABGroups].Add(key);
            }
            foreach (string key in groupKeys[ABGroups]) {
                int value = ABGroups[key];
                writer.Write(value);
            }
            writer.Write((byte)16);
            // Flag keys go out as Int32 codes in the first pass and booleans in the second,
            // matching the reads in InnerRead.
            writer.Write(Flags.Count);
            Dictionary<object, List<UserFlag>> flagKeys = new Dictionary<object, List<UserFlag>>();
            flagKeys[Flags] = new List<UserFlag>();
            foreach (UserFlag key in Flags.Keys) {
                writer.Write((int)key);
                flagKeys[Flags].Add(key);
            }
            foreach (UserFlag key in flagKeys[Flags]) {
                bool value = Flags[key];
                writer.Write(value);
            }
            writer.Write((byte)16);
            // Same two-pass pattern, with enum codes as keys and Int32 values.
            writer.Write(Counts.Count);
            Dictionary<object, List<UserCount>> countKeys = new Dictionary<object, List<UserCount>>();
            countKeys[Counts] = new List<UserCount>();
            foreach (UserCount key in Counts.Keys) {
                writer.Write((int)key);
                countKeys[Counts].Add(key);
            }
            foreach (UserCount key in countKeys[Counts]) {
                int value = Counts[key];
                writer.Write(value);
            }
            writer.Write((byte)16);
            // Same two-pass pattern, with enum codes as keys and DateTime values.
            writer.Write(Times.Count);
            Dictionary<object, List<UserTime>> timeKeys = new Dictionary<object, List<UserTime>>();
            timeKeys[Times] = new List<UserTime>();
            foreach (UserTime key in Times.Keys) {
                writer.Write((int)key);
                timeKeys[Times].Add(key);
            }
            foreach (UserTime key in timeKeys[Times]) {
                DateTime value = Times[key];
                writer.Write(value);
            }
            writer.Write((byte)16);
            // Same two-pass pattern, with enum codes as keys and double values.
            writer.Write(Resources.Count);
            Dictionary<object, List<ResourceType>> resourceKeys = new Dictionary<object, List<ResourceType>>();
            resourceKeys[Resources] = new List<ResourceType>();
            foreach (ResourceType key in Resources.Keys) {
                writer.Write((int)key);
                resourceKeys[Resources].Add(key);
            }
            foreach (ResourceType key in resourceKeys[Resources]) {
                double value = Resources[key];
                writer.Write(value);
            }
            writer.Write((byte)16);
            // Same two-pass pattern as Settings, with string keys and Int32 values.
            writer.Write(ProductPurchases.Count);
            Dictionary<object, List<string>> purchaseKeys = new Dictionary<object, List<string>>();
            purchaseKeys[ProductPurchases] = new List<string>();
            foreach (string key in ProductPurchases.Keys) {
                writer.Write(key);
                purchaseKeys[ProductPurchases].Add(key);
            }
            foreach (string key in purchaseKeys[ProductPurchases]) {
                int value = ProductPurchases[key];
                writer.Write(value);
            }
            writer.Write((byte)16);
            writer.Write((int)Gender);
            writer.Write((byte)16);
            writer.Write((int)MainTutorialStep);
            // Flushes the writer after the last field.
            writer.Flush();
		}

        /// <summary>
        /// Reads the layout WriteDataV1 produces. Before each field it needs data left and a next
        /// Int32 equal to 42; otherwise it returns, and that field and all later ones keep their
        /// values. With skipFirst true the check before settings is not made, and reading starts at
        /// the settings count.
        /// </summary>
        public override void InnerReadV1(GruntReader reader, bool skipFirst)
        {
            // The conditions short-circuit. With no data left, ReadInt32 is not called. With data
            // present but a value other than 42, such as 7, that Int32 has already been consumed
            // when the method returns.
            if (!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)) {
                return;
            }
            // Like InnerRead, this path replaces each dictionary before reading it, then uses Add:
            // a duplicate key in the stream throws ArgumentException.
            int settingsCount = reader.ReadInt32();
            settings = new Dictionary<string, int>();
            // Entries arrive as interleaved key/value pairs, not the keys-then-values blocks
            // InnerRead reads. A count of zero or below leaves the dictionary empty.
            for (int i = 0; i < settingsCount; i++) {
                string key = reader.ReadString();
                int value = reader.ReadInt32();
                settings.Add(key, value);
            }
            // Every later field is guarded by this same check.
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Read with ReadDateTime, matching the DateTime written by WriteDataV1.
            lastLogout = reader.ReadDateTime();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            admin = reader.ReadBoolean();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            language = reader.ReadString();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // The enum cast does not check the value, so any Int32 is stored.
            appReviewStatus = (AppReviewStatus)reader.ReadInt32();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            facebookName = reader.ReadString();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            googlePlusName = reader.ReadString();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            gameCenterName = reader.ReadString();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            gameCircleName = reader.ReadString();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Replaces the list rather than appending to it, so reading twice into one object
            // keeps only the login days read last.
            int loginDayCount = reader.ReadInt32();
            loginDays = new List<DateTime>();
            // A negative count runs no iterations and leaves the list empty.
            for (int i = 0; i < loginDayCount; i++) {
                DateTime day = reader.ReadDateTime();
                loginDays.Add(day);
            }
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            country = reader.ReadString();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // Stored as read, with no range check.
            timeZoneOffset = reader.ReadInt32();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            int groupCount = reader.ReadInt32();
            // If Add throws partway through, the fields read before this one stay assigned.
            // aBGroups then holds only the entries read before the repeated key.
            aBGroups = new Dictionary<string, int>();
            for (int i = 0; i < groupCount; i++) {
                string key = reader.ReadString();
                int value = reader.ReadInt32();
                aBGroups.Add(key, value);
            }
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            int flagCount = reader.ReadInt32();
            flags = new Dictionary<UserFlag, bool>();
            for (int i = 0; i < flagCount; i++) {
                // Enum keys come from raw Int32 codes, and each one is followed directly by its
                // boolean.
                UserFlag key = (UserFlag)reader.ReadInt32();
                bool value = reader.ReadBoolean();
                flags.Add(key, value);
            }
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            int countCount = reader.ReadInt32();
            counts = new Dictionary<UserCount, int>();
            for (int i = 0; i < countCount; i++) {
                // Enum key, then its Int32 count, pair by pair.
                UserCount key = (UserCount)reader.ReadInt32();
                int value = reader.ReadInt32();
                counts.Add(key, value);
            }
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            int timeCount = reader.ReadInt32();
            times = new Dictionary<UserTime, DateTime>();
            for (int i = 0; i < timeCount; i++) {
                // Enum key, then its DateTime, pair by pair.
                UserTime key = (UserTime)reader.ReadInt32();
                DateTime value = reader.ReadDateTime();
                times.Add(key, value);
            }
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            int resourceCount = reader.ReadInt32();
            resources = new Dictionary<ResourceType, double>();
            for (int i = 0; i < resourceCount; i++) {
                // Enum key, then its double, pair by pair.
                ResourceType key = (ResourceType)reader.ReadInt32();
                double value = reader.ReadDouble();
                resources.Add(key, value);
            }
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            int purchaseCount = reader.ReadInt32();
            productPurchases = new Dictionary<string, int>();
            for (int i = 0; i < purchaseCount; i++) {
                // String key, then its Int32 count, pair by pair.
                string key = reader.ReadString();
                int value = reader.ReadInt32();
                productPurchases.Add(key, value);
            }
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // An unchecked enum cast, as for appReviewStatus.
            gender = (Gender)reader.ReadInt32();
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) {
                return;
            }
            // The last field. No marker is read after it.
            mainTutorialStep = (MainTutorialStep)reader.ReadInt32();
        }
        
        /// <summary>
        /// Writes the V1 layout: the Int32 42 before each field, in the same field order as
        /// WriteData, with each dictionary as a count followed by interleaved key/value pairs. It
        /// reads the backing fields directly rather than the properties, and it ends with Flush.
        /// </summary>
        public override void WriteDataV1(GruntWriter writer)
        {
            // Since 42 is an int literal, this uses the Int32 overload. That is the value
            // InnerReadV1 compares through ReadInt32.
            writer.Write(42);
            writer.Write(settings.Count);
            // Entries go out in the dictionary's enumeration order. The reader does not depend on
            // that order, because each key travels with its own value.
            foreach (KeyValuePair<string, int> pair in settings) {
                writer.Write(pair.Key);
                writer.Write(pair.Value);
            }
            writer.Write(42);
            writer.Write(lastLogout);
            writer.Write(42);
            writer.Write(admin);
            writer.Write(42);
            writer.Write(language);
            writer.Write(42);
            writer.Write((int)appReviewStatus);
            writer.Write(42);
            writer.Write(facebookName);
            writer.Write(42);
            writer.Write(googlePlusName);
            writer.Write(42);
            writer.Write(gameCenterName);
            writer.Write(42);
            writer.Write(gameCircleName);
            writer.Write(42);
            // The count comes first, then each day by index, matching the loop in InnerReadV1.
            writer.Write(loginDays.Count);
            for (int i = 0; i < loginDays.Count; i++) {
                writer.Write(loginDays[i]);
            }
            writer.Write(42);
            writer.Write(country);
            writer.Write(42);
            writer.Write(timeZoneOffset);
            writer.Write(42);
            writer.Write(aBGroups.Count);
            foreach (KeyValuePair<string, int> pair in aBGroups) {
                writer.Write(pair.Key);
                writer.Write(pair.Value);
            }
            writer.Write(42);
            writer.Write(flags.Count);
            foreach (KeyValuePair<UserFlag, bool> pair in flags) {
                // Flag keys are written as their Int32 codes, each followed by its boolean.
                writer.Write((int)pair.Key);
                writer.Write(pair.Value);
            }
            writer.Write(42);
            writer.Write(counts.Count);
            foreach (KeyValuePair<UserCount, int> pair in counts) {
                writer.Write((int)pair.Key);
                writer.Write(pair.Value);
            }
            writer.Write(42);
            writer.Write(times.Count);
            foreach (KeyValuePair<UserTime, DateTime> pair in times) {
                writer.Write((int)pair.Key);
                writer.Write(pair.Value);
            }
            writer.Write(42);
            writer.Write(resources.Count);
            foreach (KeyValuePair<ResourceType, double> pair in resources) {
                writer.Write((int)pair.Key);
                writer.Write(pair.Value);
            }
            writer.Write(42);
            writer.Write(productPurchases.Count);
            foreach (KeyValuePair<string, int> pair in productPurchases) {
                writer.Write(pair.Key);
                writer.Write(pair.Value);
            }
            writer.Write(42);
            // Enums go out as Int32 values, and InnerReadV1 casts them back.
            writer.Write((int)gender);
            writer.Write(42);
            writer.Write((int)mainTutorialStep);
            // Flushes the writer after the last field.
            writer.Flush();
        }

        /// <summary>
        /// The getter returns the live dictionary, so changes made through it change this message.
        /// The setter stores the given reference, null included.
        /// </summary>
        public Dictionary<string, int> Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        public DateTime LastLogout
        {
            get { return lastLogout; }
            set { lastLogout = value; }
        }

        public bool Admin
        {
            get { return admin; }
            set { admin = value; }
        }

        public string Language
        {
            get { return language; }
            // Null becomes an empty string, so Language never holds null after a property
            // assignment.
            set { language = value == null ? "" : value; }
        }

        public AppReviewStatus AppReviewStatus
        {
            get { return appReviewStatus; }
            set { appReviewStatus = value; }
        }

        public string FacebookName
        {
            get { return facebookName; }
            set { facebookName = value == null ? "" : value; }
        }

        public string GooglePlusName
        {
            get { return googlePlusName; }
            set { googlePlusName = value == null ? "" : value; }
        }

        public string GameCenterName
        {
            get { return gameCenterName; }
            set { gameCenterName = value == null ? "" : value; }
        }

        public string GameCircleName
        {
            get { return gameCircleName; }
            set { gameCircleName = value == null ? "" : value; }
        }

        /// <summary>
        /// Returns and stores the list by reference, as the dictionary properties do.
        /// </summary>
        public List<DateTime> LoginDays
        {
            get { return loginDays; }
            set { loginDays = value; }
        }

        public string Country
        {
            get { return country; }
            set { country = value == null ? "" : value; }
        }

        /// <summary>
        /// Holds the Int32 that both writers emit and both readers restore, with no range applied.
        /// </summary>
        public int TimeZoneOffset
        {
            get { return timeZoneOffset; }
            set { timeZoneOffset = value; }
        }

        public Dictionary<string, int> ABGroups
        {
            get { return aBGroups; }
            set { aBGroups = value; }
        }

        public Dictionary<UserFlag, bool> Flags
        {
            get { return flags; }
            set { flags = value; }
        }

        public Dictionary<UserCount, int> Counts
        {
            get { return counts; }
            set { counts = value; }
        }

        public Dictionary<UserTime, DateTime> Times
        {
            get { return times; }
            set { times = value; }
        }

        public Dictionary<ResourceType, double> Resources
        {
            get { return resources; }
            set { resources = value; }
        }

        public Dictionary<string, int> ProductPurchases
        {
            get { return productPurchases; }
            set { productPurchases = value; }
        }

        public Gender Gender
        {
            get { return gender; }
            set { gender = value; }
        }

        public MainTutorialStep MainTutorialStep
        {
            get { return mainTutorialStep; }
            set { mainTutorialStep = value; }
        }

        

        /// <summary>
        /// The as cast succeeds for UserExtra and any type derived from it, which then go to the
        /// typed overload. Null and every other type go to base.Equals.
        /// </summary>
        public override bool Equals(object obj) {
            UserExtra o = obj as UserExtra;
            if (o != null) {
                return Equals(o);
            }
            return base.Equals(obj);
        }

		/// <summary>
		/// A null o gives false. Otherwise it compares every field the writers send, with
		/// collections compared through StaticComparer.
		/// </summary>
		public bool Equals(UserExtra o)
		{
            if (o == null)
            {
                return false;
            }
            // Dictionary fields are compared through StaticComparer.DictionaryEquals, with the
            // other message's value passed first.
            if (!StaticComparer.DictionaryEquals(o.Settings, Settings))
            {
                return false;
            }
            // DateTime.Equals compares ticks only, so two times with the same ticks but a
            // different Kind count as equal.
            if (!o.LastLogout.Equals(LastLogout))
            {
                return false;
            }
            if (!o.Admin.Equals(Admin))
            {
                return false;
            }
            // string.Equals is ordinal and case-sensitive, so "en" and "EN" make two messages
            // unequal.
            if (!o.Language.Equals(Language))
            {
                return false;
            }
            // Enum equality compares the underlying values, so two identical undefined codes also
            // match.
            if (!o.AppReviewStatus.Equals(this.AppReviewStatus))
            {
                return false;
            }
            if (!o.FacebookName.Equals(FacebookName))
            {
                return false;
            }
            if (!o.GooglePlusName.Equals(GooglePlusName))
            {
                return false;
            }
            if (!o.GameCenterName.Equals(GameCenterName))
            {
                return false;
            }
            if (!o.GameCircleName.Equals(GameCircleName))
            {
                return false;
            }
            // Login days are compared as lists through StaticComparer.ListEquals.
            if (!StaticComparer.ListEquals(o.LoginDays, LoginDays))
            {
                return false;
            }
            if (!o.Country.Equals(Country))
            {
                return false;
            }
            if (!o.TimeZoneOffset.Equals(TimeZoneOffset))
            {
                return false;
            }
            if (!StaticComparer.DictionaryEquals(o.ABGroups, ABGroups))
            {
                return false;
            }
            if (!StaticComparer.DictionaryEquals(o.Flags, Flags))
            {
                return false;
            }
            if (!StaticComparer.DictionaryEquals(o.Counts, Counts))
            {
                return false;
            }
            if (!StaticComparer.DictionaryEquals(o.Times, Times))
            {
                return false;
            }
            if (!StaticComparer.DictionaryEquals(o.Resources, Resources))
            {
                return false;
            }
            if (!StaticComparer.DictionaryEquals(o.ProductPurchases, ProductPurchases))
            {
                return false;
            }
            if (!o.Gender.Equals(this.Gender))
            {
                return false;
            }
            if (!o.MainTutorialStep.Equals(this.MainTutorialStep))
            {
                return false;
            }
            // Reached only when all twenty fields have matched.
            return true;
		}


        /// <summary>
        /// Built from the fields that Equals compares, so equal messages hash alike.
        /// </summary>
        public override int GetHashCode() {
            // Takes the same twenty values that Equals checks. A field added here must also be
            // compared in Equals, or two messages Equals calls equal could get different hashes.
            return StaticComparer.Hash(Settings, LastLogout, Admin, Language, AppReviewStatus,
                FacebookName, GooglePlusName, GameCenterName, GameCircleName, LoginDays, Country,
                TimeZoneOffset, ABGroups, Flags, Counts, Times, Resources, ProductPurchases, Gender,
                MainTutorialStep);
        }
	}
}
