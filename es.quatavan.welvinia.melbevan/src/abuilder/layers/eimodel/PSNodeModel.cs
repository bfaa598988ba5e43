/*
 * Abstract base of the node models. It holds the institution interface, the conversation the node
 * stands for, an optional agent list and the listener list. Subclasses decide how listeners are
 * added and removed and how they are notified.
 */
using System;
using System.Collections.Generic;
using java.util;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.abuilder.layers.eimodel.listeners;
using es.quatavan.welvinia.melbevan.ameli.content;

namespace es.quatavan.welvinia.melbevan.abuilder.layers.eimodel
{
	public abstract class PSNodeModel : java.lang.Object
	{
		protected internal EInstitutionInterface eiInterface;
		
		protected internal ConversationAttribute conv;
		
		protected internal List agents;
		
		protected internal List listeners;
		
		public PSNodeModel() : this((EInstitutionInterface) null, (ConversationAttribute) null, (AgentAttribute[]) null)
		{
		}
		
		public PSNodeModel(EInstitutionInterface eiInterface, ConversationAttribute conv, AgentAttribute[] agents)
		{
			this.eiInterface = eiInterface;
			this.conv = conv;
			// A null array leaves agents null, not empty. An empty array gives an empty list.
			if (agents != null)
			{
				this.agents = Collections.synchronizedList(new ArrayList(0));
				for (int i = 0; i < agents.Length; i++)
				{
					this.agents.add(agents[i]);
				}
			}
			// Every instance gets a listener list, so subclasses can lock and iterate it without a
			// null check.
			this.listeners = Collections.synchronizedList(new ArrayList(0));
		}
		
		public abstract void addListener(PSNodeListener psnl);
		
		public abstract void removeListener(PSNodeListener psnl);
		
		public virtual string getNodeName()
		{
			if (this.conv == null)
			{
				return null;
			}
			return this.conv.getName();
		}
		
		public virtual ConversationAttribute getConv()
		{
			return this.conv;
		}
	}
}
