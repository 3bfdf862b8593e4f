/*
 * Carries a list of UserInfoResponse entries plus a unique-user count and three flags, and
 * converts them to and from two layouts. In the tagged layout (InnerRead and WriteData), the list
 * is stored column by column inside nested groups. The count comes first, then a BasicUserInfo
 * group holding every ID, every name and every last-active time, then every AuthType and every
 * Level. A PrivateUserInfo group follows, holding each login field for all users in turn.
 * InnerReadV1 and WriteDataV1 instead store the count followed by each entry's own V1 encoding.
 * The scalar fields follow the list in both layouts.
 */
using System;
using System.Collections.Generic;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class ExistingUserInfos : GruntMessage
	{
		private const string FULL_NAME = "ExistingUserInfos1";

		/// <summary>
		/// Defaults to an empty list, so WriteData on a fresh instance writes a count of 0 and
		/// marker bytes with no values after them.
		/// </summary>
		private List<UserInfoResponse> userInfo = new List<UserInfoResponse>();
		private int uniqueUsers;
		private bool newAccountIsFree;
		private bool foundAtBoot;
		private bool userInitiated;

		public ExistingUserInfos() : base(FULL_NAME)
		{
		}

		public ExistingUserInfos(GruntReader reader) : base(FULL_NAME, reader)
		{
		}

		public override void InnerRead(GruntReader reader)
		{

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// The list group is entered before the count is read, matching WriteData,
					// which enters the group and then writes UserInfo.Count.
					reader.EnterGroup();
					int userInfoSize = reader.ReadInt32();
			// All N entries are created up front because each following column fills one field
			// across every entry in list order. With N = 2, the ID column supplies two Int64
			// values: the first for entry 0, the second for entry 1. A negative count makes this
			// List constructor throw ArgumentOutOfRangeException.
			this.userInfo = new List<UserInfoResponse>(userInfoSize);
			for(int userInfoIndex = 0; userInfoIndex < userInfoSize; userInfoIndex++)
			{
				UserInfoResponse userInfoValue = new UserInfoResponse();
				this.userInfo.Add(userInfoValue);
			}
					if(reader.DataLeftInGroup())
					{
						switch(ShouldReadNext(16, reader))
						{
						case ReadAction.READ:
							reader.EnterGroup();
							// Info objects are created only when this group is present, so the
							// three columns below can assign into them.
							foreach(UserInfoResponse userInfoValue in this.userInfo)
							{
								userInfoValue.Info = new BasicUserInfo();
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									// Reads exactly one Int64 per entry, relying on the writer
									// having emitted one per entry in the same list order.
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.Info.ID = reader.ReadInt64();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.Info.Name = reader.ReadString();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.Info.UserLastActive = reader.ReadInt64();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							reader.ExitGroup();
							break;
						case ReadAction.SKIP:
							return;
						}
					}
					if(reader.DataLeftInGroup())
					{
						switch(ShouldReadNext(16, reader))
						{
						case ReadAction.READ:
							// AuthType and Level sit directly in the list group, between the two
							// nested groups, matching the write order.
							foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.AuthType = (AuthType)reader.ReadInt32();
			}
							break;
						case ReadAction.SKIP:
							return;
						}
					}
					if(reader.DataLeftInGroup())
					{
						switch(ShouldReadNext(16, reader))
						{
						case ReadAction.READ:
							foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.Level = reader.ReadInt32();
			}
							break;
						case ReadAction.SKIP:
							return;
						}
					}
					if(reader.DataLeftInGroup())
					{
						switch(ShouldReadNext(16, reader))
						{
						case ReadAction.READ:
							reader.EnterGroup();
							// PrivateUserInfo objects are created only when this group is present,
							// before its eight string columns and one Int64 column are filled.
							foreach(UserInfoResponse userInfoValue in this.userInfo)
							{
								userInfoValue.PrivateLoginInfo = new PrivateUserInfo();
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.PrivateLoginInfo.Email = reader.ReadString();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.PrivateLoginInfo.FacebookID = reader.ReadInt64();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.PrivateLoginInfo.GooglePlusID = reader.ReadString();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.PrivateLoginInfo.GameCenterID = reader.ReadString();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.PrivateLoginInfo.GameCircleID = reader.ReadString();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.PrivateLoginInfo.FacebookName = reader.ReadString();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.PrivateLoginInfo.GooglePlusName = reader.ReadString();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.PrivateLoginInfo.GameCenterName = reader.ReadString();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							if(reader.DataLeftInGroup())
							{
								switch(ShouldReadNext(16, reader))
								{
								case ReadAction.READ:
									foreach(UserInfoResponse userInfoValue in this.userInfo)
			{
				userInfoValue.PrivateLoginInfo.GameCircleName = reader.ReadString();
			}
									break;
								case ReadAction.SKIP:
									return;
								}
							}
							reader.ExitGroup();
							break;
						case ReadAction.SKIP:
							return;
						}
					}
					// Closes the list group opened at the start. The scalar fields after it are
					// read at the message's top level.
					reader.ExitGroup();
					break;
				case ReadAction.SKIP:
					return;
				}
			}

			// As for every top-level field, no data left or a SKIP result stops the read and
			// leaves this and later fields unchanged.
			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					this.uniqueUsers = reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					this.newAccountIsFree = reader.ReadBoolean();
					break;
				case ReadAction.SKIP:
					return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					this.foundAtBoot = reader.ReadBoolean();
					break;
				case ReadAction.SKIP:
					return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					this.userInitiated = reader.ReadBoolean();
					break;
				case ReadAction.SKIP:
					return;
				}
			}

		}

		/// <summary>
		/// Every entry must have non-null Info and PrivateLoginInfo, since each column dereferences
		/// them. The group nesting mirrors InnerRead: enter the list group and write the count,
		/// then the info group with three columns, then two columns, then the login group with nine
		/// columns, then exit both groups.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
							writer.Write((byte) 16);
		writer.EnterGroup();
		writer.Write(UserInfo.Count);
							writer.Write((byte) 16);
		writer.EnterGroup();

							// Each column is one marker byte followed by one value per entry, with
							// no count of its own; the reader uses the list count to know how many
							// values to take.
							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.Info.ID);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.Info.Name);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.Info.UserLastActive);
			}
		writer.ExitGroup();

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write((int) userInfoValue.AuthType);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.Level);
			}

							writer.Write((byte) 16);
		writer.EnterGroup();

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.PrivateLoginInfo.Email);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.PrivateLoginInfo.FacebookID);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.PrivateLoginInfo.GooglePlusID);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.PrivateLoginInfo.GameCenterID);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.PrivateLoginInfo.GameCircleID);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.PrivateLoginInfo.FacebookName);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.PrivateLoginInfo.GooglePlusName);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.PrivateLoginInfo.GameCenterName);
			}

							writer.Write((byte) 16);
			foreach(UserInfoResponse userInfoValue in UserInfo)
			{
				writer.Write(userInfoValue.PrivateLoginInfo.GameCircleName);
			}
		writer.ExitGroup();
		// The first ExitGroup closes the login group, and the second closes the list group.
		writer.ExitGroup();

							// The scalars follow the list in the order InnerRead expects: unique
							// users, then the three flags.
							writer.Write((byte) 16);
				writer.Write(UniqueUsers);
							writer.Write((byte) 16);
				writer.Write(NewAccountIsFree);
							writer.Write((byte) 16);
				writer.Write(FoundAtBoot);
							writer.Write((byte) 16);
				writer.Write(UserInitiated);

			writer.Flush();
		}

		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
            if (!skipFirst)
            {
                if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
                    return;
            }
			// A count of zero or less leaves the list empty, because the loop below never runs.
			int userInfoCount = reader.ReadInt32();
			this.userInfo = new List<UserInfoResponse>();
			for(int userInfoIndex = 0; userInfoIndex < userInfoCount; userInfoIndex++)
			{
				UserInfoResponse userInfoValue = new UserInfoResponse();
				// Passing false makes each entry's InnerReadV1 read its own leading marker itself.
				userInfoValue.InnerReadV1(reader, false);
				this.userInfo.Add(userInfoValue);
			}
	            		// Markers resume after the entries. A mismatch stops the read and leaves
	            		// later fields at their previous values.
	            		if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
            			return;
			this.uniqueUsers = reader.ReadInt32();
	            		if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
            			return;
			this.newAccountIsFree = reader.ReadBoolean();
	            		if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
            			return;
			this.foundAtBoot = reader.ReadBoolean();
	            		if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
            			return;
			this.userInitiated = reader.ReadBoolean();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			// One 42 marker precedes the count. This method writes nothing between entries, and
			// each entry is written whole by its own WriteDataV1.
			writer.Write(42);
			writer.Write(userInfo.Count);
			for(int userInfoIndex = 0; userInfoIndex < userInfo.Count; userInfoIndex++)
			{
				userInfo[userInfoIndex].WriteDataV1(writer);
			}
			writer.Write(42);
			writer.Write(uniqueUsers);
			writer.Write(42);
			writer.Write(newAccountIsFree);
			writer.Write(42);
			writer.Write(foundAtBoot);
			writer.Write(42);
			writer.Write(userInitiated);
			writer.Flush();
		}

		public List<UserInfoResponse> UserInfo 
		{
			get
			{
				return this.userInfo;
			}
			set
			{
				// Stores the given list itself, null included; both writers read its Count.
				this.userInfo = value;
			}
		}

		public int UniqueUsers 
		{
			get
			{
				return this.uniqueUsers;
			}
			set
			{
				this.uniqueUsers = value;
			}
		}

		public bool NewAccountIsFree 
		{
			get
			{
				return this.newAccountIsFree;
			}
			set
			{
				this.newAccountIsFree = value;
			}
		}

		public bool FoundAtBoot 
		{
			get
			{
				return this.foundAtBoot;
			}
			set
			{
				this.foundAtBoot = value;
			}
		}

		public bool UserInitiated 
		{
			get
			{
				return this.userInitiated;
			}
			set
			{
				this.userInitiated = value;
			}
		}

		public override bool Equals(object obj)
		{
			ExistingUserInfos tobj = obj as ExistingUserInfos;
			if (tobj != null)
				return Equals(tobj);
			return base.Equals(obj);
		}

		/// <summary>
		/// UserInfo is compared entry by entry through StaticComparer.ListEquals, then the count
		/// and the three flags; the first difference returns false.
		/// </summary>
		public bool Equals(ExistingUserInfos o)
		{
			if (o == null)
				return false;
			if (!StaticComparer.ListEquals(o.UserInfo, this.UserInfo))
				return false;
			if (!o.UniqueUsers.Equals(this.UniqueUsers))
				return false;
			if (!o.NewAccountIsFree.Equals(this.NewAccountIsFree))
				return false;
			if (!o.FoundAtBoot.Equals(this.FoundAtBoot))
				return false;
			if (!o.UserInitiated.Equals(this.UserInitiated))
				return false;
			return true;
		}

		/// <summary>
		/// Hashes the same five values that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.UserInfo, this.UniqueUsers, this.NewAccountIsFree,
				this.FoundAtBoot, this.UserInitiated);
		}
	}
}
