/*
 * Holds a user's id, name and last-active value as two longs and a string, and moves them through
 * a GruntReader or GruntWriter in two layouts. WriteData and InnerRead put the byte 16 before each
 * field and read them in the order id, name, last active. WriteDataV1 and InnerReadV1 put the int
 * 42 before each field instead. In both readers, a field that is not reached keeps its current
 * value.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
    public class BasicUserInfo : GruntMessage
    {
    	private const string FULL_NAME = "BasicUserInfo1";
    	private long iD;
    	private string name = "";
    	private long userLastActive;
    
    
        public BasicUserInfo() : 
    	  base(FULL_NAME)
        {
    		
    	}
    	
    	public BasicUserInfo(GruntReader reader) : 
    		base(FULL_NAME, reader)
    	{
    		// Intentionally empty
    	}
    	
    	public override void InnerRead(GruntReader reader)
    	{
    		if(reader.DataLeftInGroup())
    		{
    			// Fields are read in the order id, name, last active. A SKIP return leaves the
    			// remaining fields at their defaults.
    			ReadAction action = ShouldReadNext(16, reader);
    			switch(action)
    			{
    				case ReadAction.READ:
    					iD = reader.ReadInt64();
    					break;
    				case ReadAction.SKIP:
    					return;
    			}
    		}
    		if(reader.DataLeftInGroup())
    		{
    			ReadAction action = ShouldReadNext(16, reader);
    			switch(action)
    			{
    				case ReadAction.READ:
    					name = reader.ReadString();
    					break;
    				case ReadAction.SKIP:
    					return;
    			}
    		}
    		if(reader.DataLeftInGroup())
    		{
    			ReadAction action = ShouldReadNext(16, reader);
    			if(action != ReadAction.READ)
    				return;
    
    			userLastActive = reader.ReadInt64();
    			return;
    		}
    	}
    		
    	// Will write this class's properties to the associated writer
    	public override void WriteData(GruntWriter writer)
    	{
    		// The order must match InnerRead; ID 7 is written as 16 then 7, followed by 16 and the
    		// name, then 16 and UserLastActive.
    		writer.Write((byte)16);
    		writer.Write(ID);
    		writer.Write((byte)16);
    		writer.Write(Name);
    		writer.Write((byte)16);
    		writer.Write(UserLastActive);
    		writer.Flush();
    	}
    	
    	/// <summary>
    	/// With skipFirst true, the id is read at once. The name and last-active value each need
    	/// data left and a next int equal to 42, and a mismatch ends the read after consuming that
    	/// int.
    	/// </summary>
    	public override void InnerReadV1(GruntReader reader, bool skipFirst)
    	{
    		if(!skipFirst // Skip check because compiler checks for this up chain
    			&& (!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42))
    		{
    			return;
    		}
    		iD = reader.ReadInt64();
    		if(!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42)
    		{
    			return;
    		}
    		name = reader.ReadString();
    		if(!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42)
    		{
    			return;
    		}
    		userLastActive = reader.ReadInt64();
    	}
    	
    	public override void WriteDataV1(GruntWriter writer)
    	{
    		writer.Write(42);
    		writer.Write(iD);
    		writer.Write(42);
    		writer.Write(name);
    		writer.Write(42);
    		writer.Write(userLastActive);
    		writer.Flush();
    	}
    
    	public long ID
    	{
    		get
    		{
    			return iD;
    		}
    		set
    		{
    			iD = value;
    		}
    	}
    	public string Name
    	{
    		get
    		{
    			return name;
    		}
    		set
    		{
    			// A null value becomes the empty string, so a Name set here is never null when
    			// Equals calls Name.Equals on it.
    			name = value ?? "";
    		}
    	}
    	public long UserLastActive
    	{
    		get
    		{
    			return userLastActive;
    		}
    		set
    		{
    			userLastActive = value;
    		}
    	}
    
    	/// <summary>
    	/// Any argument that is not a BasicUserInfo, including null, falls back to base.Equals.
    	/// </summary>
    	public override bool Equals(object obj)
    	{
    		BasicUserInfo objAsCorrectType = obj as BasicUserInfo;
    		if(objAsCorrectType != null)
    			return Equals(objAsCorrectType);
    		else
    			return base.Equals(obj);
    	}
    	
    	public bool Equals(BasicUserInfo o)
    	{
    		// Comparison goes field by field, and the first mismatch returns false. A null o
    		// gives false.
    		if(o == null)
    		{
    			return false;
    		}
    		if(!o.ID.Equals(ID))
    		{
    			return false;
    		}
    		if(!o.Name.Equals(Name))
    		{
    			return false;
    		}
    		if(!o.UserLastActive.Equals(UserLastActive))
    		{
    			return false;
    		}
    		return true;
    	}
    	
    	/// <summary>
    	/// Hashes the same three fields that Equals compares, so equal objects hash alike.
    	/// </summary>
    	public override int GetHashCode()
    	{
    		return StaticComparer.Hash(ID, Name, UserLastActive);
    	}
    }
}
