/*
 * Carries three strings, a product id, an entry point and a purchase id, writes them with a
 * GruntWriter and reads them back with a GruntReader. WriteData and InnerRead put the byte 16
 * ahead of each field. WriteDataV1 and InnerReadV1 use the int 42 and check it before each field.
 * Both readers take the fields in the order product id, entry point, purchase id, and stop early
 * on a SKIP or a failed check, leaving the later fields as they were.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
    public class BetaPurchase : GruntMessage
    {
    	private const string FULL_NAME = "BetaPurchase1";
    	private string productId = "";
    	private string entryPoint = "";
    	private string purchaseID = "";
    
    
        public BetaPurchase() : 
    	  base(FULL_NAME)
        {
    		
    	}
    	
    	public BetaPurchase(GruntReader reader) : 
    		base(FULL_NAME, reader)
    	{
    		// Intentionally empty
    	}
    	
    	public override void InnerRead(GruntReader reader)
    	{
    		if(reader.DataLeftInGroup())
    		{
    			ReadAction action = ShouldReadNext(16, reader);
    			switch(action)
    			{
    				case ReadAction.READ:
    					productId = reader.ReadString();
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
    					entryPoint = reader.ReadString();
    					break;
    				case ReadAction.SKIP:
    					return;
    			}
    		}
    		if(reader.DataLeftInGroup())
    		{
    			ReadAction action = ShouldReadNext(16, reader);
    			// As this is the last field, any action other than READ ends the read without
    			// reading the string.
    			if(action != ReadAction.READ)
    				return;
    
    			purchaseID = reader.ReadString();
    			return;
    		}
    	}
    		
    	// Will write this class's properties to the associated writer
    	public override void WriteData(GruntWriter writer)
    	{
    		// The order must match InnerRead: 16 and ProductId, then 16 and EntryPoint, then 16
    		// and PurchaseID.
    		writer.Write((byte)16);
    		writer.Write(ProductId);
    		writer.Write((byte)16);
    		writer.Write(EntryPoint);
    		writer.Write((byte)16);
    		writer.Write(PurchaseID);
    		writer.Flush();
    	}
    	
    	/// <summary>
    	/// With skipFirst true, the product id is read with no marker check; the entry point and
    	/// purchase id each need data left and a 42 first.
    	/// </summary>
    	public override void InnerReadV1(GruntReader reader, bool skipFirst)
    	{
    		if(!skipFirst // Skip check because compiler checks for this up chain
    			&& (!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42))
    		{
    			return;
    		}
    		productId = reader.ReadString();
    		if(!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42)
    		{
    			return;
    		}
    		entryPoint = reader.ReadString();
    		if(!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42)
    		{
    			return;
    		}
    		purchaseID = reader.ReadString();
    	}
    	
    	public override void WriteDataV1(GruntWriter writer)
    	{
    		writer.Write(42);
    		writer.Write(productId);
    		writer.Write(42);
    		writer.Write(entryPoint);
    		writer.Write(42);
    		writer.Write(purchaseID);
    		writer.Flush();
    	}
    
    	public string ProductId
    	{
    		get
    		{
    			return productId;
    		}
    		set
    		{
    			// Null becomes empty, so all three strings stay non-null through their setters for
    			// the string comparisons in Equals.
    			productId = value ?? "";
    		}
    	}
    	public string EntryPoint
    	{
    		get
    		{
    			return entryPoint;
    		}
    		set
    		{
    			entryPoint = value ?? "";
    		}
    	}
    	public string PurchaseID
    	{
    		get
    		{
    			return purchaseID;
    		}
    		set
    		{
    			purchaseID = value ?? "";
    		}
    	}
    
    	public override bool Equals(object obj)
    	{
    		// Any argument that is not a BetaPurchase, including null, falls back to base.Equals.
    		BetaPurchase objAsCorrectType = obj as BetaPurchase;
    		if(objAsCorrectType != null)
    			return Equals(objAsCorrectType);
    		else
    			return base.Equals(obj);
    	}
    	
    	public bool Equals(BetaPurchase o)
    	{
    		// Strings are compared ordinally through string.Equals. A null o gives false.
    		if(o == null)
    		{
    			return false;
    		}
    		if(!o.ProductId.Equals(ProductId))
    		{
    			return false;
    		}
    		if(!o.EntryPoint.Equals(EntryPoint))
    		{
    			return false;
    		}
    		if(!o.PurchaseID.Equals(PurchaseID))
    		{
    			return false;
    		}
    		return true;
    	}
    	
    	public override int GetHashCode()
    	{
    		// The hash inputs match the three fields that Equals compares.
    		return StaticComparer.Hash(ProductId, EntryPoint, PurchaseID);
    	}
    }
}
