/*
 * Carries an error report (a device ID, a platform value, a timestamp and a string-to-string map)
 * and converts it to and from two wire layouts. InnerRead and WriteData use the tagged layout,
 * where the byte 16 precedes each field and the reader passes that same value to ShouldReadNext.
 * InnerReadV1 and WriteDataV1 use a layout where each field follows an int 42 marker. Each reader
 * takes the fields in the order its writer emits them (device ID, platform, error time, then the
 * map), so reordering one side breaks the other.
 */
using System;
using System.Collections.Generic;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class ErrorReport : GruntMessage
	{
		private const string FULL_NAME = "ErrorReport1";

		private Platform platform;
		private string deviceID = "";
		/// <summary>
		/// Stays at midnight on 1970-01-01 when a read stops before the time field, so a partial
		/// read still leaves a defined value.
		/// </summary>
		private DateTime errorTime = new DateTime(1970, 1, 1);
		private Dictionary<string, string> reportData = new Dictionary<string, string>();

		public ErrorReport() : base(FULL_NAME)
		{
		}

		public ErrorReport(GruntReader reader) : base(FULL_NAME, reader)
		{
		}

		public override void InnerRead(GruntReader reader)
		{

			// Each block checks DataLeftInGroup first, so a shorter payload leaves later fields at
			// their current values. A SKIP result ends the whole read. Any other result falls out
			// of the switch and moves to the next field without reading this one.
			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					deviceID = reader.ReadString();
					break;
				case ReadAction.SKIP:
					return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					this.platform = (Platform)reader.ReadInt32();
					break;
				case ReadAction.SKIP:
					return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					errorTime = reader.ReadDateTime();
					break;
				case ReadAction.SKIP:
					return;
				}
			}

			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					// The map arrives as a count, then every key, then every value, and is rebuilt
					// by pairing them by position. For count 2, keys "a","b" and values "x","y",
					// the result is {a: x, b: y}. The indexer keeps the last value for a repeated
					// key, and the previous map is replaced, not merged.
					List<int> reportDataSizes = new List<int>();
			reportData = new Dictionary<string, string>();
			reportDataSizes.Add(reader.ReadInt32());
			List<List<string>> keyList = new List<List<string>>();
			int mapIndex = 0;
			keyList.Add(new List<string>());
			for(int reportDataIndex = reportDataSizes[mapIndex]; 0 < reportDataIndex; reportDataIndex--)
			{
				string reportDataKey = reader.ReadString();
				keyList[mapIndex].Add(reportDataKey);
			}
			mapIndex++;
			List<List<string>> valueList = new List<List<string>>();
			mapIndex = 0;
			valueList.Add(new List<string>());
			for(int reportDataIndex = reportDataSizes[mapIndex]; 0 < reportDataIndex; reportDataIndex--)
			{
				string reportDataValue = reader.ReadString();
				valueList[mapIndex].Add(reportDataValue);
			}
			mapIndex++;

			mapIndex = 0;
			List<string> reportDataKeys = keyList[mapIndex];
			List<string> reportDataValues = valueList[mapIndex];
			for(int reportDataIndex = 0; reportDataIndex < reportDataSizes[mapIndex]; reportDataIndex++)
			{
				reportData[reportDataKeys[reportDataIndex]] = reportDataValues[reportDataIndex];
			}
			mapIndex++;
					break;
				case ReadAction.SKIP:
					return;
				}
			}

		}

		public override void WriteData(GruntWriter writer)
		{
							writer.Write((byte) 16);
				writer.Write(DeviceID);
							writer.Write((byte) 16);
				writer.Write((int) Platform);
							writer.Write((byte) 16);
				writer.Write(ErrorTime);
							writer.Write((byte) 16);
				// Requires ReportData to be non-null, because its Count is read here.
				writer.Write(ReportData.Count);

			// Keys are recorded in the order they are written, and values are then looked up in
			// that same order. The value at position i therefore belongs to the key written at
			// position i, which is the pairing InnerRead depends on.
			Dictionary<object, List<string>> reportDataKeys = new Dictionary<object, List<string>>();
			reportDataKeys[ReportData] = new List<string>();

			foreach(string reportDataKey in ReportData.Keys)
			{
				writer.Write(reportDataKey);
				reportDataKeys[ReportData].Add(reportDataKey);
			}

			foreach(string reportDataKey in reportDataKeys[ReportData])
			{
				string reportDataValue = ReportData[reportDataKey];
				writer.Write(reportDataValue);
			}

			writer.Flush();
		}

		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
            // A caller that has already consumed the leading 42 marker passes true. Otherwise, a
            // missing marker or any other int ends the read before any field changes.
            if (!skipFirst)
            {
                if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
                    return;
            }
			this.deviceID = reader.ReadString();
	            		// From here each field needs its own 42 marker, and a mismatch stops the
	            		// read, leaving the remaining fields as they were.
	            		if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
            			return;
			this.platform = (Platform)reader.ReadInt32();
	            		if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
            			return;
			this.errorTime = reader.ReadDateTime();
	            		if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
            			return;
			// This layout interleaves each key with its value. Dictionary.Add throws
			// ArgumentException on a repeated key, whereas InnerRead keeps the last value.
			int reportDataCount = reader.ReadInt32();
			this.reportData = new Dictionary<string, string>();
			for(int reportDataIndex = 0; reportDataIndex < reportDataCount; reportDataIndex++)
			{
				string reportDataKey = reader.ReadString();
				string reportDataValue = reader.ReadString();
				this.reportData.Add(reportDataKey, reportDataValue);
			}
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			// Mirrors InnerReadV1 field for field. The first marker is written here too, so a
			// reader called with skipFirst true must already have read it.
			writer.Write(42);
			writer.Write(deviceID);
			writer.Write(42);
			writer.Write((int)this.platform);
			writer.Write(42);
			writer.Write(errorTime);
			writer.Write(42);
			writer.Write(reportData.Count);
			foreach(KeyValuePair<string, string> reportDataKV in reportData)
			{
				writer.Write(reportDataKV.Key);
				writer.Write(reportDataKV.Value);
			}
			writer.Flush();
		}

		public string DeviceID 
		{
			get
			{
				return this.deviceID;
			}
			set
			{
				// Null becomes the empty string, so a value assigned through this property is
				// never null.
				this.deviceID = value == null ? "" : value;
			}
		}

		public Platform Platform 
		{
			get
			{
				return this.platform;
			}
			set
			{
				this.platform = value;
			}
		}

		public DateTime ErrorTime 
		{
			get
			{
				return this.errorTime;
			}
			set
			{
				this.errorTime = value;
			}
		}

		public Dictionary<string, string> ReportData 
		{
			get
			{
				return this.reportData;
			}
			set
			{
				// Stores the given dictionary itself, including null, with no copy or
				// substitution.
				this.reportData = value;
			}
		}

		/// <summary>
		/// An ErrorReport argument goes to the typed overload; anything else, null included, falls
		/// back to base.Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			ErrorReport tobj = obj as ErrorReport;
			if (tobj != null)
				return Equals(tobj);
			return base.Equals(obj);
		}

		/// <summary>
		/// Compares the map through StaticComparer.DictionaryEquals and the other three fields with
		/// their own Equals; the first difference returns false.
		/// </summary>
		public bool Equals(ErrorReport o)
		{
			if (o == null)
				return false;
			if (!o.DeviceID.Equals(this.DeviceID))
				return false;
			if (!o.Platform.Equals(this.Platform))
				return false;
			if (!o.ErrorTime.Equals(this.ErrorTime))
				return false;
			if (!StaticComparer.DictionaryEquals(o.ReportData, this.ReportData))
				return false;
			return true;
		}

		/// <summary>
		/// Hashes the same four fields that Equals compares, through StaticComparer.Hash.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.DeviceID, this.Platform, this.ErrorTime,
				this.ReportData);
		}
	}
}
