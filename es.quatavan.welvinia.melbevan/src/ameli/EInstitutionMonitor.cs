/*
 * Declares what an institution monitor is told on top of the Monitor callbacks: performative
 * structures, scenes and transitions being created or ended, agents entering and leaving them,
 * messages, moves, timeouts, property changes and normative positions. Every call except the two
 * normative-position ones carries a timeStamp. Depending on the callback, an agent arrives either
 * as an AgentAttribute or only as a name string.
 */
using es.quatavan.welvinia.melbevan.ameli.content;
using es.quatavan.welvinia.melbevan.ameli.norms;

#pragma warning disable 1591

namespace es.quatavan.welvinia.melbevan.ameli
{
	/// <summary>
	/// Watches an institution: besides the start, finish, entry and exit of the element it is told
	/// of everything that happens in the performative structures, scenes and transitions.
	/// </summary>
	public interface EInstitutionMonitor : Monitor
	{
		void startedPerformativeStructure(ConversationAttribute performativeStructure, long timeStamp);

		void finishedPerformativeStructure(ConversationAttribute performativeStructure, long timeStamp);

		void enteredPerformativeStructure(ConversationAttribute performativeStructure, AgentAttribute agent, long timeStamp);

		void exitedPerformativeStructure(ConversationAttribute performativeStructure, AgentAttribute agent, long timeStamp);

		/// <summary>
		/// createdScene carries a state string, which destroyedScene does not.
		/// </summary>
		void createdScene(ConversationAttribute scene, string state, long timeStamp);

		void destroyedScene(ConversationAttribute scene, long timeStamp);

		void createdTransition(ConversationAttribute transition, long timeStamp);

		void destroyedTransition(ConversationAttribute transition, long timeStamp);

		void enteredScene(ConversationAttribute performativeStructure, ConversationAttribute scene, AgentAttribute agent, long timeStamp);

		/// <summary>
		/// Unlike enteredScene, which also gets the enclosing performative structure and the
		/// agent's AgentAttribute, the exit gets only the scene and the agent's name.
		/// </summary>
		void exitedScene(ConversationAttribute scene, string agent, long timeStamp);

		void enteredTransition(ConversationAttribute performativeStructure, ConversationAttribute transition, string agent, long timeStamp);

		void exitedTransition(ConversationAttribute transition, string agent, long timeStamp);

		void saidMessage(ConversationAttribute scene, SceneMessage message, string state, long timeStamp);

		/// <summary>
		/// The failure callbacks add a Reason to the arguments of the matching success callback,
		/// where one exists.
		/// </summary>
		void sayMessageFailed(ConversationAttribute scene, SceneMessage message, string state, Reason reason, long timeStamp);

		void moveToScenes(ConversationAttribute transition, WayAttribute[] ways, string agent, long timeStamp);

		/// <summary>
		/// moveToScenes and synchronizedMoveToScenes share one signature, so only the method called
		/// tells the two kinds of move apart.
		/// </summary>
		void synchronizedMoveToScenes(ConversationAttribute transition, WayAttribute[] ways, string agent, long timeStamp);

		void moveToScenesFailed(ConversationAttribute transition, WayAttribute[] ways, string agent, Reason reason, long timeStamp);

		void moveToTransitionFailed(ConversationAttribute scene, ConversationAttribute transition, string agent, Reason reason, long timeStamp);

		void stayedAndGone(ConversationAttribute scene, ConversationAttribute goneScene, string agent, long timeStamp);

		void timeout(ConversationAttribute scene, string state, long timeStamp);

		void sceneNodeTimeout(ConversationAttribute scene, AgentAttribute agent, long timeStamp);

		void finishedSubPerformativeStructureNodeByTimeout(ConversationAttribute performativeStructure, string[] nodeNames, long timeStamp);

		void changedPropertyValue(string propertyName, object propertyValue, long timeStamp);

		/// <summary>
		/// The three changedPropertyValue overloads differ only in what owns the property: nothing
		/// named, an agent or a conversation; world properties have their own method.
		/// </summary>
		void changedPropertyValue(AgentAttribute agent, string propertyName, object propertyValue, long timeStamp);

		void changedPropertyValue(ConversationAttribute conversation, string propertyName, object propertyValue, long timeStamp);

		void changedWorldPropertyValue(string propertyName, object propertyValue, long timeStamp);

		void normativePositionAdded(NormativePosition position);

		void normativePositionRemoved(NormativePosition position);
	}
}
