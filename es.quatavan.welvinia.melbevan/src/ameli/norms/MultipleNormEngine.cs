/*
 * Combines several norm engines behind the single NormEngine interface and forwards every event to
 * each of them. The engines sit in a synchronized list in the order they were added: the
 * constructor registers two, and addNormEngine can add more later. Each forwarding method locks
 * the list for the whole pass, reads its size once and calls the engines in order, so no engine
 * can be added partway through a pass. apply is the only call that returns a result: every engine
 * is consulted and the first non-null Reason is returned. If an engine throws, the pass stops
 * there and the later engines miss that event, but the finally block still releases the lock.
 */
namespace es.quatavan.welvinia.melbevan.ameli.norms
{
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using Reason = es.quatavan.welvinia.melbevan.ameli.content.Reason;
	using LineNumberTableAttribute = IKVM.Attributes.LineNumberTableAttribute;
	using SignatureAttribute = IKVM.Attributes.SignatureAttribute;
	using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
	using List = java.util.List;
	using MethodImpl = System.Runtime.CompilerServices.MethodImplAttribute;
	using MethodImplOptions = System.Runtime.CompilerServices.MethodImplOptions;


	[ImplementsAttribute(new string[] { "es.quatavan.welvinia.melbevan.ameli.norms.NormEngine" })]
	public class MultipleNormEngine : java.lang.Object, NormEngine
	{
			// Refuses a null engine by returning false. Otherwise it returns the list's add
			// result, which for this list is true. The same engine can be added twice and will
			// then receive every event twice.
			[LineNumberTable(new byte[] { 57, 131, 207 })]
			public virtual bool addNormEngine(NormEngine normEngine)
			{
				// Check for null values.
				if (normEngine == null)
				{
					return false;
				}
				return normEngines.add(normEngine);
			}

			[LineNumberTable(new byte[] { 34, 136, 145, 104, 136 })]
			public MultipleNormEngine(NormEngine engine1, NormEngine engine2)
			{
				// A capacity of two fits the pair passed here, and the list grows if more engines
				// are added. addNormEngine skips a null argument, so the combined engine may start
				// with one member or none.
				normEngines = java.util.Collections.synchronizedList(new java.util.ArrayList(2));
				addNormEngine(engine1);
				addNormEngine(engine2);
			}

			[LineNumberTable(new byte[] { 81, 130, 141, 108, 134, 115, 106, 131, 227, 58, 230, 75, 143 })]
			public virtual Reason apply(es.quatavan.welvinia.melbevan.ameli.norms.AgentAction action)
			{
				Reason firstReason = null;
				List list;
				// Locks the list object itself, which is the same monitor the synchronized wrapper
				// uses for add. The list therefore cannot change while it is being walked.
				System.Threading.Monitor.Enter(list = this.normEngines);
				try
				{
					int count = this.normEngines.size();
					int i = 0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						NormEngine normEngine = (NormEngine)this.normEngines.get(i);
						// Every engine is called even after a reason has been found, so all of
						// them see the action.
						Reason result = normEngine.apply(action);
						// Keeps the first non-null result. For example, if the engines return
						// null, R1 and R2 in that order, apply returns R1. With no engines, or
						// with only null results, apply returns null.
						if (firstReason == null)
						{
							firstReason = result;
						}
						i++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(list);
				}
				return firstReason;
			}

			[LineNumberTable(new byte[] { 113, 141, 108, 134, 114, 232, 61, 230, 71, 143 })]
			public virtual void changedProperty(string property, object value)
			{
				List list;
				System.Threading.Monitor.Enter(list = this.normEngines);
				try
				{
					int count = this.normEngines.size();
					int i = 0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						NormEngine normEngine = (NormEngine)this.normEngines.get(i);
						// Each engine is told of the change in list order; nothing is returned or
						// collected.
						normEngine.changedProperty(property, value);
						i++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(list);
				}
			}

			[LineNumberTable(new byte[] { 160, 76, 141, 108, 134, 114, 233, 61, 230, 71, 143 })]
			public virtual void changedProperty(ConversationAttribute conversation, string property, object value)
			{
				List list;
				System.Threading.Monitor.Enter(list = this.normEngines);
				try
				{
					int count = this.normEngines.size();
					int i = 0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						NormEngine normEngine = (NormEngine)this.normEngines.get(i);
						// Runs the same locked pass as the property change above, with the
						// conversation added to the call.
						normEngine.changedProperty(conversation, property, value);
						i++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(list);
				}
			}

			[LineNumberTable(new byte[] { 160, 103, 141, 108, 134, 114, 233, 61, 230, 71, 143 })]
			public virtual void changedAgentProperty(AgentAttribute agent, string property, object value)
			{
				List list;
				System.Threading.Monitor.Enter(list = this.normEngines);
				try
				{
					int count = this.normEngines.size();
					int i = 0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						NormEngine normEngine = (NormEngine)this.normEngines.get(i);
						// Passes the agent, property and value to each engine unchanged.
						normEngine.changedAgentProperty(agent, property, value);
						i++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(list);
				}
			}

			[LineNumberTable(new byte[] { 160, 125, 141, 108, 134, 114, 231, 61, 230, 71, 143 })]
			public virtual void enteredAgent(AgentAttribute agent)
			{
				List list;
				System.Threading.Monitor.Enter(list = this.normEngines);
				try
				{
					int count = this.normEngines.size();
					int i = 0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						NormEngine normEngine = (NormEngine)this.normEngines.get(i);
						// Runs the same locked pass as the other notifications, here announcing
						// that an agent has entered.
						normEngine.enteredAgent(agent);
						i++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(list);
				}
			}

			[LineNumberTable(new byte[] { 160, 147, 141, 108, 134, 114, 231, 61, 230, 71, 143 })]
			public virtual void exitedAgent(string agent)
			{
				List list;
				System.Threading.Monitor.Enter(list = this.normEngines);
				try
				{
					int count = this.normEngines.size();
					int i = 0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						NormEngine normEngine = (NormEngine)this.normEngines.get(i);
						// Agents leave by name rather than by attribute, and the string is passed
						// through unchanged.
						normEngine.exitedAgent(agent);
						i++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(list);
				}
			}

			[LineNumberTable(new byte[] { 160, 174, 141, 108, 134, 114, 233, 61, 230, 71, 143 })]
			public virtual void sceneTimeOut(ConversationAttribute scene, string sourceState, string targetState)
			{
				List list;
				System.Threading.Monitor.Enter(list = this.normEngines);
				try
				{
					int count = this.normEngines.size();
					int i = 0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						NormEngine normEngine = (NormEngine)this.normEngines.get(i);
						// Passes both state names through unchanged; no engine's result is
						// checked.
						normEngine.sceneTimeOut(scene, sourceState, targetState);
						i++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(list);
				}
			}

			[LineNumberTable(new byte[] { 160, 196, 141, 108, 134, 114, 231, 61, 230, 71, 143 })]
			public virtual void nodeTimeOut(ConversationAttribute node)
			{
				List list;
				System.Threading.Monitor.Enter(list = this.normEngines);
				try
				{
					int count = this.normEngines.size();
					int i = 0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						NormEngine normEngine = (NormEngine)this.normEngines.get(i);
						// Tells each engine in turn that the node timed out.
						normEngine.nodeTimeOut(node);
						i++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(list);
				}
			}

			[LineNumberTable(new byte[] { 160, 218, 141, 108, 134, 114, 231, 61, 230, 71, 143 })]
			public virtual void finishedNode(ConversationAttribute node)
			{
				List list;
				System.Threading.Monitor.Enter(list = this.normEngines);
				try
				{
					int count = this.normEngines.size();
					int i = 0;
					while (true)
					{
						if (i >= count)
						{
							break;
						}
						NormEngine normEngine = (NormEngine)this.normEngines.get(i);
						// Tells each engine in turn that the node finished.
						normEngine.finishedNode(node);
						i++;
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(list);
				}
			}

		// Attributes: 
		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/norms/NormEngine;>;")]
		protected internal List normEngines;
	}
}
