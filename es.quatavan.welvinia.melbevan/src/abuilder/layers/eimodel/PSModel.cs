/*
 * A protocol node model that also keeps an InitialNodeModel reference. The full constructor stores
 * it through initialize, and getInitialNode returns it. Listener registration locks and appends
 * exactly as in the base class.
 */
using System.Collections.Generic;
using System.Threading;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.eimodel
{
	public class PSModel : ProtocolNodeModel
	{
		/// <summary>
		/// Stays null when the model is built through a constructor that takes no InitialNodeModel.
		/// </summary>
		protected internal InitialNodeModel initialNode;
		
		protected internal PSModel() : this((string) null)
		{
		}
		
		public PSModel(string initialNode)
		{
			this.initialize(initialNode);
		}
		
		protected internal virtual void initialize(InitialNodeModel initialNode)
		{
			this.initialNode = initialNode;
		}
		
		public PSModel(EInstitutionInterface eiInterface, ConversationAttribute conv, AgentAttribute[] agents, string role, InitialNodeModel initialNode) : base(eiInterface, conv, agents, role)
		{
			this.initialize(initialNode);
		}
		
		public override void addListener(ProtocolNodeListener listener)
		{
			List obj = this.listeners;
			// This is the same list the base class locks to remove listeners and to notify them,
			// so an add waits until any running notification loop ends.
			Monitor.Enter(obj);
			try
			{
				this.listeners.add(listener);
			}
			finally
			{
				Monitor.Exit(obj);
			}
		}
		
		public virtual InitialNodeModel getInitialNode()
		{
			return this.initialNode;
		}
	}
}
