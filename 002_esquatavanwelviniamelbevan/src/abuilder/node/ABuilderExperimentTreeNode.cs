namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	[System.Serializable]
	public class ABuilderExperimentTreeNode : AbstractABuilderTreeNode
	{
	}
}
