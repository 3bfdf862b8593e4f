/*
 * Carries an error message, an ErrorType value and a flag to force showing the message, and
 * converts them to and from two layouts. The tagged layout (InnerRead/WriteData) puts the byte 16
 * before each field. The marker layout (InnerReadV1/WriteDataV1) puts an int 42 before each field.
 * Both readers take the fields in the order message, type, flag, matching their writers.
 */
using System;
using GalneZa.Grunt;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class ErrorResponse : GruntMessage
	{
		private const string FULL_NAME = "ErrorResponse1";

		private ErrorType errorType;
		private bool forceShowMessage;
		private string errorMessage = "";

		public ErrorResponse() : base(FULL_NAME)
		{
		}

		public ErrorResponse(GruntReader reader) : base(FULL_NAME, reader)
		{
		}

		public override void InnerRead(GruntReader reader)
		{

			// No data left or a SKIP result ends the read here. A response cut short after the
			// message keeps its earlier type and flag; on a fresh instance these are the defaults.
			if(reader.DataLeftInGroup())
			{
				switch(ShouldReadNext(16, reader))
				{
				case ReadAction.READ:
					errorMessage = reader.ReadString();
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
					this.errorType = (ErrorType)reader.ReadInt32();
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
					this.forceShowMessage = reader.ReadBoolean();
					break;
				case ReadAction.SKIP:
					return;
				}
			}

		}

		/// <summary>
		/// The write order must match InnerRead: the message, then the type as an int, then the
		/// flag.
		/// </summary>
		public override void WriteData(GruntWriter writer)
		{
							writer.Write((byte) 16);
				writer.Write(ErrorMessage);
							writer.Write((byte) 16);
				writer.Write((int) ErrorType);
							writer.Write((byte) 16);
				writer.Write(ForceShowMessage);

			writer.Flush();
		}

		public override void InnerReadV1(GruntReader reader, bool skipFirst)
		{
            // With skipFirst false, the leading 42 marker is read here. A caller that has already
            // consumed it passes true.
            if (!skipFirst)
            {
                if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
                    return;
            }
			this.errorMessage = reader.ReadString();
	            		if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
            			return;
			// The cast keeps any int, including one that matches no named ErrorType member.
			this.errorType = (ErrorType)reader.ReadInt32();
	            		if (!reader.DataLeftInGroup() || reader.ReadInt32() != 42)
            			return;
			this.forceShowMessage = reader.ReadBoolean();
		}

		public override void WriteDataV1(GruntWriter writer)
		{
			writer.Write(42);
			writer.Write(errorMessage);
			writer.Write(42);
			writer.Write((int)errorType);
			writer.Write(42);
			writer.Write(forceShowMessage);
			writer.Flush();
		}

		public string ErrorMessage 
		{
			get
			{
				return this.errorMessage;
			}
			set
			{
				// Null is stored as the empty string, so ErrorMessage is never null after
				// assignment through this setter.
				this.errorMessage = value == null ? "" : value;
			}
		}

		public ErrorType ErrorType 
		{
			get
			{
				return this.errorType;
			}
			set
			{
				this.errorType = value;
			}
		}

		public bool ForceShowMessage 
		{
			get
			{
				return this.forceShowMessage;
			}
			set
			{
				this.forceShowMessage = value;
			}
		}

		public override bool Equals(object obj)
		{
			ErrorResponse tobj = obj as ErrorResponse;
			if (tobj != null)
				return Equals(tobj);
			return base.Equals(obj);
		}

		/// <summary>
		/// Compares all three fields; string Equals here is ordinal and case-sensitive.
		/// </summary>
		public bool Equals(ErrorResponse o)
		{
			if (o == null)
				return false;
			if (!o.ErrorMessage.Equals(this.ErrorMessage))
				return false;
			if (!o.ErrorType.Equals(this.ErrorType))
				return false;
			if (!o.ForceShowMessage.Equals(this.ForceShowMessage))
				return false;
			return true;
		}

		/// <summary>
		/// Hashes the three fields that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			return StaticComparer.Hash(this.ErrorMessage, this.ErrorType, this.ForceShowMessage);
		}
	}
}
