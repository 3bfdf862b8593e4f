/*
 * Carries a user ID and an auth type. They are serialized either with the byte 16 before each
 * field (WriteData and InnerRead) or with the int 42 (WriteDataV1 and InnerReadV1), in both cases
 * user ID first and auth type second. Readers stop at the first missing or rejected field and
 * leave the rest at their prior values. Equality and hashing both use the two values.
 */
using GalneZa.Grunt;
using System;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
    /// <summary>
    /// Clears the auth token from the database for the user; all users experience this should the server need it, but typically
    ///it's used to force the client out of Kongregate mode when the client sends an invalid KongUser parameter
    /// </summary>
    public class ClearAuthType : GruntMessage
    {
        private const string FULL_NAME = "ClearAuthType1";

        private long userID;
        private AuthType authType;

        public ClearAuthType() : base(FULL_NAME) {  }
        public ClearAuthType(GruntReader reader) : base(FULL_NAME, reader) {  }        

        public override void InnerRead(GruntReader reader)
        {
            if (reader.DataLeftInGroup()) {
                // SKIP ends reading, so auth type keeps its current value, which on a new instance
                // is the enum's zero value.
                switch(ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                        userID = reader.ReadInt64();
                        break;
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                switch(ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                        // The int is cast without a range check, so a number with no named
                        // AuthType member is stored as it is.
                        authType = (AuthType)reader.ReadInt32();
                        break;
                    case ReadAction.SKIP:
                        return;
                }
            }
        }

        public override void WriteData(GruntWriter writer)
        {
            writer.Write((byte)16);
            writer.Write(UserID);
            writer.Write((byte)16);
            // The enum goes on the wire as its int value, matching the ReadInt32 cast on the read
            // side, and user ID is written as a 64-bit long.
            writer.Write((int)AuthType);
            writer.Flush();
        }
        
        public override void InnerReadV1(GruntReader reader, bool skipFirst)
        {
            // Unless skipFirst says the first marker was already consumed, reading needs remaining
            // data and a leading 42. For example, a stream of 42, 5, 7 sets userID to 5 and then
            // returns, because 7 is not 42.
            if(!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)) return;
            userID = reader.ReadInt64();
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
            authType = (AuthType)reader.ReadInt32();
        }
        
        public override void WriteDataV1(GruntWriter writer)
        {
            writer.Write(42);
            writer.Write(userID);
            writer.Write(42);
            writer.Write((int)authType);
            writer.Flush();
        }
        
        public long UserID
        {
            get { return userID; }
            set { userID = value; }
        }
        
        public AuthType AuthType
        {
            get { return authType; }
            set { authType = value; }
        }
        

        public override bool Equals(object obj)
        {
            ClearAuthType o = obj as ClearAuthType;
            if(o != null) return Equals(o);
            return base.Equals(obj);
        }

        /// <summary>
        /// Passing null gives false. GetHashCode is built from these fields.
        /// </summary>
        public bool Equals(ClearAuthType o)
        {
            if(o == null) return false;
            if(!o.UserID.Equals(UserID)) return false;
			// Enum equality compares the underlying numbers, so two undefined auth types with the
			// same number are equal.
			if(!o.AuthType.Equals(AuthType)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return StaticComparer.Hash(UserID, AuthType);
        }
    }
}
