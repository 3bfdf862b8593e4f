/*
 * Carries a host, a port and a content location, and serializes them in two formats. WriteData and
 * InnerRead put the byte 16 before each field, while WriteDataV1 and InnerReadV1 use the int 42.
 * Both formats write host, then port, then content location, and each reader must consume them in
 * that same order. Both readers stop at the first missing or rejected field, so any later fields
 * keep their previous values. Equality and hashing use the same three values.
 */
using GalneZa.Grunt;
using System;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
    /// <summary>
    /// Sent to the client to instruct them to make a completely new request for game config, with a new game server. Also sent to
    ///the client when a new credential is generated (i.e. a user makes a new account/logs in as a new user), going to the provided
    ///content Location instead of the default.
    /// </summary>
    public class ChangeServer : GruntMessage
    {
        private const string FULL_NAME = "ChangeServer1";

        private int port;
        /// <summary>
        /// Both string fields start as empty rather than null, so Equals can call Host.Equals and
        /// ContentLocation.Equals on a freshly built message without a null check.
        /// </summary>
        private string host = "";
        private string contentLocation = "";

        public ChangeServer() : base(FULL_NAME) {  }
        public ChangeServer(GruntReader reader) : base(FULL_NAME, reader) {  }        

        public override void InnerRead(GruntReader reader)
        {
            if (reader.DataLeftInGroup()) {
                // If ShouldReadNext returns SKIP, the method returns and port and content location
                // keep their current values. Any result other than READ or SKIP leaves host unread
                // and moves on to the next field.
                switch(ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                        host = reader.ReadString();
                        break;
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                switch(ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                        port = reader.ReadInt32();
                        break;
                    case ReadAction.SKIP:
                        return;
                }
            }
            if (reader.DataLeftInGroup()) {
                switch(ShouldReadNext(16, reader))
                {
                    case ReadAction.READ:
                        contentLocation = reader.ReadString();
                        break;
                    case ReadAction.SKIP:
                        return;
                }
            }
        }

        public override void WriteData(GruntWriter writer)
        {
            // Each value is preceded by the byte 16 that InnerRead passes to ShouldReadNext, and
            // the write order must match the order InnerRead reads in.
            writer.Write((byte)16);
            writer.Write(Host);
            writer.Write((byte)16);
            writer.Write(Port);
            writer.Write((byte)16);
            writer.Write(ContentLocation);
            writer.Flush();
        }
        
        public override void InnerReadV1(GruntReader reader, bool skipFirst)
        {
            // skipFirst lets a caller that has already consumed the first 42 marker start directly
            // at host. Otherwise, missing data or a marker other than 42 returns before anything
            // is assigned. For example, a stream holding 42, a host and then 7 stops after host,
            // leaving port and content location unchanged.
            if(!skipFirst && (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)) return;
            host = reader.ReadString();
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
            port = reader.ReadInt32();
            if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
            contentLocation = reader.ReadString();
        }
        
        public override void WriteDataV1(GruntWriter writer)
        {
            // Writes the int 42 markers that InnerReadV1 checks for, using the backing fields,
            // which hold the same values the properties return.
            writer.Write(42);
            writer.Write(host);
            writer.Write(42);
            writer.Write(port);
            writer.Write(42);
            writer.Write(contentLocation);
            writer.Flush();
        }
        
        public string Host
        {
            get { return host; }
            // Null is turned into empty so the field stays usable by Equals and WriteData.
            set { host = value == null ? "" : value; }
        }
        
        public int Port
        {
            get { return port; }
            set { port = value; }
        }
        
        public string ContentLocation
        {
            get { return contentLocation; }
            set { contentLocation = value == null ? "" : value; }
        }
        

        /// <summary>
        /// Equals compares field values, and GetHashCode is built from the same fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Any object that is not a ChangeServer, including null, falls back to base.Equals.
            ChangeServer o = obj as ChangeServer;
            if(o != null) return Equals(o);
            return base.Equals(obj);
        }

        /// <summary>
        /// Passing null gives false.
        /// </summary>
        public bool Equals(ChangeServer o)
        {
            if(o == null) return false;
            // string.Equals here is ordinal and case-sensitive, so "Host" and "host" count as
            // different.
            if(!o.Host.Equals(Host)) return false;
			if(!o.Port.Equals(Port)) return false;
			if(!o.ContentLocation.Equals(ContentLocation)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            return StaticComparer.Hash(Host, Port, ContentLocation);
        }
    }
}
