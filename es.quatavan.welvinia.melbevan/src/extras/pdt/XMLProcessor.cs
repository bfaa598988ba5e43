namespace es.quatavan.welvinia.melbevan.extras.pdt
{
	/// <summary>
	/// Names of the entity kinds of a Prometheus entities file. A reference element holds the
	/// kind of the entity it points to as its text, and the formatters compare that text with
	/// these names, which are the element names the entity formatters write.
	/// </summary>
	public static class XMLProcessor
	{
		public const string ACTION_ENTITY = XMLActionEntityFormatter.ACTION_ENTITY;
		public const string AGENT_ENTITY = XMLAgentEntityFormatter.AGENT_ENTITY;
		public const string CAPABILITY_ENTITY = XMLCapabilityEntityFormatter.CAPABILITY_ENTITY;
		public const string DATA_CONNECTION_ENTITY = XMLDataConnectionEntityFormatter.DATA_CONNECTION_ENTITY;
		public const string DATA_ENTITY = XMLDataEntityFormatter.DATA_ENTITY;
		public const string GOAL_ENTITY = XMLGoalEntityFormatter.GOAL_ENTITY;
		public const string MESSAGE_DISTRIBUTION_PAIR_ENTITY = XMLMessageDistributionPairEntityFormatter.MESSAGE_DISTRIBUTION_PAIR_ENTITY;
		public const string MESSAGE_ENTITY = XMLMessageEntityFormatter.MESSAGE_ENTITY;
		public const string PERCEPT_ENTITY = XMLPerceptEntityFormatter.PERCEPT_ENTITY;
		public const string PLAN_ENTITY = XMLPlanEntityFormatter.PLAN_ENTITY;
		public const string PROTOCOL_ENTITY = XMLProtocolEntityFormatter.PROTOCOL_ENTITY;
		public const string ROLE_ENTITY = XMLRoleEntityFormatter.ROLE_ENTITY;
	}
}
