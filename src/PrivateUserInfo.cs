/*
 * Carries one Int64, FacebookID, and eight strings as the GruntMessage named PrivateUserInfo1, and
 * converts them through two layouts. InnerRead and WriteData put a byte 16 before each value,
 * while InnerReadV1 and WriteDataV1 put an Int32 0x2a before it. Both pairs use the wire order
 * Email, FacebookID, then the three IDs and the four names, which differs from the declaration
 * order where facebookID comes first. Every string field starts empty and its setter replaces null
 * with empty, so the writers and Equals never meet a null string.
 */
using GalneZa.Grunt;
using System;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class PrivateUserInfo : GruntMessage
	{
		private const string FULL_NAME = "PrivateUserInfo1";

		/// <summary>
		/// Declared before email but sent second on the wire. Moving declarations does not change
		/// the layout, but changing the read or write order does.
		/// </summary>
		private Int64 facebookID;
		private String email = "";
		private String googlePlusID = "";
		private String gameCenterID = "";
		private String gameCircleID = "";
		private String facebookName = "";
		private String googlePlusName = "";
		private String gameCenterName = "";
		private String gameCircleName = "";

		public PrivateUserInfo() : base(FULL_NAME) {}
		public PrivateUserInfo(GruntReader reader) : base(FULL_NAME, reader) {}

		/// <summary>
		/// Reads up to nine fields in wire order. A field is skipped when no data is left, a SKIP
		/// from ShouldReadNext ends the read, and any result other than READ or SKIP leaves that
		/// field unchanged and moves on. A group holding only Email and FacebookID therefore leaves
		/// the seven other strings as they were.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: Email = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: FacebookID = reader.ReadInt64(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: GooglePlusID = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: GameCenterID = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: GameCircleID = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: FacebookName = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: GooglePlusName = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: GameCenterName = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: GameCircleName = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
		}

		/// <summary>
		/// Must write the nine values in exactly the order InnerRead reads them. A swap between two
		/// string fields would not fail on read but would put each value into the other property.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(Email);

			writer.Write((byte)16);
			writer.Write(FacebookID);

			writer.Write((byte)16);
			writer.Write(GooglePlusID);

			writer.Write((byte)16);
			writer.Write(GameCenterID);

			writer.Write((byte)16);
			writer.Write(GameCircleID);

			writer.Write((byte)16);
			writer.Write(FacebookName);

			writer.Write((byte)16);
			writer.Write(GooglePlusName);

			writer.Write((byte)16);
			writer.Write(GameCenterName);

			writer.Write((byte)16);
			writer.Write(GameCircleName);

			writer.Flush();
		}

		/// <summary>
		/// skipFirst true starts with Email and no marker check. After that, a missing or wrong
		/// marker returns at once, so a V1 message cut off after FacebookID fills only Email and
		/// FacebookID.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, Boolean skipFirst)
		{
			if (!skipFirst) { if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return; }
			this.Email = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.FacebookID = reader.ReadInt64();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.GooglePlusID = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.GameCenterID = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.GameCircleID = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.FacebookName = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.GooglePlusName = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.GameCenterName = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.GameCircleName = reader.ReadString();
		}

		/// <summary>
		/// Writes the backing fields, which hold what the properties return, each after an Int32
		/// 0x2a, in the order InnerReadV1 expects.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(0x2a);
			writer.Write(email);

			writer.Write(0x2a);
			writer.Write(facebookID);

			writer.Write(0x2a);
			writer.Write(googlePlusID);

			writer.Write(0x2a);
			writer.Write(gameCenterID);

			writer.Write(0x2a);
			writer.Write(gameCircleID);

			writer.Write(0x2a);
			writer.Write(facebookName);

			writer.Write(0x2a);
			writer.Write(googlePlusName);

			writer.Write(0x2a);
			writer.Write(gameCenterName);

			writer.Write(0x2a);
			writer.Write(gameCircleName);

			writer.Flush();
		}

		public String Email
		{
			get { return this.email; }
			set { this.email = value != null ? value : ""; }
		}

		public Int64 FacebookID
		{
			get { return this.facebookID; }
			set { this.facebookID = value; }
		}

		public String GooglePlusID
		{
			get { return this.googlePlusID; }
			set { this.googlePlusID = value != null ? value : ""; }
		}

		public String GameCenterID
		{
			get { return this.gameCenterID; }
			set { this.gameCenterID = value != null ? value : ""; }
		}

		public String GameCircleID
		{
			get { return this.gameCircleID; }
			set { this.gameCircleID = value != null ? value : ""; }
		}

		public String FacebookName
		{
			get { return this.facebookName; }
			set { this.facebookName = value != null ? value : ""; }
		}

		public String GooglePlusName
		{
			get { return this.googlePlusName; }
			set { this.googlePlusName = value != null ? value : ""; }
		}

		public String GameCenterName
		{
			get { return this.gameCenterName; }
			set { this.gameCenterName = value != null ? value : ""; }
		}

		public String GameCircleName
		{
			get { return this.gameCircleName; }
			set { this.gameCircleName = value != null ? value : ""; }
		}

		/// <summary>
		/// An obj that is null or not a PrivateUserInfo goes to base.Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			PrivateUserInfo other = obj as PrivateUserInfo;
			if (other != null)
			{
				return this.Equals(other);
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// A null o gives false. The strings are compared ordinally and are case-sensitive.
		/// </summary>
		public bool Equals(PrivateUserInfo o)
		{

			if (o == null) return false;
			if (!o.Email.Equals(this.Email)) return false;

			if (!o.FacebookID.Equals(this.FacebookID)) return false;

			if (!o.GooglePlusID.Equals(this.GooglePlusID)) return false;

			if (!o.GameCenterID.Equals(this.GameCenterID)) return false;

			if (!o.GameCircleID.Equals(this.GameCircleID)) return false;

			if (!o.FacebookName.Equals(this.FacebookName)) return false;

			if (!o.GooglePlusName.Equals(this.GooglePlusName)) return false;

			if (!o.GameCenterName.Equals(this.GameCenterName)) return false;

			if (!o.GameCircleName.Equals(this.GameCircleName)) return false;

			return true;
		}
		/// <summary>
		/// Hashes the same nine values in the same order as Equals; a property added to one must be
		/// added to the other.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.Email, this.FacebookID, this.GooglePlusID,
				this.GameCenterID, this.GameCircleID, this.FacebookName, this.GooglePlusName,
				this.GameCenterName, this.GameCircleName);
		}
	}
}
