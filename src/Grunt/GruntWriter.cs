using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GalneZa.Grunt
{
	/// <summary>
	/// Writes message fields as System.IO.BinaryWriter does: little-endian, strings length-prefixed
	/// UTF-8, a DateTime as its Int64 Ticks. A group is written as its Int32 byte length followed by
	/// its bytes; groups nest, and each is held in memory until ExitGroup.
	/// </summary>
	public class GruntWriter
	{
		private readonly Stream stream;
		private readonly Stack<MemoryStream> groups = new Stack<MemoryStream>();
		private BinaryWriter writer;

		public GruntWriter(Stream stream) {
			this.stream = stream;
			this.writer = new BinaryWriter(stream, Encoding.UTF8, true);
		}

		public void Write(byte value) { writer.Write(value); }
		public void Write(int value) { writer.Write(value); }
		public void Write(long value) { writer.Write(value); }
		public void Write(double value) { writer.Write(value); }
		public void Write(float value) { writer.Write(value); }
		public void Write(bool value) { writer.Write(value); }
		public void Write(string value) { writer.Write(value); }
		public void Write(DateTime value) { writer.Write(value.Ticks); }

		/// <summary>
		/// Starts a group: what is written until the matching ExitGroup becomes its body.
		/// </summary>
		public void EnterGroup() {
			groups.Push(new MemoryStream());
			writer = new BinaryWriter(groups.Peek(), Encoding.UTF8, true);
		}

		/// <summary>
		/// Ends the current group and writes its length and body into the enclosing one.
		/// </summary>
		public void ExitGroup() {
			byte[] body = groups.Pop().ToArray();
			writer = new BinaryWriter(groups.Count > 0 ? groups.Peek() : stream, Encoding.UTF8, true);
			writer.Write(body.Length);
			writer.Write(body);
		}

		/// <summary>
		/// Flushes the caller's stream; inside a group the bytes stay in memory until ExitGroup.
		/// </summary>
		public void Flush() {
			writer.Flush();
		}
	}
}
