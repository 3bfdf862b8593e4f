namespace GalneZa.Grunt
{
	/// <summary>
	/// What ShouldReadNext answers for a field: read it, or stop reading the message. The message
	/// files name the two answers in many ways, so every name below is an alias of one of the two.
	/// </summary>
	public enum ReadAction
	{
		/// <summary>The tag byte was the expected one: read the field that follows.</summary>
		READ,
		/// <summary>The tag byte was another one: read no further.</summary>
		SKIP,

		OK = READ, Read = READ, PARSE = READ, Continue = READ, READ_NEXT = READ, READ_FIELD = READ,
		READ_IT = READ, ReadData = READ, ReadField = READ, ReadFromStream = READ,
		PerformOperation = READ, Process = READ, Entered = READ, Use = READ,

		DONE = SKIP, UNRECOGNIZED = SKIP, INNER_READ_NEXT = SKIP, Abort = SKIP, QUIT = SKIP,
		Quit = SKIP, Break = SKIP, Fail = SKIP, Finish = SKIP, Stop = SKIP, BAIL = SKIP,
		StopReading = SKIP, PASS_OVER = SKIP, SKIP_GROUP = SKIP, RETURN = SKIP, Return = SKIP,
		ReadEndOfObject = SKIP, ReturnWithoutReading = SKIP, RestartParentCall = SKIP,
		ReturnNow = SKIP, EndOfData = SKIP, Yield = SKIP
	}
}
