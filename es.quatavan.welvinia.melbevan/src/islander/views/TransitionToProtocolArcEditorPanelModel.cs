using es.quatavan.welvinia.melbevan.common.model;

namespace es.quatavan.welvinia.melbevan.islander.views
{
	/// <summary>
	/// Model of a transition-to-protocol arc: its agent conjunctions (as the performative
	/// structure arc model) and its destination mode.
	/// </summary>
	public class TransitionToProtocolArcEditorPanelModel : PerformativeStructureArcEditorPanelModel
	{
		public TransitionToProtocolArcEditorPanelModel(EditorsFactory factory, TransitionToProtocolArc arc, PerformativeStructure performativeStructure, IslanderProject project) : base(factory, arc, performativeStructure, project)
		{
		}

		public virtual int getDestinationMode()
		{
			return ((TransitionToProtocolArc)arc).getDestinationMode();
		}

		public virtual void setDestinationMode(int destinationMode)
		{
			((TransitionToProtocolArc)arc).setDestinationMode(destinationMode);
		}
	}
}
