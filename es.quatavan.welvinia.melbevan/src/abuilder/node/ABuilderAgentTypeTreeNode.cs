namespace es.quatavan.welvinia.melbevan.abuilder.node
{
	/// <summary>
	/// Marks the tree nodes that show an agent type; each extension builds its own.
	/// </summary>
	public interface ABuilderAgentTypeTreeNode : ABuilderTreeNode
	{
	}
}
