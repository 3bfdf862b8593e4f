using System;
using System.Collections.Generic;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Holds a list of StoredServerStat. The binary form stores the list column by column: every
	/// element's StatType, then every Time, then the string, int and double argument groups. Each
	/// argument group is split again into the per-element counts, then all parameter types, then
	/// all values.
	/// </summary>
	public class ClientSaveData : GruntMessage
	{
		private const string FULL_NAME = "ClientSaveData1";

		/// <summary>
		/// Starts empty rather than null, so a message built with the parameterless constructor can
		/// be written at once, since WriteData reads Count on this list.
		/// </summary>
		private List<StoredServerStat> storedServerStats = new List<StoredServerStat>();


		public ClientSaveData() : base(FULL_NAME)
		{
		}

		public ClientSaveData(GruntReader reader) : base(FULL_NAME, reader)
		{
		}

		/// <summary>
		/// Every field carries the same tag 16, so fields are told apart only by position. The
		/// blocks here must stay in the same order as in WriteData. If the stream ends early, the
		/// remaining columns keep the values the elements were created with.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())  // is there any more data?
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				// Unlike the later fields, any action other than READ ends the read here, not only
				// SKIP.
				if (action != ReadAction.READ)
				{
					return;
				}
				
				// go into a group
				reader.EnterGroup();

				// Read in the list size
				int storedServerStatsSize = reader.ReadInt32();
				// Elements are created up front with defaults, so each later column can be filled
				// by walking the list in order. A count of zero gives an empty list, and every
				// column loop below reads nothing.
				storedServerStats = new List<StoredServerStat>(storedServerStatsSize);
				for (int i = 0; i < storedServerStatsSize; i++)
				{
					StoredServerStat element = new StoredServerStat();
					// initialize with default constructor so we can read in to it
					storedServerStats.Add(element);
				}
				// Is there more data?
				if (reader.DataLeftInGroup())
				{
					// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
					action = ShouldReadNext(16, reader);
					// An action other than READ or SKIP falls out of the switch. The read then
					// goes on to the next column without consuming a value.
					switch(action)
					{
						case ReadAction.READ:
							// finally read in!
							foreach (StoredServerStat element in storedServerStats)
							{
								element.StatType = (StatType)reader.ReadInt32();
							}
							break;
						case ReadAction.SKIP:
							return;
					}
				}
				// Is there more data?
				if (reader.DataLeftInGroup())
				{
					// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
					action = ShouldReadNext(16, reader);
					switch(action)
					{
						case ReadAction.READ:
							// finally read in!
							foreach (StoredServerStat element in storedServerStats)
							{
								element.Time = reader.ReadDateTime();
							}
							break;
						case ReadAction.SKIP:
							return;
					}
				}
				// Is there more data?
				if (reader.DataLeftInGroup())
				{
					// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
					action = ShouldReadNext(16, reader);
					switch(action)
					{
						case ReadAction.READ:
							// go into a group
							reader.EnterGroup();
							// All per-element counts come first within this group. For two stats
							// with 1 and 2 string args, the stream holds 1, 2, then three param
							// types, then three values.
							foreach (StoredServerStat element in storedServerStats)
							{
								// Read in the list size
								int StringArgsSize = reader.ReadInt32();
								element.StringArgs = new List<StatStringParam>(StringArgsSize);
								for (int i = 0; i < StringArgsSize; i++)
								{
									StatStringParam subelement = new StatStringParam();
									// initialize with default constructor so we can read in to it
									element.StringArgs.Add(subelement);
								}
							}
							// Is there more data?
							if (reader.DataLeftInGroup())
							{
								// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
								action = ShouldReadNext(16, reader);
								switch(action)
								{
									case ReadAction.READ:
							    		// finally read in!
										foreach (StoredServerStat element in storedServerStats)
										{
											// This is a flattened walk: element order and then
											// sub-element order must match the write loops
											// exactly, because no per-value index is stored.
											foreach (StatStringParam subelement in element.StringArgs)
											{
												subelement.StatParamType = (StatParamType)reader.ReadInt32();
											}
										}
										break;
									case ReadAction.SKIP:
										return;
								}
							}
							// Is there more data?
							if (reader.DataLeftInGroup())
							{
								// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
								action = ShouldReadNext(16, reader);
								switch(action)
								{
									case ReadAction.READ:
							    		// finally read in!
										foreach (StoredServerStat element in storedServerStats)
										{
											foreach (StatStringParam subelement in element.StringArgs)
											{
												subelement.StatValue = reader.ReadString();
											}
										}
										break;
									case ReadAction.SKIP:
										return;
								}
							}

							// exit the current group
							reader.ExitGroup ();
							break;
						case ReadAction.SKIP:
							return;
					}
				}
				// Is there more data?
				if (reader.DataLeftInGroup())
				{
					// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
					action = ShouldReadNext(16, reader);
					switch(action)
					{
						case ReadAction.READ:
							// go into a group
							reader.EnterGroup();
							// Same layout as the string arguments, with int values.
							foreach (StoredServerStat element in storedServerStats)
							{
								// Read in the list size
								int IntArgsSize = reader.ReadInt32();
								element.IntArgs = new List<StatIntParam>(IntArgsSize);
								for (int i = 0; i < IntArgsSize; i++)
								{
									StatIntParam subelement = new StatIntParam();
									// initialize with default constructor so we can read in to it
									element.IntArgs.Add(subelement);
								}
							}
							// Is there more data?
							if (reader.DataLeftInGroup())
							{
								// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
								action = ShouldReadNext(16, reader);
								switch(action)
								{
									case ReadAction.READ:
							    		// finally read in!
										foreach (StoredServerStat element in storedServerStats)
										{
											foreach (StatIntParam subelement in element.IntArgs)
											{
												subelement.StatParamType = (StatParamType)reader.ReadInt32();
											}
										}
										break;
									case ReadAction.SKIP:
										return;
								}
							}
							// Is there more data?
							if (reader.DataLeftInGroup())
							{
								// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
								action = ShouldReadNext(16, reader);
								switch(action)
								{
									case ReadAction.READ:
							    		// finally read in!
										foreach (StoredServerStat element in storedServerStats)
										{
											foreach (StatIntParam subelement in element.IntArgs)
											{
												subelement.StatValue = reader.ReadInt32();
											}
										}
										break;
									case ReadAction.SKIP:
										return;
								}
							}

							// exit the current group
							reader.ExitGroup ();
							break;
						case ReadAction.SKIP:
							return;
					}
				}
				// Is there more data?
				if (reader.DataLeftInGroup())
				{
					// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
					action = ShouldReadNext(16, reader);
					switch(action)
					{
						case ReadAction.READ:
							// go into a group
							reader.EnterGroup();
							// Same layout again, with double values.
							foreach (StoredServerStat element in storedServerStats)
							{
								// Read in the list size
								int DoubleArgsSize = reader.ReadInt32();
								element.DoubleArgs = new List<StatDoubleParam>(DoubleArgsSize);
								for (int i = 0; i < DoubleArgsSize; i++)
								{
									StatDoubleParam subelement = new StatDoubleParam();
									// initialize with default constructor so we can read in to it
									element.DoubleArgs.Add(subelement);
								}
							}
							// Is there more data?
							if (reader.DataLeftInGroup())
							{
								// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
								action = ShouldReadNext(16, reader);
								switch(action)
								{
									case ReadAction.READ:
							    		// finally read in!
										foreach (StoredServerStat element in storedServerStats)
										{
											foreach (StatDoubleParam subelement in element.DoubleArgs)
											{
												subelement.StatParamType = (StatParamType)reader.ReadInt32();
											}
										}
										break;
									case ReadAction.SKIP:
										return;
								}
							}
							// Is there more data?
							if (reader.DataLeftInGroup())
							{
								// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
								action = ShouldReadNext(16, reader);
								switch(action)
								{
									case ReadAction.READ:
							    		// finally read in!
										foreach (StoredServerStat element in storedServerStats)
										{
											foreach (StatDoubleParam subelement in element.DoubleArgs)
											{
												subelement.StatValue = reader.ReadDouble();
											}
										}
										break;
									case ReadAction.SKIP:
										return;
								}
							}

							// exit the current group
							reader.ExitGroup ();
							break;
						case ReadAction.SKIP:
							return;
					}
				}

				// exit the current group
				reader.ExitGroup ();
				return;
			}
			// if the reader is done, just return
			// if field is optional, use its default value
			// otherwise, it stays null and dev has to deal with the null case, unless its repeated
		}

		/// <summary>
		/// Writes in exactly the order InnerRead expects, since the reader goes by position alone.
		/// StoredServerStats and each element's StringArgs, IntArgs and DoubleArgs must be
		/// non-null, as Count is read on each.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			// start by writing the first field identifier to the stream.
			// Every field will have its own binary constant, where we say I'm now doing field X and the data is of type Y
			// Type is represented by the first few bits of that number.
			// Here we write out a 16 which is really `TYPE:` 000 `FIELD:` 0001
			writer.Write((byte)16);
			// go into a group (for repeateds and messages)
			writer.EnterGroup();
			// write the size of the list so the reader knows how many elements and can initialize its own list
			writer.Write(StoredServerStats.Count);
			// write each element
			// write out another binary constant of what field we're doing next, this would be 2^4 or 16.
			// The TYPE of each field is listed here: http://code.google.com/apis/protocolbuffers/docs/encoding.html#structure
			// For the list above, 16 is really `TYPE:` 000 `FIELD:` 0001
			writer.Write((byte)16);
			// Each column is written as one run over the whole list, not per element, so a single
			// element's fields are spread across the stream.
			foreach (StoredServerStat element in StoredServerStats)
			{
				writer.Write((int)element.StatType);
			}
			writer.Write((byte)16);
			foreach (StoredServerStat element in StoredServerStats)
			{
				// There is already a convenience method for DateTime, so use it
				writer.Write(element.Time);
			}
			writer.Write((byte)16);
			// go into a group (for repeateds and messages)
			writer.EnterGroup();
			// write the size of the list so the reader knows how many elements and can initialize its own list
			foreach (StoredServerStat element in StoredServerStats)
			{
				// Only the counts go out in this pass. The reader takes all of them before any
				// parameter type or value.
				writer.Write(element.StringArgs.Count);
			}
			// write each element
			// write out another binary constant of what field we're doing next, this would be 2^4 or 16.
			// The TYPE of each field is listed here: http://code.google.com/apis/protocolbuffers/docs/encoding.html#structure
			// For the list above, 16 is really `TYPE:` 000 `FIELD:` 0001
			writer.Write((byte)16);
			// Param types for all elements' string args are written back to back, in element
			// order, then sub-element order.
			foreach (StoredServerStat element in StoredServerStats)
			{
				foreach (StatStringParam subelement in element.StringArgs)
				{
					writer.Write((int)subelement.StatParamType);
				}
			}
			writer.Write((byte)16);
			foreach (StoredServerStat element in StoredServerStats)
			{
				foreach (StatStringParam subelement in element.StringArgs)
				{
					writer.Write(subelement.StatValue);
				}
			}
			
			// exit the current group
			writer.ExitGroup();
			// write out another binary constant of what field we're doing next, this would be 2^4 or 16.
			// The TYPE of each field is listed here: http://code.google.com/apis/protocolbuffers/docs/encoding.html#structure
			// For the list above, 16 is really `TYPE:` 000 `FIELD:` 0001
			writer.Write((byte)16);
			// go into a group (for repeateds and messages)
			writer.EnterGroup();
			// write the size of the list so the reader knows how many elements and can initialize its own list
			foreach (StoredServerStat element in StoredServerStats)
			{
				writer.Write(element.IntArgs.Count);
			}
			// write each element
			// write out another binary constant of what field we're doing next, this would be 2^4 or 16.
			// The TYPE of each field is listed here: http://code.google.com/apis/protocolbuffers/docs/encoding.html#structure
			// For the list above, 16 is really `TYPE:` 000 `FIELD:` 0001
			writer.Write((byte)16);
			foreach (StoredServerStat element in StoredServerStats)
			{
				foreach (StatIntParam subelement in element.IntArgs)
				{
					writer.Write((int)subelement.StatParamType);
				}
			}
			writer.Write((byte)16);
			foreach (StoredServerStat element in StoredServerStats)
			{
				foreach (StatIntParam subelement in element.IntArgs)
				{
					writer.Write(subelement.StatValue);
				}
			}
			
			// exit the current group
			writer.ExitGroup();
			// write out another binary constant of what field we're doing next, this would be 2^4 or 16.
			// The TYPE of each field is listed here: http://code.google.com/apis/protocolbuffers/docs/encoding.html#structure
			// For the list above, 16 is really `TYPE:` 000 `FIELD:` 0001
			writer.Write((byte)16);
			// go into a group (for repeateds and messages)
			writer.EnterGroup();
			// write the size of the list so the reader knows how many elements and can initialize its own list
			foreach (StoredServerStat element in StoredServerStats)
			{
				writer.Write(element.DoubleArgs.Count);
			}
			// write each element
			// write out another binary constant of what field we're doing next, this would be 2^4 or 16.
			// The TYPE of each field is listed here: http://code.google.com/apis/protocolbuffers/docs/encoding.html#structure
			// For the list above, 16 is really `TYPE:` 000 `FIELD:` 0001
			writer.Write((byte)16);
			foreach (StoredServerStat element in StoredServerStats)
			{
				foreach (StatDoubleParam subelement in element.DoubleArgs)
				{
					writer.Write((int)subelement.StatParamType);
				}
			}
			writer.Write((byte)16);
			foreach (StoredServerStat element in StoredServerStats)
			{
				foreach (StatDoubleParam subelement in element.DoubleArgs)
				{
					writer.Write(subelement.StatValue);
				}
			}
			
			// exit the current group
			writer.ExitGroup();

			// exit the current group
			writer.ExitGroup();
			// flush compeletely to the stream
			writer.Flush();

		}

		/// <summary>
		/// The list is replaced only after the marker check passes. If no data is left, or the
		/// first int is not 42, the current list is kept. skipFirst true means the caller has
		/// already consumed the marker.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst)
			{
				if (!reader.DataLeftInGroup())
				{
					return;
				}
				// Check if we're starting the ReadV1 stream. This happens if the xml schema says it's the first thing we read.
				if (reader.ReadInt32() != 42)
				{
					return;
				}
			}
			// Read in the number of things in the list
			int storedServerStatsCount = reader.ReadInt32();
			// Replaced rather than cleared, so a list handed in through the setter is never
			// modified by a read.
			this.storedServerStats = new List<StoredServerStat>();
			// now read in that many things
			for (int i = 0; i < storedServerStatsCount; i++)
			{
				// we need an object on the heap to call read on
				StoredServerStat _storedServerStats = new StoredServerStat();
				// read in the object
				_storedServerStats.InnerReadV1(reader, false);
				// add it to our full version of the list
				this.storedServerStats.Add(_storedServerStats);
			}
		}

		/// <summary>
		/// The reader calls each element's InnerReadV1 with skipFirst false, so each element's own
		/// data has to begin with its marker. Nothing else is written between elements here.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			// v1 messages all start with the v1 marker so the external reader
			// will know how and what to read.
			writer.Write(42);
			// First write out the number of things in the list
			writer.Write(this.storedServerStats.Count);
			// write each element at a time
			for (int i = 0; i < this.storedServerStats.Count; i++)
			{
				// we wont write an extra control number because we already wrote out the length, so don't trigger it!
				this.storedServerStats[i].WriteDataV1(writer);
			}
			// flush completely to the stream and return
			writer.Flush();
		}

		public List<StoredServerStat> StoredServerStats
		{
			get
			{
				return storedServerStats;
			}
			set
			{
				storedServerStats = value;
			}
		}

		/// <summary>
		/// Null and objects of other types go to base.Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			ClientSaveData item = obj as ClientSaveData;
			if(item != null)
			{
				return this.Equals(item);
			}
			else
			{
				return base.Equals(obj);
			}
		}

		/// <summary>
		/// Equality rests on StoredServerStats alone, as does GetHashCode; keep the two in step if
		/// fields are added.
		/// </summary>
		public bool Equals(ClientSaveData o)
		{
			if(o == null)
			{
				return false;
			}
			if(!StaticComparer.ListEquals<StoredServerStat>(o.StoredServerStats, this.StoredServerStats))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.StoredServerStats);
		}
	}
}
