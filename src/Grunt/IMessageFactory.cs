using System.IO;

namespace GalneZa.Grunt
{
	/// <summary>
	/// Reads one message, type name first, from a stream.
	/// </summary>
	public interface IMessageFactory
	{
		/// <summary>
		/// Returns the message read from s, or null when its type name is unknown.
		/// </summary>
		GruntMessage ReadMessage(Stream s);
	}
}
