// Stand-in for the Prometheus Design Tool data model (au.edu.rmit.cs.prometheus.datamodel.jacob): plain entity data holders, written from 002's extras/pdt callers.
using BaseList = aos.apib.BaseList;

namespace au.edu.rmit.cs.prometheus.datamodel.jacob
{
    [System.Serializable]
    public abstract class Entity : java.lang.Object
    {
        protected string name, description, globalIdentifier;
        protected int uniqueId;
        protected Entity() { }
        // The number an entities file keys the entity by (references name it).
        public virtual int getUniqueId() => uniqueId;
        public virtual void setUniqueId(int id) { uniqueId = id; }
        public virtual string getName() => name;
        public virtual void setName(string name) { this.name = name; }
        public virtual string getDescription() => description;
        public virtual void setDescription(string description) { this.description = description; }
        public virtual string getGlobalIdentifier() => globalIdentifier;
        public virtual void setGlobalIdentifier(string id) { globalIdentifier = id; }
        public override string toString() => name ?? base.toString();
    }

    [System.Serializable]
    public class Action : Entity
    {
        protected string durationDescription, durationType, failureDetector, failureNotificationDescription, parameters, partialChange, scope, sideEffects;
        public Action() { }
        public virtual string getDurationDescription() => durationDescription;
        public virtual void setDurationDescription(string v) { durationDescription = v; }
        public virtual string getDurationType() => durationType;
        public virtual void setDurationType(string v) { durationType = v; }
        public virtual string getFailureDetector() => failureDetector;
        public virtual void setFailureDetector(string v) { failureDetector = v; }
        public virtual string getFailureNotificationDescription() => failureNotificationDescription;
        public virtual void setFailureNotificationDescription(string v) { failureNotificationDescription = v; }
        public virtual string getParameters() => parameters;
        public virtual void setParameters(string v) { parameters = v; }
        public virtual string getPartialChange() => partialChange;
        public virtual void setPartialChange(string v) { partialChange = v; }
        public virtual string getScope() => scope;
        public virtual void setScope(string v) { scope = v; }
        public virtual string getSideEffects() => sideEffects;
        public virtual void setSideEffects(string v) { sideEffects = v; }
    }

    // The entity lists an agent or capability holds.
    [System.Serializable]
    public abstract class Container : Entity
    {
        protected readonly BaseList actions = new BaseList(), capabilities = new BaseList(), data = new BaseList(), goals = new BaseList(), messages = new BaseList(), percepts = new BaseList(), plans = new BaseList(), protocols = new BaseList();
        protected Container() { }
        public virtual void addAction(Action e) => actions.add(e);
        public virtual void addCapability(Capability e) => capabilities.add(e);
        public virtual void addData(Data e) => data.add(e);
        public virtual void addGoal(Goal e) => goals.add(e);
        public virtual void addMessage(Message e) => messages.add(e);
        public virtual void addPercept(Percept e) => percepts.add(e);
        public virtual void addPlan(Plan e) => plans.add(e);
        public virtual void addProtocol(Protocol e) => protocols.add(e);
        public virtual BaseList getActions() => actions;
        public virtual BaseList getCapabilities() => capabilities;
        public virtual BaseList getData() => data;
        public virtual BaseList getGoals() => goals;
        public virtual BaseList getMessages() => messages;
        public virtual BaseList getPercepts() => percepts;
        public virtual BaseList getPlans() => plans;
        public virtual BaseList getProtocols() => protocols;
    }

    [System.Serializable]
    public class Agent : Container
    {
        protected int cardinalityMinimum, cardinalityMaximum;
        protected bool initialisation, demise;
        protected Lifetime lifetime;
        protected readonly BaseList roles = new BaseList();
        public Agent() { }
        public virtual int getCardinalityMinimum() => cardinalityMinimum;
        public virtual void setCardinalityMinimum(int v) { cardinalityMinimum = v; }
        public virtual int getCardinalityMaximum() => cardinalityMaximum;
        public virtual void setCardinalityMaximum(int v) { cardinalityMaximum = v; }
        public virtual bool getInitialisation() => initialisation;
        public virtual void setInitialisation(bool v) { initialisation = v; }
        public virtual bool getDemise() => demise;
        public virtual void setDemise(bool v) { demise = v; }
        public virtual Lifetime getLifetime() => lifetime;
        public virtual void setLifetime(Lifetime v) { lifetime = v; }
        public virtual void addRole(Role e) => roles.add(e);
        public virtual BaseList getRoles() => roles;
    }

    [System.Serializable]
    public class Capability : Container
    {
        public Capability() { }
    }

    [System.Serializable]
    public class Data : Entity
    {
        protected string dataType, includedFields, writtenWhen;
        protected bool externalToSystem, initialisation, persistent;
        protected readonly BaseList dataConnections = new BaseList(), readByActions = new BaseList(), readByCapabilities = new BaseList(), readByGoals = new BaseList(), readByPlans = new BaseList(), writtenByActions = new BaseList(), writtenByCapabilities = new BaseList(), writtenByPlans = new BaseList();
        public Data() { }
        public virtual string getDataType() => dataType;
        public virtual void setDataType(string v) { dataType = v; }
        public virtual string getIncludedFields() => includedFields;
        public virtual void setIncludedFields(string v) { includedFields = v; }
        public virtual string getWrittenWhen() => writtenWhen;
        public virtual void setWrittenWhen(string v) { writtenWhen = v; }
        public virtual bool getExternalToSystem() => externalToSystem;
        public virtual void setExternalToSystem(bool v) { externalToSystem = v; }
        public virtual bool getInitialisation() => initialisation;
        public virtual void setInitialisation(bool v) { initialisation = v; }
        public virtual bool getPersistent() => persistent;
        public virtual void setPersistent(bool v) { persistent = v; }
        public virtual void addDataConnection(DataConnection e) => dataConnections.add(e);
        public virtual void addReadByAction(Action e) => readByActions.add(e);
        public virtual void addReadByCapability(Capability e) => readByCapabilities.add(e);
        public virtual void addReadByGoal(Goal e) => readByGoals.add(e);
        public virtual void addReadByPlan(Plan e) => readByPlans.add(e);
        public virtual void addWrittenByAction(Action e) => writtenByActions.add(e);
        public virtual void addWrittenByCapability(Capability e) => writtenByCapabilities.add(e);
        public virtual void addWrittenByPlan(Plan e) => writtenByPlans.add(e);
    }

    [System.Serializable]
    public class DataConnection : Entity
    {
        protected Data dataType;
        protected string type;
        protected DataConnection parentConnection;
        protected readonly BaseList childConnections = new BaseList(), readingEntities = new BaseList(), writingEntities = new BaseList();
        public DataConnection() { }
        public virtual Data getDataType() => dataType;
        public virtual void setDataType(Data v) { dataType = v; }
        public virtual string getType() => type;
        public virtual void setType(string v) { type = v; }
        public virtual DataConnection getParentConnection() => parentConnection;
        public virtual void setParentConnection(DataConnection v) { parentConnection = v; }
        public virtual void addChildConnection(DataConnection e) => childConnections.add(e);
        public virtual BaseList getChildConnections() => childConnections;
        public virtual BaseList getReadingEntities() => readingEntities;
        public virtual BaseList getWritingEntities() => writingEntities;
        // Reading and writing entities of any kind (goal, percept, plan, action, capability), in the order added.
        public virtual void addReadingAction(Action e) => readingEntities.add(e);
        public virtual void addReadingCapability(Capability e) => readingEntities.add(e);
        public virtual void addReadingGoal(Goal e) => readingEntities.add(e);
        public virtual void addReadingPercept(Percept e) => readingEntities.add(e);
        public virtual void addReadingPlan(Plan e) => readingEntities.add(e);
        public virtual void addWritingAction(Action e) => writingEntities.add(e);
        public virtual void addWritingCapability(Capability e) => writingEntities.add(e);
        public virtual void addWritingGoal(Goal e) => writingEntities.add(e);
        public virtual void addWritingPercept(Percept e) => writingEntities.add(e);
        public virtual void addWritingPlan(Plan e) => writingEntities.add(e);
    }

    [System.Serializable]
    public class Goal : Entity
    {
        protected bool orRefined;
        protected string scope;
        protected readonly BaseList subGoals = new BaseList();
        public Goal() { }
        public virtual bool getOrRefined() => orRefined;
        public virtual void setOrRefined(bool v) { orRefined = v; }
        public virtual string getScope() => scope;
        public virtual void setScope(string v) { scope = v; }
        public virtual void addSubGoal(Goal e) => subGoals.add(e);
    }

    [System.Serializable]
    public class Message : Entity
    {
        protected string coverageDescription, covered, informationCarried, overlap, overlapDescription, purpose;
        protected readonly BaseList distribution = new BaseList();
        public Message() { }
        public virtual string getCoverageDescription() => coverageDescription;
        public virtual void setCoverageDescription(string v) { coverageDescription = v; }
        public virtual string getCovered() => covered;
        public virtual void setCovered(string v) { covered = v; }
        public virtual string getInformationCarried() => informationCarried;
        public virtual void setInformationCarried(string v) { informationCarried = v; }
        public virtual string getOverlap() => overlap;
        public virtual void setOverlap(string v) { overlap = v; }
        public virtual string getOverlapDescription() => overlapDescription;
        public virtual void setOverlapDescription(string v) { overlapDescription = v; }
        public virtual string getPurpose() => purpose;
        public virtual void setPurpose(string v) { purpose = v; }
        public virtual void addMessageDistributionPair(MessageDistributionPair e) => distribution.add(e);
    }

    [System.Serializable]
    public class MessageDistributionPair : Entity
    {
        protected Message messageType;
        protected string type;
        protected MessageDistributionPair parentDistributionPair;
        protected readonly BaseList childDistributionPairs = new BaseList(), fromEntities = new BaseList(), toEntities = new BaseList();
        public MessageDistributionPair() { }
        public virtual Message getMessageType() => messageType;
        public virtual void setMessageType(Message v) { messageType = v; }
        public virtual string getType() => type;
        public virtual void setType(string v) { type = v; }
        public virtual void setParentDistributionPair(MessageDistributionPair v) { parentDistributionPair = v; }
        public virtual void addChildDistributionPair(MessageDistributionPair e) => childDistributionPairs.add(e);
        // Senders and receivers of any kind (agent, role, information, unspecified pair), in the order added.
        public virtual void addFromAgent(Agent e) => fromEntities.add(e);
        public virtual void addFromRole(Role e) => fromEntities.add(e);
        public virtual void addFromInformation(Data e) => fromEntities.add(e);
        public virtual void addFromUnspecified(MessageDistributionPair e) => fromEntities.add(e);
        public virtual void addToAgent(Agent e) => toEntities.add(e);
        public virtual void addToRole(Role e) => toEntities.add(e);
        public virtual void addToInformation(Data e) => toEntities.add(e);
        public virtual void addToUnspecified(MessageDistributionPair e) => toEntities.add(e);
    }

    [System.Serializable]
    public class Percept : Entity
    {
        protected string frequency, informationCarried, knowledgeUpdated, processing, scope, source;
        protected readonly BaseList agentsResponding = new BaseList();
        public Percept() { }
        public virtual string getFrequency() => frequency;
        public virtual void setFrequency(string v) { frequency = v; }
        public virtual string getInformationCarried() => informationCarried;
        public virtual void setInformationCarried(string v) { informationCarried = v; }
        public virtual string getKnowledgeUpdated() => knowledgeUpdated;
        public virtual void setKnowledgeUpdated(string v) { knowledgeUpdated = v; }
        public virtual string getProcessing() => processing;
        public virtual void setProcessing(string v) { processing = v; }
        public virtual string getScope() => scope;
        public virtual void setScope(string v) { scope = v; }
        public virtual string getSource() => source;
        public virtual void setSource(string v) { source = v; }
        public virtual void addAgentsResponding(Agent e) => agentsResponding.add(e);
        public virtual BaseList getAgentsResponding() => agentsResponding;
    }

    [System.Serializable]
    public class Plan : Entity
    {
        protected string context, failure, failureRecovery, procedure;
        protected readonly BaseList triggers = new BaseList(), goals = new BaseList(), actions = new BaseList(), percepts = new BaseList(), incomingMessages = new BaseList(), outgoingMessages = new BaseList(), data = new BaseList();
        public Plan() { }
        public virtual string getContext() => context;
        public virtual void setContext(string v) { context = v; }
        public virtual string getFailure() => failure;
        public virtual void setFailure(string v) { failure = v; }
        public virtual string getFailureRecovery() => failureRecovery;
        public virtual void setFailureRecovery(string v) { failureRecovery = v; }
        public virtual string getProcedure() => procedure;
        public virtual void setProcedure(string v) { procedure = v; }
        // Triggers of any kind (goal, percept, message).
        public virtual BaseList getTriggers() => triggers;
        public virtual BaseList getGoals() => goals;
        public virtual BaseList getActions() => actions;
        public virtual BaseList getPercepts() => percepts;
        public virtual BaseList getIncomingMessages() => incomingMessages;
        public virtual BaseList getOutgoingMessages() => outgoingMessages;
        public virtual BaseList getData() => data;
    }

    [System.Serializable]
    public class Role : Entity
    {
        protected string scope;
        protected readonly BaseList goals = new BaseList(), actions = new BaseList(), percepts = new BaseList(), incomingMessages = new BaseList(), outgoingMessages = new BaseList(), dataRead = new BaseList(), dataWritten = new BaseList();
        public Role() { }
        public virtual string getScope() => scope;
        public virtual void setScope(string v) { scope = v; }
        public virtual BaseList getGoals() => goals;
        public virtual BaseList getActions() => actions;
        public virtual BaseList getPercepts() => percepts;
        public virtual BaseList getIncomingMessages() => incomingMessages;
        public virtual BaseList getOutgoingMessages() => outgoingMessages;
        public virtual BaseList getDataRead() => dataRead;
        public virtual BaseList getDataWritten() => dataWritten;
    }

    [System.Serializable]
    public class Protocol : Entity
    {
        protected string notes, aumlText;
        protected readonly BaseList includedMessages = new BaseList(), protocolDistributionPairs = new BaseList(), agents = new BaseList(), scenarios = new BaseList();
        public Protocol() { }
        public virtual string getNotes() => notes;
        public virtual void setNotes(string v) { notes = v; }
        public virtual string getAumlText() => aumlText;
        public virtual void setAumlText(string v) { aumlText = v; }
        public virtual BaseList getIncludedMessages() => includedMessages;
        public virtual BaseList getProtocolDistributionPairs() => protocolDistributionPairs;
        public virtual BaseList getAgents() => agents;
        public virtual BaseList getScenarios() => scenarios;
    }

    [System.Serializable]
    public class ProtocolDistributionPair : Entity
    {
        protected Protocol protocolType;
        protected Agent agent1, agent2;
        public ProtocolDistributionPair() { }
        public virtual Protocol getProtocolType() => protocolType;
        public virtual void setProtocolType(Protocol v) { protocolType = v; }
        public virtual Agent getAgent1() => agent1;
        public virtual void setAgent1(Agent v) { agent1 = v; }
        public virtual Agent getAgent2() => agent2;
        public virtual void setAgent2(Agent v) { agent2 = v; }
    }

    [System.Serializable]
    public class Scenario : Entity
    {
        protected readonly BaseList steps = new BaseList();
        public Scenario() { }
        public virtual BaseList getSteps() => steps;
        public virtual void addStep(Step e) => steps.add(e);
    }

    // One step of a scenario: its kind (goal, action, percept, scenario, other) and the roles involved.
    [System.Serializable]
    public class Step : Entity
    {
        protected string type;
        protected readonly BaseList roles = new BaseList();
        public Step() { }
        public virtual string getType() => type;
        public virtual void setType(string v) { type = v; }
        public virtual BaseList getRoles() => roles;
        public virtual void addRole(Role e) => roles.add(e);
    }

    [System.Serializable]
    public class Lifetime : Entity
    {
    }
}
