/*
 * Holds a user's basic info, diamond count, creation time and last login time, and moves them
 * through a GruntReader or GruntWriter in two layouts. InnerRead and WriteData use a tagged
 * layout: a byte 16 goes before each value, and the three basic-info values are wrapped in a
 * group. InnerReadV1 and WriteDataV1 put an int 42 before each top-level value and let
 * BasicUserInfo read and write its own nested part. Values are taken by position, so each reader's
 * field order must match its writer's.
 */
using GalneZa.Grunt;
using System;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class UserInfo : GruntMessage
	{
		private const string FULL_NAME = "UserInfo1";
		
		public UserInfo() : base(FULL_NAME)
		{
		}
		
		public UserInfo(GruntReader reader) : base(FULL_NAME, reader)
		{
		}

		/// <summary>
		/// Kept non-null by this initializer, by the BasicInfo setter that replaces null, and by
		/// both readers, which put in a fresh instance. Equals and GetHashCode call into it without
		/// a null check.
		/// </summary>
		private BasicUserInfo basicInfo = new BasicUserInfo();
		private int diamonds;
		/// <summary>
		/// Both time fields start at a fixed date, not default(DateTime), and a new message keeps
		/// that value for any field no read reaches.
		/// </summary>
		private DateTime creationTime = new DateTime(1970, 1, 1);
		private DateTime lastLoginTime = new DateTime(1970, 1, 1);
		
		public override void InnerRead(GruntReader reader)
			{
				if(reader.DataLeftInGroup())
				{
					// A SKIP result stops the whole read at once, leaving later fields at their
					// defaults. Any other result that is not READ skips only this field.
					ReadAction action = ShouldReadNext(16, reader);
					switch(action)
					{
						case ReadAction.READ:
						{
							reader.EnterGroup();
							// Replaced before reading, so basic-info values absent from the group
							// stay at BasicUserInfo defaults instead of keeping earlier values.
							basicInfo = new BasicUserInfo();
							if(reader.DataLeftInGroup())
							{
								ReadAction action2 = ShouldReadNext(16, reader);
								switch(action2)
								{
									case ReadAction.READ:
										basicInfo.ID = reader.ReadInt64();
										break;
									case ReadAction.SKIP:
										return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								ReadAction action2 = ShouldReadNext(16, reader);
								switch(action2)
								{
									case ReadAction.READ:
										basicInfo.Name = reader.ReadString();
										break;
									case ReadAction.SKIP:
										return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								ReadAction action2 = ShouldReadNext(16, reader);
								switch(action2)
								{
									case ReadAction.READ:
										basicInfo.UserLastActive = reader.ReadInt64();
										break;
									case ReadAction.SKIP:
										return;
								}
							}
							reader.ExitGroup();
							break;
						}
						case ReadAction.SKIP:
							return;
					}
				}
				if(reader.DataLeftInGroup())
				{
					ReadAction action = ShouldReadNext(16, reader);
					switch(action)
					{
						case ReadAction.READ:
							diamonds = reader.ReadInt32();
							break;
						case ReadAction.SKIP:
							return;
					}
				}
				if(reader.DataLeftInGroup())
				{
					ReadAction action = ShouldReadNext(16, reader);
					switch(action)
					{
						case ReadAction.READ:
							creationTime = reader.ReadDateTime();
							break;
						case ReadAction.SKIP:
							return;
					}
				}
				if(reader.DataLeftInGroup())
				{
					ReadAction action = ShouldReadNext(16, reader);
					switch(action)
					{
						case ReadAction.READ:
							lastLoginTime = reader.ReadDateTime();
							break;
						case ReadAction.SKIP:
							return;
					}
				}
			}
		
		public override void WriteData(GruntWriter writer)
		{
			//Group BasicInfo
			writer.Write((byte)16);
			// The group holds ID, Name and UserLastActive in the order InnerRead reads them. All
			// six values are always written, each after a tag cast to byte, so the byte overload
			// is chosen rather than the int one.
			writer.EnterGroup();
			writer.Write((byte)16);
			writer.Write(BasicInfo.ID); //64 bit number
			writer.Write((byte)16);
			writer.Write(BasicInfo.Name);
			writer.Write((byte)16);
			writer.Write(BasicInfo.UserLastActive); //64 bit number
			writer.ExitGroup();
			//End Group BasicInfo
			writer.Write((byte)16);
			writer.Write(Diamonds);
			writer.Write((byte)16);
			writer.Write(CreationTime);
			writer.Write((byte)16);
			writer.Write(LastLoginTime);
			writer.Flush();
		}
		
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			// skipFirst drops only the check of the leading marker; every later field is still
			// checked.
			if(!skipFirst) {
				if(!reader.DataLeftInGroup()) return;
				// If no data is left or the marker is not 42, the read ends at once, and fields
				// not yet reached keep whatever values they held before the call.
				if(reader.ReadInt32() != 42) return;
			} //Basic user info
			basicInfo = new BasicUserInfo();
			// BasicUserInfo reads its own nested values, so their layout is set by its InnerReadV1
			// and must match its WriteDataV1.
			basicInfo.InnerReadV1(reader,false);
			if(!reader.DataLeftInGroup()) return;
			if(reader.ReadInt32() != 42) return;
			diamonds = reader.ReadInt32();
			if(!reader.DataLeftInGroup()) return;
			if(reader.ReadInt32() != 42) return;
			creationTime = reader.ReadDateTime();
			if(!reader.DataLeftInGroup()) return;
			if(reader.ReadInt32() != 42) return;
			lastLoginTime = reader.ReadDateTime();
		}
		
		public override void WriteDataV1(GruntWriter writer) {
			//[1] Basic user info
			writer.Write(42); //Group Field
			basicInfo.WriteDataV1(writer);
			writer.Write(42); //Integer Field
			writer.Write(diamonds);
			writer.Write(42); //Datetime Field
			writer.Write(creationTime);
			writer.Write(42); //Datetime Field
			writer.Write(lastLoginTime);
			writer.Flush();
		}

		public BasicUserInfo BasicInfo
		{
			get
			{
				return basicInfo;
			}
			set
			{
				basicInfo = value == null? new BasicUserInfo() : value;
			}
		}
		public int Diamonds
		{
			get
			{
				return diamonds;
			}
			set
			{
				diamonds = value;
			}
		}
		public DateTime CreationTime
		{
			get
			{
				return creationTime;
			}
			set
			{
				creationTime = value;
			}
		}
		public DateTime LastLoginTime
		{
			get
			{
				return lastLoginTime;
			}
			set
			{
				lastLoginTime = value;
			}
		}
		
		public override bool Equals(object obj) {
			UserInfo o = obj as UserInfo;
			if(o != null) return Equals(o);
			return base.Equals(obj);
		}
		
		public bool Equals(UserInfo o) {
			if(o == null) return false;
			// Compares the four properties in order and returns false at the first difference;
			// BasicInfo is compared with BasicUserInfo's own Equals.
			if(!o.BasicInfo.Equals(BasicInfo)) return false;
			if(!o.Diamonds.Equals(Diamonds)) return false;
			if(!o.CreationTime.Equals(CreationTime)) return false;
			if(!o.LastLoginTime.Equals(LastLoginTime)) return false;
			return true;
		}
		
		/// <summary>
		/// Built from the fields that Equals compares, so equal messages hash alike.
		/// </summary>
		public override int GetHashCode() {
			return StaticComparer.Hash(BasicInfo, Diamonds, CreationTime, LastLoginTime);
		}
	}
}
