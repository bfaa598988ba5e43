/*
 * Placeholder editor shown when nothing or an unsupported element is selected: it adds no widgets,
 * ignores updatePane, stores nothing and returns null as its edit element, so base model-listener
 * overloads use a null model.
 */
using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui.preferences;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	[Serializable]
	public class EmptyPane : EditPane
	{
		public EmptyPane(UserPreferences userPreferences)
			: base(userPreferences)
		{
			initGUI();
		}


		private void initGUI()
		{
		}


		public override void updatePane(object element)
		{
		}


		public override void storeData()
		{
		}


		public override object getEditElement()
		{
			return null;
		}

		protected EmptyPane(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
