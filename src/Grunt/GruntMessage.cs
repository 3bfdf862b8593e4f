namespace GalneZa.Grunt
{
	/// <summary>
	/// Base of every message. A message goes on the wire as its FULL_NAME string, then its body as
	/// one group: tagged (WriteData, a tag byte before each field) or V1 (WriteDataV1, the Int32
	/// marker 42 before each field). The reading constructor tells the two apart by that marker.
	/// </summary>
	public abstract class GruntMessage
	{
		private const int V1_FIELD_START = 42;

		private readonly string fullName;

		protected GruntMessage(string fullName) {
			this.fullName = fullName;
		}

		/// <summary>
		/// Reads the body that follows the type name, which MessageFactory has already read. A read
		/// that stops inside a nested group leaves it open, so every group left open is exited too.
		/// </summary>
		protected GruntMessage(string fullName, GruntReader reader) : this(fullName) {
			int depth = reader.Depth;
			reader.EnterGroup();
			if (reader.ReadMarker(V1_FIELD_START)) {
				InnerReadV1(reader, true);
			} else {
				InnerRead(reader);
			}
			while (reader.Depth > depth) {
				reader.ExitGroup();
			}
		}

		public abstract void InnerRead(GruntReader reader);
		public abstract void WriteData(GruntWriter writer);
		/// <summary>
		/// skipFirst: the marker before the first field has already been read.
		/// </summary>
		public abstract void InnerReadV1(GruntReader reader, bool skipFirst);
		public abstract void WriteDataV1(GruntWriter writer);

		/// <summary>
		/// Writes the type name and the tagged body.
		/// </summary>
		public void Write(GruntWriter writer) {
			writer.Write(fullName);
			writer.EnterGroup();
			WriteData(writer);
			writer.ExitGroup();
			writer.Flush();
		}

		/// <summary>
		/// Writes the type name and the V1 body.
		/// </summary>
		public void WriteV1(GruntWriter writer) {
			writer.Write(fullName);
			writer.EnterGroup();
			WriteDataV1(writer);
			writer.ExitGroup();
			writer.Flush();
		}

		/// <summary>
		/// Reads one tag byte: READ when it is the expected tag, else SKIP.
		/// </summary>
		protected ReadAction ShouldReadNext(byte tag, GruntReader reader) {
			return reader.ReadByte() == tag ? ReadAction.READ : ReadAction.SKIP;
		}

		protected ReadAction ShouldReadNext(GruntFieldType type, GruntReader reader) {
			return ShouldReadNext((byte) type, reader);
		}
	}
}
