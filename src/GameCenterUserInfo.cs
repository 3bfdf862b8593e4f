/*
 * Holds four fields (a string ID, an int maxAge, a display name and a long userID) and converts
 * them to and from a GruntReader or GruntWriter. WriteData and InnerRead pair up with a byte tag
 * of 16 before each field. WriteDataV1 and InnerReadV1 pair up with an int marker of 42. Both
 * pairs use the order gameCenterID, maxAge, displayName, userID. Equals and GetHashCode use the
 * same four fields.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages {
public class GameCenterUserInfo : GruntMessage {
	private const string FULL_NAME = "GameCenterUserInfo1";

	public GameCenterUserInfo() : base( FULL_NAME ) {
	}
	public GameCenterUserInfo( GruntReader reader ) : base( FULL_NAME, reader ) {
	}

	/// <summary>
	/// Each field follows the 16 tag. A short group leaves the later fields at their defaults, and
	/// SKIP stops reading without touching the rest.
	/// </summary>
	public override void InnerRead( GruntReader reader ) {
		if( reader.DataLeftInGroup() ) {
			// A ReadAction that is neither READ nor SKIP leaves this field as it was and moves on
			// to the next check.
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					gameCenterID = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
			}
		}
		if( reader.DataLeftInGroup() ) {
			switch( ShouldReadNext( 16, reader ) ) {
				case ReadAction.READ:
					// maxAge is second on the wire, ahead of displayName, and is read as Int32 to
					// match what WriteData writes there.
					maxAge = reader.ReadInt32();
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
		// The write order must stay identical to InnerRead's. The byte cast makes the tag differ
		// in width from the int marker of WriteDataV1.
		writer.Write( (byte)16 );
		writer.Write( GameCenterID );
		writer.Write( (byte)16 );
		writer.Write( MaxAge );
		writer.Write( (byte)16 );
		writer.Write( DisplayName );
		writer.Write( (byte)16 );
		writer.Write( UserID );
		writer.Flush();
	}

	public override void InnerReadV1( GruntReader reader, bool skipFirst ) {
		// skipFirst true starts straight at gameCenterID without reading a marker. If data ends
		// after maxAge, the check before displayName returns, and displayName and userID stay
		// unchanged.
		if( !skipFirst && ( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 )) {
			return;
		}
		gameCenterID = reader.ReadString();
		if( !reader.DataLeftInGroup() || reader.ReadInt32() != 42 ) {
			return;
		}
		maxAge = reader.ReadInt32();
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
		// Each int 42 is a marker that InnerReadV1 reads back with ReadInt32, one before each of
		// the four fields.
		writer.Write( 42 );
		writer.Write( gameCenterID );
		writer.Write( 42 );
		writer.Write( maxAge );
		writer.Write( 42 );
		writer.Write( displayName );
		writer.Write( 42 );
		writer.Write( userID );
		writer.Flush();
	}

	private string gameCenterID = "";
	public string GameCenterID {
		get { return gameCenterID; }
		// Null becomes "", so a value set through the property can be compared by Equals without a
		// null check.
		set { gameCenterID = ( value == null ? "" : value ); }
	}

	private int maxAge;
	public int MaxAge {
		get { return maxAge; }
		set { maxAge = value; }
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
		var o = obj as GameCenterUserInfo;
		if( o != null ) {
			return Equals( o );
		}

		return base.Equals( obj );
	}

	/// <summary>
	/// A null argument gives false. Every field must match, with strings compared ordinally.
	/// </summary>
	public bool Equals( GameCenterUserInfo o ) {
		if(o == null) {
			return false;
		}
		if( !o.GameCenterID.Equals( GameCenterID )) {
			return false;
		}
		if( !o.MaxAge.Equals( MaxAge )) {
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
		return StaticComparer.Hash(GameCenterID, MaxAge, DisplayName, UserID);
	}
}
}
