using System;
using System.Runtime.Serialization;
using IKVM.Attributes;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.common.model.gui
{
	/// <summary>
	/// Shows a scene input/output action kind (a Number 1 to 3) as its localized text; the texts
	/// come from the bundle of this class (keys ENTER_SCENE, EXIT_SCENE, STAY_AND_GO).
	/// </summary>
	[Serializable]
	public class SceneIOActionTypeListCellRenderer : javax.swing.DefaultListCellRenderer
	{
		protected internal DoubleResourceBundle properties;

		public SceneIOActionTypeListCellRenderer()
		{
			properties = new DoubleResourceBundle(ikvm.@internal.ClassLiteral<SceneIOActionTypeListCellRenderer>.Value);
		}

		/// <summary>
		/// Reloads the texts for the new locale.
		/// </summary>
		public override void setLocale(java.util.Locale locale)
		{
			base.setLocale(locale);
			properties = new DoubleResourceBundle(ikvm.@internal.ClassLiteral<SceneIOActionTypeListCellRenderer>.Value, locale);
		}

		/// <returns> the text of the action kind; an unknown kind gives an empty text </returns>
		public virtual string formatSceneIOActionType(byte actionType)
		{
			switch (actionType)
			{
				case SceneIOAction.__Fields.ENTER_SCENE:
					return properties.getValue("ENTER_SCENE");
				case SceneIOAction.__Fields.EXIT_SCENE:
					return properties.getValue("EXIT_SCENE");
				case SceneIOAction.__Fields.STAY_AND_GO:
					return properties.getValue("STAY_AND_GO");
				default:
					return "";
			}
		}

		public override java.awt.Component getListCellRendererComponent(javax.swing.JList list, object value, int index, bool isSelected, bool cellHasFocus)
		{
			base.getListCellRendererComponent(list, value, index, isSelected, cellHasFocus);
			setText((value is java.lang.Number) ? formatSceneIOActionType(((java.lang.Number)value).byteValue()) : "");
			return this;
		}

		[HideFromJava]
		protected SceneIOActionTypeListCellRenderer(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
