namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences
{
	/// <summary>
	/// A panel editing one user preference, with the texts of its own class. Changes go to the
	/// preference as they are made; apply is called when the preferences dialog is accepted.
	/// </summary>
	[System.Serializable]
	public abstract class PreferencePane : javax.swing.JPanel
	{
		protected internal es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle properties;

		protected internal PreferencePane()
		{
			properties = new es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
		}

		public virtual void apply()
		{
		}

		protected PreferencePane(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
