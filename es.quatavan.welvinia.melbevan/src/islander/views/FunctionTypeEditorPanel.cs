using System;
using es.quatavan.welvinia.renvilor.gui;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	/// <summary>Table panel of the arguments of a function type.</summary>
	[Serializable]
	public class FunctionTypeEditorPanel : ButtonedTablePanel
	{
		protected internal FunctionTypeEditorPanelModel model;

		public FunctionTypeEditorPanel(FunctionTypeEditorPanelModel model) : base(model)
		{
			this.model = model;
		}
	}
}
