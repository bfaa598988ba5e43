/*
 * Holds the child statuses of one performative structure, each keyed by its ConversationAttribute:
 * protocols, scenes, transitions or nested performative structures. The add methods upsert: a
 * child of the requested kind for the same conversation is updated in place, while a child of
 * another kind is removed and replaced by a new one appended at the end. getConversationStatus
 * finds a child by conversation, the getAll methods gather children by kind, and upDatePlaying
 * derives this structure's playing flag from its children. Access to the child list is
 * synchronized on the list itself.
 */
namespace es.quatavan.welvinia.melbevan.ameli.dummy
{
	using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
	using AgentAttribute = es.quatavan.welvinia.melbevan.ameli.content.AgentAttribute;
	using ArrayList = java.util.ArrayList;
	using Collections = java.util.Collections;
	using List = java.util.List;

	public class PerformativeStructureStatus : ProtocolStatus
	{
		/// <summary>
		/// An ordered child list that only grows at the end; upDatePlaying and the reversing getAll
		/// methods depend on that order.
		/// </summary>
		protected internal java.util.List conversationStatus;

		public PerformativeStructureStatus(PerformativeStructureStatus parentPS, ConversationAttribute performativeStructure, string role, ConversationAttribute initialNodeInstance) : base(parentPS, performativeStructure, role)
		{
			conversationStatus = Collections.synchronizedList(new ArrayList(0));
			// When given, the initial node is registered as a protocol child under the same role
			// as the structure.
			if (initialNodeInstance != null)
			{
				addProtocolStatus(initialNodeInstance, role);
			}
		}
		public virtual ProtocolStatus addProtocolStatus(ConversationAttribute conversation, string role)
		{
			if (conversation == null || role == null)
			{
				return null;
			}
			// Reuses an existing protocol entry and updates only its role; a nested structure also
			// counts, since this class extends ProtocolStatus. A status of another type under this
			// conversation is removed first so it is not left beside the new one.
			ConversationStatus conversationStatus = this.getConversationStatus(conversation);
			if (conversationStatus is ProtocolStatus)
			{
				ProtocolStatus protocolStatus = (ProtocolStatus)conversationStatus;
				protocolStatus.setRole(role);
				return protocolStatus;
			}
			if (conversationStatus != null)
			{
				this.conversationStatus.remove(conversationStatus);
			}
			ProtocolStatus newProtocolStatus = new ProtocolStatus(this, conversation, role);
			this.conversationStatus.add(newProtocolStatus);
			return newProtocolStatus;
		}
		public virtual java.util.List getAllConversationStatus()
		{
			// Returns a new list holding the direct children in reverse order, since each one is
			// inserted at index 0.
			ArrayList conversations = new ArrayList();
			if (conversationStatus.isEmpty())
			{
				return conversations;
			}
			lock (conversationStatus)
			{
				int nrOfConvs = conversationStatus.size();
				for (int i = 0; i < nrOfConvs; i++)
				{
					ConversationStatus convStatus = (ConversationStatus)conversationStatus.get(i);
					if (convStatus is ConversationStatus)
					{
						conversations.add(0, convStatus);
					}
					else if (convStatus is PerformativeStructureStatus)
					{
						conversations.addAll(((PerformativeStructureStatus)convStatus).getAllConversationStatus());
					}
				}
			}
			return conversations;
		}
		/// <summary>
		/// A linear search using equals that returns the first child whose conversation matches, or
		/// null for a null argument or an empty list.
		/// </summary>
		public virtual ConversationStatus getConversationStatus(ConversationAttribute conversation)
		{
			if (conversation == null || conversationStatus.isEmpty())
			{
				return null;
			}
			lock (conversationStatus)
			{
				int nrOfConvs = conversationStatus.size();
				for (int i = 0; i < nrOfConvs; i++)
				{
					ConversationStatus convStatus = (ConversationStatus)conversationStatus.get(i);
					if (conversation.equals(convStatus.getConversation()))
					{
						return convStatus;
					}
				}
			}
			return null;
		}
		public virtual java.util.List getAllTransitionStatus()
		{
			ArrayList transitions = new ArrayList();
			if (conversationStatus.isEmpty())
			{
				return transitions;
			}
			lock (conversationStatus)
			{
				int nrOfConvs = conversationStatus.size();
				for (int i = 0; i < nrOfConvs; i++)
				{
					ConversationStatus convStatus = (ConversationStatus)conversationStatus.get(i);
					// Matches are prepended, so children [t1, s1, t2] give [t2, t1]; matches from
					// a nested structure are appended after whatever has been collected so far.
					if (convStatus is TransitionStatus)
					{
						transitions.add(0, convStatus);
					}
					else if (convStatus is PerformativeStructureStatus)
					{
						transitions.addAll(((PerformativeStructureStatus)convStatus).getAllTransitionStatus());
					}
				}
			}
			return transitions;
		}
		public virtual java.util.List getAllSceneStatus()
		{
			ArrayList scenes = new ArrayList();
			if (conversationStatus.isEmpty())
			{
				return scenes;
			}
			lock (conversationStatus)
			{
				int nrOfConvs = conversationStatus.size();
				for (int i = 0; i < nrOfConvs; i++)
				{
					ConversationStatus convStatus = (ConversationStatus)conversationStatus.get(i);
					if (convStatus is SceneStatus)
					{
						scenes.add(0, convStatus);
					}
					else if (convStatus is PerformativeStructureStatus)
					{
						scenes.addAll(((PerformativeStructureStatus)convStatus).getAllSceneStatus());
					}
				}
			}
			return scenes;
		}
		public virtual java.util.List getAllProtocolStatus()
		{
			ArrayList protocols = new ArrayList();
			if (conversationStatus.isEmpty())
			{
				return protocols;
			}
			lock (conversationStatus)
			{
				int nrOfConvs = conversationStatus.size();
				for (int i = 0; i < nrOfConvs; i++)
				{
					ConversationStatus convStatus = (ConversationStatus)conversationStatus.get(i);
					// Nested structures count as protocols here and are added as entries
					// themselves.
					if (convStatus is ProtocolStatus)
					{
						protocols.add(0, convStatus);
					}
					else if (convStatus is PerformativeStructureStatus)
					{
						protocols.addAll(((PerformativeStructureStatus)convStatus).getAllProtocolStatus());
					}
				}
			}
			return protocols;
		}
		protected internal PerformativeStructureStatus() : this(null, null, null, null)
		{
		}
		public virtual java.util.List getConversationStatus()
		{
			return conversationStatus;
		}
		public virtual TransitionStatus addTransitionStatus(ConversationAttribute conversation)
		{
			if (conversation == null)
			{
				return null;
			}
			// An existing transition is returned unchanged; a transition takes no role, so only a
			// null conversation is rejected.
			ConversationStatus conversationStatus = this.getConversationStatus(conversation);
			if (conversationStatus is TransitionStatus)
			{
				return (TransitionStatus)conversationStatus;
			}
			if (conversationStatus != null)
			{
				this.conversationStatus.remove(conversationStatus);
			}
			TransitionStatus newTransitionStatus = new TransitionStatus(this, conversation);
			this.conversationStatus.add(newTransitionStatus);
			return newTransitionStatus;
		}
		public virtual SceneStatus addSceneStatus(ConversationAttribute conversation, string role, string state, AgentAttribute[] players)
		{
			if (conversation == null || role == null || state == null)
			{
				return null;
			}
			ConversationStatus conversationStatus = this.getConversationStatus(conversation);
			// An existing scene is refreshed: its role and state are overwritten and its player
			// set is replaced by the given players.
			if (conversationStatus is SceneStatus)
			{
				SceneStatus sceneStatus = (SceneStatus)conversationStatus;
				sceneStatus.setRole(role);
				sceneStatus.setState(state);
				sceneStatus.getPlayers().clear();
				sceneStatus.addPlayers(players);
				return sceneStatus;
			}
			if (conversationStatus != null)
			{
				this.conversationStatus.remove(conversationStatus);
			}
			SceneStatus newSceneStatus = new SceneStatus(this, conversation, role, state, players);
			this.conversationStatus.add(newSceneStatus);
			return newSceneStatus;
		}
		public virtual PerformativeStructureStatus addPerformativeStructureStatus(ConversationAttribute conversation, string role, ConversationAttribute initialNodeInstance)
		{
			if (conversation == null || role == null)
			{
				return null;
			}
			ConversationStatus conversationStatus = this.getConversationStatus(conversation);
			if (conversationStatus is PerformativeStructureStatus)
			{
				PerformativeStructureStatus performativeStructureStatus = (PerformativeStructureStatus)conversationStatus;
				performativeStructureStatus.setRole(role);
				// On reuse, the initial node is upserted as a protocol and marked not playing and
				// not moved. addProtocolStatus cannot return null here because both of its
				// arguments are non-null.
				if (initialNodeInstance != null)
				{
					ProtocolStatus newStatus = performativeStructureStatus.addProtocolStatus(initialNodeInstance, role);
					newStatus.setPlaying(false);
					newStatus.setMoved(false);
				}
				return performativeStructureStatus;
			}
			if (conversationStatus != null)
			{
				this.conversationStatus.remove(conversationStatus);
			}
			// A new nested structure gets this status as its parent and registers its own initial
			// node through the constructor.
			PerformativeStructureStatus newPerformativeStructureStatus = new PerformativeStructureStatus(this, conversation, role, initialNodeInstance);
			this.conversationStatus.add(newPerformativeStructureStatus);
			return newPerformativeStructureStatus;
		}
		public virtual bool upDatePlaying()
		{
			if (conversationStatus == null || conversationStatus.isEmpty())
			{
				playing = false;
				return false;
			}
			lock (conversationStatus)
			{
				int nrOfStatus = conversationStatus.size();
				// Scans from the newest child back; the first child that is playing or has not yet
				// moved makes the structure playing. An empty list sets playing to false.
				for (int i = (nrOfStatus - 1); i >= 0; i--)
				{
					ConversationStatus status = (ConversationStatus)conversationStatus.get(i);
					if (status.isPlaying() || !status.hasMoved())
					{
						playing = true;
						return true;
					}
				}
			}
			playing = false;
			return false;
		}
	}
}
