/*
 * Swing panel that edits the author and license file headers of a ProjectInformation model in two
 * text areas. The scroll panes are inserted at fixed child indexes 0 and 1. localize, setModel,
 * focusLost, propertyChange and stopEditingProperty all find the panes by those indexes, so
 * buildComponents must run first and keep that order. Edits reach the model when a text area loses
 * focus or when stopEditing is called. Model changes flow back through propertyChange, for which
 * the panel registers on the two header properties of the current model, and setModel moves those
 * registrations from the old model to the new one.
 */
namespace es.quatavan.welvinia.renvilor.generator
{
	using es.quatavan.welvinia.renvilor.app;
	using es.quatavan.welvinia.renvilor.i18n;
	using es.quatavan.welvinia.renvilor.properties;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using System;
	using IKVM.Attributes;
	using java.awt;
	using java.awt.@event;
	using java.beans;
	using java.io;
	using java.util;
	using javax.swing;
	using javax.swing.border;
	using javax.swing.text;
	using org.apache.log4j;

	[System.Serializable]
	[Implements(new string[] {"es.quatavan.welvinia.renvilor.app.ModelEditor", "java.awt.event.FocusListener", "java.beans.PropertyChangeListener"})]
	[Signature("Les/quatavan/welvinia/renvilor/i18n/LocalizedJPanel;Les/quatavan/welvinia/renvilor/app/ModelEditor<Les/quatavan/welvinia/renvilor/generator/ProjectInformation;>;Ljava/awt/event/FocusListener;Ljava/beans/PropertyChangeListener;")]
	public class ProjectFilesHeaderEditor : LocalizedJPanel, ModelEditor, Editor, java.awt.@event.FocusListener, java.util.EventListener, PropertyChangeListener
	{
		private const long serialVersionUID = 1L;

		// Child index of the author header scroll pane, and the index passed with "authorHeader"
		// to stopEditingProperty.
		protected internal const int AUTHOR_HEADER_SCROLL = 0;

		// Child index of the license header scroll pane, paired with "licenseHeader".
		protected internal const int LICENSE_HEADER_SCROLL = 1;

		// Model being edited; when null, both panes are hidden and edits are ignored.
		protected internal ProjectInformation model;

		// Creates the two text areas, each in a scroll pane with an etched titled border, and
		// registers this panel for their focus events. Fill 1 is BOTH, anchor 17 is WEST and
		// gridwidth 0 is REMAINDER, so each pane takes a full row and grows with the panel. The
		// titles stay empty until localize runs.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				160, 66, 134, 111, 136, 102, 103, 103, 240, 69,
				103, 103, 103, 108, 108, 103, 103, 137, 102, 103,
				103, 240, 69, 117, 103, 137
			})]
		protected internal virtual void buildComponents()
		{
			GridBagConstraints gridBagConstraints = new GridBagConstraints();
			gridBagConstraints.insets = new java.awt.Insets(5, 5, 5, 5);
			gridBagConstraints.anchor = 17;
			javax.swing.JTextArea jTextArea = new javax.swing.JTextArea();
			jTextArea.addFocusListener(this);
			JScrollPane component = new JScrollPane(jTextArea);
			component.setBorder(javax.swing.BorderFactory.createTitledBorder(javax.swing.BorderFactory.createEtchedBorder()));
			gridBagConstraints.fill = 1;
			gridBagConstraints.gridy = 0;
			gridBagConstraints.gridx = 0;
			gridBagConstraints.weightx = 1f;
			gridBagConstraints.weighty = 1f;
			gridBagConstraints.gridwidth = 3;
			gridBagConstraints.gridwidth = 0;
			// The index argument places this pane at child position 0, which the rest of the class
			// relies on.
			add(component, gridBagConstraints, AUTHOR_HEADER_SCROLL);
			javax.swing.JTextArea jTextArea2 = new javax.swing.JTextArea();
			jTextArea2.addFocusListener(this);
			component = new JScrollPane(jTextArea2);
			component.setBorder(javax.swing.BorderFactory.createTitledBorder(javax.swing.BorderFactory.createEtchedBorder()));
			// Here gridwidth is 0, so gridy goes from 0 to 1 and the license pane sits in the row
			// under the author pane.
			gridBagConstraints.gridy += gridBagConstraints.gridwidth + 1;
			gridBagConstraints.gridwidth = 0;
			add(component, gridBagConstraints, LICENSE_HEADER_SCROLL);
		}

		// Sets the border titles and tooltips of both panes from the bundle; the casts expect the
		// titled borders created in buildComponents.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				160, 109, 109, 108, 113, 145, 109, 108, 113, 145
			})]
		protected internal override void localize(DoubleResourceBundle l10n)
		{
			JScrollPane jScrollPane = (JScrollPane)(object)getComponent(AUTHOR_HEADER_SCROLL);
			TitledBorder titledBorder = (TitledBorder)(object)jScrollPane.getBorder();
			titledBorder.setTitle(l10n.getValue("AUTHOR_HEADER_TITLE"));
			jScrollPane.setToolTipText(l10n.getValue("AUTHOR_HEADER_TOOL_TIP_TEXT"));
			jScrollPane = (JScrollPane)(object)getComponent(LICENSE_HEADER_SCROLL);
			TitledBorder titledBorder2 = (TitledBorder)(object)jScrollPane.getBorder();
			titledBorder2.setTitle(l10n.getValue("LICENSE_HEADER_TITLE"));
			jScrollPane.setToolTipText(l10n.getValue("LICENSE_HEADER_TOOL_TIP_TEXT"));
		}

		// Does nothing when the same model is passed again. Otherwise it detaches from the old
		// model. A null model then clears, locks and hides both panes. A non-null model shows both
		// panes as editable, filled with the model's stored headers, where a missing header shows
		// as empty text, and the panel then attaches to the new model.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				160, 190, 140, 136, 166, 135, 141, 145, 141, 177,
				136, 107, 103, 135, 107, 103, 204, 103, 103, 147,
				132, 205, 168, 103, 103, 147, 132, 205, 168, 198
			})]
		public virtual void setModel(ProjectInformation model)
		{
			if (this.model != model)
			{
				if (this.model != null)
				{
					// Must run before the field changes, since the removal helper works on the
					// current model.
					removePropertyChangesListener();
				}
				this.model = model;
				JScrollPane jScrollPane = (JScrollPane)(object)getComponent(AUTHOR_HEADER_SCROLL);
				javax.swing.JTextArea jTextArea = (javax.swing.JTextArea)(object)jScrollPane.getViewport().getView();
				JScrollPane jScrollPane2 = (JScrollPane)(object)getComponent(LICENSE_HEADER_SCROLL);
				javax.swing.JTextArea jTextArea2 = (javax.swing.JTextArea)(object)jScrollPane2.getViewport().getView();
				if (this.model == null)
				{
					jTextArea.setText("");
					jTextArea.setEditable(false);
					jScrollPane.setVisible(false);
					jTextArea2.setText("");
					jTextArea2.setEditable(false);
					jScrollPane2.setVisible(false);
					return;
				}
				jScrollPane.setVisible(true);
				jTextArea.setEditable(true);
				string authorHeader = this.model.getString("authorHeader", null);
				if (authorHeader == (null))
				{
					jTextArea.setText("");
				}
				else
				{
					jTextArea.setText(authorHeader);
				}
				jScrollPane2.setVisible(true);
				jTextArea2.setEditable(true);
				string licenseHeader = this.model.getString("licenseHeader", null);
				if (licenseHeader == (null))
				{
					jTextArea2.setText("");
				}
				else
				{
					jTextArea2.setText(licenseHeader);
				}
				addPropertyChangesListener();
			}
		}

		// Stops updates from the current model; the model must be non-null here.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				160, 163, 209, 241, 69
			})]
		protected internal virtual void removePropertyChangesListener()
		{
			model.removePropertyChangeListener("authorHeader", this);
			model.removePropertyChangeListener("licenseHeader", this);
		}

		// Subscribes only to changes of the two header properties of the current model, which
		// propertyChange handles.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				160, 141, 209, 241, 69
			})]
		protected internal virtual void addPropertyChangesListener()
		{
			model.addPropertyChangeListener("authorHeader", this);
			model.addPropertyChangeListener("licenseHeader", this);
		}

		// Copies one text area into the model property. The text is trimmed and blank text becomes
		// null, so "  \n" is stored as null rather than as an empty string. The panel is
		// unsubscribed from that property during the put, so any change notice raised by the write
		// does not come back into propertyChange and overwrite the text area. It is subscribed
		// again afterwards.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[LineNumberTable(new byte[]
			{
				161, 9, 141, 98, 104, 136, 113, 136, 113, 136,
				226, 69, 142, 141
			})]
		protected internal virtual void stopEditingProperty(string property, int componentIndex)
		{
			model.removePropertyChangeListener(property, this);
			string value = null;
			java.awt.Component component = getComponent(componentIndex);
			// A child of any other type leaves value null, which is then stored for the property.
			if (component is JScrollPane)
			{
				component = ((JScrollPane)(object)component).getViewport().getView();
				if (component is javax.swing.JTextArea)
				{
					value = java.lang.String.instancehelper_trim(((javax.swing.JTextArea)(object)component).getText());
					if (value.Length == 0)
					{
						value = null;
					}
				}
			}
			model.put(property, value);
			model.addPropertyChangeListener(property, this);
		}

		public virtual ProjectInformation getModel()
		{
			return model;
		}

		// Components are built before localization and before setModel, because both look the
		// panes up by index. The bundle is applied only when the default language equals
		// DEFAULT_LANGUAGE; otherwise the default locale is passed to setLocale.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				101, 136, 107, 134, 102, 146, 206, 167, 135
			})]
		public ProjectFilesHeaderEditor(ProjectInformation model)
		{
			setLayout(new GridBagLayout());
			buildComponents();
			Locale defaultLocale = Locale.getDefault();
			if (DEFAULT_LANGUAGE.Equals(defaultLocale.getLanguage()))
			{
				localize(getLocalization());
			}
			else
			{
				this.setLocale(defaultLocale);
			}
			setModel(model);
		}

		// Commits both headers. Returns false when there is no model, since there is nothing to
		// write to.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				161, 45, 136, 236, 69, 236, 69, 194
			})]
		public virtual bool stopEditing()
		{
			if (model != null)
			{
				stopEditingProperty("authorHeader", 0);
				stopEditingProperty("licenseHeader", 1);
				return true;
			}
			return false;
		}

		// Nothing to do when focus is gained; edits are committed when focus is lost.
		public virtual void focusGained(FocusEvent @event)
		{
		}

		// Commits only the header whose text area lost focus, found by comparing the event source
		// with each pane's view. Any other source is logged as a warning.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				161, 89, 103, 109, 113, 132, 241, 71, 109, 113,
				132, 238, 71, 109, 142, 255, 2, 69
			})]
		public virtual void focusLost(FocusEvent @event)
		{
			if (model == null)
			{
				return;
			}
			object source = @event.getSource();
			JScrollPane jScrollPane = (JScrollPane)(object)getComponent(AUTHOR_HEADER_SCROLL);
			javax.swing.JTextArea jTextArea = (javax.swing.JTextArea)(object)jScrollPane.getViewport().getView();
			if (source == jTextArea)
			{
				stopEditingProperty("authorHeader", 0);
			}
			else
			{
				jScrollPane = (JScrollPane)(object)getComponent(LICENSE_HEADER_SCROLL);
				javax.swing.JTextArea jTextArea2 = (javax.swing.JTextArea)(object)jScrollPane.getViewport().getView();
				if (source == jTextArea2)
				{
					stopEditingProperty("licenseHeader", 1);
				}
				else
				{
					Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
					if (logger.isEnabledFor(Level.WARN))
					{
						logger.warn(new java.lang.StringBuilder().append("Unexpected event :").append(@event).toString());
					}
				}
			}
		}

		// Reloads the matching text area from the model when the author or license header changes
		// elsewhere; other property names are logged as warnings.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
			{
				161, 134, 103, 141, 141, 113, 150, 146, 141, 113,
				150, 130, 108, 141, 223, 1
			})]
		public virtual void propertyChange(PropertyChangeEvent @event)
		{
			string propertyName = @event.getPropertyName();
			if (java.lang.String.instancehelper_equals("authorHeader", propertyName))
			{
				JScrollPane jScrollPane = (JScrollPane)(object)getComponent(AUTHOR_HEADER_SCROLL);
				javax.swing.JTextArea jTextArea = (javax.swing.JTextArea)(object)jScrollPane.getViewport().getView();
				jTextArea.setText(model.getString("authorHeader"));
			}
			else if (java.lang.String.instancehelper_equals("licenseHeader", propertyName))
			{
				JScrollPane jScrollPane2 = (JScrollPane)(object)getComponent(LICENSE_HEADER_SCROLL);
				javax.swing.JTextArea jTextArea2 = (javax.swing.JTextArea)(object)jScrollPane2.getViewport().getView();
				jTextArea2.setText(model.getString("licenseHeader"));
			}
			else
			{
				Logger logger = Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
				if (logger.isEnabledFor(Level.WARN))
				{
					logger.warn(new java.lang.StringBuilder().append("Unexpected event :").append(@event).toString());
				}
			}
		}

		// Untyped form of setModel that casts to ProjectInformation; any other type throws
		// InvalidCastException.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(99)]
		public virtual void setModel(object x0)
		{
			setModel((ProjectInformation)x0);
		}

		// Untyped accessor that returns the same object as getModel.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[Modifiers(Modifiers.Public | Modifiers.Bridge | Modifiers.Synthetic)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LineNumberTable(99)]
		public virtual object getModelObject()
		{
			return getModel();
		}

		// Explicit interface implementation, so that the untyped ModelEditor.getModel returns the
		// typed model.
		[HideFromJava]
		object es.quatavan.welvinia.renvilor.app.ModelEditor.getModel()
		{
			return this.getModelObject();
		}

		// Deserialization constructor that passes the data to the base panel; the model field
		// stays null.
		[HideFromJava]
		protected ProjectFilesHeaderEditor(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
