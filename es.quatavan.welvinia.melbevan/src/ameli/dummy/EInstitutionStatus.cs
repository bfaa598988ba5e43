/*
 * Resolves which performative structure status, and then which protocol, scene or transition
 * status, tracks a given conversation inside one EInstitution. It also reports the federation,
 * platform and dummy agent names by following links up from the federation. The institution is
 * itself the root performative structure status. getPerformativeStructureStatusFor walks a
 * conversation's chain of enclosing structures upward, then descends through the nested statuses,
 * caching each resolved level in a weak-keyed map. The three typed lookups share that resolution
 * and differ only in the type they accept.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy
{
	using InstitutionInterface = es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface;
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using Stack = java.util.Stack;
	using WeakHashMap = java.util.WeakHashMap;

	public class EInstitutionStatus : PerformativeStructureStatus
	{
		protected internal es.quatavan.welvinia.melbevan.ameli.kernel.EInstitutionInterface helper;
		protected internal FederationStatus federation;
		/// <summary>
		/// Maps a performative structure ConversationAttribute to its resolved
		/// PerformativeStructureStatus. Weak keys let an entry go once the attribute is no longer
		/// referenced elsewhere, so a cache hit is never guaranteed.
		/// </summary>
		protected internal java.util.WeakHashMap psStatusCache;
		public EInstitutionStatus(string name, FederationStatus federation)
		{
			setName(name);
			this.federation = federation;
			psStatusCache = new WeakHashMap(5);
		}
		public virtual PerformativeStructureStatus getPerformativeStructureStatusFor(ConversationAttribute conversation)
		{
			ConversationAttribute ps = conversation.getPerformativeStructure();
			// A conversation with no enclosing structure, or one directly inside this
			// institution's own structure, is tracked at the root.
			if (ps == null || ps.equals(this.conversation))
			{
				return this;
			}
			object cachedPSS = psStatusCache.get(ps);
			if (cachedPSS is PerformativeStructureStatus)
			{
				return (PerformativeStructureStatus)cachedPSS;
			}
			PerformativeStructureStatus nearestPSS = this;
			// Example: C is inside B, which is inside the root A. C and B are pushed and the walk
			// stops at A; then B is resolved from the root and C from B, and each result is
			// cached.
			Stack stack = new Stack();
			do
			{
				stack.push(ps);
				ps = ps.getPerformativeStructure();
				cachedPSS = psStatusCache.get(ps);
				if (cachedPSS is PerformativeStructureStatus)
				{
					nearestPSS = (PerformativeStructureStatus)cachedPSS;
					break;
				}
			} while (ps != null && !ps.equals(this.conversation));
			do
			{
				ps = (ConversationAttribute)stack.pop();
				ConversationStatus psStatus = nearestPSS.getConversationStatus(ps);
				if (psStatus is PerformativeStructureStatus)
				{
					nearestPSS = (PerformativeStructureStatus)psStatus;
					psStatusCache.put(ps, psStatus);
				}
				else
				{
					// A level that is missing or is not a structure status breaks the chain, so
					// nothing below it is cached and no status is returned.
					return null;
				}
			} while (!stack.isEmpty());
			return nearestPSS;
		}
		protected internal EInstitutionStatus() : this(null, null)
		{
		}
		public virtual InstitutionInterface getHelper()
		{
			return helper;
		}
		public virtual void setHelper(InstitutionInterface helper)
		{
			this.helper = helper;
		}
		public virtual FederationStatus getFederation()
		{
			return federation;
		}
		public virtual void setFederation(FederationStatus federation)
		{
			this.federation = federation;
		}
		/// <summary>
		/// Follows the federation, its platform and that platform's dummy agent; any missing link
		/// yields null.
		/// </summary>
		public override string getDummyName()
		{
			if (federation != null)
			{
				PlatformStatus plat = federation.getPlatform();
				if (plat != null)
				{
					DummyAgent dummy = plat.getDummy();
					if (dummy != null)
					{
						return dummy.getName();
					}
				}
			}
			return null;
		}
		public override string getPlatformName()
		{
			if (federation != null)
			{
				PlatformStatus plat = federation.getPlatform();
				if (plat != null)
				{
					return plat.getName();
				}
			}
			return null;
		}
		public override string getFederationName()
		{
			if (federation != null)
			{
				return federation.getName();
			}
			return null;
		}
		public override string getEInstitutionName()
		{
			return getName();
		}
		/// <summary>
		/// Returns null when the enclosing structure cannot be resolved or the entry found there is
		/// not a ProtocolStatus; the scene and transition lookups below follow the same pattern.
		/// </summary>
		public virtual ProtocolStatus getProtocolStatusFor(ConversationAttribute conversation)
		{
			PerformativeStructureStatus structureStatus = getPerformativeStructureStatusFor(conversation);
			if (structureStatus != null)
			{
				ConversationStatus protocolStatus = structureStatus.getConversationStatus(conversation);
				if (protocolStatus is ProtocolStatus)
				{
					return (ProtocolStatus)protocolStatus;
				}
				return null;
			}
			return null;
		}
		public virtual SceneStatus getSceneStatusFor(ConversationAttribute conversation)
		{
			PerformativeStructureStatus structureStatus = getPerformativeStructureStatusFor(conversation);
			if (structureStatus != null)
			{
				ConversationStatus sceneStatus = structureStatus.getConversationStatus(conversation);
				if (sceneStatus is SceneStatus)
				{
					return (SceneStatus)sceneStatus;
				}
				return null;
			}
			return null;
		}
		public virtual TransitionStatus getTransitionStatusFor(ConversationAttribute conversation)
		{
			PerformativeStructureStatus structureStatus = getPerformativeStructureStatusFor(conversation);
			if (structureStatus != null)
			{
				ConversationStatus transitionStatus = structureStatus.getConversationStatus(conversation);
				if (transitionStatus is TransitionStatus)
				{
					return (TransitionStatus)transitionStatus;
				}
				return null;
			}
			return null;
		}
	}
}
