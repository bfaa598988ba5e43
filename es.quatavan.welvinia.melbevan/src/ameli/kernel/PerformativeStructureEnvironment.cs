using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.common.model;
using java.util;

namespace es.quatavan.welvinia.melbevan.ameli.kernel
{
	/// <summary>
	/// One running instance of a performative structure inside an institution: its model, its own
	/// conversation, the instances of its initial and final nodes, the scene and transition
	/// instances active in it, and its properties. A changed property is published by its
	/// manager as a conversation property change.
	/// </summary>
	public class PerformativeStructureEnvironment : PropertyableEnvironment
	{
		protected internal EInstitutionManager manager;

		protected internal PerformativeStructure model;

		protected internal ConversationAttribute instance;

		protected internal ConversationAttribute initialNodeInstance;

		protected internal ConversationAttribute finalNodeInstance;

		protected internal PerformativeStructureEnvironment parent;

		/// <summary>
		/// The scene, transition and sub-structure instances running in this structure.
		/// </summary>
		protected internal List activeInstances;

		public PerformativeStructureEnvironment(EInstitutionManager manager, ConversationAttribute instance, PerformativeStructure model, PerformativeStructureEnvironment parent)
		{
			this.instance = instance;
			this.model = model;
			this.parent = parent;
			activeInstances = Collections.synchronizedList(new ArrayList());
			List nodes = model.getNodes();
			for (int i = 0; nodes != null && i < nodes.size(); i++)
			{
				PerformativeStructureNode node = (PerformativeStructureNode)nodes.get(i);
				// The initial and final nodes are instances with identifier 0 in this structure.
				if (node is InitialNode && initialNodeInstance == null)
				{
					initialNodeInstance = new ConversationAttribute(0, node.getName(), getNodeType(node), instance);
				}
				else if (node is FinalNode && finalNodeInstance == null)
				{
					finalNodeInstance = new ConversationAttribute(0, node.getName(), getNodeType(node), instance);
				}
			}
			// The starting values are not changes, so the manager is set after them.
			setPropertiesFrom(model);
			this.manager = manager;
		}

		/// <summary>
		/// The type name a conversation of the node carries: the (only or static) node type of a
		/// scene node, and the node's own name for the other nodes (initial, final, transition).
		/// </summary>
		public static string getNodeType(PerformativeStructureNode node)
		{
			if (node is MultipleProtocolNode)
			{
				MultipleProtocolNode multiple = (MultipleProtocolNode)node;
				ProtocolNodeType type = multiple.getStaticNodeType();
				if (type == null && multiple.getNodeTypes() != null && multiple.getNodeTypes().size() == 1)
				{
					type = (ProtocolNodeType)multiple.getNodeTypes().get(0);
				}
				return type is Named ? type.getName() : null;
			}
			return node is Named ? node.getName() : null;
		}

		protected internal override void informChangedProperty(Property p)
		{
			if (manager != null)
			{
				manager.publishChangedProperty(instance, p);
			}
		}

		public virtual PerformativeStructure getModel()
		{
			return model;
		}

		public virtual ConversationAttribute getInstance()
		{
			return instance;
		}

		public virtual ConversationAttribute getInitialNodeInstance()
		{
			return initialNodeInstance;
		}

		public virtual ConversationAttribute getFinalNodeInstance()
		{
			return finalNodeInstance;
		}

		public virtual PerformativeStructureEnvironment getParent()
		{
			return parent;
		}

		public virtual EInstitutionManager getManager()
		{
			return manager;
		}

		public virtual void addInstance(ConversationAttribute conversation)
		{
			activeInstances.add(conversation);
		}

		public virtual bool removeInstance(ConversationAttribute conversation)
		{
			return activeInstances.remove(conversation);
		}

		/// <summary>
		/// True for the structure itself, its initial and final nodes and every scene, transition
		/// or sub-structure instance running in it.
		/// </summary>
		public virtual bool isActiveInstance(ConversationAttribute conversation)
		{
			return conversation != null && (conversation.equals(instance) || conversation.equals(initialNodeInstance) || conversation.equals(finalNodeInstance) || activeInstances.contains(conversation));
		}

		/// <summary>
		/// The identifiers of the running instances of each named node (all nodes when names is
		/// null), by node name.
		/// </summary>
		public virtual Map getInstances(string[] names)
		{
			Map lists = new HashMap();
			lock (activeInstances)
			{
				for (int i = -1; i < activeInstances.size(); i++)
				{
					// -1 is the final node, where agents leave the structure.
					ConversationAttribute conversation = i < 0 ? finalNodeInstance : (ConversationAttribute)activeInstances.get(i);
					if (conversation == null)
					{
						continue;
					}
					string name = conversation.getName();
					if (names != null && !Arrays.asList(names).contains(name))
					{
						continue;
					}
					List list = (List)lists.get(name);
					if (list == null)
					{
						lists.put(name, list = new ArrayList());
					}
					list.add(java.lang.Long.valueOf(conversation.getIdentifier()));
				}
			}
			Map result = new HashMap();
			for (int i = 0; names != null && i < names.Length; i++)
			{
				result.put(names[i], new long[0]);
			}
			Iterator it = lists.entrySet().iterator();
			while (it.hasNext())
			{
				Map.Entry entry = (Map.Entry)it.next();
				List list = (List)entry.getValue();
				long[] ids = new long[list.size()];
				for (int j = 0; j < ids.Length; j++)
				{
					ids[j] = ((java.lang.Long)list.get(j)).longValue();
				}
				result.put(entry.getKey(), ids);
			}
			return result;
		}

		/// <summary>
		/// The property values of this structure, keyed by its instance.
		/// </summary>
		public virtual Map getAllCurrentPropertyValues()
		{
			Map result = new HashMap();
			result.put(instance, getCurrentPropertyValues());
			return result;
		}
	}
}
