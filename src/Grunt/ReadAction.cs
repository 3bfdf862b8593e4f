namespace GalneZa.Grunt
{
	/// <summary>
	/// What ShouldReadNext answers for a field: read it, or stop reading the message.
	/// </summary>
	public enum ReadAction
	{
		/// <summary>The tag byte was the expected one: read the field that follows.</summary>
		READ,
		/// <summary>The tag byte was another one: read no further.</summary>
		SKIP
	}
}
