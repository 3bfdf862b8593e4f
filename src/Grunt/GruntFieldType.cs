namespace GalneZa.Grunt
{
	/// <summary>
	/// Tag bytes by field type. Every field is tagged TYPE: 000 FIELD: 0001, so each is 16.
	/// </summary>
	public enum GruntFieldType : byte
	{
		Int32 = 16,
		Int64 = 16,
		DataString = 16
	}
}
