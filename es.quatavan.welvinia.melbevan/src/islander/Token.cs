namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// One token read by a parser: its kind (0 = end of input), its text and where it starts, with
	/// the token after it.
	/// </summary>
	public class Token : java.lang.Object
	{
		public int kind;
		public string image;
		public Token next;
		public int beginLine;
		public int beginColumn;

		public override string toString()
		{
			return image;
		}
	}
}
