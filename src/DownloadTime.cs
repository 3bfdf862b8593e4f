using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Seven fields, four of them strings. Uses the same positional layout: tag 16 before each
	/// field in WriteData, 42 before each in WriteDataV1.
	/// </summary>
	public class DownloadTime : GruntMessage
	{
		private const string FULL_NAME = "DownloadTime1";

		/// <summary>
		/// String fields start as "" so a new instance can be written and compared without a null
		/// check.
		/// </summary>
		private string deviceID = "";
		private string content = "";
		private long contentSize;
		private long duration;
		private bool successful;
		private string connectionType = "";
		private string reason = "";


		public DownloadTime() : base(FULL_NAME)
		{
		}

		public DownloadTime(GruntReader reader) : base(FULL_NAME, reader)
		{
		}

		/// <summary>
		/// Reading stops at the end of data or on SKIP. Remaining fields keep their current values,
		/// which is "" for strings on a new instance.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())  // is there any more data?
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						deviceID = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						content = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						contentSize = reader.ReadInt64();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						duration = reader.ReadInt64();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						successful = reader.ReadBoolean();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						connectionType = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// Is there more data?
			if (reader.DataLeftInGroup())
			{
				// Expect a byte representing `TYPE:` 000 `FIELD:` 0001, aka 16
				ReadAction action = ShouldReadNext(16, reader);
				switch(action)
				{
					case ReadAction.READ:
				    	// finally read in!
						reason = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// if the reader is done, just return
			// if field is optional, use its default value
			// otherwise, it stays null and dev has to deal with the null case, unless its repeated
		}

		public override void WriteData(GruntWriter writer)
		{
			// start by writing the first field identifier to the stream.
			// Every field will have its own binary constant, where we say I'm now doing field X and the data is of type Y
			// Type is represented by the first few bits of that number.
			// Here we write out a 16 which is really `TYPE:` 000 `FIELD:` 0001
			writer.Write((byte)16);
			writer.Write(DeviceID);
			writer.Write((byte)16);
			writer.Write(Content);
			writer.Write((byte)16);
			writer.Write(ContentSize);
			writer.Write((byte)16);
			writer.Write(Duration);
			writer.Write((byte)16);
			writer.Write(Successful);
			writer.Write((byte)16);
			writer.Write(ConnectionType);
			writer.Write((byte)16);
			writer.Write(Reason);
			// flush compeletely to the stream
			writer.Flush();

		}

		/// <summary>
		/// Each field after the first must be preceded by 42. The end of data or a different int
		/// stops the read with the remaining fields unchanged.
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
			// When skipFirst is true the caller has already taken the first 42.
			deviceID = reader.ReadString();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			content = reader.ReadString();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			contentSize = reader.ReadInt64();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			duration = reader.ReadInt64();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			successful = reader.ReadBoolean();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			connectionType = reader.ReadString();
			if (!reader.DataLeftInGroup())
			{
				return;
			}
			if (reader.ReadInt32() != 42)
			{
				return;
			}
			reason = reader.ReadString();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			// v1 messages all start with the v1 marker so the external reader
			// will know how and what to read.
			writer.Write(42);
			// The leading 42 doubles as the separator for deviceID; each later field gets its own.
			writer.Write(deviceID);
			writer.Write(42);
			writer.Write(content);
			writer.Write(42);
			writer.Write(contentSize);
			writer.Write(42);
			writer.Write(duration);
			writer.Write(42);
			writer.Write(successful);
			writer.Write(42);
			writer.Write(connectionType);
			writer.Write(42);
			writer.Write(reason);
			// flush completely to the stream and return
			writer.Flush();
		}

		public string DeviceID
		{
			get
			{
				return deviceID;
			}
			set
			{
				// null becomes "", so values set through this property are always an instance for
				// Equals and the writers.
				deviceID = value == null ? "" : value;
			}
		}

		public string Content
		{
			get
			{
				return content;
			}
			set
			{
				content = value == null ? "" : value;
			}
		}

		public long ContentSize
		{
			get
			{
				return contentSize;
			}
			set
			{
				contentSize = value;
			}
		}

		public long Duration
		{
			get
			{
				return duration;
			}
			set
			{
				duration = value;
			}
		}

		public bool Successful
		{
			get
			{
				return successful;
			}
			set
			{
				successful = value;
			}
		}

		public string ConnectionType
		{
			get
			{
				return connectionType;
			}
			set
			{
				connectionType = value == null ? "" : value;
			}
		}

		public string Reason
		{
			get
			{
				return reason;
			}
			set
			{
				reason = value == null ? "" : value;
			}
		}

		public override bool Equals(object obj)
		{
			DownloadTime item = obj as DownloadTime;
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
		/// string.Equals compares ordinally and case-sensitively, so strings differing only in case
		/// are unequal.
		/// </summary>
		public bool Equals(DownloadTime o)
		{
			if(o == null)
			{
				return false;
			}
			if(!o.DeviceID.Equals(this.DeviceID))
			{
				return false;
			}
			if(!o.Content.Equals(this.Content))
			{
				return false;
			}
			if(!o.ContentSize.Equals(this.ContentSize))
			{
				return false;
			}
			if(!o.Duration.Equals(this.Duration))
			{
				return false;
			}
			if(!o.Successful.Equals(this.Successful))
			{
				return false;
			}
			if(!o.ConnectionType.Equals(this.ConnectionType))
			{
				return false;
			}
			if(!o.Reason.Equals(this.Reason))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Hashes exactly the fields Equals compares; both must change together.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.DeviceID, this.Content, this.ContentSize, this.Duration,
				this.Successful, this.ConnectionType, this.Reason);
		}
	}
}
