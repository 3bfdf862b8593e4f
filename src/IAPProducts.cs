/*
 * Carries a list of IAPProduct entries and serializes it in two layouts. The main layout opens a
 * nested group, writes the count, and then writes one column per field: all IDs, then all base
 * diamond counts, then all bonus counts. The V1 layout writes a 42 tag and the count, then each
 * product's own V1 form in sequence. ProductAt lets the column reader create products on demand as
 * it fills each column.
 */
using System;
using System.Collections.Generic;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	#pragma warning disable
	public class IAPProducts : GruntMessage
	{
		const string FULL_NAME = "IAPProducts1";
		
		List<IAPProduct> products = new List<IAPProduct>();
		
		/// <summary>
		///  Base constructor for this class. Do not use with reading.
		/// </summary>
		public IAPProducts() : base(FULL_NAME) 
		{
		}

		public IAPProducts(GruntReader reader) : base(FULL_NAME, reader) 
		{
		}

		/// <summary>
		/// Reads the column layout inside a nested group. Each column loop runs listSize0 times, so
		/// the count read first must match the number of values in every column.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			if (reader.DataLeftInGroup())
			{
				ReadAction action = ShouldReadNext(16, reader);
				if (action != ReadAction.READ) return;
				reader.EnterGroup();
				int listSize0 = reader.ReadInt32();
				// Replaces any existing list. If no column is read, the list stays empty even when
				// listSize0 is above zero, because ProductAt is the only thing that adds entries
				// here.
				products = new List<IAPProduct>();
				if (reader.DataLeftInGroup())
				{
					action = ShouldReadNext(16, reader);
					switch (action)
					{
						case ReadAction.READ:
							for (int i0 = 0; i0 < listSize0; i0++)
							{
								ProductAt(i0).ProductID = reader.ReadString();
							}
							break;
						case ReadAction.SKIP:
							return;
					}
				}
				
				if (reader.DataLeftInGroup())
				{
					action = ShouldReadNext(16, reader);
					switch (action)
					{
						case ReadAction.READ:
							for (int i0 = 0; i0 < listSize0; i0++)
							{
								ProductAt(i0).BaseDiamonds = reader.ReadInt32();
							}
							break;
						case ReadAction.SKIP:
							return;
					}
				}
				
				if (reader.DataLeftInGroup())
				{
					action = ShouldReadNext(16, reader);
					switch (action)
					{
						case ReadAction.READ:
							for (int i0 = 0; i0 < listSize0; i0++)
							{
								ProductAt(i0).BonusDiamonds = reader.ReadInt32();
							}
							break;
						case ReadAction.SKIP:
							return;
					}
				}
				
				reader.ExitGroup();
			}
		}
		
		/// <summary>
		/// Appends fresh IAPProduct objects until index is valid. For example, with an empty list,
		/// ProductAt(2) adds three entries and returns the third. Later columns reuse the objects
		/// created by the first column.
		/// </summary>
		private IAPProduct ProductAt(int index)
		{
			while (products.Count <= index)
			{
				products.Add(new IAPProduct());
			}
			return products[index];
		}
		
		/// <summary>
		/// Writes the count and then three columns, each after a 16 marker, inside one group,
		/// matching the order InnerRead expects.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte) 16);
			writer.EnterGroup();
			writer.Write(Products.Count);
			writer.Write((byte) 16);
			foreach (IAPProduct product in Products)
			{
				writer.Write(product.ProductID);
			}
			writer.Write((byte) 16);
			foreach (IAPProduct product in Products)
			{
				writer.Write(product.BaseDiamonds);
			}
			writer.Write((byte) 16);
			foreach (IAPProduct product in Products)
			{
				writer.Write(product.BonusDiamonds);
			}
			writer.ExitGroup();
			writer.Flush();
		}
		
		/// <summary>
		/// Reads the count and then one V1 product at a time, stopping early if the group runs out.
		/// A shortened stream therefore yields fewer products than numElements.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
			if (!skipFirst)
			{
				if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return; // 42 is the tag for products
			}
			int numElements = reader.ReadInt32();
			products = new List<IAPProduct>();
			for (int i = 0; i < numElements && reader.DataLeftInGroup(); i++)
			{
				IAPProduct value = new IAPProduct();
				value.InnerReadV1(reader, false);
				products.Add(value);
			}
		}

		/// <summary>
		/// Each product writes its own 42 tags, so only the list's tag and count are written here.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(products.Count);
			for (int i = 0; i < products.Count; i++)
			{
				products[i].WriteDataV1(writer);
			}
			writer.Flush();	
		}
		
		public List<IAPProduct> Products
		{
			get { return products; }
			set { products = value; }
		}

		public override bool Equals(object obj)
		{
			IAPProducts casted = obj as IAPProducts;
			if (casted != null)
				return Equals(casted);
			return base.Equals(obj);
		}
		
		public bool Equals(IAPProducts o)
		{
			if (o == null) return false;
			// Two lists count as equal according to StaticComparer.ListEquals.
			if (!StaticComparer.ListEquals(o.Products, Products)) return false;
			return true;
		}
		
		public override int GetHashCode()
		{
			// Hashes the product list through the same helper class used for comparison.
			return StaticComparer.Hash(Products);
		}
	}
	#pragma warning restore
}
