namespace es.quatavan.welvinia.renvilor.gui
{
	/// <summary>
	/// Sets up a label (text, icon, tool tip) to show a model value.
	/// </summary>
	public interface ModelLabelRenderer
	{
		void render(object model, javax.swing.JLabel label);
	}
}
