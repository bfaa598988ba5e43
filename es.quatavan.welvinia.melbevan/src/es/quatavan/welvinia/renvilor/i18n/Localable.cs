namespace es.quatavan.welvinia.renvilor.i18n
{
	/// <summary>
	/// Something whose texts follow a locale.
	/// </summary>
	public interface Localable
	{
		void setLocale(java.util.Locale locale);

		java.util.Locale getLocale();
	}
}
