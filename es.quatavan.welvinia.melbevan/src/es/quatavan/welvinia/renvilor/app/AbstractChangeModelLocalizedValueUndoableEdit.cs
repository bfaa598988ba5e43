/*
 * Extends the previous-and-next value edit with a locale, so a subclass can record a value change
 * that applies to one localized variant of the model.
 */
namespace es.quatavan.welvinia.renvilor.app
{

	using Locale = java.util.Locale;

	[System.Serializable]
	public abstract class AbstractChangeModelLocalizedValueUndoableEdit : AbstractChangeModelValueUndoableEdit
	{

		private const long serialVersionUID = 1L;

		protected internal Locale locale;

		public AbstractChangeModelLocalizedValueUndoableEdit(object previousValue, object model, Locale locale, object nextValue) : base(previousValue, model, nextValue)
		{
			setLocale(locale);
		}

		public virtual void setLocale(Locale locale)
		{
			this.locale = locale;
		}

		public AbstractChangeModelLocalizedValueUndoableEdit() : this(null, null, null, null)
		{
		}

		/// <summary>
		/// Leaves the previous and next values null, so they are filled in through the inherited
		/// setters.
		/// </summary>
		public AbstractChangeModelLocalizedValueUndoableEdit(object model, Locale locale) : this(null, model, locale, null)
		{
		}

		public virtual Locale getLocale()
		{
			return locale;
		}

	}

}
