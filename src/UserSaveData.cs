/*
 * Converts one user's save state to and from a byte stream through the Grunt reader and writer,
 * using either a tagged, grouped format or an older V1 format. The message holds two parts, an
 * extra section with settings, names, dictionaries and tutorial state, and an info section with a
 * nested basic-info group. WriteData emits the extra group and then the info group in a fixed
 * order, and InnerRead consumes that same order field by field. InnerReadV1 and WriteDataV1
 * instead hand each part to its own V1 methods, with an Int32 marker of 42 before each part.
 * Equality and hashing are based only on the Extra and Info values.
 */
using System;
using System.Collections.Generic;
using GalneZa.Pebble.GameServerNotifications;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{	
    /// <summary>
    /// Holds exactly two pieces of state, extra and info, and keeps both non-null. Every read path
    /// and both property setters assign a fresh or given non-null object, so the other methods can
    /// dereference them without checks.
    /// </summary>
    public class UserSaveData : GruntMessage
    {
        /// <summary>
        /// Both constructors pass this name to the base class alongside any reader.
        /// </summary>
        private const string FULL_NAME = "UserSaveData1";
		
        /// <summary>
        /// Starts as an empty instance, so a message that is never read still serializes. InnerRead
        /// and InnerReadV1 replace the whole object rather than editing it in place.
        /// </summary>
        private UserExtra extra = new UserExtra();
        /// <summary>
        /// Same rule as extra: it is created up front and replaced only when a read reaches the
        /// info section.
        /// </summary>
        private UserInfo info = new UserInfo();
		
        /// <summary>
        /// Leaves extra and info as the empty instances from their initializers.
        /// </summary>
        public UserSaveData() : base(FULL_NAME) {}
        /// <summary>
        /// C# runs the field initializers above before the base constructor, so extra and info are
        /// already non-null while the base constructor runs with this reader.
        /// </summary>
        public UserSaveData(GruntReader reader) : base(FULL_NAME, reader) {}

		/// <summary>
		/// Reads the grouped format. Every field is preceded by a tag byte, and WriteData always
		/// writes 16. A field is applied only when ShouldReadNext reports READ. On SKIP the
		/// method returns at once, so fields later in the stream keep whatever values they already
		/// had. Fields must therefore stay in the same order as in WriteData, and new fields can
		/// only be appended at the end of a group.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
            // When the group is already empty, control reaches the info checks below, which also
            // find no data and return. An empty stream therefore leaves both Extra and Info
            // unchanged.
            if (reader.DataLeftInGroup())
            {
                // Tag for the extra group. A result that is neither READ nor SKIP matches no case,
                // so the extra group is not entered and reading moves on to the info section.
                switch (this.ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                    {
                        reader.EnterGroup();
                        // The previous Extra is thrown away here, before any field is read. If the
                        // stream stops early, the unread fields keep the defaults of a new
                        // UserExtra, not the values from before the call.
                        this.extra = new UserExtra();
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    // Dictionary layout: one Int32 count, then that many keys,
                                    // then that many values, with no interleaving. The
                                    // single-entry lists and keysIndex, which always sits at 0
                                    // when indexing, keep one block of keys and one of values.
                                    // Example: count 2, keys "a","b", values 5,7 gives Settings
                                    // {a:5, b:7}.
                                    List<int> dictionaryCounts = new List<int>();
                                    this.extra.Settings = new Dictionary<string, int>();
                                    dictionaryCounts.Add(reader.ReadInt32());
                                    List<List<string>> keys = new List<List<string>>();
                                    int keysIndex = 0;
                                    keys.Add(new List<string>());
                                    // The loop counts down from the stored count and runs only
                                    // while it stays above zero, so a count of 0 or a negative
                                    // count reads no keys and leaves Settings empty.
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        string key = reader.ReadString();
                                        keys[keysIndex].Add(key);
                                    }
                                    keysIndex++;
                                    List<List<int>> values = new List<List<int>>();
                                    keysIndex = 0;
                                    values.Add(new List<int>());
                                    // Values are read only after every key, which matches
                                    // WriteData writing all keys first and then the values in the
                                    // same order.
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        int value = reader.ReadInt32();
                                        values[keysIndex].Add(value);
                                    }
                                    keysIndex++;
                                    keysIndex = 0;
                                    List<string> keyList = keys[keysIndex];
                                    List<int> valueList = values[keysIndex];
                                    // Pairs key i with value i. Assigning through the indexer
                                    // means a repeated key does not throw; the later value wins.
                                    // Stream keys "a","a" with values 1,2 give {a:2}.
                                    for (int i = 0; i < dictionaryCounts[keysIndex]; i++)
                                    {
                                        this.extra.Settings[keyList[i]] = valueList[i];
                                    }
                                    keysIndex++;
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    // Returning here also skips the ExitGroup call below and the
                                    // whole info section, so Info keeps its value from before the
                                    // call.
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    // Fixed fields like this one are read directly after their
                                    // tag, in the position WriteData gives them.
                                    this.extra.LastLogout = reader.ReadDateTime();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.Admin = reader.ReadBoolean();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.Language = reader.ReadString();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    // The Int32 is cast straight to the enum with no range check,
                                    // so a number with no named member still becomes an
                                    // AppReviewStatus value.
                                    this.extra.AppReviewStatus = (AppReviewStatus)reader.ReadInt32();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.FacebookName = reader.ReadString();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.GooglePlusName = reader.ReadString();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.GameCenterName = reader.ReadString();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.GameCircleName = reader.ReadString();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    // One Int32 length followed by that many DateTime values. A
                                    // length of 0 or less reads nothing and leaves an empty list,
                                    // which still replaces any earlier list.
                                    int len = reader.ReadInt32();
                                    this.extra.LoginDays = new List<DateTime>();
                                    for (int i = 0; i < len; i++)
                                    {
                                        DateTime value0 = reader.ReadDateTime();
                                        this.extra.LoginDays.Add(value0);
                                    }
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.Country = reader.ReadString();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.TimeZoneOffset = reader.ReadInt32();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // ABGroups uses the same layout as Settings: a count, a block of string
                        // keys, then a block of Int32 values, paired by position.
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    List<int> dictionaryCounts = new List<int>();
                                    this.extra.ABGroups = new Dictionary<string, int>();
                                    dictionaryCounts.Add(reader.ReadInt32());
                                    List<List<string>> keys = new List<List<string>>();
                                    int keysIndex = 0;
                                    keys.Add(new List<string>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        string key = reader.ReadString();
                                        keys[keysIndex].Add(key);
                                    }
                                    keysIndex++;
                                    List<List<int>> values = new List<List<int>>();
                                    keysIndex = 0;
                                    values.Add(new List<int>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        int value = reader.ReadInt32();
                                        values[keysIndex].Add(value);
                                    }
                                    keysIndex++;
                                    keysIndex = 0;
                                    List<string> keyList = keys[keysIndex];
                                    List<int> valueList = values[keysIndex];
                                    for (int i = 0; i < dictionaryCounts[keysIndex]; i++)
                                    {
                                        this.extra.ABGroups[keyList[i]] = valueList[i];
                                    }
                                    keysIndex++;
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // Flags keys are stored as Int32 and cast to UserFlag without a range
                        // check, and the values are Booleans read after all the keys.
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    List<int> dictionaryCounts = new List<int>();
                                    this.extra.Flags = new Dictionary<UserFlag, bool>();
                                    dictionaryCounts.Add(reader.ReadInt32());
                                    List<List<UserFlag>> keys = new List<List<UserFlag>>();
                                    int keysIndex = 0;
                                    keys.Add(new List<UserFlag>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        UserFlag key = (UserFlag)reader.ReadInt32();
                                        keys[keysIndex].Add(key);
                                    }
                                    keysIndex++;
                                    List<List<bool>> values = new List<List<bool>>();
                                    keysIndex = 0;
                                    values.Add(new List<bool>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        bool value = reader.ReadBoolean();
                                        values[keysIndex].Add(value);
                                    }
                                    keysIndex++;
                                    keysIndex = 0;
                                    List<UserFlag> keyList = keys[keysIndex];
                                    List<bool> valueList = values[keysIndex];
                                    for (int i = 0; i < dictionaryCounts[keysIndex]; i++)
                                    {
                                        this.extra.Flags[keyList[i]] = valueList[i];
                                    }
                                    keysIndex++;
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // Counts follows the same count, keys, values layout, with UserCount keys
                        // as Int32 and Int32 values.
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    List<int> dictionaryCounts = new List<int>();
                                    this.extra.Counts = new Dictionary<UserCount, int>();
                                    dictionaryCounts.Add(reader.ReadInt32());
                                    List<List<UserCount>> keys = new List<List<UserCount>>();
                                    int keysIndex = 0;
                                    keys.Add(new List<UserCount>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        UserCount key = (UserCount)reader.ReadInt32();
                                        keys[keysIndex].Add(key);
                                    }
                                    keysIndex++;
                                    List<List<int>> values = new List<List<int>>();
                                    keysIndex = 0;
                                    values.Add(new List<int>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        int value = reader.ReadInt32();
                                        values[keysIndex].Add(value);
                                    }
                                    keysIndex++;
                                    keysIndex = 0;
                                    List<UserCount> keyList = keys[keysIndex];
                                    List<int> valueList = values[keysIndex];
                                    for (int i = 0; i < dictionaryCounts[keysIndex]; i++)
                                    {
                                        this.extra.Counts[keyList[i]] = valueList[i];
                                    }
                                    keysIndex++;
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // Times pairs UserTime keys, stored as Int32, with DateTime values read
                        // after all the keys.
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    List<int> dictionaryCounts = new List<int>();
                                    this.extra.Times = new Dictionary<UserTime, DateTime>();
                                    dictionaryCounts.Add(reader.ReadInt32());
                                    List<List<UserTime>> keys = new List<List<UserTime>>();
                                    int keysIndex = 0;
                                    keys.Add(new List<UserTime>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        UserTime key = (UserTime)reader.ReadInt32();
                                        keys[keysIndex].Add(key);
                                    }
                                    keysIndex++;
                                    List<List<DateTime>> values = new List<List<DateTime>>();
                                    keysIndex = 0;
                                    values.Add(new List<DateTime>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        DateTime value = reader.ReadDateTime();
                                        values[keysIndex].Add(value);
                                    }
                                    keysIndex++;
                                    keysIndex = 0;
                                    List<UserTime> keyList = keys[keysIndex];
                                    List<DateTime> valueList = values[keysIndex];
                                    for (int i = 0; i < dictionaryCounts[keysIndex]; i++)
                                    {
                                        this.extra.Times[keyList[i]] = valueList[i];
                                    }
                                    keysIndex++;
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // Resources is the only dictionary with Double values. The keys are still
                        // Int32 cast to ResourceType.
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    List<int> dictionaryCounts = new List<int>();
                                    this.extra.Resources = new Dictionary<ResourceType, double>();
                                    dictionaryCounts.Add(reader.ReadInt32());
                                    List<List<ResourceType>> keys = new List<List<ResourceType>>();
                                    int keysIndex = 0;
                                    keys.Add(new List<ResourceType>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        ResourceType key = (ResourceType)reader.ReadInt32();
                                        keys[keysIndex].Add(key);
                                    }
                                    keysIndex++;
                                    List<List<double>> values = new List<List<double>>();
                                    keysIndex = 0;
                                    values.Add(new List<double>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        double value = reader.ReadDouble();
                                        values[keysIndex].Add(value);
                                    }
                                    keysIndex++;
                                    keysIndex = 0;
                                    List<ResourceType> keyList = keys[keysIndex];
                                    List<double> valueList = values[keysIndex];
                                    for (int i = 0; i < dictionaryCounts[keysIndex]; i++)
                                    {
                                        this.extra.Resources[keyList[i]] = valueList[i];
                                    }
                                    keysIndex++;
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // ProductPurchases uses string keys and Int32 values, laid out like
                        // Settings.
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    List<int> dictionaryCounts = new List<int>();
                                    this.extra.ProductPurchases = new Dictionary<string, int>();
                                    dictionaryCounts.Add(reader.ReadInt32());
                                    List<List<string>> keys = new List<List<string>>();
                                    int keysIndex = 0;
                                    keys.Add(new List<string>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        string key = reader.ReadString();
                                        keys[keysIndex].Add(key);
                                    }
                                    keysIndex++;
                                    List<List<int>> values = new List<List<int>>();
                                    keysIndex = 0;
                                    values.Add(new List<int>());
                                    for (int i = dictionaryCounts[keysIndex]; i > 0; i--)
                                    {
                                        int value = reader.ReadInt32();
                                        values[keysIndex].Add(value);
                                    }
                                    keysIndex++;
                                    keysIndex = 0;
                                    List<string> keyList = keys[keysIndex];
                                    List<int> valueList = values[keysIndex];
                                    for (int i = 0; i < dictionaryCounts[keysIndex]; i++)
                                    {
                                        this.extra.ProductPurchases[keyList[i]] = valueList[i];
                                    }
                                    keysIndex++;
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // Gender is stored as an Int32 and cast without a range check, like the
                        // other enum fields.
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.Gender = (Gender)reader.ReadInt32();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // MainTutorialStep is the last field of the extra group, so any new extra
                        // field has to be read after this block and written after it in WriteData.
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.extra.MainTutorialStep = (MainTutorialStep)reader.ReadInt32();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // This is reached only when no tag in the group returned SKIP. It closes
                        // the extra group before the info tag is checked at the outer level.
                        reader.ExitGroup();
                        break;
                    }
                    case ReadAction.SKIP:
                    {
                        return;
                    }
                }
            }
			// The info section is optional in the stream. If data ends here, or its tag is not
			// READ, Info keeps its previous value.
			if (!reader.DataLeftInGroup()) return;
			if (this.ShouldReadNext(16, reader) != ReadAction.READ) return;
			// The old Info is replaced only once its tag reads as READ. Fields absent after this
			// point keep the defaults of a new UserInfo.
			reader.EnterGroup();
			this.info = new UserInfo();
            if (reader.DataLeftInGroup())
            {
                // Tag for the nested basic-info group, which is the first field inside the info
                // group.
                switch (this.ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                    {
                        reader.EnterGroup();
                        // BasicInfo is replaced as a whole once its group is entered, so unread
                        // basic fields take their defaults rather than earlier values.
                        this.info.BasicInfo = new BasicUserInfo();
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    // ID is read as an Int64, matching the long written by
                                    // WriteData.
                                    this.info.BasicInfo.ID = reader.ReadInt64();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    this.info.BasicInfo.Name = reader.ReadString();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        if (reader.DataLeftInGroup())
                        {
                            switch (this.ShouldReadNext(16, reader))
                            {
                                case ReadAction.READ:
                                {
                                    // UserLastActive is an Int64, unlike the DateTime fields that
                                    // follow. The reader and writer must agree on this type, or
                                    // every later field would be misaligned.
                                    this.info.BasicInfo.UserLastActive = reader.ReadInt64();
                                    break;
                                }
                                case ReadAction.SKIP:
                                {
                                    return;
                                }
                            }
                        }
                        // Closes only the basic-info group. Diamonds and the two times are read
                        // from the enclosing info group.
                        reader.ExitGroup();
                        break;
                    }
                    case ReadAction.SKIP:
                    {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                switch (this.ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                    {
                        // Diamonds comes straight after the nested group closes, in the same
                        // position WriteData uses.
                        this.info.Diamonds = reader.ReadInt32();
                        break;
                    }
                    case ReadAction.SKIP:
                    {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                switch (this.ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                    {
                        this.info.CreationTime = reader.ReadDateTime();
                        break;
                    }
                    case ReadAction.SKIP:
                    {
                        return;
                    }
                }
            }
            if (reader.DataLeftInGroup())
            {
                switch (this.ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                    {
                        this.info.LastLoginTime = reader.ReadDateTime();
                        break;
                    }
                    case ReadAction.SKIP:
                    {
                        return;
                    }
                }
            }
            // Closes the info group. It is reached only when no field in the info section returned
            // SKIP.
            reader.ExitGroup();
		}

		/// <summary>
		/// Writes every field unconditionally, each preceded by a tag byte of 16, in exactly the
		/// order InnerRead expects. It reads Count on each collection in Extra, so those
		/// collections must be non-null when it is called. The extra group is opened and closed
		/// first, then the info group with its nested basic-info group, and then the writer is
		/// flushed.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			// Tag and group for the extra section. The group must be exited before the info tag is
			// written, which happens further down.
			writer.Write((byte)16);
			writer.EnterGroup();
			writer.Write((byte)16);
			// The count comes first, so the reader knows how many keys and then how many values
			// follow.
			writer.Write(this.Extra.Settings.Count);
			// Records the keys in the order they were enumerated, so the value loop below writes
			// values in the same order and the reader can pair them by position.
			Dictionary<object, List<string>>keys = new Dictionary<object, List<string>>();
			keys[this.Extra.Settings] = new List<string>();
			foreach (string key in this.Extra.Settings.Keys)
			{
				writer.Write(key);
				keys[this.Extra.Settings].Add(key);
			}
			// Looks each value up by the recorded keys, so value i always belongs to key i in the
			// stream.
			foreach (string key in keys[this.Extra.Settings])
			{
				int value = this.Extra.Settings[key];
				writer.Write(value);
			}
			writer.Write((byte)16);
			// Single values such as this one are written directly after their tag, with no length
			// or grouping.
			writer.Write(this.Extra.LastLogout);
			writer.Write((byte)16);
			writer.Write(this.Extra.Admin);
			writer.Write((byte)16);
			writer.Write(this.Extra.Language);
			writer.Write((byte)16);
			writer.Write((int)this.Extra.AppReviewStatus);
			writer.Write((byte)16);
			writer.Write(this.Extra.FacebookName);
			writer.Write((byte)16);
			writer.Write(this.Extra.GooglePlusName);
			writer.Write((byte)16);
			writer.Write(this.Extra.GameCenterName);
			writer.Write((byte)16);
			writer.Write(this.Extra.GameCircleName);
			writer.Write((byte)16);
			// Length first and then each date in list order, matching the Int32 length the reader
			// loops on.
			writer.Write(this.Extra.LoginDays.Count);
			foreach (DateTime value14 in this.Extra.LoginDays)
			{
				writer.Write(value14);
			}
			writer.Write((byte)16);
			writer.Write(this.Extra.Country);
			writer.Write((byte)16);
			writer.Write(this.Extra.TimeZoneOffset);
			writer.Write((byte)16);
			// The braces that follow only scope the per-dictionary key lists. The writes continue
			// in strict sequence, with ABGroups keys and then values.
			writer.Write(this.Extra.ABGroups.Count);
            {
				Dictionary<object, List<string>>keys3 = new Dictionary<object, List<string>>();
				keys3[this.Extra.ABGroups] = new List<string>();
				foreach (string key in this.Extra.ABGroups.Keys)
				{
					writer.Write(key);
					keys3[this.Extra.ABGroups].Add(key);
				}
				foreach (string key in keys3[this.Extra.ABGroups])
				{
					int value = this.Extra.ABGroups[key];
					writer.Write(value);
				}
				writer.Write((byte)16);
				// Flags keys are written as their Int32 enum values and values as Booleans, which
				// matches the casts in InnerRead.
				writer.Write(this.Extra.Flags.Count);
                {
					Dictionary<object, List<UserFlag>>keys4 = new Dictionary<object, List<UserFlag>>();
					keys4[this.Extra.Flags] = new List<UserFlag>();
					foreach (UserFlag key in this.Extra.Flags.Keys)
					{
						writer.Write((int)key);
						keys4[this.Extra.Flags].Add(key);
					}
					foreach (UserFlag key in keys4[this.Extra.Flags])
					{
						bool value = this.Extra.Flags[key];
						writer.Write(value);
					}
					writer.Write((byte)16);
					// Counts keys are written as Int32, followed by Int32 values in recorded key
					// order.
					writer.Write(this.Extra.Counts.Count);
                    {
						Dictionary<object, List<UserCount>>keys5 = new Dictionary<object, List<UserCount>>();
						keys5[this.Extra.Counts] = new List<UserCount>();
						foreach (UserCount key in this.Extra.Counts.Keys)
						{
							writer.Write((int)key);
							keys5[this.Extra.Counts].Add(key);
						}
						foreach (UserCount key in keys5[this.Extra.Counts])
						{
							int value = this.Extra.Counts[key];
							writer.Write(value);
						}
						writer.Write((byte)16);
						// Times keys are written as Int32 and values as DateTime, in recorded key
						// order.
						writer.Write(this.Extra.Times.Count);
                        {
							Dictionary<object, List<UserTime>>keys6 = new Dictionary<object, List<UserTime>>();
							keys6[this.Extra.Times] = new List<UserTime>();
							foreach (UserTime key in this.Extra.Times.Keys)
							{
								writer.Write((int)key);
								keys6[this.Extra.Times].Add(key);
							}
							foreach (UserTime key in keys6[this.Extra.Times])
							{
								DateTime value = this.Extra.Times[key];
								writer.Write(value);
							}
							writer.Write((byte)16);
							// Resources values are written as Double, the one dictionary that uses
							// that type.
							writer.Write(this.Extra.Resources.Count);
                            {
								Dictionary<object, List<ResourceType>>keys7 = new Dictionary<object, List<ResourceType>>();
								keys7[this.Extra.Resources] = new List<ResourceType>();
								foreach (ResourceType key in this.Extra.Resources.Keys)
								{
									writer.Write((int)key);
									keys7[this.Extra.Resources].Add(key);
								}
								foreach (ResourceType key in keys7[this.Extra.Resources])
								{
									double value = this.Extra.Resources[key];
									writer.Write(value);
								}
								writer.Write((byte)16);
								// ProductPurchases is the last dictionary, with string keys and
								// Int32 values.
								writer.Write(this.Extra.ProductPurchases.Count);
                                {
									Dictionary<object, List<string>>keys8 = new Dictionary<object, List<string>>();
									keys8[this.Extra.ProductPurchases] = new List<string>();
									foreach (string key in this.Extra.ProductPurchases.Keys)
									{
										writer.Write(key);
										keys8[this.Extra.ProductPurchases].Add(key);
									}
									foreach (string key in keys8[this.Extra.ProductPurchases])
									{
										int value = this.Extra.ProductPurchases[key];
										writer.Write(value);
									}
									writer.Write((byte)16);
									writer.Write((int)this.Extra.Gender);
									writer.Write((byte)16);
									// This is the final extra field. New extra fields would go
									// after it and before ExitGroup, with matching reads appended
									// in InnerRead.
									writer.Write((int)this.Extra.MainTutorialStep);
									// Closes the extra group before the info tag, so the reader's
									// DataLeftInGroup checks inside the extra section stop at this
									// boundary.
									writer.ExitGroup();
									// Info tag and group, then the basic-info tag and a second,
									// nested group. Both groups must be closed in reverse order.
									writer.Write((byte)16);
									writer.EnterGroup();
									writer.Write((byte)16);
									writer.EnterGroup();
									writer.Write((byte)16);
									writer.Write(this.Info.BasicInfo.ID);
									writer.Write((byte)16);
									writer.Write(this.Info.BasicInfo.Name);
									writer.Write((byte)16);
									writer.Write(this.Info.BasicInfo.UserLastActive);
									// Closes basic-info only. Diamonds and the two times still
									// belong to the info group.
									writer.ExitGroup();
									writer.Write((byte)16);
									writer.Write(this.Info.Diamonds);
									writer.Write((byte)16);
									writer.Write(this.Info.CreationTime);
									writer.Write((byte)16);
									writer.Write(this.Info.LastLoginTime);
									// Closes the info group, and the flush then pushes the
									// completed message out of the writer.
									writer.ExitGroup();
									writer.Flush();
                                }
                            }
                        }
                    }
                }
            }
		}
		
		/// <summary>
		/// Reads the V1 layout: an Int32 marker of 42, the extra part, another 42, then the info
		/// part. With skipFirst true the caller has already consumed the first marker. A missing or
		/// wrong marker ends the read with the remaining field unchanged.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst)
			{
	            // ReadInt32 consumes four bytes even when the value is not 42, so a wrong marker
	            // still advances the reader before the method returns.
	            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
			}
	        // Extra is replaced before its V1 reader runs, so no values from the old object carry
	        // over.
	        extra = new UserExtra();
            extra.InnerReadV1(reader, false);
            // Marker before the info part. If it is absent or differs from 42, Info keeps its
            // value from before the call while Extra has already been replaced.
            if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
            // Info is replaced only after the marker checks out, and then it fills itself from the
            // stream.
            info = new UserInfo();
            info.InnerReadV1(reader, false);
		}

		/// <summary>
		/// Mirrors InnerReadV1 exactly: marker 42, extra, marker 42, info, then a flush. Both
		/// markers are always written, so the reader's marker checks pass on this output.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			extra.WriteDataV1(writer);
			writer.Write(42);
			info.WriteDataV1(writer);
			writer.Flush();
		}
		
		/// <summary>
		/// The setter swaps null for a new UserExtra, which keeps the never-null rule that
		/// WriteData and Equals depend on.
		/// </summary>
		public UserExtra Extra
		{
			get
			{
				return this.extra;
			}
			
			set
			{
				this.extra = value == null ? new UserExtra() : value;
			}
		}
		
		/// <summary>
		/// Like Extra, a null assignment becomes an empty UserInfo, so Info is never null.
		/// </summary>
		public UserInfo Info
		{
			get
			{
				return this.info;
			}
			
			set
			{
				this.info = value == null ? new UserInfo() : value;
			}
		}
		
		// equals & hash

        public override bool Equals(object obj)
        {
            // Another UserSaveData is compared by its content. Any other object, including null,
            // is handed to the base class's Equals.
            UserSaveData obj2 = obj as UserSaveData;
            if (obj2 != null)
            {
                return Equals(obj2);
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Null gives false. Otherwise it calls the other message's Extra.Equals and then
        /// Info.Equals, so equality depends entirely on those two types' own Equals methods.
        /// </summary>
        public bool Equals(UserSaveData o)
        {
            if (o == null) return false;
            if (!o.Extra.Equals(this.Extra)) return false;
            if (!o.Info.Equals(this.Info)) return false;
            return true;
        }

        /// <summary>
        /// Hashes the same two members that Equals compares, so no other field affects the result.
        /// </summary>
        public override int GetHashCode()
        {
            return StaticComparer.Hash(this.Extra, this.Info);
        }
    }
}
