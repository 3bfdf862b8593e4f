/*
 * Carries basic user info, an AuthType, a level and a private-info group of nine values, and reads
 * and writes them in two layouts. The tagged layout (InnerRead and WriteData) puts a byte 16
 * before each value and wraps the basic and private parts in groups. The V1 layout (InnerReadV1
 * and WriteDataV1) puts an int 42 before each top-level value and lets BasicUserInfo and
 * PrivateUserInfo handle their own nested parts. Readers take values by position, so field order
 * in each reader must match its writer.
 */
using GalneZa.Grunt;
using System;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class UserInfoResponse : GruntMessage
	{
		private const string FULL_NAME = "UserInfoResponse1";
		
		public UserInfoResponse() : base(FULL_NAME)
		{
		}
		
		public UserInfoResponse(GruntReader reader) : base(FULL_NAME, reader)
		{
		}

		/// <summary>
		/// info and privateLoginInfo are kept non-null by their initializers, by the setters that
		/// replace null, and by the readers, which put in fresh instances. Equals and GetHashCode
		/// depend on this.
		/// </summary>
		private BasicUserInfo info = new BasicUserInfo();
		/// <summary>
		/// Holds the enum's zero value until a read or the setter changes it.
		/// </summary>
		private AuthType authType;
		private int level;
		private PrivateUserInfo privateLoginInfo = new PrivateUserInfo();
		
		public override void InnerRead(GruntReader reader)
			{
				// All four top-level fields are optional in the tagged format. Reading stops at
				// the end of the group or at a SKIP, and every unread field keeps its default.
				if(reader.DataLeftInGroup())
				{
					ReadAction action = ShouldReadNext(16, reader);
					switch(action)
					{
						case ReadAction.READ:
						{
							reader.EnterGroup();
							// Replaced before reading, so a partial group leaves BasicUserInfo
							// defaults rather than values from an earlier read.
							info = new BasicUserInfo();
							if(reader.DataLeftInGroup())
							{
								ReadAction action2 = ShouldReadNext(16, reader);
								switch(action2)
								{
									case ReadAction.READ:
										info.ID = reader.ReadInt64();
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
										info.Name = reader.ReadString();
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
										info.UserLastActive = reader.ReadInt64();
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
							// The int is cast without a range check, so a value not declared in
							// AuthType is stored as it is.
							authType = (AuthType) reader.ReadInt32();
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
							level = reader.ReadInt32();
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
						{
							reader.EnterGroup();
							// A fresh instance for the same reason as info above: private values
							// absent from the group fall back to PrivateUserInfo defaults. The
							// nine values follow in the order WriteData writes them, Email first
							// and GameCircleName last.
							privateLoginInfo = new PrivateUserInfo();
							if(reader.DataLeftInGroup())
							{
								ReadAction action2 = ShouldReadNext(16, reader);
								switch(action2)
								{
									case ReadAction.READ:
										privateLoginInfo.Email = reader.ReadString();
										break;
									case ReadAction.SKIP:
										// A SKIP inside the group returns without calling
										// ExitGroup, so the rest of the group is not consumed.
										return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								ReadAction action2 = ShouldReadNext(16, reader);
								switch(action2)
								{
									case ReadAction.READ:
										privateLoginInfo.FacebookID = reader.ReadInt64();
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
										privateLoginInfo.GooglePlusID = reader.ReadString();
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
										privateLoginInfo.GameCenterID = reader.ReadString();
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
										privateLoginInfo.GameCircleID = reader.ReadString();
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
										privateLoginInfo.FacebookName = reader.ReadString();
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
										privateLoginInfo.GooglePlusName = reader.ReadString();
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
										privateLoginInfo.GameCenterName = reader.ReadString();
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
										privateLoginInfo.GameCircleName = reader.ReadString();
										break;
									case ReadAction.SKIP:
										return;
								}
							}
							// Reached only when no inner value got SKIP; it closes the group
							// entered above.
							reader.ExitGroup();
							break;
						}
						case ReadAction.SKIP:
							return;
					}
				}
			}
		
		public override void WriteData(GruntWriter writer)
		{
			//Group Info
			writer.Write((byte)16);
			// The basic-info group holds three values, ID, Name and UserLastActive, each after its
			// own 16 tag, in the order InnerRead expects.
			writer.EnterGroup();
			writer.Write((byte)16);
			writer.Write(Info.ID); //64 bit number
			writer.Write((byte)16);
			writer.Write(Info.Name);
			writer.Write((byte)16);
			writer.Write(Info.UserLastActive); //64 bit number
			writer.ExitGroup();
			//End Group Info
			writer.Write((byte)16);
			// AuthType goes out as its int value, which InnerRead casts back to the enum.
			writer.Write((int)AuthType);
			writer.Write((byte)16);
			writer.Write(Level);
			//Group PrivateLoginInfo
			writer.Write((byte)16);
			// All nine private values are always written in the order InnerRead reads them, so a
			// change to either side needs the same change on the other.
			writer.EnterGroup();
			writer.Write((byte)16);
			writer.Write(PrivateLoginInfo.Email);
			writer.Write((byte)16);
			writer.Write(PrivateLoginInfo.FacebookID); //64 bit number
			writer.Write((byte)16);
			writer.Write(PrivateLoginInfo.GooglePlusID);
			writer.Write((byte)16);
			writer.Write(PrivateLoginInfo.GameCenterID);
			writer.Write((byte)16);
			writer.Write(PrivateLoginInfo.GameCircleID);
			writer.Write((byte)16);
			writer.Write(PrivateLoginInfo.FacebookName);
			writer.Write((byte)16);
			writer.Write(PrivateLoginInfo.GooglePlusName);
			writer.Write((byte)16);
			writer.Write(PrivateLoginInfo.GameCenterName);
			writer.Write((byte)16);
			writer.Write(PrivateLoginInfo.GameCircleName);
			writer.ExitGroup();
			//End Group PrivateLoginInfo
			writer.Flush();
		}
		
		public override void InnerReadV1(GruntReader reader, bool skipFirst) {
			// skipFirst drops only the check of the leading marker; each later field is still
			// guarded by a data-left check and a 42 check.
			if(!skipFirst) {
				if(!reader.DataLeftInGroup()) return;
				if(reader.ReadInt32() != 42) return;
			} //Basic user info
			info = new BasicUserInfo();
			info.InnerReadV1(reader,false);
			if(!reader.DataLeftInGroup()) return;
			// A missing or wrong marker returns at once, so any of authType, level and
			// privateLoginInfo not yet reached keep the values they held before the call. Example:
			// a stream holding only 42 and the basic info sets info and leaves the other three
			// untouched.
			if(reader.ReadInt32() != 42) return;
			authType = (AuthType) reader.ReadInt32();
			if(!reader.DataLeftInGroup()) return;
			if(reader.ReadInt32() != 42) return;
			level = reader.ReadInt32();
			if(!reader.DataLeftInGroup()) return;
			if(reader.ReadInt32() != 42) return;
			// Unlike authType and level, the private part is replaced before its nested read, so
			// values its own reader does not reach stay at PrivateUserInfo defaults rather than
			// earlier ones.
			privateLoginInfo = new PrivateUserInfo();
			privateLoginInfo.InnerReadV1(reader,false);
		}
		
		public override void WriteDataV1(GruntWriter writer) {
			//[1] Basic user info
			writer.Write(42); //Group Field
			info.WriteDataV1(writer);
			writer.Write(42); //Integer Field
			writer.Write((int) authType);
			writer.Write(42); //Integer Field
			writer.Write(level);
			writer.Write(42); //Group Field
			privateLoginInfo.WriteDataV1(writer);
			writer.Flush();
		}

		public BasicUserInfo Info
		{
			get
			{
				return info;
			}
			set
			{
				info = value == null? new BasicUserInfo() : value;
			}
		}
		public AuthType AuthType
		{
			get
			{
				return authType;
			}
			set
			{
				authType = value;
			}
		}
		public int Level
		{
			get
			{
				return level;
			}
			set
			{
				level = value;
			}
		}
		public PrivateUserInfo PrivateLoginInfo
		{
			get
			{
				return privateLoginInfo;
			}
			set
			{
				privateLoginInfo = value == null? new PrivateUserInfo() : value;
			}
		}
		
		public override bool Equals(object obj) {
			UserInfoResponse o = obj as UserInfoResponse;
			// Objects of any other type, and null, go to base.Equals.
			if(o != null) return Equals(o);
			return base.Equals(obj);
		}
		
		public bool Equals(UserInfoResponse o) {
			if(o == null) return false;
			// Compares the four properties in order and stops at the first difference; the two
			// nested parts are compared with their own Equals.
			if(!o.Info.Equals(Info)) return false;
			if(!o.AuthType.Equals(this.AuthType)) return false;
			if(!o.Level.Equals(Level)) return false;
			if(!o.PrivateLoginInfo.Equals(PrivateLoginInfo)) return false;
			return true;
		}
		
		/// <summary>
		/// Built from the fields that Equals compares, so equal messages hash alike.
		/// </summary>
		public override int GetHashCode() {
			return StaticComparer.Hash(Info, AuthType, Level, PrivateLoginInfo);
		}
	}
}
