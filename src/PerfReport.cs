/*
 * Carries seven performance values (three Int32, one Single and three strings) as the GruntMessage
 * named PerfReport1, and converts them to and from two wire layouts. InnerRead and WriteData
 * handle a layout where each value follows a one-byte prefix. InnerReadV1 and WriteDataV1 handle
 * one where each value follows an Int32 marker. Both pairs use the order ReportNumber,
 * MeasurementName, AvgFPS, LowPerfMode, ShortClientVersion, PhoneModel, SlowFrameRatio, which
 * differs from the declaration order and must match between the reader and writer of a pair.
 * Equals and GetHashCode work over the same seven values.
 */
using GalneZa.Grunt;
using System;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class PerfReport : GruntMessage
	{
		private const string FULL_NAME = "PerfReport1";

		private Int32 reportNumber;
		private Int32 avgFPS;
		private Int32 shortClientVersion;
		private Single slowFrameRatio;
		/// <summary>
		/// These start empty and their setters turn null into empty, so the writers and Equals
		/// never get a null string.
		/// </summary>
		private String measurementName = "";
		private String lowPerfMode = "";
		private String phoneModel = "";

		public PerfReport() : base(FULL_NAME) {}
		public PerfReport(GruntReader reader) : base(FULL_NAME, reader) {}

		public override void InnerRead(GruntReader reader)
		{
			// A field is read only while DataLeftInGroup holds. READ assigns it, and SKIP ends the
			// method with the later fields unchanged. Any other result leaves this field as is and
			// moves on to the next. A group holding only three values therefore leaves LowPerfMode
			// and the three fields after it at their current values.
			if (reader.DataLeftInGroup())
			{
				// Every field is written with the same prefix byte, 16, so the position of
				// a field, not its prefix, is what identifies it.
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: ReportNumber = reader.ReadInt32(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: MeasurementName = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: AvgFPS = reader.ReadInt32(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: LowPerfMode = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: ShortClientVersion = reader.ReadInt32(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: this.PhoneModel = reader.ReadString(); break;
				case ReadAction.SKIP: return;
				}
			}
			if (reader.DataLeftInGroup())
			{
				switch (ShouldReadNext(16, reader))
				{
				case ReadAction.READ: SlowFrameRatio = reader.ReadSingle(); break;
				case ReadAction.SKIP: return;
				}
			}
		}

		/// <summary>
		/// Must write the values in exactly the order InnerRead reads them, and the cast makes each
		/// prefix a single byte. Swapping two Int32 fields here would still parse, but each value
		/// would land in the other property.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
			writer.Write((byte)16);
			writer.Write(ReportNumber);

			writer.Write((byte)16);
			writer.Write(MeasurementName);

			writer.Write((byte)16);
			writer.Write(AvgFPS);

			writer.Write((byte)16);
			writer.Write(LowPerfMode);

			writer.Write((byte)16);
			writer.Write(ShortClientVersion);

			writer.Write((byte)16);
			writer.Write(this.PhoneModel);

			writer.Write((byte)16);
			writer.Write(SlowFrameRatio);

			writer.Flush();
		}

		/// <summary>
		/// Before each field an Int32 is read and must equal 0x2a. If it differs or no data is
		/// left, the method returns and the later fields keep their values. A mismatched marker is
		/// still consumed. With skipFirst true, ReportNumber is read with no marker check.
		/// </summary>
		public override void InnerReadV1(GruntReader reader, Boolean skipFirst)
		{
			if (!skipFirst) { if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return; }
			this.ReportNumber = reader.ReadInt32();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.MeasurementName = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.AvgFPS = reader.ReadInt32();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.LowPerfMode = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.ShortClientVersion = reader.ReadInt32();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.PhoneModel = reader.ReadString();

			if (!reader.DataLeftInGroup() || reader.ReadInt32() != 0x2a) return;
			this.SlowFrameRatio = reader.ReadSingle();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			// 0x2a is an int literal, so each marker goes out as an Int32, unlike the single byte
			// that WriteData writes.
			writer.Write(0x2a);
			writer.Write(reportNumber);

			writer.Write(0x2a);
			writer.Write(measurementName);

			writer.Write(0x2a);
			writer.Write(avgFPS);

			writer.Write(0x2a);
			writer.Write(lowPerfMode);

			writer.Write(0x2a);
			writer.Write(shortClientVersion);

			writer.Write(0x2a);
			writer.Write(this.PhoneModel);

			writer.Write(0x2a);
			writer.Write(slowFrameRatio);

			writer.Flush();
		}

		public Int32 ReportNumber
		{
			get { return this.reportNumber; }
			set { this.reportNumber = value; }
		}

		public String MeasurementName
		{
			get { return this.measurementName; }
			set { this.measurementName = value != null ? value : ""; }
		}

		public Int32 AvgFPS
		{
			get { return this.avgFPS; }
			set { this.avgFPS = value; }
		}

		public String LowPerfMode
		{
			get { return this.lowPerfMode; }
			set { this.lowPerfMode = value != null ? value : ""; }
		}

		public Int32 ShortClientVersion
		{
			get { return this.shortClientVersion; }
			set { this.shortClientVersion = value; }
		}

		public String PhoneModel
		{
			get { return this.phoneModel; }
			set { this.phoneModel = value != null ? value : ""; }
		}

		public Single SlowFrameRatio
		{
			get { return this.slowFrameRatio; }
			set { this.slowFrameRatio = value; }
		}

		/// <summary>
		/// An object of a different type falls back to the base comparison.
		/// </summary>
		public override bool Equals(object obj)
		{
			// A null obj also fails the as cast and goes to base.Equals.
			PerfReport other = obj as PerfReport;
			if (other != null)
			{
				return this.Equals(other);
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// A null o gives false. SlowFrameRatio uses Single.Equals, so NaN counts as equal to NaN.
		/// </summary>
		public bool Equals(PerfReport o)
		{

			if (o == null) return false;
			if (!o.ReportNumber.Equals(this.ReportNumber)) return false;

			if (!o.MeasurementName.Equals(this.MeasurementName)) return false;

			if (!o.AvgFPS.Equals(this.AvgFPS)) return false;

			if (!o.LowPerfMode.Equals(this.LowPerfMode)) return false;

			if (!o.ShortClientVersion.Equals(this.ShortClientVersion)) return false;

			if (!o.PhoneModel.Equals(this.PhoneModel)) return false;

			if (!o.SlowFrameRatio.Equals(this.SlowFrameRatio)) return false;

			return true;
		}
		/// <summary>
		/// Hashes the same seven values that Equals compares; keep the two lists in step so that
		/// equal reports hash alike.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.ReportNumber, this.MeasurementName, this.AvgFPS,
				this.LowPerfMode, this.ShortClientVersion, this.PhoneModel, this.SlowFrameRatio);
		}
	}
}
