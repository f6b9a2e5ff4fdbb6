namespace ICSWriter
{
	/// <summary>
	/// The errors an ICSWriterException carries; each gets its own message and number.
	/// </summary>
	enum ICSErrorCode
	{
		PathNull,
		ObjectNull,
		FileNotSaved
	}
}
