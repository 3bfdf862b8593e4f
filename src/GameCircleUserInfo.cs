/*
 * Holds a string ID, a display name and a long userID, and converts them to and from a GruntReader
 * or GruntWriter. InnerRead and WriteData put a byte tag of 16 before each field. The V1 pair puts
 * an int marker of 42 before each field. Both use the order gameCircleID, displayName, userID,
 * which Equals and GetHashCode also follow.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
public class GameCircleUserInfo : GruntMessage {
	private const string FULL_NAME = "GameCircleUserInfo1";

	public GameCircleUserInfo() : base( FULL_NAME ) {
	}
	public GameCircleUserInfo( GruntReader reader ) : base( FULL_NAME, reader ) {
	}

	/// <summary>
	/// Tagged read with 16 before each field. Fields absent from a short group stay "" or 0, and
	/// SKIP returns right away.
	/// </summary>
	public override void InnerRead( GruntReader reader ) {
		if( reader.DataLeftInGroup() ) {
			// If the ReadAction is neither READ nor SKIP, this field is left as it was and the
			// next one is tried.
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					gameCircleID = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					displayName = reader.ReadString();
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
		// The order here must match InnerRead. Swapping gameCircleID and displayName would not
		// fail on read, since both are strings, but it would silently exchange their values.
		writer.Write( (byte)16 );
		writer.Write( GameCircleID );
		writer.Write( (byte)16 );
		writer.Write( DisplayName );
		writer.Write( (byte)16 );
		writer.Write( UserID );
		writer.Flush();
	}

	public override void InnerReadV1( GruntReader reader, bool skipFirst ) {
		// skipFirst true skips reading the first marker. A group that ends after gameCircleID
		// fails the next check, so displayName and userID keep their current values.
		if( !skipFirst && ( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 )) {
			return;
		}
		gameCircleID = reader.ReadString();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		displayName = reader.ReadString();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		userID = reader.ReadInt64();
	}

	public override void WriteDataV1( GruntWriter writer ) {
		// The int literal 42 matches the ReadInt32 marker check in InnerReadV1.
		writer.Write( 42 );
		writer.Write( gameCircleID );
		writer.Write( 42 );
		writer.Write( displayName );
		writer.Write( 42 );
		writer.Write( userID );
		writer.Flush();
	}

	private string gameCircleID = "";
	public string GameCircleID {
		get { return gameCircleID; }
		// The setter maps null to "", matching the field's initial value, so Equals can call
		// .Equals on the result.
		set { gameCircleID = ( value == null ? "" : value ); }
	}

	private string displayName = "";
	public string DisplayName {
		get { return displayName; }
		set { displayName = ( value == null ? "" : value ); }
	}

	private long userID;
	public long UserID {
		get { return userID; }
		set { userID = value; }
	}

	public override bool Equals( object obj ) {
		var o = obj as GameCircleUserInfo;
		if( o != null ) {
			return Equals( o );
		}

		return base.Equals( obj );
	}

	/// <summary>
	/// A null argument gives false.
	/// </summary>
	public bool Equals( GameCircleUserInfo o ) {
		if(o == null) {
			return false;
		}
		if( !o.GameCircleID.Equals( GameCircleID )) {
			return false;
		}
		if( !o.DisplayName.Equals( DisplayName )) {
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
		return StaticComparer.Hash(GameCircleID, DisplayName, UserID);
	}
}
}
