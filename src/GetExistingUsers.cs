/*
 * Serializes a request made of a nested login-info record and a list of email strings, in two wire
 * layouts. InnerRead and WriteData put a byte 16 marker before each part and wrap the record's
 * nine values in an entered and exited group. InnerReadV1 and WriteDataV1 use Int32 42 markers and
 * hand the record to its own V1 read and write methods. The list travels as an Int32 count
 * followed by that many strings, with no marker between elements. Equals and GetHashCode cover
 * both parts.
 */
using System;
using System.Collections.Generic;
using GalneZa.Grunt;

#region Grunt Automatic Code Generation
namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class GetExistingUsers : GruntMessage
	{
		const string FULL_NAME = "GetExistingUsers1";
		
		#region Constructors
		
		public GetExistingUsers(GruntReader reader) : base(FULL_NAME, reader)
		{
		}
		
		#endregion
		
		#region Public Methods

		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						// The record's values sit in their own group, so DataLeftInGroup inside
						// this block tests only the record. ExitGroup at the end returns to the
						// outer level before the email list is read. A fresh PrivateUserInfo
						// replaces the old one before any value is read, so absent values keep
						// whatever a new instance holds.
						reader.EnterGroup();
						privateLoginInfo = new PrivateUserInfo();
						if (reader.DataLeftInGroup())
						{
							switch(ShouldReadNext(16, reader))
							{
								case ReadAction.READ:
									privateLoginInfo.Email = reader.ReadString();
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
									privateLoginInfo.FacebookID = reader.ReadInt64();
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
									privateLoginInfo.GooglePlusID = reader.ReadString();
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
									privateLoginInfo.GameCenterID = reader.ReadString();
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
									privateLoginInfo.GameCircleID = reader.ReadString();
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
									privateLoginInfo.FacebookName = reader.ReadString();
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
									privateLoginInfo.GooglePlusName = reader.ReadString();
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
									privateLoginInfo.GameCenterName = reader.ReadString();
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
									privateLoginInfo.GameCircleName = reader.ReadString();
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
			if (reader.DataLeftInGroup())
			{
				if(ShouldReadNext(16, reader) != ReadAction.READ)
				{
					return;
				}
				// A count of zero or below runs the loop no times and leaves an empty list. For a
				// count of 3, the next three strings are read in order. The previous list is
				// replaced, not appended to.
				int count = reader.ReadInt32();
				emails = new List<string>();
				for(int i = 0; i < count; i++)
				{
					string v = reader.ReadString();
					emails.Add(v);
				}
				return;
			}
		}

		/// <summary>
		/// Emails is read for its Count, so it must hold a list when this runs. Its setter, unlike
		/// the PrivateLoginInfo one, stores null as given.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.EnterGroup();
				writer.Write((byte)16);
				writer.Write(PrivateLoginInfo.Email);
				writer.Write((byte)16);
				writer.Write(PrivateLoginInfo.FacebookID);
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
			writer.Write((byte)16);
			writer.Write(Emails.Count);
			foreach(string v in Emails)
			{
				writer.Write(v);
			}
			writer.Flush();
		}

		/// <summary>
		/// The record is read with skipFirst false, so its payload must begin with its own 42
		/// marker, after the one WriteDataV1 writes at this level. If the marker before the list is
		/// missing, the method returns with the previous list still in place.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst) { if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; } }
			privateLoginInfo = new PrivateUserInfo();
			privateLoginInfo.InnerReadV1(reader, false);
			if (!(reader.DataLeftInGroup() && reader.ReadInt32() == 42)) { return; }
			int length = reader.ReadInt32();
			emails = new List<string>();
			for(int i = 0; i < length; i++)
			{
				string v = reader.ReadString();
				emails.Add(v);
			}
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			privateLoginInfo.WriteDataV1(writer);
			writer.Write(42);
			writer.Write(emails.Count);
			for(int i = 0; i < emails.Count; i++)
			{
				writer.Write(emails[i]);
			}
			writer.Flush();
		}

		#endregion
		#region Public Properties
		
		public PrivateUserInfo PrivateLoginInfo
		{
			get
			{
				return this.privateLoginInfo;
			}
			set
			{
				// Null becomes a new PrivateUserInfo, so WriteData, WriteDataV1 and Equals never
				// meet a null record set through this property.
				this.privateLoginInfo = value ?? new PrivateUserInfo();
			}
		}
		public List<string> Emails
		{
			get
			{
				return this.emails;
			}
			set
			{
				this.emails = value;
			}
		}
		
		#endregion
		#region Private Members
		
		PrivateUserInfo privateLoginInfo = new PrivateUserInfo();
		List<string> emails = new List<string>();
		#endregion
		
		public GetExistingUsers() : base(FULL_NAME) {}
		public override bool Equals(object obj)
		{
			GetExistingUsers o = obj as GetExistingUsers;
			if(o != null)
			{
				return Equals(o);
			}
			return base.Equals(obj);
		}
		public bool Equals(GetExistingUsers o)
		{
			if(o == null) { return false; }
			if(!o.PrivateLoginInfo.Equals(PrivateLoginInfo)) { return false; }
			// The list comparison goes through StaticComparer.ListEquals rather than List.Equals,
			// which would only test reference identity.
			if(!StaticComparer.ListEquals(o.Emails, Emails)) { return false; }
			return true;
		}
		public override int GetHashCode() { return StaticComparer.Hash(PrivateLoginInfo, Emails); }
	}
}
#endregion
