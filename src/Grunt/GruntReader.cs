using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GalneZa.Grunt
{
	/// <summary>
	/// Reads back what GruntWriter wrote. EnterGroup takes a whole group off the enclosing stream,
	/// so ExitGroup moves past whatever of it was not read.
	/// </summary>
	public class GruntReader
	{
		private readonly Stack<BinaryReader> enclosing = new Stack<BinaryReader>();
		private BinaryReader reader;

		public GruntReader(Stream stream) {
			this.reader = new BinaryReader(stream, Encoding.UTF8, true);
		}

		public byte ReadByte() { return reader.ReadByte(); }
		public int ReadInt32() { return reader.ReadInt32(); }
		public long ReadInt64() { return reader.ReadInt64(); }
		public double ReadDouble() { return reader.ReadDouble(); }
		public float ReadSingle() { return reader.ReadSingle(); }
		public bool ReadBoolean() { return reader.ReadBoolean(); }
		public string ReadString() { return reader.ReadString(); }
		public DateTime ReadDateTime() { return new DateTime(reader.ReadInt64()); }

		/// <summary>
		/// Reads a group's length and body, and makes it the current group.
		/// </summary>
		public void EnterGroup() {
			byte[] body = reader.ReadBytes(reader.ReadInt32());
			enclosing.Push(reader);
			reader = new BinaryReader(new MemoryStream(body), Encoding.UTF8);
		}

		/// <summary>
		/// True while bytes of the current group are unread.
		/// </summary>
		public bool DataLeftInGroup() {
			return reader.BaseStream.Position < reader.BaseStream.Length;
		}

		/// <summary>
		/// Leaves the current group, unread bytes and all, for the enclosing one.
		/// </summary>
		public void ExitGroup() {
			reader = enclosing.Pop();
		}

		/// <summary>
		/// The number of groups entered and not yet exited.
		/// </summary>
		internal int Depth {
			get { return enclosing.Count; }
		}

		/// <summary>
		/// Consumes the Int32 marker when the current group goes on with it; else reads nothing.
		/// </summary>
		internal bool ReadMarker(int marker) {
			long start = reader.BaseStream.Position;
			if (reader.BaseStream.Length - start >= 4 && reader.ReadInt32() == marker) {
				return true;
			}
			reader.BaseStream.Position = start;
			return false;
		}
	}
}
