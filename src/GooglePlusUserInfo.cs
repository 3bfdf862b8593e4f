/*
 * Serializes a user-profile record of thirteen values (ten strings, two Int32 age bounds and an
 * Int64 user id) in two wire layouts. WriteData and InnerRead put a byte 16 marker before each
 * value and stop reading when the group empties or ShouldReadNext answers SKIP. WriteDataV1 and
 * InnerReadV1 put an Int32 42 before each value and stop at the first missing marker. String
 * setters turn null into an empty string, while the read methods assign fields directly. Equals
 * and GetHashCode cover all thirteen values.
 */
using System;
using GalneZa.Grunt;

#region Grunt Automatic Code Generation
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class GooglePlusUserInfo : GruntMessage
	{
		const string FULL_NAME = "GooglePlusUserInfo1";
		
		#region Constructors
		
		public GooglePlusUserInfo(GruntReader reader) : base(FULL_NAME, reader)
		{
		}
		
		#endregion
		
		#region Public Methods

		/// <summary>
		/// Reads in the order WriteData emits them. A SKIP from ShouldReadNext ends the method, so
		/// a record carrying only its first three strings leaves location through userID as they
		/// were.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						googlePlusID = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						firstName = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						hometown = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						location = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						locale = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						lastName = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						gender = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			// The age bounds are Int32 values placed between string values, so each read must
			// match the type WriteData used at the same position.
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						minAge = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						maxAge = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						displayName = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						birthday = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						nickname = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				// For the last value, any answer other than READ ends the method, matching the
				// SKIP case of the blocks above.
				if(ShouldReadNext(16, reader) != ReadAction.READ)
				{
					return;
				}
				userID = reader.ReadInt64();
				return;
			}
		}

		/// <summary>
		/// Writes through the properties in the order InnerRead expects: ten strings, two Int32
		/// bounds and the Int64 id, each after a byte 16 marker.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(GooglePlusID);
			writer.Write((byte)16);
			writer.Write(FirstName);
			writer.Write((byte)16);
			writer.Write(Hometown);
			writer.Write((byte)16);
			writer.Write(Location);
			writer.Write((byte)16);
			writer.Write(Locale);
			writer.Write((byte)16);
			writer.Write(LastName);
			writer.Write((byte)16);
			writer.Write(Gender);
			writer.Write((byte)16);
			writer.Write(MinAge);
			writer.Write((byte)16);
			writer.Write(MaxAge);
			writer.Write((byte)16);
			writer.Write(DisplayName);
			writer.Write((byte)16);
			writer.Write(Birthday);
			writer.Write((byte)16);
			writer.Write(Nickname);
			writer.Write((byte)16);
			writer.Write(UserID);
			writer.Flush();
		}

		/// <summary>
		/// When skipFirst is true, the caller has already consumed the first 42 marker. Each later
		/// check reads four bytes. If they are not 42, or the group is empty, the method returns
		/// and every remaining field keeps its current value. For example, a bad marker before
		/// minAge leaves minAge, maxAge, displayName, birthday, nickname and userID untouched.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst) { if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; } }
			googlePlusID = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			firstName = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			hometown = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			location = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			locale = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			lastName = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			gender = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			minAge = reader.ReadInt32();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			maxAge = reader.ReadInt32();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			displayName = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			birthday = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			nickname = reader.ReadString();
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			userID = reader.ReadInt64();
		}

		/// <summary>
		/// Writes the fields directly rather than through the properties. The values match
		/// WriteData's because the properties are pass-throughs, but each marker is an Int32 42
		/// instead of a byte.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(googlePlusID);
			writer.Write(42);
			writer.Write(firstName);
			writer.Write(42);
			writer.Write(hometown);
			writer.Write(42);
			writer.Write(location);
			writer.Write(42);
			writer.Write(locale);
			writer.Write(42);
			writer.Write(lastName);
			writer.Write(42);
			writer.Write(gender);
			writer.Write(42);
			writer.Write(minAge);
			writer.Write(42);
			writer.Write(maxAge);
			writer.Write(42);
			writer.Write(displayName);
			writer.Write(42);
			writer.Write(birthday);
			writer.Write(42);
			writer.Write(nickname);
			writer.Write(42);
			writer.Write(userID);
			writer.Flush();
		}

		#endregion
		#region Public Properties
		
		public string GooglePlusID
		{
			get
			{
				return this.googlePlusID;
			}
			set
			{
				// Null becomes an empty string here and in every other string setter, so a value
				// set through the properties cannot make the Equals calls below run on a null
				// receiver.
				this.googlePlusID = (value == null ? "" : value);
			}
		}
		public string FirstName
		{
			get
			{
				return this.firstName;
			}
			set
			{
				this.firstName = (value == null ? "" : value);
			}
		}
		public string Hometown
		{
			get
			{
				return this.hometown;
			}
			set
			{
				this.hometown = (value == null ? "" : value);
			}
		}
		public string Location
		{
			get
			{
				return this.location;
			}
			set
			{
				this.location = (value == null ? "" : value);
			}
		}
		public string Locale
		{
			get
			{
				return this.locale;
			}
			set
			{
				this.locale = (value == null ? "" : value);
			}
		}
		public string LastName
		{
			get
			{
				return this.lastName;
			}
			set
			{
				this.lastName = (value == null ? "" : value);
			}
		}
		public string Gender
		{
			get
			{
				return this.gender;
			}
			set
			{
				this.gender = (value == null ? "" : value);
			}
		}
		public int MinAge
		{
			get
			{
				return this.minAge;
			}
			set
			{
				this.minAge = value;
			}
		}
		public int MaxAge
		{
			get
			{
				return this.maxAge;
			}
			set
			{
				this.maxAge = value;
			}
		}
		public string DisplayName
		{
			get
			{
				return this.displayName;
			}
			set
			{
				this.displayName = (value == null ? "" : value);
			}
		}
		public string Birthday
		{
			get
			{
				return this.birthday;
			}
			set
			{
				this.birthday = (value == null ? "" : value);
			}
		}
		public string Nickname
		{
			get
			{
				return this.nickname;
			}
			set
			{
				this.nickname = (value == null ? "" : value);
			}
		}
		public long UserID
		{
			get
			{
				return this.userID;
			}
			set
			{
				this.userID = value;
			}
		}
		
		#endregion
		#region Private Members
		
		/// <summary>
		/// Strings start empty rather than null, matching what the setters store for null, so a new
		/// instance compares and writes without null strings.
		/// </summary>
		string googlePlusID = "";
		string firstName = "";
		string hometown = "";
		string location = "";
		string locale = "";
		string lastName = "";
		string gender = "";
		int minAge;
		int maxAge;
		string displayName = "";
		string birthday = "";
		string nickname = "";
		long userID;
		#endregion
		
		public GooglePlusUserInfo() : base(FULL_NAME) {}
		/// <summary>
		/// Falls back to base.Equals for null or for objects that are not GooglePlusUserInfo
		/// instances.
		/// </summary>
		public override bool Equals(object obj)
		{
			GooglePlusUserInfo o = obj as GooglePlusUserInfo;
			if(o != null)
			{
				return Equals(o);
			}
			return base.Equals(obj);
		}
		public bool Equals(GooglePlusUserInfo o)
		{
			if(o == null) { return false; }
			// String.Equals is ordinal and case-sensitive, so values differing only in letter case
			// make the records unequal.
			if(!o.GooglePlusID.Equals(GooglePlusID)) { return false; }
			if(!o.FirstName.Equals(FirstName)) { return false; }
			if(!o.Hometown.Equals(Hometown)) { return false; }
			if(!o.Location.Equals(Location)) { return false; }
			if(!o.Locale.Equals(Locale)) { return false; }
			if(!o.LastName.Equals(LastName)) { return false; }
			if(!o.Gender.Equals(Gender)) { return false; }
			if(!o.MinAge.Equals(MinAge)) { return false; }
			if(!o.MaxAge.Equals(MaxAge)) { return false; }
			if(!o.DisplayName.Equals(DisplayName)) { return false; }
			if(!o.Birthday.Equals(Birthday)) { return false; }
			if(!o.Nickname.Equals(Nickname)) { return false; }
			if(!o.UserID.Equals(UserID)) { return false; }
			return true;
		}
		/// <summary>
		/// Hashes the same thirteen values that Equals compares. A new field has to be added here,
		/// to Equals, and to both readers and both writers.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(GooglePlusID, FirstName, Hometown, Location, Locale, LastName,
				Gender, MinAge, MaxAge, DisplayName, Birthday, Nickname, UserID);
		}
	}
}
#endregion
