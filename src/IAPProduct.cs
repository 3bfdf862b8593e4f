/*
 * Describes one purchasable product (an ID string plus base and bonus diamond counts) and
 * serializes it in two layouts. One layout puts a byte 16 marker before each field and reads
 * through ShouldReadNext; the V1 layout puts an int 42 tag before each field. IAPProducts builds
 * these objects: its main layout fills them column by column through the properties, and its V1
 * layout calls InnerReadV1 and WriteDataV1 on each one.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	#pragma warning disable
	public class IAPProduct : GruntMessage
	{
		const string FULL_NAME = "IAPProduct1";
		
		/// <summary>
		/// Starts as an empty string, and the property setter turns null into an empty string, so
		/// Equals can call ProductID.Equals without a null check.
		/// </summary>
		string productID = "";
		int baseDiamonds;
		int bonusDiamonds;
		
		/// <summary>
		///  Base constructor for this class. Do not use with reading.
		/// </summary>
		public IAPProduct() : base(FULL_NAME) 
		{
		}

		public IAPProduct(GruntReader reader) : base(FULL_NAME, reader) 
		{
		}

		/// <summary>
		/// Reads ID, base and bonus in write order while the group has data; SKIP stops the read,
		/// and other non-READ results leave that field unchanged.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						productID = reader.ReadString();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
					case ReadAction.READ:
						baseDiamonds = reader.ReadInt32();
						break;
					case ReadAction.SKIP:
						return;
				}
			}
			
			if (reader.DataLeftInGroup())
			{
				ReadAction action = ShouldReadNext(16, reader);
				if (action != ReadAction.READ) return;
				bonusDiamonds = reader.ReadInt32();
			}
		}
		
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte) 16);
			writer.Write(ProductID);
			writer.Write((byte) 16);
			writer.Write(BaseDiamonds);
			writer.Write((byte) 16);
			writer.Write(BonusDiamonds);
			writer.Flush();
		}
		
		/// <summary>
		/// IAPProducts.InnerReadV1 calls this with skipFirst false, so each product reads its own
		/// 42 tag before the ID.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst)
			{
				if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for productID
			}
			productID = reader.ReadString();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for baseDiamonds
			baseDiamonds = reader.ReadInt32();
			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for bonusDiamonds
			bonusDiamonds = reader.ReadInt32();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(productID);
			writer.Write(42);
			writer.Write(baseDiamonds);
			writer.Write(42);
			writer.Write(bonusDiamonds);
			writer.Flush();	
		}
		
		/// <summary>
		/// Setting null stores an empty string.
		/// </summary>
		public string ProductID
		{
			get { return productID; }
			set { productID = value == null ? "" : value; }
		}

		public int BaseDiamonds
		{
			get { return baseDiamonds; }
			set { baseDiamonds = value; }
		}

		public int BonusDiamonds
		{
			get { return bonusDiamonds; }
			set { bonusDiamonds = value; }
		}

		public override bool Equals(object obj)
		{
			IAPProduct casted = obj as IAPProduct;
			if (casted != null)
				return Equals(casted);
			return base.Equals(obj);
		}
		
		/// <summary>
		/// Field-by-field match; ProductID uses an ordinal string comparison through string.Equals.
		/// </summary>
		public bool Equals(IAPProduct o)
		{
			if (o == null) return false;
			if (!o.ProductID.Equals(ProductID)) return false;
			if (!o.BaseDiamonds.Equals(BaseDiamonds)) return false;
			if (!o.BonusDiamonds.Equals(BonusDiamonds)) return false;
			return true;
		}
		
		public override int GetHashCode()
		{
			// Hashes the same three fields Equals compares.
			return StaticComparer.Hash(ProductID, BaseDiamonds, BonusDiamonds);
		}
	}
	#pragma warning restore
}
