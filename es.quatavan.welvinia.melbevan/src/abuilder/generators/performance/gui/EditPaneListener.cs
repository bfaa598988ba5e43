/*
 * Callbacks through which an EditPane reports that its data changed, that its data was stored, or
 * that the pane was updated.
 */
using System;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.gui
{
	public interface EditPaneListener
	{
			void dataChanged(EditPane ep, System.Object obj);
			void dataStored(EditPane ep, System.Object obj);
			void paneUpdated(EditPane ep, System.Object obj);
	}
}
