/*
 * Carries a client update notice as a message text, an update URL, a minimum version number and an
 * update package string, in that order on the wire. Two serializers share this order. WriteData
 * puts a GruntFieldType byte before each value for InnerRead to check, and WriteDataV1 puts the
 * int 42 before each value for InnerReadV1 to check. The three string setters turn null into "",
 * which Equals and GetHashCode rely on.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class UpdateClient : GruntMessage
	{
		private const string FULL_NAME = "UpdateClient1";

		private string message = "";
		private string updateURL = "";
		private int minVersion;
		private string updatePackage = "";

		public UpdateClient() 
			:base(FULL_NAME)
		{
		}

		public UpdateClient(GruntReader reader) 
			: base(FULL_NAME, reader)
		{
		}

		/// <summary>
		/// Three string fields and one int, each optional; SKIP or an early group end leaves the
		/// remaining fields at their defaults.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(GruntFieldType.DataString, reader))
				{
					case ReadAction.READ:
						Message = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(GruntFieldType.DataString, reader))
				{
					case ReadAction.READ:
						UpdateURL = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				// Unlike the string fields around it, this position expects Int32; a mismatched
				// type byte is dealt with by ShouldReadNext's result, not here.
				switch(ShouldReadNext(GruntFieldType.Int32, reader))
				{
					case ReadAction.READ:
						MinVersion = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(GruntFieldType.DataString, reader))
				{
					case ReadAction.READ:
						UpdatePackage = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
		}
		
		/// <summary>
		/// All four values are written unconditionally, empty strings included, so a reader always
		/// sees four type-tagged entries.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)GruntFieldType.DataString);
			writer.Write(Message);
			writer.Write((byte)GruntFieldType.DataString);
			writer.Write(UpdateURL);
			writer.Write((byte)GruntFieldType.Int32);
			writer.Write(MinVersion);
			writer.Write((byte)GruntFieldType.DataString);
			writer.Write(UpdatePackage);
			
			writer.Flush();
		}

		/// <summary>
		/// When skipFirst is true, reading starts directly at the Message string without checking
		/// the first marker.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if(!skipFirst)
			{
				if(!reader.DataLeftInGroup())
				{
					return;
				}

				if(reader.ReadInt32() != 42)
				{
					return;
				}
			}

			// Once a 42 marker is accepted, the value after it is read with no further check.
			Message = reader.ReadString();

			if(!reader.DataLeftInGroup())
			{
				return;
			}

			if(reader.ReadInt32() != 42)
			{
				return;
			}

			UpdateURL = reader.ReadString();

			if(!reader.DataLeftInGroup())
			{
				return;
			}

			// A marker other than 42 here returns with MinVersion and UpdatePackage unchanged; for
			// example, markers 42, 42, 0 set only Message and UpdateURL.
			if(reader.ReadInt32() != 42)
			{
				return;
			}

			MinVersion = reader.ReadInt32();

			if(!reader.DataLeftInGroup())
			{
				return;
			}

			if(reader.ReadInt32() != 42)
			{
				return;
			}

			UpdatePackage = reader.ReadString();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(message);
			writer.Write(42);
			writer.Write(updateURL);
			writer.Write(42);
			writer.Write(minVersion);
			writer.Write(42);
			writer.Write(updatePackage);
			
			writer.Flush();
		}

		public string Message
		{
			get { return message; }
			set { message = value == null ? "" : value; }
		}
		
		public string UpdateURL
		{
			get { return updateURL; }
			set { updateURL = value == null ? "" : value; }
		}
		
		public int MinVersion
		{
			get { return minVersion; }
			set { minVersion = value; }
		}
		
		public string UpdatePackage
		{
			get { return updatePackage; }
			set { updatePackage = value == null ? "" : value; }
		}

		public override bool Equals(object obj)
		{
			UpdateClient o = obj as UpdateClient;
			if(o != null)
			{
				return Equals(o);
			}
			return base.Equals(obj);
		}
		
		public bool Equals(UpdateClient o)
		{
			if(o == null)
			{
				return false;
			}
			// Strings compare ordinally and case-sensitively, so URLs that differ only in letter
			// case make the messages unequal.
			if(!o.Message.Equals(Message))
			{
				return false;
			}
			if(!o.UpdateURL.Equals(UpdateURL))
			{
				return false;
			}
			if(!o.MinVersion.Equals(MinVersion))
			{
				return false;
			}
			if(!o.UpdatePackage.Equals(UpdatePackage))
			{
				return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			// Hashes the same four values that Equals compares, so equal messages give equal
			// hashes.
			return StaticComparer.Hash(Message, UpdateURL, MinVersion, UpdatePackage);
		}
	}
}
