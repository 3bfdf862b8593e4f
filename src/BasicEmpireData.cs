/*
 * Holds a snapshot of an empire: three dictionaries keyed by enum values (resource amounts,
 * per-business data and special-manager flags) and two lists of ints. It moves this snapshot
 * through a GruntWriter and a GruntReader in two layouts. In WriteData and InnerRead, the byte 16
 * comes before each field, and a dictionary is written as its count, then all keys, then all
 * values; business values are split into six property columns inside a nested group. In
 * WriteDataV1 and InnerReadV1, the int 42 comes before each field, and each entry is written as a
 * key beside its value. Both readers replace a collection only when its section is reached, so
 * sections after an early return keep their current contents.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Linq;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
    public class BasicEmpireData : GruntMessage
    {
    	/// <summary>
    	/// Name handed to GruntMessage by both constructors.
    	/// </summary>
    	private const string FULL_NAME = "BasicEmpireData1";
    	/// <summary>
    	/// Every collection starts empty, so a new message writes a count of 0 for each one, and a
    	/// read that stops early leaves the later ones empty rather than null.
    	/// </summary>
    	private Dictionary<BusinessResourceType,double> resources = new Dictionary<BusinessResourceType,double>();
    	private Dictionary<BusinessType,BusinessData> businesses = new Dictionary<BusinessType,BusinessData>();
    	private Dictionary<SpecialManagerType,bool> specialManagers = new Dictionary<SpecialManagerType,bool>();
    	private List<int> cashUpgrades = new List<int>();
    	private List<int> seedUpgrades = new List<int>();
    
    
        public BasicEmpireData() : 
    	  base(FULL_NAME)
        {
    		
    	}
    	
    	public BasicEmpireData(GruntReader reader) : 
    		base(FULL_NAME, reader)
    	{
    		// Intentionally empty
    	}
    	
    	/// <summary>
    	/// Reads the layout WriteData produces, in the same order: resources, businesses, special
    	/// managers, cash upgrades, seed upgrades. ShouldReadNext is given 16 for every field, the
    	/// same value WriteData writes ahead of each one.
    	/// </summary>
    	public override void InnerRead(GruntReader reader)
    	{
    		ReadAction action;
    		// Dictionary Section
    		if(reader.DataLeftInGroup())
    		{
    			// Each section is read only while the group has data left, so a shorter stream
    			// leaves the later fields at their defaults. ReadAction.SKIP stops the whole
    			// read; any other action skips this field and moves on.
    			action = ShouldReadNext(16, reader);
    			switch(action)
    			{
    				case ReadAction.READ:
    					// Replaced before any entry is read, so entries already in the message
    					// never mix with the ones read here.
    					resources = new Dictionary<BusinessResourceType,double>();
    					
    					// sizesList holds one count, and counter is reset to 0 before each use, so
    					// index 0 of sizesList, innerKeys and innerValues is the only one ever
    					// used.
    					List<int> sizesList = new List<int>();
    					
    					sizesList.Add(reader.ReadInt32());
    					List<List<BusinessResourceType>> innerKeys = new List<List<BusinessResourceType>>();
    					
    					int counter = 0;
    					innerKeys.Add(new List<BusinessResourceType>());
    					
    					// Counts down from the stored size, so a count of 0 or less reads no keys.
    					for(int i = sizesList[counter]; i > 0; --i)
    					{
    						BusinessResourceType tempVal = (BusinessResourceType)reader.ReadInt32();
    						innerKeys[counter].Add(tempVal);
    					}
    					counter++;
    					List<List<double>> innerValues = new List<List<double>>();
    					counter = 0;
    					innerValues.Add(new List<double>());
    					
    					// Every key comes before any value, as WriteData writes them; for two
    					// entries the stream holds key A, key B, then A's value, then B's value.
    					for(int i = sizesList[counter]; i > 0; --i)
    					{
    						double tempVal = reader.ReadDouble();
    						innerValues[counter].Add(tempVal);
    					}
    					counter++;
    					
    					counter=0;
    					List<BusinessResourceType> currentKeys = innerKeys[counter];
    					List<double> currentValues = innerValues[counter];
    					// Pairs keys and values by index with indexer assignment, so a repeated
    					// key keeps its last value; keys [X, X] with values [1.0, 2.0] give X =
    					// 2.0.
    					for(int i = 0; i < sizesList[counter]; ++i)
    					{
    						resources[currentKeys[i]] = currentValues[i];
    					}
    					counter++;
    	
    					break;
    				case ReadAction.SKIP:
    					return;
    			}
    		}
    		// method_dictionary
    		if(reader.DataLeftInGroup())
    		{
    			action = ShouldReadNext(16, reader);
    			switch(action)
    			{
    				case ReadAction.READ:
    					businesses = new Dictionary<BusinessType,BusinessData>();
    					
    					List<int> sizesList = new List<int>();
    					
    					sizesList.Add(reader.ReadInt32());
    					List<List<BusinessType>> innerKeys = new List<List<BusinessType>>();
    					
    					int counter = 0;
    					innerKeys.Add(new List<BusinessType>());
    					
    					for(int i = sizesList[counter]; i > 0; --i)
    					{
    						BusinessType tempVal = (BusinessType)reader.ReadInt32();
    						innerKeys[counter].Add(tempVal);
    					}
    					counter++;
    					List<List<BusinessData>> innerValues = new List<List<BusinessData>>();
    					// The six BusinessData columns sit in a nested group that is entered after
    					// the keys, so the DataLeftInGroup checks below apply to that group until
    					// ExitGroup.
    					reader.EnterGroup();
    					counter = 0;
    					innerValues.Add(new List<BusinessData>());
    					
    					// One default BusinessData is made per key before any column is read, so a
    					// missing column leaves that property at its default for every business.
    					for(int i = sizesList[counter]; i > 0; --i)
    					{
    						BusinessData tempVal = new BusinessData();
    						innerValues[counter].Add(tempVal);
    					}
    					counter++;
    					if(reader.DataLeftInGroup())
    					{
    						// Each column holds one property for all businesses in key order; with
    						// three businesses, the Count column reads three ints and FreeCount
    						// then reads three more. A SKIP in any column returns at once, before
    						// ExitGroup and before pairing, so businesses stays the empty
    						// dictionary made above.
    						action = ShouldReadNext(16, reader);
    						switch(action)
    						{
    							case ReadAction.READ:
    								counter=0;
    								foreach(BusinessData tempVal in innerValues[counter])
    								{
    									tempVal.Count = reader.ReadInt32();
    								}
    								counter++;
    								break;
    							case ReadAction.SKIP:
    								return;
    						}
    					}
    					if(reader.DataLeftInGroup())
    					{
    						action = ShouldReadNext(16, reader);
    						switch(action)
    						{
    							case ReadAction.READ:
    								counter=0;
    								foreach(BusinessData tempVal in innerValues[counter])
    								{
    									tempVal.FreeCount = reader.ReadInt32();
    								}
    								counter++;
    								break;
    							case ReadAction.SKIP:
    								return;
    						}
    					}
    					if(reader.DataLeftInGroup())
    					{
    						action = ShouldReadNext(16, reader);
    						switch(action)
    						{
    							case ReadAction.READ:
    								counter=0;
    								foreach(BusinessData tempVal in innerValues[counter])
    								{
    									tempVal.LastActivated = reader.ReadDateTime();
    								}
    								counter++;
    								break;
    							case ReadAction.SKIP:
    								return;
    						}
    					}
    					if(reader.DataLeftInGroup())
    					{
    						action = ShouldReadNext(16, reader);
    						switch(action)
    						{
    							case ReadAction.READ:
    								counter=0;
    								foreach(BusinessData tempVal in innerValues[counter])
    								{
    									tempVal.HasManager = reader.ReadBoolean();
    								}
    								counter++;
    								break;
    							case ReadAction.SKIP:
    								return;
    						}
    					}
    					if(reader.DataLeftInGroup())
    					{
    						action = ShouldReadNext(16, reader);
    						switch(action)
    						{
    							case ReadAction.READ:
    								counter=0;
    								foreach(BusinessData tempVal in innerValues[counter])
    								{
    									tempVal.HasAccountant = reader.ReadBoolean();
    								}
    								counter++;
    								break;
    							case ReadAction.SKIP:
    								return;
    						}
    					}
    					if(reader.DataLeftInGroup())
    					{
    						action = ShouldReadNext(16, reader);
    						switch(action)
    						{
    							case ReadAction.READ:
    								counter=0;
    								foreach(BusinessData tempVal in innerValues[counter])
    								{
    									tempVal.HasDiscounter = reader.ReadBoolean();
    								}
    								counter++;
    								break;
    							case ReadAction.SKIP:
    								return;
    						}
    					}
    					// Leaves the nested group before keys and values are paired and before the
    					// next section is checked.
    					reader.ExitGroup();
    					counter=0;
    					List<BusinessType> currentKeys = innerKeys[counter];
    					List<BusinessData> currentValues = innerValues[counter];
    					// Each key gets the BusinessData at its own index; a repeated key keeps
    					// the later object.
    					for(int i = 0; i < sizesList[counter]; ++i)
    					{
    						businesses[currentKeys[i]] = currentValues[i];
    					}
    					counter++;
    	
    					break;
    				case ReadAction.SKIP:
    					return;
    			}
    		}
    		// Dictionary Section
    		if(reader.DataLeftInGroup())
    		{
    			action = ShouldReadNext(16, reader);
    			switch(action)
    			{
    				case ReadAction.READ:
    					// Same count, keys, values scheme as resources, with one bool per key.
    					specialManagers = new Dictionary<SpecialManagerType,bool>();
    					
    					List<int> sizesList = new List<int>();
    					
    					sizesList.Add(reader.ReadInt32());
    					List<List<SpecialManagerType>> innerKeys = new List<List<SpecialManagerType>>();
    					
    					int counter = 0;
    					innerKeys.Add(new List<SpecialManagerType>());
    					
    					for(int i = sizesList[counter]; i > 0; --i)
    					{
    						SpecialManagerType tempVal = (SpecialManagerType)reader.ReadInt32();
    						innerKeys[counter].Add(tempVal);
    					}
    					counter++;
    					List<List<bool>> innerValues = new List<List<bool>>();
    					counter = 0;
    					innerValues.Add(new List<bool>());
    					
    					for(int i = sizesList[counter]; i > 0; --i)
    					{
    						bool tempVal = reader.ReadBoolean();
    						innerValues[counter].Add(tempVal);
    					}
    					counter++;
    					
    					counter=0;
    					List<SpecialManagerType> currentKeys = innerKeys[counter];
    					List<bool> currentValues = innerValues[counter];
    					for(int i = 0; i < sizesList[counter]; ++i)
    					{
    						specialManagers[currentKeys[i]] = currentValues[i];
    					}
    					counter++;
    	
    					break;
    				case ReadAction.SKIP:
    					return;
    			}
    		}
    		// method_list
    		if(reader.DataLeftInGroup())
    		{
    			action = ShouldReadNext(16, reader);
    			switch(action)
    			{
    				case ReadAction.READ:
    					// A size of 0 or less leaves cashUpgrades empty; elements are added in
    					// stream order.
    					int listSize = reader.ReadInt32();
    					cashUpgrades = new List<int>();
    					
    					for(int i = listSize; i > 0; --i)
    					{
    						int tempVal = reader.ReadInt32();
    						cashUpgrades.Add(tempVal);
    					}
    					break;
    				case ReadAction.SKIP:
    					return;
    			}
    		}
    		// method_list
    		if(reader.DataLeftInGroup())
    		{
    			action = ShouldReadNext(16, reader);
    			// This is the last field, so any action other than READ simply ends the read.
    			if(action != ReadAction.READ)
    				return;
    
    			// Same scheme as cashUpgrades: a size, then that many ints.
    			int listSize = reader.ReadInt32();
    			seedUpgrades = new List<int>();
    			
    			for(int i = listSize; i > 0; --i)
    			{
    				int tempVal = reader.ReadInt32();
    				seedUpgrades.Add(tempVal);
    			}
    			return;
    		}
    	}
    		
    	// Will write this class's properties to the associated writer
    	public override void WriteData(GruntWriter writer)
    	{
    		// Start method_dictionary BusinessResources
    		writer.Write((byte)16);
    		// Count first, then keys, then values; InnerRead depends on this order to pair them
    		// back by index.
    		writer.Write(Resources.Count);
    		// Keys are recorded in the order they are written, and values are then looked up in
    		// that recorded order, so the nth value written belongs to the nth key written.
    		Dictionary<object, List<BusinessResourceType>> keyMapping = new Dictionary<object, List<BusinessResourceType>>();
    		keyMapping[Resources] = new List<BusinessResourceType>();
    		foreach(BusinessResourceType outerKey in Resources.Keys)
    		{
    			writer.Write((int)outerKey);
    			// Write to keys
    			keyMapping[Resources].Add(outerKey);
    		}
    		foreach(BusinessResourceType outerKey in keyMapping[Resources])
    		{
    			double value = Resources[outerKey];
    			writer.Write(value);
    			// Write to values
    		}
    		// End method_dictionary
    		// Start method_dictionary Businesses
    		writer.Write((byte)16);
    		writer.Write(Businesses.Count);
    		Dictionary<object, List<BusinessType>> keyMappingbusinesses = new Dictionary<object, List<BusinessType>>();
    		keyMappingbusinesses[Businesses] = new List<BusinessType>();
    		foreach(BusinessType outerKey in Businesses.Keys)
    		{
    			writer.Write((int)outerKey);
    			// Write to keys
    			keyMappingbusinesses[Businesses].Add(outerKey);
    		}
    		// Opens the group that InnerRead enters after the business keys; each of the six
    		// columns inside starts with 16 and lists one property for every business in the
    		// recorded key order.
    		writer.EnterGroup();
    		writer.Write((byte)16);
    		foreach(BusinessType outerKey in keyMappingbusinesses[Businesses])
    		{
    			BusinessData value = Businesses[outerKey];
    			writer.Write(value.Count);
    			// Write to values
    		}
    		writer.Write((byte)16);
    		foreach(BusinessType outerKey in keyMappingbusinesses[Businesses])
    		{
    			BusinessData value = Businesses[outerKey];
    			writer.Write(value.FreeCount);
    			// Write to values
    		}
    		writer.Write((byte)16);
    		foreach(BusinessType outerKey in keyMappingbusinesses[Businesses])
    		{
    			BusinessData value = Businesses[outerKey];
    			writer.Write(value.LastActivated);
    			// Write to values
    		}
    		writer.Write((byte)16);
    		foreach(BusinessType outerKey in keyMappingbusinesses[Businesses])
    		{
    			BusinessData value = Businesses[outerKey];
    			writer.Write(value.HasManager);
    			// Write to values
    		}
    		writer.Write((byte)16);
    		foreach(BusinessType outerKey in keyMappingbusinesses[Businesses])
    		{
    			BusinessData value = Businesses[outerKey];
    			writer.Write(value.HasAccountant);
    			// Write to values
    		}
    		writer.Write((byte)16);
    		foreach(BusinessType outerKey in keyMappingbusinesses[Businesses])
    		{
    			BusinessData value = Businesses[outerKey];
    			writer.Write(value.HasDiscounter);
    			// Write to values
    		}
    		// Closes the business group before the special managers are written.
    		writer.ExitGroup();
    		// End method_dictionary
    		// Start method_dictionary SpecialManagers
    		writer.Write((byte)16);
    		writer.Write(SpecialManagers.Count);
    		{
    			// Special managers use the same recorded-key scheme, so each bool follows its
    			// key's position.
    			Dictionary<object, List<SpecialManagerType>> keyMapping1 = new Dictionary<object, List<SpecialManagerType>>();
    			keyMapping1[SpecialManagers] = new List<SpecialManagerType>();
    			foreach(SpecialManagerType outerKey in SpecialManagers.Keys)
    			{
    				writer.Write((int)outerKey);
    				// Write to keys
    				keyMapping1[SpecialManagers].Add(outerKey);
    			}
    			foreach(SpecialManagerType outerKey in keyMapping1[SpecialManagers])
    			{
    				bool value = SpecialManagers[outerKey];
    				writer.Write(value);
    				// Write to values
    			}
    			// End method_dictionary
    	
    			// Start method_list
    			writer.Write((byte)16);
    			// Count, then each element in list order; InnerRead rebuilds the list in that same
    			// order.
    			writer.Write(CashUpgrades.Count);
    			foreach(int value in CashUpgrades)
    			{
    				writer.Write(value);
    			}
    			// End method_list
    	
    			// Start method_list
    			writer.Write((byte)16);
    			writer.Write(SeedUpgrades.Count);
    			foreach(int value in SeedUpgrades)
    			{
    				writer.Write(value);
    			}
    			// End method_list
    	
    		}
    		// Flushes once, after all five fields are written.
    		writer.Flush();
    	}
    	
    	/// <summary>
    	/// With skipFirst true, the first marker check is skipped and resources is read at once.
    	/// Each later section is read only when data remains and the next int is 42; otherwise the
    	/// method returns and leaves that section and all later ones untouched. A failed check has
    	/// still consumed the int it compared.
    	/// </summary>
    	public override void InnerReadV1(GruntReader reader, bool skipFirst)
    	{
    		if(!skipFirst // Skip check because compiler checks for this up chain
    			&& (!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42))
    		{
    			return;
    		}
    		
    		// The V1 format writes key and value side by side. Add throws on a duplicate key, and
    		// each collection is replaced before its entries are read, as InnerRead does.
    		int resourcesSize = reader.ReadInt32();
    		resources = new Dictionary<BusinessResourceType,double>();
    		// Key and value are read in turn for each entry; a size of 0 or less gives an empty
    		// dictionary.
    		for(int i = resourcesSize; i > 0; --i)
    		{
    			BusinessResourceType keyObj0 = (BusinessResourceType)reader.ReadInt32();
    			double valObj0 = reader.ReadDouble();
    			resources.Add(keyObj0, valObj0);
    		}
    	
    		
    		if(!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42)
    		{
    			return;
    		}
    		
    		int businessesSize = reader.ReadInt32();
    		businesses = new Dictionary<BusinessType,BusinessData>();
    		for(int i = businessesSize; i > 0; --i)
    		{
    			BusinessType keyObj0 = (BusinessType)reader.ReadInt32();
    			BusinessData valObj0 = new BusinessData();
    			// Each BusinessData reads its own fields with skipFirst false, so its own first
    			// check runs inside this call, matching the per-value WriteDataV1 call on the
    			// write side.
    			valObj0.InnerReadV1(reader, false);
    		
    			businesses.Add(keyObj0, valObj0);
    		}
    	
    		
    		if(!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42)
    		{
    			return;
    		}
    		
    		int specialManagersSize = reader.ReadInt32();
    		specialManagers = new Dictionary<SpecialManagerType,bool>();
    		for(int i = specialManagersSize; i > 0; --i)
    		{
    			SpecialManagerType keyObj0 = (SpecialManagerType)reader.ReadInt32();
    			bool valObj0 = reader.ReadBoolean();
    			specialManagers.Add(keyObj0, valObj0);
    		}
    	
    		
    		if(!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42)
    		{
    			return;
    		}
    		
    		int cashUpgradesSize = reader.ReadInt32();
    		cashUpgrades = new List<int>();
    		for(int i = cashUpgradesSize; i > 0; --i)
    		{
    			int valObj0 = reader.ReadInt32();
    			cashUpgrades.Add(valObj0);
    		}
    	
    		
    		if(!reader.DataLeftInGroup()
    			|| reader.ReadInt32() != 42)
    		{
    			return;
    		}
    		
    		int seedUpgradesSize = reader.ReadInt32();
    		seedUpgrades = new List<int>();
    		for(int i = seedUpgradesSize; i > 0; --i)
    		{
    			int valObj0 = reader.ReadInt32();
    			seedUpgrades.Add(valObj0);
    		}
    	
    	}
    	
    	/// <summary>
    	/// Writes 42 before each field, which is the value InnerReadV1 checks for, followed by the
    	/// count and key/value pairs in enumeration order; resources {A: 1.5} becomes 42, 1, A as
    	/// an int, then 1.5.
    	/// </summary>
    	public override void WriteDataV1(GruntWriter writer)
    	{
    		// Start method_dictionary BusinessResources
    		writer.Write(42);
    		writer.Write(resources.Count);
    		foreach(KeyValuePair<BusinessResourceType,double> pair in resources)
    		{
    			writer.Write((int)pair.Key);
    			writer.Write(pair.Value);
    		}
    		// End method_dictionary
    	
    		
    		// Start method_dictionary Businesses
    		writer.Write(42);
    		writer.Write(businesses.Count);
    		foreach(KeyValuePair<BusinessType,BusinessData> pair in businesses)
    		{
    			writer.Write((int)pair.Key);
    			// The value writes its own fields to the same writer, right after its key.
    			pair.Value.WriteDataV1(writer);
    		}
    		// End method_dictionary
    	
    		
    		// Start method_dictionary SpecialManagers
    		writer.Write(42);
    		writer.Write(specialManagers.Count);
    		foreach(KeyValuePair<SpecialManagerType,bool> pair in specialManagers)
    		{
    			writer.Write((int)pair.Key);
    			writer.Write(pair.Value);
    		}
    		// End method_dictionary
    	
    		
    		// Start method_list
    		writer.Write(42);
    		writer.Write(cashUpgrades.Count);
    		// Lists are written by index, so InnerReadV1 restores the same element order.
    		for(int i = 0; i < cashUpgrades.Count; ++i)
    		{
    			writer.Write(cashUpgrades[i]);
    		}
    		// End method_list
    	
    		
    		// Start method_list
    		writer.Write(42);
    		writer.Write(seedUpgrades.Count);
    		for(int i = 0; i < seedUpgrades.Count; ++i)
    		{
    			writer.Write(seedUpgrades[i]);
    		}
    		// End method_list
    	
    		writer.Flush();
    	}
    
    	/// <summary>
    	/// Getter and setter pass the field straight through, so changes made through the returned
    	/// dictionary show up in the message and in what WriteData writes.
    	/// </summary>
    	public Dictionary<BusinessResourceType,double> Resources
    	{
    		get
    		{
    			return resources;
    		}
    		set
    		{
    			resources = value;
    		}
    	}
    
    	public Dictionary<BusinessType,BusinessData> Businesses
    	{
    		get
    		{
    			return businesses;
    		}
    		set
    		{
    			businesses = value;
    		}
    	}
    
    	public Dictionary<SpecialManagerType,bool> SpecialManagers
    	{
    		get
    		{
    			return specialManagers;
    		}
    		set
    		{
    			specialManagers = value;
    		}
    	}
    	public List<int> CashUpgrades
    	{
    		get
    		{
    			return cashUpgrades;
    		}
    		set
    		{
    			cashUpgrades = value;
    		}
    	}
    	public List<int> SeedUpgrades
    	{
    		get
    		{
    			return seedUpgrades;
    		}
    		set
    		{
    			seedUpgrades = value;
    		}
    	}
    
    	/// <summary>
    	/// Any argument that is not a BasicEmpireData, including null, falls back to base.Equals.
    	/// </summary>
    	public override bool Equals(object obj)
    	{
    		BasicEmpireData objAsCorrectType = obj as BasicEmpireData;
    		if(objAsCorrectType != null)
    			return Equals(objAsCorrectType);
    		else
    			return base.Equals(obj);
    	}
    	
    	/// <summary>
    	/// Dictionaries and lists are compared through StaticComparer. A null o gives false.
    	/// </summary>
    	public bool Equals(BasicEmpireData o)
    	{
    		if(o == null)
    		{
    			return false;
    		}
    		if(!StaticComparer.DictionaryEquals(o.Resources, Resources))
    		{
    			return false;
    		}
    		if(!StaticComparer.DictionaryEquals(o.Businesses, Businesses))
    		{
    			return false;
    		}
    		if(!StaticComparer.DictionaryEquals(o.SpecialManagers, SpecialManagers))
    		{
    			return false;
    		}
    		if(!StaticComparer.ListEquals(o.CashUpgrades, CashUpgrades))
    		{
    			return false;
    		}
    		if(!StaticComparer.ListEquals(o.SeedUpgrades, SeedUpgrades))
    		{
    			return false;
    		}
    		return true;
    	}
    	
    	/// <summary>
    	/// Built from the fields that Equals compares, so equal messages hash alike.
    	/// </summary>
    	public override int GetHashCode()
    	{
    		return StaticComparer.Hash(Resources, Businesses, SpecialManagers, CashUpgrades,
    			SeedUpgrades);
    	}
    }
}
