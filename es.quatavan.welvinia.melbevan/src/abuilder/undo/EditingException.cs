namespace es.quatavan.welvinia.melbevan.abuilder.undo
{
	/// <summary>
	/// Thrown when an edit cannot be done on its model.
	/// </summary>
	[System.Serializable]
	public class EditingException : java.lang.Exception
	{
		public EditingException()
		{
		}

		public EditingException(string message) : base(message)
		{
		}

		protected EditingException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
