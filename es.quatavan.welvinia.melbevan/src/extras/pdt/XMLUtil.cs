namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	/// <summary>
	/// Conversions between attribute text and the numbers and flags of the entities. Text that
	/// is no number reads as 0; only "true" (any letter case) reads as true.
	/// </summary>
	public static class XMLUtil
	{
		public static int convertToInteger(string value)
		{
			if (value == null)
			{
				return 0;
			}
			try
			{
				return java.lang.Integer.parseInt(java.lang.String.instancehelper_trim(value));
			}
			catch (java.lang.NumberFormatException)
			{
				return 0;
			}
		}

		public static string convertFromInteger(int value)
		{
			return java.lang.Integer.toString(value);
		}

		public static bool convertToBoolean(string value)
		{
			return value != null && java.lang.String.instancehelper_equalsIgnoreCase(java.lang.String.instancehelper_trim(value), "true");
		}

		public static string convertFromBoolean(bool value)
		{
			return value ? "true" : "false";
		}
	}
}
