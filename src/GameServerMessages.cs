/*
 * Defines game-server notification messages that each serialize their fields in two wire layouts
 * over the Grunt reader and writer. The tagged layout (WriteData/InnerRead) writes the byte 16
 * before every field and asks ShouldReadNext before reading each one. The V1 layout
 * (WriteDataV1/InnerReadV1) writes the int 42 before every field and stops reading at the first
 * marker that does not match. Readers fill fields in the order the writers emit them, and a read
 * that stops early leaves the later fields at their current values. StoredServerStat nests lists
 * of the three Stat*Param messages, as column groups in the tagged layout and as whole child
 * messages in V1.
 */
using GalneZa.Grunt;
using System;
using System.Collections.Generic;
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Carries one language string; the field starts empty and the setter turns null into an empty
	/// string, so WriteData and Equals get a string to work with.
	/// </summary>
	public class SetLanguage : GruntMessage
	{
		private const string FULL_NAME = "SetLanguage1";
		private string language = "";
		public string Language
		{
			get
			{
				return this.language;
			}
			set
			{
				this.language = ((value != null) ? value : "");
			}
		}
		public SetLanguage() : base("SetLanguage1")
		{
		}
		public SetLanguage(GruntReader reader) : base("SetLanguage1", reader)
		{
		}
		/// <summary>
		/// Reads the single tagged field, and stops with the language unchanged when the group has
		/// no data left or when ShouldReadNext gives anything but READ for the 16 tag.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (base.ShouldReadNext(16, reader) != ReadAction.READ)
			{
				return;
			}
			this.language = reader.ReadString();
		}
		public override void WriteData(GruntWriter writer)
		{
			// This 16 byte is the tag that InnerRead passes to ShouldReadNext before it reads the
			// string.
			writer.Write((byte)16);
			writer.Write(this.Language);
			writer.Flush();
		}
		/// <summary>
		/// When skipFirst is true the caller has already consumed the leading marker, so reading
		/// starts at the string; otherwise the next int must be 42 or the language is left
		/// unchanged. That int is consumed even when it does not match.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42))
			{
				return;
			}
			this.language = reader.ReadString();
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(this.language);
			writer.Flush();
		}
		/// <summary>
		/// Another SetLanguage compares by Language; any other object falls back to the base
		/// comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			SetLanguage setLanguage = obj as SetLanguage;
			if (setLanguage != null)
			{
				return this.Equals(setLanguage);
			}
			return base.Equals(obj);
		}
		public bool Equals(SetLanguage o)
		{
			// string.Equals here is an ordinal comparison, and GetHashCode hashes the same field,
			// so messages that compare equal also hash alike.
			return o != null && o.Language.Equals(this.Language);
		}
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.Language);
		}
	}
	/// <summary>
	/// Same layout as SetLanguage with a single name string: tagged with 16 in WriteData, preceded
	/// by 42 in V1, and null turned into an empty string by the setter.
	/// </summary>
	public class SetPlayerName : GruntMessage
	{
		private const string FULL_NAME = "SetPlayerName1";
		private string name = "";
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = ((value != null) ? value : "");
			}
		}
		public SetPlayerName() : base("SetPlayerName1")
		{
		}
		public SetPlayerName(GruntReader reader) : base("SetPlayerName1", reader)
		{
		}
		public override void InnerRead(GruntReader reader)
		{
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (base.ShouldReadNext(16, reader) != ReadAction.READ)
			{
				return;
			}
			this.name = reader.ReadString();
		}
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(this.Name);
			writer.Flush();
		}
		/// <summary>
		/// Same marker rule as SetLanguage.InnerReadV1: a non-42 int ends the read and keeps the
		/// old name.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42))
			{
				return;
			}
			this.name = reader.ReadString();
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(this.name);
			writer.Flush();
		}
		public override bool Equals(object obj)
		{
			SetPlayerName setPlayerName = obj as SetPlayerName;
			if (setPlayerName != null)
			{
				return this.Equals(setPlayerName);
			}
			return base.Equals(obj);
		}
		public bool Equals(SetPlayerName o)
		{
			return o != null && o.Name.Equals(this.Name);
		}
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.Name);
		}
	}
	/// <summary>
	/// Carries a string-to-int map. The tagged layout writes one count, then all keys, then all
	/// values as two parallel runs, while V1 writes the count followed by interleaved key/value
	/// pairs.
	/// </summary>
	public class SettingsSync : GruntMessage
	{
		private const string FULL_NAME = "SettingsSync1";
		private Dictionary<string, int> settings = new Dictionary<string, int>();
		public Dictionary<string, int> Settings
		{
			get
			{
				return this.settings;
			}
			// The setter stores the given dictionary itself, so later changes the caller makes to
			// it show up in this message.
			set
			{
				this.settings = value;
			}
		}
		public SettingsSync() : base("SettingsSync1")
		{
		}
		public SettingsSync(GruntReader reader) : base("SettingsSync1", reader)
		{
		}
		/// <summary>
		/// Rebuilds the map from a count, then that many keys, then that many values, pairing them
		/// by position; for example count 2, keys a and b, values 5 and 7 gives a mapped to 5 and b
		/// mapped to 7. The outer lists indexed by 0 only ever hold one key run and one value run.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (base.ShouldReadNext(16, reader) != ReadAction.READ)
			{
				return;
			}
			List<int> counts = new List<int>();
			// The old map is replaced only after the tag says READ, so an early return keeps the
			// previous settings.
			this.settings = new Dictionary<string, int>();
			counts.Add(reader.ReadInt32());
			List<List<string>> keyLists = new List<List<string>>();
			int index = 0;
			keyLists.Add(new List<string>());
			int keyCount = counts[index];
			for (int i = 0; i < keyCount; i++)
			{
				string key = reader.ReadString();
				keyLists[index].Add(key);
			}
			index++;
			List<List<int>> valueLists = new List<List<int>>();
			index = 0;
			valueLists.Add(new List<int>());
			int valueCount = counts[index];
			for (int j = 0; j < valueCount; j++)
			{
				int value = reader.ReadInt32();
				valueLists[index].Add(value);
			}
			index++;
			index = 0;
			List<string> keys = keyLists[index];
			List<int> values = valueLists[index];
			for (int k = 0; k < counts[index]; k++)
			{
				// Indexer assignment, so a repeated key keeps the value that comes later in the
				// run instead of throwing.
				this.settings[keys[k]] = values[k];
			}
			index++;
		}
		/// <summary>
		/// Writes the tag, the count, every key, then the values looked up in the recorded key
		/// order, so the value run lines up with the key run that InnerRead pairs by position.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(this.Settings.Count);
			// writtenKeys holds a single entry keyed by the Settings map itself; its list fixes
			// the key order that the value pass follows.
			Dictionary<object, List<string>> writtenKeys = new Dictionary<object, List<string>>();
			writtenKeys[this.Settings] = new List<string>();
			foreach (string key in this.Settings.Keys)
			{
				writer.Write(key);
				writtenKeys[this.Settings].Add(key);
			}
			foreach (string key in writtenKeys[this.Settings])
			{
				int value = this.Settings[key];
				writer.Write(value);
			}
			writer.Flush();
		}
		/// <summary>
		/// After the marker check, reads a count and then that many key/value pairs into a fresh
		/// map.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42))
			{
				return;
			}
			int count = reader.ReadInt32();
			this.settings = new Dictionary<string, int>();
			for (int i = 0; i < count; i++)
			{
				string key = reader.ReadString();
				int value = reader.ReadInt32();
				// Dictionary.Add throws ArgumentException if the same key arrives twice, unlike
				// the indexer used by InnerRead.
				this.settings.Add(key, value);
			}
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(this.settings.Count);
			// Writes each key directly followed by its value, which is the order InnerReadV1 reads
			// them back.
			using (Dictionary<string, int>.Enumerator enumerator = this.settings.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, int> current = enumerator.Current;
					writer.Write(current.Key);
					writer.Write(current.Value);
				}
			}
			writer.Flush();
		}
		public override bool Equals(object obj)
		{
			SettingsSync settingsSync = obj as SettingsSync;
			if (settingsSync != null)
			{
				return this.Equals(settingsSync);
			}
			return base.Equals(obj);
		}
		public bool Equals(SettingsSync o)
		{
			return o != null && StaticComparer.DictionaryEquals<string, int>(o.Settings, this.Settings);
		}
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.Settings);
		}
	}
	/// <summary>
	/// A typed parameter pairing a StatParamType with a double value; StoredServerStat holds lists
	/// of these.
	/// </summary>
	public class StatDoubleParam : GruntMessage
	{
		private const string FULL_NAME = "StatDoubleParam1";
		private StatParamType statParamType;
		private double statValue;
		public StatParamType StatParamType
		{
			get
			{
				return this.statParamType;
			}
			set
			{
				this.statParamType = value;
			}
		}
		public double StatValue
		{
			get
			{
				return this.statValue;
			}
			set
			{
				this.statValue = value;
			}
		}
		public StatDoubleParam() : base("StatDoubleParam1")
		{
		}
		public StatDoubleParam(GruntReader reader) : base("StatDoubleParam1", reader)
		{
		}
		/// <summary>
		/// Reads two tagged fields in order. For the type, SKIP ends the read and READ reads an
		/// int, while any other result leaves the type as it was and still goes on to the value.
		/// For the value, anything but READ ends the read.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch (base.ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					this.statParamType = (StatParamType)reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				}
			}
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (base.ShouldReadNext(16, reader) != ReadAction.READ)
			{
				return;
			}
			this.statValue = reader.ReadDouble();
		}
		/// <summary>
		/// Both fields get the 16 tag: the type goes out as its int value, then the value as a
		/// double.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write((int)this.StatParamType);
			writer.Write((byte)16);
			writer.Write(this.StatValue);
			writer.Flush();
		}
		/// <summary>
		/// After the first marker (checked here unless skipFirst), the type is read as an int. A
		/// second 42 marker must then come before the value; a missing or wrong second marker
		/// leaves StatValue unchanged.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42))
			{
				return;
			}
			this.statParamType = (StatParamType)reader.ReadInt32();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;
			}
			this.statValue = reader.ReadDouble();
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write((int)this.statParamType);
			writer.Write(42);
			writer.Write(this.statValue);
			writer.Flush();
		}
		public override bool Equals(object obj)
		{
			StatDoubleParam statDoubleParam = obj as StatDoubleParam;
			if (statDoubleParam != null)
			{
				return this.Equals(statDoubleParam);
			}
			return base.Equals(obj);
		}
		public bool Equals(StatDoubleParam o)
		{
			// Double.Equals treats NaN as equal to NaN, unlike the == operator, so two messages
			// that both hold NaN still compare equal.
			return o != null && o.StatParamType.Equals(this.StatParamType) && o.StatValue.Equals(this.StatValue);
		}
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.StatParamType, this.StatValue);
		}
	}
	/// <summary>
	/// Same two-field layout and marker rules as StatDoubleParam, with an int value.
	/// </summary>
	public class StatIntParam : GruntMessage
	{
		private const string FULL_NAME = "StatIntParam1";
		private StatParamType statParamType;
		private int statValue;
		public StatParamType StatParamType
		{
			get
			{
				return this.statParamType;
			}
			set
			{
				this.statParamType = value;
			}
		}
		public int StatValue
		{
			get
			{
				return this.statValue;
			}
			set
			{
				this.statValue = value;
			}
		}
		public StatIntParam() : base("StatIntParam1")
		{
		}
		public StatIntParam(GruntReader reader) : base("StatIntParam1", reader)
		{
		}
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch (base.ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					this.statParamType = (StatParamType)reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				}
			}
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (base.ShouldReadNext(16, reader) != ReadAction.READ)
			{
				return;
			}
			this.statValue = reader.ReadInt32();
		}
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write((int)this.StatParamType);
			writer.Write((byte)16);
			writer.Write(this.StatValue);
			writer.Flush();
		}
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42))
			{
				return;
			}
			this.statParamType = (StatParamType)reader.ReadInt32();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;
			}
			this.statValue = reader.ReadInt32();
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write((int)this.statParamType);
			writer.Write(42);
			writer.Write(this.statValue);
			writer.Flush();
		}
		public override bool Equals(object obj)
		{
			StatIntParam statIntParam = obj as StatIntParam;
			if (statIntParam != null)
			{
				return this.Equals(statIntParam);
			}
			return base.Equals(obj);
		}
		public bool Equals(StatIntParam o)
		{
			return o != null && o.StatParamType.Equals(this.StatParamType) && o.StatValue.Equals(this.StatValue);
		}
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.StatParamType, this.StatValue);
		}
	}
	/// <summary>
	/// Same two-field layout and marker rules as StatDoubleParam, with a string value; the setter
	/// turns null into an empty string.
	/// </summary>
	public class StatStringParam : GruntMessage
	{
		private const string FULL_NAME = "StatStringParam1";
		private StatParamType statParamType;
		private string statValue = "";
		public StatParamType StatParamType
		{
			get
			{
				return this.statParamType;
			}
			set
			{
				this.statParamType = value;
			}
		}
		public string StatValue
		{
			get
			{
				return this.statValue;
			}
			set
			{
				this.statValue = ((value != null) ? value : "");
			}
		}
		public StatStringParam() : base("StatStringParam1")
		{
		}
		public StatStringParam(GruntReader reader) : base("StatStringParam1", reader)
		{
		}
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch (base.ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					this.statParamType = (StatParamType)reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				}
			}
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (base.ShouldReadNext(16, reader) != ReadAction.READ)
			{
				return;
			}
			this.statValue = reader.ReadString();
		}
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write((int)this.StatParamType);
			writer.Write((byte)16);
			writer.Write(this.StatValue);
			writer.Flush();
		}
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42))
			{
				return;
			}
			this.statParamType = (StatParamType)reader.ReadInt32();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;
			}
			this.statValue = reader.ReadString();
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write((int)this.statParamType);
			writer.Write(42);
			writer.Write(this.statValue);
			writer.Flush();
		}
		public override bool Equals(object obj)
		{
			StatStringParam statStringParam = obj as StatStringParam;
			if (statStringParam != null)
			{
				return this.Equals(statStringParam);
			}
			return base.Equals(obj);
		}
		public bool Equals(StatStringParam o)
		{
			return o != null && o.StatParamType.Equals(this.StatParamType) && o.StatValue.Equals(this.StatValue);
		}
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.StatParamType, this.StatValue);
		}
	}
	/// <summary>
	/// Records one stat: its type, a time, and three lists of typed parameters read and written
	/// through the Stat*Param messages.
	/// </summary>
	public class StoredServerStat : GruntMessage
	{
		private const string FULL_NAME = "StoredServerStat1";
		private StatType statType;
		private DateTime time = new DateTime(1970, 1, 1);
		private List<StatStringParam> stringArgs = new List<StatStringParam>();
		private List<StatIntParam> intArgs = new List<StatIntParam>();
		private List<StatDoubleParam> doubleArgs = new List<StatDoubleParam>();
		public StatType StatType
		{
			get
			{
				return this.statType;
			}
			set
			{
				this.statType = value;
			}
		}
		public DateTime Time
		{
			get
			{
				return this.time;
			}
			set
			{
				this.time = value;
			}
		}
		public List<StatStringParam> StringArgs
		{
			get
			{
				return this.stringArgs;
			}
			set
			{
				this.stringArgs = value;
			}
		}
		public List<StatIntParam> IntArgs
		{
			get
			{
				return this.intArgs;
			}
			set
			{
				this.intArgs = value;
			}
		}
		public List<StatDoubleParam> DoubleArgs
		{
			get
			{
				return this.doubleArgs;
			}
			set
			{
				this.doubleArgs = value;
			}
		}
		public StoredServerStat() : base("StoredServerStat1")
		{
		}
		public StoredServerStat(GruntReader reader) : base("StoredServerStat1", reader)
		{
		}
		/// <summary>
		/// Returns the element at index, appending a new one when the index is past the end. The
		/// read loops walk indexes from 0 upward, so the type pass creates elements and the value
		/// pass reuses them. For example, on an empty list the type pass at i=0 adds an item, and
		/// the value pass at i=0 sets StatValue on that same item. Callers pass an index no greater
		/// than Count.
		/// </summary>
		private static T ElementAt<T>(List<T> list, int index) where T : new()
		{
			if (index < list.Count)
			{
				return list[index];
			}
			T item = new T();
			list.Add(item);
			return item;
		}
		/// <summary>
		/// Reads fields in the order WriteData emits them: stat type, time, then the string, int
		/// and double parameter groups. For each field, SKIP ends the whole read and READ reads it,
		/// while any other action moves on to the next field and leaves this one as it was.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			ReadAction readAction;
			if (reader.DataLeftInGroup())
			{
				readAction = base.ShouldReadNext(16, reader);
				if (readAction == ReadAction.SKIP)
				{
					return;
				}
				if (readAction == ReadAction.READ)
				{
					this.statType = (StatType)reader.ReadInt32();
				}
			}
			if (reader.DataLeftInGroup())
			{
				readAction = base.ShouldReadNext(16, reader);
				if (readAction == ReadAction.SKIP)
				{
					return;
				}
				if (readAction == ReadAction.READ)
				{
					this.time = reader.ReadDateTime();
				}
			}
			if (reader.DataLeftInGroup())
			{
				readAction = base.ShouldReadNext(16, reader);
				if (readAction == ReadAction.SKIP)
				{
					return;
				}
				if (readAction == ReadAction.READ)
				{
					// Inside the group the layout is a count, then a tagged run of count param
					// types, then a tagged run of count values. The list is rebuilt from scratch
					// before either run is read.
					reader.EnterGroup();
					int stringCount = reader.ReadInt32();
					this.stringArgs = new List<StatStringParam>();
					if (reader.DataLeftInGroup())
					{
						readAction = base.ShouldReadNext(16, reader);
						if (readAction == ReadAction.SKIP)
						{
							return;
						}
						if (readAction == ReadAction.READ)
						{
							// The type run fills elements 0 to count-1 through ElementAt. If that
							// run is absent, the value run below creates the elements with default
							// types instead.
							for (int i = 0; i < stringCount; i++)
							{
								StatParamType paramType = (StatParamType)reader.ReadInt32();
								StoredServerStat.ElementAt(this.stringArgs, i).StatParamType = paramType;
							}
						}
					}
					if (reader.DataLeftInGroup())
					{
						readAction = base.ShouldReadNext(16, reader);
						if (readAction == ReadAction.SKIP)
						{
							return;
						}
						if (readAction == ReadAction.READ)
						{
							for (int i = 0; i < stringCount; i++)
							{
								string paramValue = reader.ReadString();
								StoredServerStat.ElementAt(this.stringArgs, i).StatValue = paramValue;
							}
						}
					}
					reader.ExitGroup();
				}
			}
			if (reader.DataLeftInGroup())
			{
				readAction = base.ShouldReadNext(16, reader);
				if (readAction == ReadAction.SKIP)
				{
					return;
				}
				if (readAction == ReadAction.READ)
				{
					// The int group follows the same count, type-run and value-run layout as the
					// string group.
					reader.EnterGroup();
					int intCount = reader.ReadInt32();
					this.intArgs = new List<StatIntParam>();
					if (reader.DataLeftInGroup())
					{
						readAction = base.ShouldReadNext(16, reader);
						if (readAction == ReadAction.SKIP)
						{
							return;
						}
						if (readAction == ReadAction.READ)
						{
							for (int i = 0; i < intCount; i++)
							{
								StatParamType paramType = (StatParamType)reader.ReadInt32();
								StoredServerStat.ElementAt(this.intArgs, i).StatParamType = paramType;
							}
						}
					}
					if (reader.DataLeftInGroup())
					{
						readAction = base.ShouldReadNext(16, reader);
						if (readAction == ReadAction.SKIP)
						{
							return;
						}
						if (readAction == ReadAction.READ)
						{
							for (int i = 0; i < intCount; i++)
							{
								int paramValue = reader.ReadInt32();
								StoredServerStat.ElementAt(this.intArgs, i).StatValue = paramValue;
							}
						}
					}
					reader.ExitGroup();
				}
			}
			// Unlike the earlier groups, any result other than READ for the double group ends the
			// read.
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (base.ShouldReadNext(16, reader) != ReadAction.READ)
			{
				return;
			}
			reader.EnterGroup();
			int doubleCount = reader.ReadInt32();
			this.doubleArgs = new List<StatDoubleParam>();
			if (reader.DataLeftInGroup())
			{
				readAction = base.ShouldReadNext(16, reader);
				if (readAction == ReadAction.SKIP)
				{
					return;
				}
				if (readAction == ReadAction.READ)
				{
					for (int i = 0; i < doubleCount; i++)
					{
						StatParamType paramType = (StatParamType)reader.ReadInt32();
						StoredServerStat.ElementAt(this.doubleArgs, i).StatParamType = paramType;
					}
				}
			}
			if (reader.DataLeftInGroup())
			{
				readAction = base.ShouldReadNext(16, reader);
				if (readAction == ReadAction.SKIP)
				{
					return;
				}
				if (readAction == ReadAction.READ)
				{
					for (int i = 0; i < doubleCount; i++)
					{
						double paramValue = reader.ReadDouble();
						StoredServerStat.ElementAt(this.doubleArgs, i).StatValue = paramValue;
					}
				}
			}
			reader.ExitGroup();
		}
		/// <summary>
		/// Each list goes into its own nested group as a count, then all param types as ints, then
		/// all values, and each run gets its own 16 tag. This lets the reader fill one column at a
		/// time.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write((int)this.StatType);
			writer.Write((byte)16);
			writer.Write(this.Time);
			writer.Write((byte)16);
			writer.EnterGroup();
			writer.Write(this.StringArgs.Count);
			writer.Write((byte)16);
			using (List<StatStringParam>.Enumerator enumerator = this.StringArgs.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					StatStringParam current = enumerator.Current;
					writer.Write((int)current.StatParamType);
				}
			}
			writer.Write((byte)16);
			using (List<StatStringParam>.Enumerator enumerator2 = this.StringArgs.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					StatStringParam current2 = enumerator2.Current;
					writer.Write(current2.StatValue);
				}
			}
			writer.ExitGroup();
			writer.Write((byte)16);
			writer.EnterGroup();
			writer.Write(this.IntArgs.Count);
			writer.Write((byte)16);
			using (List<StatIntParam>.Enumerator enumerator3 = this.IntArgs.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					StatIntParam current3 = enumerator3.Current;
					writer.Write((int)current3.StatParamType);
				}
			}
			writer.Write((byte)16);
			using (List<StatIntParam>.Enumerator enumerator4 = this.IntArgs.GetEnumerator())
			{
				while (enumerator4.MoveNext())
				{
					StatIntParam current4 = enumerator4.Current;
					writer.Write(current4.StatValue);
				}
			}
			writer.ExitGroup();
			writer.Write((byte)16);
			writer.EnterGroup();
			writer.Write(this.DoubleArgs.Count);
			writer.Write((byte)16);
			using (List<StatDoubleParam>.Enumerator enumerator5 = this.DoubleArgs.GetEnumerator())
			{
				while (enumerator5.MoveNext())
				{
					StatDoubleParam current5 = enumerator5.Current;
					writer.Write((int)current5.StatParamType);
				}
			}
			writer.Write((byte)16);
			using (List<StatDoubleParam>.Enumerator enumerator6 = this.DoubleArgs.GetEnumerator())
			{
				while (enumerator6.MoveNext())
				{
					StatDoubleParam current6 = enumerator6.Current;
					writer.Write(current6.StatValue);
				}
			}
			writer.ExitGroup();
			writer.Flush();
		}
		/// <summary>
		/// Reads the stat type, the time, then three counted lists, each list section behind its
		/// own 42 marker. Each element is a full child message read with skipFirst false, so the
		/// child checks the leading 42 that its own WriteDataV1 writes.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42))
			{
				return;
			}
			this.statType = (StatType)reader.ReadInt32();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;
			}
			this.time = reader.ReadDateTime();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;
			}
			int stringCount = reader.ReadInt32();
			this.stringArgs = new List<StatStringParam>();
			// The loop also stops when the group runs out of data, so the list can end up shorter
			// than the count that was read.
			for (int i = 0; i < stringCount && reader.DataLeftInGroup(); i++)
			{
				StatStringParam statStringParam = new StatStringParam();
				statStringParam.InnerReadV1(reader, false);
				this.stringArgs.Add(statStringParam);
			}
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;
			}
			int intCount = reader.ReadInt32();
			this.intArgs = new List<StatIntParam>();
			for (int j = 0; j < intCount && reader.DataLeftInGroup(); j++)
			{
				StatIntParam statIntParam = new StatIntParam();
				statIntParam.InnerReadV1(reader, false);
				this.intArgs.Add(statIntParam);
			}
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
			{
				return;
			}
			int doubleCount = reader.ReadInt32();
			this.doubleArgs = new List<StatDoubleParam>();
			for (int k = 0; k < doubleCount && reader.DataLeftInGroup(); k++)
			{
				StatDoubleParam statDoubleParam = new StatDoubleParam();
				statDoubleParam.InnerReadV1(reader, false);
				this.doubleArgs.Add(statDoubleParam);
			}
		}
		/// <summary>
		/// The count in front of each list tells InnerReadV1 how many child messages follow, and
		/// each child writes its own markers and fields through WriteDataV1.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write((int)this.statType);
			writer.Write(42);
			writer.Write(this.time);
			writer.Write(42);
			writer.Write(this.stringArgs.Count);
			for (int i = 0; i < this.stringArgs.Count; i++)
			{
				this.stringArgs[i].WriteDataV1(writer);
			}
			writer.Write(42);
			writer.Write(this.intArgs.Count);
			for (int j = 0; j < this.intArgs.Count; j++)
			{
				this.intArgs[j].WriteDataV1(writer);
			}
			writer.Write(42);
			writer.Write(this.doubleArgs.Count);
			for (int k = 0; k < this.doubleArgs.Count; k++)
			{
				this.doubleArgs[k].WriteDataV1(writer);
			}
			writer.Flush();
		}
		public override bool Equals(object obj)
		{
			StoredServerStat storedServerStat = obj as StoredServerStat;
			if (storedServerStat != null)
			{
				return this.Equals(storedServerStat);
			}
			return base.Equals(obj);
		}
		/// <summary>
		/// Equal only when the type, the time and all three parameter lists match; GetHashCode
		/// covers the same five values.
		/// </summary>
		public bool Equals(StoredServerStat o)
		{
			return o != null && o.StatType.Equals(this.StatType) && o.Time.Equals(this.Time) && StaticComparer.ListEquals<StatStringParam>(o.StringArgs, this.StringArgs) && StaticComparer.ListEquals<StatIntParam>(o.IntArgs, this.IntArgs) && StaticComparer.ListEquals<StatDoubleParam>(o.DoubleArgs, this.DoubleArgs);
		}
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.StatType, this.Time, this.StringArgs, this.IntArgs,
				this.DoubleArgs);
		}
	}
	/// <summary>
	/// A message with no fields: both write methods only flush, and both read methods consume
	/// nothing.
	/// </summary>
	public class SuccessResponse : GruntMessage
	{
		private const string FULL_NAME = "SuccessResponse1";
		public SuccessResponse() : base("SuccessResponse1")
		{
		}
		public SuccessResponse(GruntReader reader) : base("SuccessResponse1", reader)
		{
		}
		public override void InnerRead(GruntReader reader)
		{
		}
		public override void WriteData(GruntWriter writer)
		{
			writer.Flush();
		}
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Flush();
		}
		public override bool Equals(object obj)
		{
			SuccessResponse successResponse = obj as SuccessResponse;
			if (successResponse != null)
			{
				return this.Equals(successResponse);
			}
			return base.Equals(obj);
		}
		/// <summary>
		/// With no fields to compare, any non-null SuccessResponse is equal to this one.
		/// </summary>
		public bool Equals(SuccessResponse o)
		{
			return o != null;
		}
		public override int GetHashCode()
		{
			return StaticComparer.Hash();
		}
	}
}
