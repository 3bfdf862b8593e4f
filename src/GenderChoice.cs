/*
 * Records a long time value and two booleans, isFemale and isSexChange, and moves them through a
 * GruntReader or GruntWriter in two layouts. InnerRead and WriteData use a byte tag of 16 per
 * field. The V1 pair uses an int marker of 42 per field. Both layouts keep the order time,
 * isFemale, isSexChange, and Equals and GetHashCode cover all three.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
public class GenderChoice : GruntMessage {
	private const string FULL_NAME = "GenderChoice1";

	public GenderChoice() : base( FULL_NAME ) {
	}
	public GenderChoice( GruntReader reader ) : base( FULL_NAME, reader ) {
	}

	/// <summary>
	/// Reads time as Int64, then the two flags as booleans, checking for group data before each
	/// tag. A short group leaves the later fields unchanged, SKIP returns at once, and any other
	/// ReadAction passes on to the next field.
	/// </summary>
	public override void InnerRead( GruntReader reader ) {
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					time = reader.ReadInt64();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					isFemale = reader.ReadBoolean();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					isSexChange = reader.ReadBoolean();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
	}

	public override void WriteData( GruntWriter writer ) {
		// The order must match InnerRead. Swapping the two booleans would still read without error
		// but would exchange their values.
		writer.Write( (byte)16 );
		writer.Write( Time );
		writer.Write( (byte)16 );
		writer.Write( IsFemale );
		writer.Write( (byte)16 );
		writer.Write( IsSexChange );
		writer.Flush();
	}

	public override void InnerReadV1( GruntReader reader, bool skipFirst ) {
		// skipFirst true goes straight to time. If the group ends after time, the next check
		// returns, and both flags keep their current values.
		if( !skipFirst && ( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 )) {
			return;
		}
		time = reader.ReadInt64();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		isFemale = reader.ReadBoolean();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		isSexChange = reader.ReadBoolean();
	}

	public override void WriteDataV1( GruntWriter writer ) {
		// Each 42 is an int marker, read back by ReadInt32 in InnerReadV1.
		writer.Write( 42 );
		writer.Write( time );
		writer.Write( 42 );
		writer.Write( isFemale );
		writer.Write( 42 );
		writer.Write( isSexChange );
		writer.Flush();
	}

	private long time;
	public long Time {
		get { return time; }
		set { time = value; }
	}

	private bool isFemale;
	public bool IsFemale {
		get { return isFemale; }
		set { isFemale = value; }
	}

	private bool isSexChange;
	public bool IsSexChange {
		get { return isSexChange; }
		set { isSexChange = value; }
	}

	public override bool Equals( object obj ) {
		// Subclass instances pass the as cast. Any other object, or null, falls through to
		// base.Equals.
		var o = obj as GenderChoice;
		if( o != null ) {
			return Equals( o );
		}

		return base.Equals( obj );
	}

	/// <summary>
	/// Null gives false. All three fields must match.
	/// </summary>
	public bool Equals( GenderChoice o ) {
		if(o == null) {
			return false;
		}
		if( !o.Time.Equals( Time )) {
			return false;
		}
		if( !o.IsFemale.Equals( IsFemale )) {
			return false;
		}
		if( !o.IsSexChange.Equals( IsSexChange )) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Built from the fields that Equals compares, so equal messages hash alike.
	/// </summary>
	public override int GetHashCode() {
		return StaticComparer.Hash(Time, IsFemale, IsSexChange);
	}
}
}
