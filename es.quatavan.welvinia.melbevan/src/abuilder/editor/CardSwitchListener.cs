namespace es.quatavan.welvinia.melbevan.abuilder.editor
{
	using JavaObject = java.lang.Object;
	using CardLayout = java.awt.CardLayout;
	using JComboBox = javax.swing.JComboBox;
	using JPanel = javax.swing.JPanel;
	using ActionEvent = java.awt.@event.ActionEvent;
	using ActionListener = java.awt.@event.ActionListener;

	/// <summary>
	///  Shows the value editor card that matches the distribution selected in the combo box.
	/// </summary>
	internal sealed class CardSwitchListener : JavaObject, ActionListener
	{
		internal CardLayout cardLayout;

		internal JPanel cardPane;

		internal JComboBox combo;

		internal DefaultPropertyValueGeneratorEditor owner;

		/// <summary>
		///  Invoked when an action occurs.
		/// </summary>
		public void actionPerformed(ActionEvent @event)
		{
			// Switches cards by selected index, relying on the cards being named "0", "1", "2" in
			// the same order as the combo items.
			this.cardLayout.show(this.cardPane, "" + this.combo.getSelectedIndex());
		}

		internal CardSwitchListener(DefaultPropertyValueGeneratorEditor owner, CardLayout cardLayout, JPanel cardPane, JComboBox combo)
		{
			this.owner = owner;
			this.cardLayout = cardLayout;
			this.cardPane = cardPane;
			this.combo = combo;
		}
	}

}
