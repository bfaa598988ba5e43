namespace es.quatavan.welvinia.renvilor.gui
{
	/// <summary>
	/// Told when a ButtonedTablePanel has changed its model.
	/// </summary>
	public interface ButtonedTablePanelChangeListener : java.util.EventListener
	{
		void modelChange();
	}
}
