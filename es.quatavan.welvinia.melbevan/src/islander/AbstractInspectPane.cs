using System;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// Base of the panes that show and edit the selected element. Every input of a pane reports
	/// to <c>changeListener</c>, which writes the input back through <c>updateData()</c>.
	/// </summary>
	[Serializable]
	public abstract class AbstractInspectPane : javax.swing.JPanel
	{
		protected internal Islander islander;
		protected internal InspectPane inspectPane;
		protected internal DataChangeListener changeListener;

		protected internal AbstractInspectPane(Islander islander, InspectPane inspectPane)
		{
			this.islander = islander;
			this.inspectPane = inspectPane;
			this.changeListener = new DataChangeListener(this);
		}

		/// <summary>Writes the inputs of the pane into the inspected element (read-only panes: nothing).</summary>
		public virtual void updateData()
		{
		}

		/// <summary>Called by the listener when an input changed.</summary>
		public virtual void dataModified()
		{
			updateData();
		}

		/// <summary>Called by the panes once the element holds the new values.</summary>
		public virtual void dataUpdated()
		{
			if (islander != null)
			{
				islander.modified();
			}
		}

		protected internal virtual void localize(DoubleResourceBundle localization)
		{
		}

		protected internal virtual DoubleResourceBundle getLocalization()
		{
			java.util.Locale locale = islander != null ? islander.getLocale() : java.util.Locale.getDefault();
			try
			{
				return new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this), locale);
			}
			catch (java.util.MissingResourceException)
			{
				return new DoubleResourceBundle(java.lang.Object.instancehelper_getClass(this));
			}
		}

		public override void setLocale(java.util.Locale locale)
		{
			base.setLocale(locale);
			localize(getLocalization());
		}

		protected AbstractInspectPane(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		/// <summary>Action, document and item listener of the inputs of a pane.</summary>
		protected internal sealed class DataChangeListener : java.lang.Object, java.awt.@event.ActionListener, javax.swing.@event.DocumentListener, java.awt.@event.ItemListener
		{
			internal AbstractInspectPane pane;

			internal DataChangeListener(AbstractInspectPane pane)
			{
				this.pane = pane;
			}

			public void actionPerformed(java.awt.@event.ActionEvent e)
			{
				pane.dataModified();
			}

			public void insertUpdate(javax.swing.@event.DocumentEvent e)
			{
				pane.dataModified();
			}

			public void removeUpdate(javax.swing.@event.DocumentEvent e)
			{
				pane.dataModified();
			}

			public void changedUpdate(javax.swing.@event.DocumentEvent e)
			{
				pane.dataModified();
			}

			public void itemStateChanged(java.awt.@event.ItemEvent e)
			{
				pane.dataModified();
			}
		}
	}
}
