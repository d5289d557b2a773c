namespace com.obrotro.xml.rt
{
	/// <summary>
	/// FieldType codes: the kind of the public field behind a tag.
	/// </summary>
	public static class Member
	{
		public const int STRING = 0;
		public const int OBJECT = 1;
		public const int ARRAY_OF_STRING = 2;
		public const int ARRAY_OF_OBJECT = 3;
	}
}
