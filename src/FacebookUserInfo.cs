/*
 * Carries a profile record of eleven fields (two IDs, names, timezone, places, locale, gender, an
 * age range and a long userID) and moves it to and from a GruntReader or GruntWriter in two wire
 * layouts. InnerRead and WriteData form one layout, with a byte tag of 16 before each field.
 * InnerReadV1 and WriteDataV1 form the other, with an int marker of 42 before each field. Both
 * layouts use the same field order, and both readers stop at the first missing group data instead
 * of reading on. Equals and GetHashCode cover the same eleven fields.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
public class FacebookUserInfo : GruntMessage {
	/// <summary>
	/// Both constructors pass this name to the base class, so an instance built empty and one built
	/// from a reader carry the same name.
	/// </summary>
	private const string FULL_NAME = "FacebookUserInfo1";

	public FacebookUserInfo() : base( FULL_NAME ) {
	}
	public FacebookUserInfo( GruntReader reader ) : base( FULL_NAME, reader ) {
	}

	/// <summary>
	/// Reads tagged fields in fixed order, each preceded by the 16 tag byte. If the group runs out
	/// early, the remaining fields keep their defaults ("" or 0); a SKIP result stops reading and
	/// leaves the fields read so far.
	/// </summary>
	public override void InnerRead( GruntReader reader ) {
		if( reader.DataLeftInGroup() ) {
			// A ReadAction other than READ or SKIP falls out of the switch. This field is left as
			// it was, and reading goes on to the next field.
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					facebookID = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					firstName = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					// timezone, minAge and maxAge are read as Int32 and userID as Int64. Each read
					// width must match the type WriteData writes at the same position, or every
					// later field is misread.
					timezone = reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					hometown = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					location = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					locale = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					lastName = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					gender = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					minAge = reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					maxAge = reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					userID = reader.ReadInt64();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
	}

	public override void WriteData( GruntWriter writer ) {
		// Fields go out in exactly the order InnerRead expects. Moving or inserting a field here
		// without the same change there shifts every later value onto the wrong field. The cast
		// makes this tag a byte, unlike the int 42 marker of WriteDataV1.
		writer.Write( (byte)16 );
		writer.Write( FacebookID );
		writer.Write( (byte)16 );
		writer.Write( FirstName );
		writer.Write( (byte)16 );
		writer.Write( Timezone );
		writer.Write( (byte)16 );
		writer.Write( Hometown );
		writer.Write( (byte)16 );
		writer.Write( Location );
		writer.Write( (byte)16 );
		writer.Write( Locale );
		writer.Write( (byte)16 );
		writer.Write( LastName );
		writer.Write( (byte)16 );
		writer.Write( Gender );
		writer.Write( (byte)16 );
		writer.Write( MinAge );
		writer.Write( (byte)16 );
		writer.Write( MaxAge );
		writer.Write( (byte)16 );
		writer.Write( UserID );
		writer.Flush();
	}

	public override void InnerReadV1( GruntReader reader, bool skipFirst ) {
		// With skipFirst true, the first marker is neither checked nor read, and facebookID is
		// read at once. Otherwise, a missing group or a first int other than 42 returns with every
		// field untouched.
		if( !skipFirst && ( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 )) {
			return;
		}
		facebookID = reader.ReadString();
		// Each later marker is checked the same way, and the method returns at the first failure.
		// For example, data that ends right after timezone fails the check before hometown,
		// leaving hometown through userID unchanged.
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		firstName = reader.ReadString();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		timezone = reader.ReadInt32();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		hometown = reader.ReadString();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		location = reader.ReadString();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		locale = reader.ReadString();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		lastName = reader.ReadString();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		gender = reader.ReadString();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		minAge = reader.ReadInt32();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		maxAge = reader.ReadInt32();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		// Nothing is checked after userID, so this method consumes no more of the group.
		userID = reader.ReadInt64();
	}

	public override void WriteDataV1( GruntWriter writer ) {
		// The literal 42 is an int, matching the ReadInt32 that InnerReadV1 uses for each marker.
		// The backing fields are written directly; the properties return the same values.
		writer.Write( 42 );
		writer.Write( facebookID );
		writer.Write( 42 );
		writer.Write( firstName );
		writer.Write( 42 );
		writer.Write( timezone );
		writer.Write( 42 );
		writer.Write( hometown );
		writer.Write( 42 );
		writer.Write( location );
		writer.Write( 42 );
		writer.Write( locale );
		writer.Write( 42 );
		writer.Write( lastName );
		writer.Write( 42 );
		writer.Write( gender );
		writer.Write( 42 );
		writer.Write( minAge );
		writer.Write( 42 );
		writer.Write( maxAge );
		writer.Write( 42 );
		writer.Write( userID );
		writer.Flush();
	}

	/// <summary>
	/// The string fields start as "", and their setters turn null into "". Values set through the
	/// properties are therefore never null, which Equals relies on when it calls .Equals on them.
	/// </summary>
	private string facebookID = "";
	public string FacebookID {
		get { return facebookID; }
		set { facebookID = ( value == null ? "" : value ); }
	}

	private string firstName = "";
	public string FirstName {
		get { return firstName; }
		set { firstName = ( value == null ? "" : value ); }
	}

	/// <summary>
	/// The numeric properties have no setter checks. A new instance holds 0 until a read or a
	/// setter changes it.
	/// </summary>
	private int timezone;
	public int Timezone {
		get { return timezone; }
		set { timezone = value; }
	}

	private string hometown = "";
	public string Hometown {
		get { return hometown; }
		set { hometown = ( value == null ? "" : value ); }
	}

	private string location = "";
	public string Location {
		get { return location; }
		set { location = ( value == null ? "" : value ); }
	}

	private string locale = "";
	public string Locale {
		get { return locale; }
		set { locale = ( value == null ? "" : value ); }
	}

	private string lastName = "";
	public string LastName {
		get { return lastName; }
		set { lastName = ( value == null ? "" : value ); }
	}

	private string gender = "";
	public string Gender {
		get { return gender; }
		set { gender = ( value == null ? "" : value ); }
	}

	private int minAge;
	public int MinAge {
		get { return minAge; }
		set { minAge = value; }
	}

	private int maxAge;
	public int MaxAge {
		get { return maxAge; }
		set { maxAge = value; }
	}

	private long userID;
	public long UserID {
		get { return userID; }
		set { userID = value; }
	}

	public override bool Equals( object obj ) {
		// The as cast also accepts subclasses. Any other object, including null, goes to
		// base.Equals.
		var o = obj as FacebookUserInfo;
		if( o != null ) {
			return Equals( o );
		}

		return base.Equals( obj );
	}

	/// <summary>
	/// A null o gives false. Strings compare ordinally, so "a" and "A" are different.
	/// </summary>
	public bool Equals( FacebookUserInfo o ) {
		if(o == null) {
			return false;
		}
		// Fields are compared in wire order, and the method returns false at the first mismatch,
		// so later fields are not examined.
		if( !o.FacebookID.Equals( FacebookID )) {
			return false;
		}
		if( !o.FirstName.Equals( FirstName )) {
			return false;
		}
		if( !o.Timezone.Equals( Timezone )) {
			return false;
		}
		if( !o.Hometown.Equals( Hometown )) {
			return false;
		}
		if( !o.Location.Equals( Location )) {
			return false;
		}
		if( !o.Locale.Equals( Locale )) {
			return false;
		}
		if( !o.LastName.Equals( LastName )) {
			return false;
		}
		if( !o.Gender.Equals( Gender )) {
			return false;
		}
		if( !o.MinAge.Equals( MinAge )) {
			return false;
		}
		if( !o.MaxAge.Equals( MaxAge )) {
			return false;
		}
		if( !o.UserID.Equals( UserID )) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Built from the fields that Equals compares, so equal messages hash alike.
	/// </summary>
	public override int GetHashCode() {
		return StaticComparer.Hash(FacebookID, FirstName, Timezone, Hometown, Location, Locale,
			LastName, Gender, MinAge, MaxAge, UserID);
	}
}
}
