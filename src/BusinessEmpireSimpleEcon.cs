using System;
using System.Security.Cryptography;

using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Flat economy snapshot with two wire layouts: the tagged one of InnerRead/WriteData and the
	/// marker one of InnerReadV1/WriteDataV1. Both carry the six fields in the same order, so a new
	/// field has to go at the end in all four methods.
	/// </summary>
	public class BusinessEmpireSimpleEcon : GruntMessage
	{
		private const string FULL_NAME = "BusinessEmpireSimpleEcon1";
		private double cash;
		private double cashSinceLastSession;
		private double cashLifetime;
		private double seeds;
		private double seedsLifetime;
		private int prestigeCount;
		public BusinessEmpireSimpleEcon() : base(FULL_NAME){}
		public BusinessEmpireSimpleEcon(GruntReader reader) : base(FULL_NAME, reader){}
		/// <summary>
		/// Reads fields in the order WriteData writes them. A SKIP returns at once, so that field
		/// and every later one keep their current values; running out of group data stops the same
		/// way without consuming anything.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			//Check to see if there is any data left in this group. If not, we're done.
			if(reader.DataLeftInGroup())
			{
				{
					//If the next data is Cash, then we should read it
					ReadAction readActionCash = ShouldReadNext(16, reader);
					
					//If the next is not in the pattern, then we're done, so return
					if(readActionCash == ReadAction.SKIP)
						return;
						
					//If we should read it, grab the value
					if(readActionCash == ReadAction.READ)
						cash = reader.ReadDouble();
					
					
				}
				if(reader.DataLeftInGroup())
					{
						//If the next data is CashSinceLastSession, then we should read it
						ReadAction readActionCashSinceLastSession = ShouldReadNext(16, reader);
						
						//If the next is not in the pattern, then we're done, so return
						if(readActionCashSinceLastSession == ReadAction.SKIP)
							return;
							
						//If we should read it, grab the value
						if(readActionCashSinceLastSession == ReadAction.READ)
							cashSinceLastSession = reader.ReadDouble();
						
						
					}
				if(reader.DataLeftInGroup())
					{
						//If the next data is CashLifetime, then we should read it
						ReadAction readActionCashLifetime = ShouldReadNext(16, reader);
						
						//If the next is not in the pattern, then we're done, so return
						if(readActionCashLifetime == ReadAction.SKIP)
							return;
							
						//If we should read it, grab the value
						if(readActionCashLifetime == ReadAction.READ)
							cashLifetime = reader.ReadDouble();
						
						
					}
				if(reader.DataLeftInGroup())
					{
						//If the next data is Seeds, then we should read it
						ReadAction readActionSeeds = ShouldReadNext(16, reader);
						
						//If the next is not in the pattern, then we're done, so return
						if(readActionSeeds == ReadAction.SKIP)
							return;
							
						//If we should read it, grab the value
						if(readActionSeeds == ReadAction.READ)
							seeds = reader.ReadDouble();
						
						
					}
				if(reader.DataLeftInGroup())
					{
						//If the next data is SeedsLifetime, then we should read it
						ReadAction readActionSeedsLifetime = ShouldReadNext(16, reader);
						
						//If the next is not in the pattern, then we're done, so return
						if(readActionSeedsLifetime == ReadAction.SKIP)
							return;
							
						//If we should read it, grab the value
						if(readActionSeedsLifetime == ReadAction.READ)
							seedsLifetime = reader.ReadDouble();
						
						
					}
				// PrestigeCount is the only int field, so it has to stay ReadInt32 to match the
				// int WriteData writes.
				if(reader.DataLeftInGroup())
					{
						//If the next data is PrestigeCount, then we should read it
						ReadAction readActionPrestigeCount = ShouldReadNext(16, reader);
						
						//If the next is not in the pattern, then we're done, so return
						if(readActionPrestigeCount == ReadAction.SKIP)
							return;
							
						//If we should read it, grab the value
						if(readActionPrestigeCount == ReadAction.READ)
							prestigeCount = reader.ReadInt32();
						
						
					}
				
				
			}
		}

		/// <summary>
		/// Each field is preceded by the byte tag 16 that ShouldReadNext checks. The cast matters,
		/// since an uncast 16 would pick the int overload, as the V1 marker does.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(Cash);
			
			writer.Write((byte)16);
			writer.Write(CashSinceLastSession);
			
			writer.Write((byte)16);
			writer.Write(CashLifetime);
			
			writer.Write((byte)16);
			writer.Write(Seeds);
			
			writer.Write((byte)16);
			writer.Write(SeedsLifetime);
			
			writer.Write((byte)16);
			writer.Write(PrestigeCount);
			
			
			
			writer.Flush();
		}
		/// <summary>
		/// Each field is preceded by the int marker 42. Reading stops at the first marker that is
		/// missing or different; a wrong marker is still consumed, and that field and all later
		/// ones keep their current values.
		/// </summary>
		public override void InnerReadV1 (GruntReader reader, bool skipFirst)
		{
			//Skip the first descriptor if specified, this is used in OOP composition situations
			//Where we've already read the first descriptor.
			if(!skipFirst)
			{
				//Check to see if the base data left to read is data
				if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
			}
			// When skipFirst is true, the caller has already consumed the marker that belongs to
			// cash.
			cash = reader.ReadDouble();
			if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
			cashSinceLastSession = reader.ReadDouble();
			if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
			cashLifetime = reader.ReadDouble();
			if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
			seeds = reader.ReadDouble();
			if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
			seedsLifetime = reader.ReadDouble();
			if(!reader.DataLeftInGroup() || reader.ReadInt32() != 42) return;
			prestigeCount = reader.ReadInt32();
		}
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(this.cash);
			writer.Write(42);
			writer.Write(this.cashSinceLastSession);
			writer.Write(42);
			writer.Write(this.cashLifetime);
			writer.Write(42);
			writer.Write(this.seeds);
			writer.Write(42);
			writer.Write(this.seedsLifetime);
			writer.Write(42);
			writer.Write(this.prestigeCount);
			writer.Flush();
		}
		
		public double Cash
		{
			get { return cash; }
			
			set { cash = value; }
		}
		
		public double CashSinceLastSession
		{
			get { return cashSinceLastSession; }
			
			set { cashSinceLastSession = value; }
		}
		
		public double CashLifetime
		{
			get { return cashLifetime; }
			
			set { cashLifetime = value; }
		}
		
		public double Seeds
		{
			get { return seeds; }
			
			set { seeds = value; }
		}
		
		public double SeedsLifetime
		{
			get { return seedsLifetime; }
			
			set { seedsLifetime = value; }
		}
		
		public int PrestigeCount
		{
			get { return prestigeCount; }
			
			set { prestigeCount = value; }
		}
		
		
		/// <summary>
		/// Any object of another type falls through to base.Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			BusinessEmpireSimpleEcon temp = obj as BusinessEmpireSimpleEcon;
			
			if(temp != null)
				return Equals(temp);
				
			return base.Equals(obj);
		}
		
		/// <summary>
		/// double.Equals counts NaN as equal to NaN and 0.0 as equal to -0.0, unlike == which is
		/// false for NaN.
		/// </summary>
		public bool Equals(BusinessEmpireSimpleEcon o)
		{
			
			if(o == null) return false;
			if(!o.Cash.Equals(Cash)) return false;
			if(!o.CashSinceLastSession.Equals(CashSinceLastSession)) return false;
			if(!o.CashLifetime.Equals(CashLifetime)) return false;
			if(!o.Seeds.Equals(Seeds)) return false;
			if(!o.SeedsLifetime.Equals(SeedsLifetime)) return false;
			if(!o.PrestigeCount.Equals(PrestigeCount)) return false;
				
			return true;
		}
		
		/// <summary>
		/// Hashes the same six values that Equals compares, so equal messages hash alike as long as
		/// both lists stay in step.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(Cash, CashSinceLastSession, CashLifetime, Seeds,
				SeedsLifetime, PrestigeCount);
		}
	}
	
}
