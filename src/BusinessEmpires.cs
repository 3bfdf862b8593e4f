using System;
using System.Collections.Generic;
using System.Security.Cryptography;

using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	/// <summary>
	/// Holds one BusinessEmpireData. The tagged layout nests it in groups: one around the empire,
	/// one around BasicData, and one around the per-business columns. Each EnterGroup in WriteData
	/// has a matching place in InnerRead.
	/// </summary>
	public class BusinessEmpires : GruntMessage
	{
		private const string FULL_NAME = "BusinessEmpires1";
		/// <summary>
		/// Never null: set here, and the Starter setter swaps null for a new instance, so WriteData
		/// and Equals dereference it without a check.
		/// </summary>
		private BusinessEmpireData starter = (new BusinessEmpireData());
		public BusinessEmpires() : base(FULL_NAME){}
		public BusinessEmpires(GruntReader reader) : base(FULL_NAME, reader){}
		/// <summary>
		/// Fields are read in exactly the order WriteData writes them. Any SKIP returns from the
		/// whole method, leaving the remaining fields of the new starter at their defaults.
		/// </summary>
		public override void InnerRead(GruntReader reader)
		{
			//Check to see if there is any data left in this group. If not, we're done.
			if(reader.DataLeftInGroup())
			{
				{
					//If the next data is Empire, then we should read it
					ReadAction readAction = ShouldReadNext(16, reader);
					
					// Any result other than READ leaves starter as it was before the call.
					if(readAction == ReadAction.READ)
					{
						//An enter group tag prevents us from reading too much collection data if EOF
						//is hit while reading collection data
						reader.EnterGroup();
						
						
						//We may be dealing with a subclass of a class that has a common union
						//so just in case construct a new one for here
						starter = new BusinessEmpireData();
						
						// starter was replaced just above, so a field absent from the stream ends
						// at the new object's default and never at a value from an earlier read.
						if(reader.DataLeftInGroup())
							{
								//If the next data is EmpireId, then we should read it
								ReadAction readActionEmpireId = ShouldReadNext(16, reader);
								
								//If the next is not in the pattern, then we're done, so return
								if(readActionEmpireId == ReadAction.SKIP)
									return;
									
								//If we should read it, grab the value
								if(readActionEmpireId == ReadAction.READ)
									starter.EmpireId = (reader.ReadInt64());
								
								
							}
						// Type travels as its int value; the cast accepts any int, including
						// values with no named EmpireType member.
						if(reader.DataLeftInGroup())
							{
								//If the next data is Type, then we should read it
								ReadAction readActionType = ShouldReadNext(16, reader);
								
								//If the next is not in the pattern, then we're done, so return
								if(readActionType == ReadAction.SKIP)
									return;
									
								//If we should read it, grab the value
								if(readActionType == ReadAction.READ)
									starter.Type = (EmpireType)(reader.ReadInt32());
								
								
							}
						// BasicData has its own group, which WriteData opens after the tag and
						// closes after SeedUpgrades.
						if(reader.DataLeftInGroup())
							{
								//If the next data is BasicData, then we should read it
								ReadAction readActionBasicData = ShouldReadNext(16, reader);
								
								//If the next is not in the pattern, then we're done, so return
								if(readActionBasicData == ReadAction.SKIP)
									return;
									
								//If we should read it, grab the value
								if(readActionBasicData == ReadAction.READ)
								{
									//An enter group tag prevents us from reading too much collection data if EOF
									//is hit while reading collection data
									reader.EnterGroup();
									
									
									//We may be dealing with a subclass of a class that has a common union
									//so just in case construct a new one for here
									starter.BasicData = new BasicEmpireData();
									
									if(reader.DataLeftInGroup())
										{
											//If the next data is Resources, then we should read it
											ReadAction readActionResources = ShouldReadNext(16, reader);
											
											//If the next is not in the pattern, then we're done, so return
											if(readActionResources == ReadAction.SKIP)
												return;
												
											//If we should read it, grab the value
											if(readActionResources == ReadAction.READ)
											{
												//Read the size of the incoming List as this is most efficient way to allocate space
												List<int> resources_LIST_BASIC_DATAMESSAGE_LISTSIZE = new List<int>();
												
												//Set the dictionary
												starter.BasicData.Resources = new Dictionary<BusinessResourceType, double>();
												
												// Layout: an int count, then all keys as ints, then
												// all values as doubles, rather than key/value
												// pairs. A count of 2 reads int, int, double,
												// double; a count of zero or less gives an empty
												// dictionary.
												int currentIndex = 0;
												//For every item in the collection, we need to read each in one at a time
												resources_LIST_BASIC_DATAMESSAGE_LISTSIZE.Add(reader.ReadInt32());
												
												// Each holder list gets one inner list and only
												// index 0 is ever used, so currentIndex has to be 0
												// whenever a holder or the count list is indexed.
												List<List<BusinessResourceType>> collectionHolderResourcesKEY = new List<List<BusinessResourceType>>();
												currentIndex = 0;
												
												//Set up the collection list for this key
												collectionHolderResourcesKEY.Add(new List<BusinessResourceType>());
												
												//Set internal level 0
												List<List<double>> collectionHolderResourcesVALUE = new List<List<double>>();
												//Set the current index back to 0 for this level of the collection
												currentIndex = 0;
												
												//Set up the collection list for this value
												collectionHolderResourcesVALUE.Add(new List<double>());
												
												//Iternate until we've reached our expected size
												for(int listSizeDictionaryMessageDataItem = 0; listSizeDictionaryMessageDataItem < (resources_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]); listSizeDictionaryMessageDataItem++){
													BusinessResourceType tempResourcesKEYDATAMESSAGEENUMBusinessResourceType = ((BusinessResourceType)reader.ReadInt32());
													collectionHolderResourcesKEY[currentIndex].Add(tempResourcesKEYDATAMESSAGEENUMBusinessResourceType);
													}
												currentIndex++;
												
												//Set the current index back to 0 for this level of the collection
												currentIndex = 0;
												
												//Iternate until we've reached our expected size
												for(int listSizeDictionaryMessageDataItem = 0; listSizeDictionaryMessageDataItem < (resources_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]); listSizeDictionaryMessageDataItem++){
													double tempResourcesVALUEDATAMESSAGEdouble = (reader.ReadDouble());
													collectionHolderResourcesVALUE[currentIndex].Add(tempResourcesVALUEDATAMESSAGEdouble);
													}
												currentIndex++;
												
												//Set the cureent index back to 0 for this level of the collection
												currentIndex = 0;
												
												// Key i is paired with value i. A repeated key
												// overwrites its earlier entry, so the dictionary
												// can end up with fewer entries than the count.
												List<BusinessResourceType> resources_KEYS_LIST_DICTIONARY_DATAMESSAGE =  collectionHolderResourcesKEY[currentIndex];
												List<double> resources_VALUES_LIST_DICTIONARY_DATAMESSAGE =  collectionHolderResourcesVALUE[currentIndex];
												
												//Fill in the dictionary
												for(int initDictionaryWithKeysAndValues = 0; initDictionaryWithKeysAndValues < resources_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]; initDictionaryWithKeysAndValues++)
												{
													starter.BasicData.Resources[resources_KEYS_LIST_DICTIONARY_DATAMESSAGE[initDictionaryWithKeysAndValues]] = resources_VALUES_LIST_DICTIONARY_DATAMESSAGE[initDictionaryWithKeysAndValues];
													
												}
												
												//Increment the current index
												currentIndex++;
											}	
											
											
											
										}
									if(reader.DataLeftInGroup())
										{
											//If the next data is Businesses, then we should read it
											ReadAction readActionBusinesses = ShouldReadNext(16, reader);
											
											//If the next is not in the pattern, then we're done, so return
											if(readActionBusinesses == ReadAction.SKIP)
												return;
												
											//If we should read it, grab the value
											if(readActionBusinesses == ReadAction.READ)
											{
												//Read the size of the incoming List as this is most efficient way to allocate space
												List<int> businesses_LIST_BASIC_DATAMESSAGE_LISTSIZE = new List<int>();
												
												//Set the dictionary
												starter.BasicData.Businesses = new Dictionary<BusinessType, BusinessData>();
												
												// Layout: an int count, all keys as ints, then a
												// group holding one tagged column per BusinessData
												// field, each column listing that field for every
												// business in key order. A count of 3 reads three
												// keys, then 16 and three Count ints, then 16 and
												// three FreeCount ints, and so on through
												// HasDiscounter.
												int currentIndex = 0;
												//For every item in the collection, we need to read each in one at a time
												businesses_LIST_BASIC_DATAMESSAGE_LISTSIZE.Add(reader.ReadInt32());
												
												List<List<BusinessType>> collectionHolderBusinessesKEY = new List<List<BusinessType>>();
												currentIndex = 0;
												
												//Set up the collection list for this key
												collectionHolderBusinessesKEY.Add(new List<BusinessType>());
												
												//Set internal level 0
												List<List<BusinessData>> collectionHolderBusinessesVALUE = new List<List<BusinessData>>();
												//Set the current index back to 0 for this level of the collection
												currentIndex = 0;
												
												//Iternate until we've reached our expected size
												for(int listSizeDictionaryMessageDataItem = 0; listSizeDictionaryMessageDataItem < (businesses_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]); listSizeDictionaryMessageDataItem++){
													BusinessType tempBusinessesKEYDATAMESSAGEENUMBusinessType = ((BusinessType)reader.ReadInt32());
													collectionHolderBusinessesKEY[currentIndex].Add(tempBusinessesKEYDATAMESSAGEENUMBusinessType);
													}
												currentIndex++;
												
												//Enter a group holding this collection
												reader.EnterGroup();
												//Set the current index back to 0 for this level of the collection
												currentIndex = 0;
												
												
												//Iternate until we've reached our expected size
												collectionHolderBusinessesVALUE.Add(new List<BusinessData>());
												// The value objects are all created before any
												// column is read, so a column that is missing or not
												// READ leaves that field at its default for every
												// business.
												for(int listSizeDataItem = 0; listSizeDataItem < (businesses_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]); listSizeDataItem++)
												{
													BusinessData tempBusinessesVALUEITEM = new BusinessData();
													
													collectionHolderBusinessesVALUE[currentIndex].Add(tempBusinessesVALUEITEM);
												}
												
												currentIndex++;
													
												// The columns must stay in the order WriteData
												// writes them: Count, FreeCount, LastActivated,
												// HasManager, HasAccountant, HasDiscounter. Each
												// column holds exactly count entries because the
												// value list was sized to the count above.
												if(reader.DataLeftInGroup())
												{
													//If the next data is in the collection data type is BusinessData, then we should read it
													ReadAction readActionBusinessesVALUEcount = ShouldReadNext(16, reader);
													//If the next is not in the pattern, then we're done
													if(readActionBusinessesVALUEcount == ReadAction.SKIP)
														return;
													//If we should read it, grab the value
													if(readActionBusinessesVALUEcount == ReadAction.READ)
													{	
														currentIndex = 0;
														//Read in the next set of data
														foreach(BusinessData businessesVALUEITEM in collectionHolderBusinessesVALUE[currentIndex])
															businessesVALUEITEM.Count = reader.ReadInt32();
														
														currentIndex++;
													}
												}
												if(reader.DataLeftInGroup())
												{
													//If the next data is in the collection data type is BusinessData, then we should read it
													ReadAction readActionBusinessesVALUEfreecount = ShouldReadNext(16, reader);
													//If the next is not in the pattern, then we're done
													if(readActionBusinessesVALUEfreecount == ReadAction.SKIP)
														return;
													//If we should read it, grab the value
													if(readActionBusinessesVALUEfreecount == ReadAction.READ)
													{	
														currentIndex = 0;
														//Read in the next set of data
														foreach(BusinessData businessesVALUEITEM in collectionHolderBusinessesVALUE[currentIndex])
															businessesVALUEITEM.FreeCount = reader.ReadInt32();
														
														currentIndex++;
													}
												}
												if(reader.DataLeftInGroup())
												{
													//If the next data is in the collection data type is BusinessData, then we should read it
													ReadAction readActionBusinessesVALUElastactivated = ShouldReadNext(16, reader);
													//If the next is not in the pattern, then we're done
													if(readActionBusinessesVALUElastactivated == ReadAction.SKIP)
														return;
													//If we should read it, grab the value
													if(readActionBusinessesVALUElastactivated == ReadAction.READ)
													{	
														currentIndex = 0;
														//Read in the next set of data
														foreach(BusinessData businessesVALUEITEM in collectionHolderBusinessesVALUE[currentIndex])
															businessesVALUEITEM.LastActivated = reader.ReadDateTime();
														
														currentIndex++;
													}
												}
												if(reader.DataLeftInGroup())
												{
													//If the next data is in the collection data type is BusinessData, then we should read it
													ReadAction readActionBusinessesVALUEhasmanager = ShouldReadNext(16, reader);
													//If the next is not in the pattern, then we're done
													if(readActionBusinessesVALUEhasmanager == ReadAction.SKIP)
														return;
													//If we should read it, grab the value
													if(readActionBusinessesVALUEhasmanager == ReadAction.READ)
													{	
														currentIndex = 0;
														//Read in the next set of data
														foreach(BusinessData businessesVALUEITEM in collectionHolderBusinessesVALUE[currentIndex])
															businessesVALUEITEM.HasManager = reader.ReadBoolean();
														
														currentIndex++;
													}
												}
												if(reader.DataLeftInGroup())
												{
													//If the next data is in the collection data type is BusinessData, then we should read it
													ReadAction readActionBusinessesVALUEhasaccountant = ShouldReadNext(16, reader);
													//If the next is not in the pattern, then we're done
													if(readActionBusinessesVALUEhasaccountant == ReadAction.SKIP)
														return;
													//If we should read it, grab the value
													if(readActionBusinessesVALUEhasaccountant == ReadAction.READ)
													{	
														currentIndex = 0;
														//Read in the next set of data
														foreach(BusinessData businessesVALUEITEM in collectionHolderBusinessesVALUE[currentIndex])
															businessesVALUEITEM.HasAccountant = reader.ReadBoolean();
														
														currentIndex++;
													}
												}
												if(reader.DataLeftInGroup())
												{
													//If the next data is in the collection data type is BusinessData, then we should read it
													ReadAction readActionBusinessesVALUEhasdiscounter = ShouldReadNext(16, reader);
													//If the next is not in the pattern, then we're done
													if(readActionBusinessesVALUEhasdiscounter == ReadAction.SKIP)
														return;
													//If we should read it, grab the value
													if(readActionBusinessesVALUEhasdiscounter == ReadAction.READ)
													{	
														currentIndex = 0;
														//Read in the next set of data
														foreach(BusinessData businessesVALUEITEM in collectionHolderBusinessesVALUE[currentIndex])
															businessesVALUEITEM.HasDiscounter = reader.ReadBoolean();
														
														currentIndex++;
													}
												}
												
												
												//Leave the group holding this collection
												reader.ExitGroup();
												currentIndex = 0;
												
												List<BusinessType> businesses_KEYS_LIST_DICTIONARY_DATAMESSAGE =  collectionHolderBusinessesKEY[currentIndex];
												List<BusinessData> businesses_VALUES_LIST_DICTIONARY_DATAMESSAGE =  collectionHolderBusinessesVALUE[currentIndex];
												
												//Fill in the dictionary
												for(int initDictionaryWithKeysAndValues = 0; initDictionaryWithKeysAndValues < businesses_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]; initDictionaryWithKeysAndValues++)
												{
													// As with Resources, a repeated key overwrites the
													// entry, and the earlier BusinessData for that key
													// is dropped.
													starter.BasicData.Businesses[businesses_KEYS_LIST_DICTIONARY_DATAMESSAGE[initDictionaryWithKeysAndValues]] = businesses_VALUES_LIST_DICTIONARY_DATAMESSAGE[initDictionaryWithKeysAndValues];
													
												}
												
												//Increment the current index
												currentIndex++;
											}	
											
											
											
										}
									if(reader.DataLeftInGroup())
										{
											//If the next data is SpecialManagers, then we should read it
											ReadAction readActionSpecialManagers = ShouldReadNext(16, reader);
											
											//If the next is not in the pattern, then we're done, so return
											if(readActionSpecialManagers == ReadAction.SKIP)
												return;
												
											//If we should read it, grab the value
											if(readActionSpecialManagers == ReadAction.READ)
											{
												//Read the size of the incoming List as this is most efficient way to allocate space
												List<int> specialManagers_LIST_BASIC_DATAMESSAGE_LISTSIZE = new List<int>();
												
												//Set the dictionary
												starter.BasicData.SpecialManagers = new Dictionary<SpecialManagerType, bool>();
												
												// Same layout as Resources: an int count, all keys
												// as ints, then all values as booleans.
												int currentIndex = 0;
												//For every item in the collection, we need to read each in one at a time
												specialManagers_LIST_BASIC_DATAMESSAGE_LISTSIZE.Add(reader.ReadInt32());
												
												List<List<SpecialManagerType>> collectionHolderSpecialManagersKEY = new List<List<SpecialManagerType>>();
												currentIndex = 0;
												
												//Set up the collection list for this key
												collectionHolderSpecialManagersKEY.Add(new List<SpecialManagerType>());
												
												//Set internal level 0
												List<List<bool>> collectionHolderSpecialManagersVALUE = new List<List<bool>>();
												//Set the current index back to 0 for this level of the collection
												currentIndex = 0;
												
												//Set up the collection list for this value
												collectionHolderSpecialManagersVALUE.Add(new List<bool>());
												
												//Iternate until we've reached our expected size
												for(int listSizeDictionaryMessageDataItem = 0; listSizeDictionaryMessageDataItem < (specialManagers_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]); listSizeDictionaryMessageDataItem++){
													SpecialManagerType tempSpecialManagersKEYDATAMESSAGEENUMSpecialManagerType = ((SpecialManagerType)reader.ReadInt32());
													collectionHolderSpecialManagersKEY[currentIndex].Add(tempSpecialManagersKEYDATAMESSAGEENUMSpecialManagerType);
													}
												currentIndex++;
												
												//Set the current index back to 0 for this level of the collection
												currentIndex = 0;
												
												//Iternate until we've reached our expected size
												for(int listSizeDictionaryMessageDataItem = 0; listSizeDictionaryMessageDataItem < (specialManagers_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]); listSizeDictionaryMessageDataItem++){
													bool tempSpecialManagersVALUEDATAMESSAGEBoolean = (reader.ReadBoolean());
													collectionHolderSpecialManagersVALUE[currentIndex].Add(tempSpecialManagersVALUEDATAMESSAGEBoolean);
													}
												currentIndex++;
												
												//Set the cureent index back to 0 for this level of the collection
												currentIndex = 0;
												
												List<SpecialManagerType> specialManagers_KEYS_LIST_DICTIONARY_DATAMESSAGE =  collectionHolderSpecialManagersKEY[currentIndex];
												List<bool> specialManagers_VALUES_LIST_DICTIONARY_DATAMESSAGE =  collectionHolderSpecialManagersVALUE[currentIndex];
												
												//Fill in the dictionary
												for(int initDictionaryWithKeysAndValues = 0; initDictionaryWithKeysAndValues < specialManagers_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]; initDictionaryWithKeysAndValues++)
												{
													starter.BasicData.SpecialManagers[specialManagers_KEYS_LIST_DICTIONARY_DATAMESSAGE[initDictionaryWithKeysAndValues]] = specialManagers_VALUES_LIST_DICTIONARY_DATAMESSAGE[initDictionaryWithKeysAndValues];
													
												}
												
												//Increment the current index
												currentIndex++;
											}	
											
											
											
										}
									if(reader.DataLeftInGroup())
										{
											//If the next data is CashUpgrades, then we should read it
											ReadAction readActionCashUpgrades = ShouldReadNext(16, reader);
											
											//If the next is not in the pattern, then we're done, so return
											if(readActionCashUpgrades == ReadAction.SKIP)
												return;
												
											//If we should read it, grab the value
											if(readActionCashUpgrades == ReadAction.READ)
											{
												// Layout: an int count followed by that many ints. A
												// count of zero or less leaves an empty list rather
												// than null.
												int list_LIST_size_cashUpgrades = reader.ReadInt32();
												starter.BasicData.CashUpgrades = new List<int>();
												for(int listSize = 0; listSize < list_LIST_size_cashUpgrades; listSize++){
												int temp_starter_basicData_cashUpgrades_item = (reader.ReadInt32());
												starter.BasicData.CashUpgrades.Add(temp_starter_basicData_cashUpgrades_item);}
											}
											
										}
									if(reader.DataLeftInGroup())
										{
											//If the next data is SeedUpgrades, then we should read it
											ReadAction readActionSeedUpgrades = ShouldReadNext(16, reader);
											
											//If the next is not in the pattern, then we're done, so return
											if(readActionSeedUpgrades == ReadAction.SKIP)
												return;
												
											//If we should read it, grab the value
											if(readActionSeedUpgrades == ReadAction.READ)
											{
												// Same layout as CashUpgrades.
												int list_LIST_size_seedUpgrades = reader.ReadInt32();
												starter.BasicData.SeedUpgrades = new List<int>();
												for(int listSize = 0; listSize < list_LIST_size_seedUpgrades; listSize++){
												int temp_starter_basicData_seedUpgrades_item = (reader.ReadInt32());
												starter.BasicData.SeedUpgrades.Add(temp_starter_basicData_seedUpgrades_item);}
											}
											
										}
									
									//Exit the group we use to bound the read.
									reader.ExitGroup();
									
								}
								
								
							}
						if(reader.DataLeftInGroup())
							{
								//If the next data is DiamondUpgradesBought, then we should read it
								ReadAction readActionDiamondUpgradesBought = ShouldReadNext(16, reader);
								
								//If the next is not in the pattern, then we're done, so return
								if(readActionDiamondUpgradesBought == ReadAction.SKIP)
									return;
									
								//If we should read it, grab the value
								if(readActionDiamondUpgradesBought == ReadAction.READ)
								{
									//Read the size of the incoming List as this is most efficient way to allocate space
									List<int> diamondUpgradesBought_LIST_BASIC_DATAMESSAGE_LISTSIZE = new List<int>();
									
									//Set the dictionary
									starter.DiamondUpgradesBought = new Dictionary<int, int>();
									
									// Keys and values are both ints: the count, then all keys,
									// then all values. A count of 2 reads four more ints, keys
									// first.
									int currentIndex = 0;
									//For every item in the collection, we need to read each in one at a time
									diamondUpgradesBought_LIST_BASIC_DATAMESSAGE_LISTSIZE.Add(reader.ReadInt32());
									
									List<List<int>> collectionHolderDiamondUpgradesBoughtKEY = new List<List<int>>();
									currentIndex = 0;
									
									//Set up the collection list for this key
									collectionHolderDiamondUpgradesBoughtKEY.Add(new List<int>());
									
									//Set internal level 0
									List<List<int>> collectionHolderDiamondUpgradesBoughtVALUE = new List<List<int>>();
									//Set the current index back to 0 for this level of the collection
									currentIndex = 0;
									
									//Set up the collection list for this value
									collectionHolderDiamondUpgradesBoughtVALUE.Add(new List<int>());
									
									//Iternate until we've reached our expected size
									for(int listSizeDictionaryMessageDataItem = 0; listSizeDictionaryMessageDataItem < (diamondUpgradesBought_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]); listSizeDictionaryMessageDataItem++){
										int tempDiamondUpgradesBoughtKEYDATAMESSAGEint = (reader.ReadInt32());
										collectionHolderDiamondUpgradesBoughtKEY[currentIndex].Add(tempDiamondUpgradesBoughtKEYDATAMESSAGEint);
										}
									currentIndex++;
									
									//Set the current index back to 0 for this level of the collection
									currentIndex = 0;
									
									//Iternate until we've reached our expected size
									for(int listSizeDictionaryMessageDataItem = 0; listSizeDictionaryMessageDataItem < (diamondUpgradesBought_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]); listSizeDictionaryMessageDataItem++){
										int tempDiamondUpgradesBoughtVALUEDATAMESSAGEint = (reader.ReadInt32());
										collectionHolderDiamondUpgradesBoughtVALUE[currentIndex].Add(tempDiamondUpgradesBoughtVALUEDATAMESSAGEint);
										}
									currentIndex++;
									
									//Set the cureent index back to 0 for this level of the collection
									currentIndex = 0;
									
									List<int> diamondUpgradesBought_KEYS_LIST_DICTIONARY_DATAMESSAGE =  collectionHolderDiamondUpgradesBoughtKEY[currentIndex];
									List<int> diamondUpgradesBought_VALUES_LIST_DICTIONARY_DATAMESSAGE =  collectionHolderDiamondUpgradesBoughtVALUE[currentIndex];
									
									//Fill in the dictionary
									for(int initDictionaryWithKeysAndValues = 0; initDictionaryWithKeysAndValues < diamondUpgradesBought_LIST_BASIC_DATAMESSAGE_LISTSIZE[currentIndex]; initDictionaryWithKeysAndValues++)
									{
										starter.DiamondUpgradesBought[diamondUpgradesBought_KEYS_LIST_DICTIONARY_DATAMESSAGE[initDictionaryWithKeysAndValues]] = diamondUpgradesBought_VALUES_LIST_DICTIONARY_DATAMESSAGE[initDictionaryWithKeysAndValues];
										
									}
									
									//Increment the current index
									currentIndex++;
								}	
								
								
								
							}
						// These four fields follow DiamondUpgradesBought in WriteData; reordering
						// either side misaligns every later read.
						if(reader.DataLeftInGroup())
							{
								//If the next data is LastCollectionTime, then we should read it
								ReadAction readActionLastCollectionTime = ShouldReadNext(16, reader);
								
								//If the next is not in the pattern, then we're done, so return
								if(readActionLastCollectionTime == ReadAction.SKIP)
									return;
									
								//If we should read it, grab the value
								if(readActionLastCollectionTime == ReadAction.READ)
									starter.LastCollectionTime = (reader.ReadDateTime());
								
								
							}
						if(reader.DataLeftInGroup())
							{
								//If the next data is WatchedAdCount, then we should read it
								ReadAction readActionWatchedAdCount = ShouldReadNext(16, reader);
								
								//If the next is not in the pattern, then we're done, so return
								if(readActionWatchedAdCount == ReadAction.SKIP)
									return;
									
								//If we should read it, grab the value
								if(readActionWatchedAdCount == ReadAction.READ)
									starter.WatchedAdCount = (reader.ReadInt32());
								
								
							}
						if(reader.DataLeftInGroup())
							{
								//If the next data is LastWatchedAdTime, then we should read it
								ReadAction readActionLastWatchedAdTime = ShouldReadNext(16, reader);
								
								//If the next is not in the pattern, then we're done, so return
								if(readActionLastWatchedAdTime == ReadAction.SKIP)
									return;
									
								//If we should read it, grab the value
								if(readActionLastWatchedAdTime == ReadAction.READ)
									starter.LastWatchedAdTime = (reader.ReadDateTime());
								
								
							}
						if(reader.DataLeftInGroup())
							{
								//If the next data is LastAdResetTime, then we should read it
								ReadAction readActionLastAdResetTime = ShouldReadNext(16, reader);
								
								//If the next is not in the pattern, then we're done, so return
								if(readActionLastAdResetTime == ReadAction.SKIP)
									return;
									
								//If we should read it, grab the value
								if(readActionLastAdResetTime == ReadAction.READ)
									starter.LastAdResetTime = (reader.ReadDateTime());
								
								
							}
						
						//Exit the group we use to bound the read.
						reader.ExitGroup();
						
					}
					
					
				}
				
				
			}
		}

		/// <summary>
		/// Mirrors InnerRead field for field. Every field, each collection and each column starts
		/// with the byte tag 16 that ShouldReadNext checks on the read side.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			
			//Open a group so we can skip this message if it's the last one and we hit an
			//end of a stream if the communicating pattern removes fields
			writer.EnterGroup();
			
			writer.Write((byte)16);
			writer.Write(Starter.EmpireId);
			
			writer.Write((byte)16);
			// Written as an int to match the ReadInt32 on the read side.
			writer.Write((int)Starter.Type);
			
			writer.Write((byte)16);
			
			//Open a group so we can skip this message if it's the last one and we hit an
			//end of a stream if the communicating pattern removes fields
			writer.EnterGroup();
			
			writer.Write((byte)16);
			// The count goes first, then every key, then every value, so the reader sizes both key
			// and value lists from this one count.
			writer.Write(Starter.BasicData.Resources.Count);
			
			//Iterate over each part of the collection and write out the data
			Dictionary<object, List<BusinessResourceType>> dictionaryBusinessResourceTypeBusinessResourceTypeKEY = new Dictionary<object, List<BusinessResourceType>>();
			// The key list is stored under the dictionary instance and the value loop walks that
			// list, so values come out in exactly the order their keys were written. The reader
			// pairs key i with value i by position.
			dictionaryBusinessResourceTypeBusinessResourceTypeKEY[Starter.BasicData.Resources] = new List<BusinessResourceType>();
			
			foreach(BusinessResourceType tempBasicDataResourcesKEY in Starter.BasicData.Resources.Keys)
			{
				writer.Write((int)tempBasicDataResourcesKEY);
				dictionaryBusinessResourceTypeBusinessResourceTypeKEY[Starter.BasicData.Resources].Add(tempBasicDataResourcesKEY);
				
			}
			foreach(BusinessResourceType tempKeyKey in dictionaryBusinessResourceTypeBusinessResourceTypeKEY[Starter.BasicData.Resources])
			{
				double tempBasicDataResourcesValue = Starter.BasicData.Resources[tempKeyKey];
				writer.Write(tempBasicDataResourcesValue);
				
			}
			
			writer.Write((byte)16);
			writer.Write(Starter.BasicData.Businesses.Count);
			
			//Iterate over each part of the collection and write out the data
			Dictionary<object, List<BusinessType>> dictionaryBusinessBusinessTypeKEY = new Dictionary<object, List<BusinessType>>();
			dictionaryBusinessBusinessTypeKEY[Starter.BasicData.Businesses] = new List<BusinessType>();
			
			foreach(BusinessType tempBasicDataBusinessesKEY in Starter.BasicData.Businesses.Keys)
			{
				writer.Write((int)tempBasicDataBusinessesKEY);
				dictionaryBusinessBusinessTypeKEY[Starter.BasicData.Businesses].Add(tempBasicDataBusinessesKEY);
				
			}
			
			//Open a collection so we don't lose lengths on the sub levels of data
			writer.EnterGroup();
			
			// Each column below walks the same recorded key order, so entry i of every column
			// belongs to key i. The group around the columns opens after the keys, matching where
			// InnerRead calls EnterGroup.
			writer.Write((byte)16);
			
			foreach(BusinessType tempKeyKey in dictionaryBusinessBusinessTypeKEY[Starter.BasicData.Businesses])
			{
				BusinessData tempBasicDataBusinessesValue = Starter.BasicData.Businesses[tempKeyKey];
				writer.Write(tempBasicDataBusinessesValue.Count);
			}
			
			writer.Write((byte)16);
			
			foreach(BusinessType tempKeyKey in dictionaryBusinessBusinessTypeKEY[Starter.BasicData.Businesses])
			{
				BusinessData tempBasicDataBusinessesValue = Starter.BasicData.Businesses[tempKeyKey];
				writer.Write(tempBasicDataBusinessesValue.FreeCount);
			}
			
			writer.Write((byte)16);
			
			foreach(BusinessType tempKeyKey in dictionaryBusinessBusinessTypeKEY[Starter.BasicData.Businesses])
			{
				BusinessData tempBasicDataBusinessesValue = Starter.BasicData.Businesses[tempKeyKey];
				writer.Write(tempBasicDataBusinessesValue.LastActivated);
			}
			
			writer.Write((byte)16);
			
			foreach(BusinessType tempKeyKey in dictionaryBusinessBusinessTypeKEY[Starter.BasicData.Businesses])
			{
				BusinessData tempBasicDataBusinessesValue = Starter.BasicData.Businesses[tempKeyKey];
				writer.Write(tempBasicDataBusinessesValue.HasManager);
			}
			
			writer.Write((byte)16);
			
			foreach(BusinessType tempKeyKey in dictionaryBusinessBusinessTypeKEY[Starter.BasicData.Businesses])
			{
				BusinessData tempBasicDataBusinessesValue = Starter.BasicData.Businesses[tempKeyKey];
				writer.Write(tempBasicDataBusinessesValue.HasAccountant);
			}
			
			writer.Write((byte)16);
			
			foreach(BusinessType tempKeyKey in dictionaryBusinessBusinessTypeKEY[Starter.BasicData.Businesses])
			{
				BusinessData tempBasicDataBusinessesValue = Starter.BasicData.Businesses[tempKeyKey];
				writer.Write(tempBasicDataBusinessesValue.HasDiscounter);
			}
			
			//Close the group holding the collection
			writer.ExitGroup();
			
			writer.Write((byte)16);
			writer.Write(Starter.BasicData.SpecialManagers.Count);
			
			//Iterate over each part of the collection and write out the data
			Dictionary<object, List<SpecialManagerType>> dictionarySpecialManagerTypeSpecialManagerTypeKEY = new Dictionary<object, List<SpecialManagerType>>();
			dictionarySpecialManagerTypeSpecialManagerTypeKEY[Starter.BasicData.SpecialManagers] = new List<SpecialManagerType>();
			
			foreach(SpecialManagerType tempBasicDataSpecialManagersKEY in Starter.BasicData.SpecialManagers.Keys)
			{
				writer.Write((int)tempBasicDataSpecialManagersKEY);
				dictionarySpecialManagerTypeSpecialManagerTypeKEY[Starter.BasicData.SpecialManagers].Add(tempBasicDataSpecialManagersKEY);
				
			}
			foreach(SpecialManagerType tempKeyKey in dictionarySpecialManagerTypeSpecialManagerTypeKEY[Starter.BasicData.SpecialManagers])
			{
				bool tempBasicDataSpecialManagersValue = Starter.BasicData.SpecialManagers[tempKeyKey];
				writer.Write(tempBasicDataSpecialManagersValue);
				
			}
			
			writer.Write((byte)16);
			writer.Write(Starter.BasicData.CashUpgrades.Count);
			foreach(int tempBasicDataCashUpgrades_item in Starter.BasicData.CashUpgrades){
			writer.Write(tempBasicDataCashUpgrades_item);
			}
			
			writer.Write((byte)16);
			writer.Write(Starter.BasicData.SeedUpgrades.Count);
			foreach(int tempBasicDataSeedUpgrades_item in Starter.BasicData.SeedUpgrades){
			writer.Write(tempBasicDataSeedUpgrades_item);
			}
			
			//Close the group we started earlier
			writer.ExitGroup();
			
			// DiamondUpgradesBought sits outside the BasicData group, just after it closes,
			// matching the read order.
			writer.Write((byte)16);
			writer.Write(Starter.DiamondUpgradesBought.Count);
			
			//Iterate over each part of the collection and write out the data
			Dictionary<object, List<int>> dictionaryintintKEY = new Dictionary<object, List<int>>();
			dictionaryintintKEY[Starter.DiamondUpgradesBought] = new List<int>();
			
			foreach(int tempDiamondUpgradesBoughtKEY in Starter.DiamondUpgradesBought.Keys)
			{
				writer.Write(tempDiamondUpgradesBoughtKEY);
				dictionaryintintKEY[Starter.DiamondUpgradesBought].Add(tempDiamondUpgradesBoughtKEY);
				
			}
			foreach(int tempKeyKey in dictionaryintintKEY[Starter.DiamondUpgradesBought])
			{
				int tempDiamondUpgradesBoughtValue = Starter.DiamondUpgradesBought[tempKeyKey];
				writer.Write(tempDiamondUpgradesBoughtValue);
				
			}
			
			writer.Write((byte)16);
			writer.Write(Starter.LastCollectionTime);
			
			writer.Write((byte)16);
			writer.Write(Starter.WatchedAdCount);
			
			writer.Write((byte)16);
			writer.Write(Starter.LastWatchedAdTime);
			
			writer.Write((byte)16);
			writer.Write(Starter.LastAdResetTime);
			
			
			//Close the group we started ealier
			writer.ExitGroup();
			
			writer.Flush();
		}
		/// <summary>
		/// Marker layout: the int marker 42, then starter in its own V1 form. When the marker is
		/// checked and is missing or wrong, the method returns before starter is replaced, so the
		/// old one stays.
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
			// Reading into a fresh instance means fields the nested read does not set stay at
			// defaults rather than earlier values.
			starter = new BusinessEmpireData();
			// Passing false means starter is not told that its first descriptor was already
			// consumed.
			starter.InnerReadV1(reader, false);
		}
		/// <summary>
		/// Writes the marker 42 that InnerReadV1 checks when skipFirst is false.
		/// </summary>
		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			starter.WriteDataV1(writer);
			
			writer.Flush();
		}
		
		public BusinessEmpireData Starter
		{
			get { return starter; }
			// Null becomes a fresh instance, so starter is never null.
			set { starter = value == null ? (new BusinessEmpireData()) : value; }
		}
		
		
		public override bool Equals(object obj)
		{
			BusinessEmpires temp = obj as BusinessEmpires;
			
			if(temp != null)
				return Equals(temp);
				
			return base.Equals(obj);
		}
		
		public bool Equals(BusinessEmpires o)
		{
			
			if(o == null) return false;
			// Starter is never null, so this call needs no null check.
			if(!o.Starter.Equals(Starter)) return false;
				
			return true;
		}
		
		public override int GetHashCode()
		{
			// Hashes the same value Equals compares.
			return StaticComparer.Hash(Starter);
		}
	}
	
}
