/*
 * Turns action, constraint and timer expressions into token streams, finds which system properties
 * and agent properties they read or assign, reserves those properties through a PropertiesService,
 * evaluates the expressions with the ExpressioAvaluar machine, and then releases the properties
 * with their current values. Subclasses supply the scene data that name lookup and parsing rely
 * on: variables, properties, states, ontology, history and conversation. Every method shares the
 * per-evaluation state held in the collection fields, so calls follow a fixed order: clear,
 * optionally setBindings, the add methods, allocateNecessaryProperties, then verifyConstraints,
 * calculeTimeExpression or doActions, and finally deallocateNecessaryProperties. During
 * extraction, an agent property written as variable.property is rewritten into one name token
 * agent:role.property, the same name later given to the AgentPropertyVariable that carries the
 * reserved value.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
using java.util;
using org.apache.log4j;
using Binding = es.quatavan.welvinia.melbevan.ameli.kernel.scene.Binding;
using Estat = es.quatavan.welvinia.melbevan.ameli.kernel.scene.Estat;
using Historia = es.quatavan.welvinia.melbevan.ameli.kernel.scene.Historia;
using OneValueVariable = es.quatavan.welvinia.melbevan.ameli.kernel.scene.OneValueVariable;
using PropertyVariable = es.quatavan.welvinia.melbevan.ameli.kernel.scene.PropertyVariable;
using Variable = es.quatavan.welvinia.melbevan.ameli.kernel.scene.Variable;
using AgentType = es.quatavan.welvinia.melbevan.common.model.AgentType;
using MultipleProtocolNode = es.quatavan.welvinia.melbevan.common.model.MultipleProtocolNode;
using Named = es.quatavan.welvinia.melbevan.common.model.Named;
using Ontology = es.quatavan.welvinia.melbevan.common.model.Ontology;
using Property = es.quatavan.welvinia.melbevan.common.model.Property;
using AgentPropertyVariable = es.quatavan.welvinia.melbevan.ameli.kernel.scene.AgentPropertyVariable;
using ConversationAttribute = es.quatavan.welvinia.melbevan.ameli.content.ConversationAttribute;
namespace es.quatavan.welvinia.melbevan.ameli.kernel.constraints {
    
    
    /// <summary>
    /// Abstract base: subclasses supply the scene data through the six abstract getters, and each
    /// lookup calls them again rather than caching their results.
    /// </summary>
    public abstract class ExpressionManager : java.lang.Object {
        
        /// <summary>
        /// Tokenizers of the actions accepted by addActions, kept in input order with their name
        /// tokens already rewritten; doActions parses them in this order.
        /// </summary>
        [Signature("Ljava/util/ArrayList<Les/quatavan/welvinia/melbevan/ameli/kernel/constraints/ExpressioTokenizer;>;")]
        protected internal java.util.ArrayList actions;
        
        /// <summary>
        /// Tokenizers of the constraints accepted by addConstraints; verifyConstraints checks them
        /// in this order and stops at the first that is not true.
        /// </summary>
        [Signature("Ljava/util/ArrayList<Les/quatavan/welvinia/melbevan/ameli/kernel/constraints/ExpressioTokenizer;>;")]
        protected internal java.util.ArrayList constraints;
        
        /// <summary>
        /// Names of system properties found during extraction; as a TreeSet it keeps a name met in
        /// several expressions only once, and it is passed whole to blockProperties.
        /// </summary>
        [Signature("Ljava/util/TreeSet<Ljava/lang/String;>;")]
        protected internal java.util.TreeSet systemProperties;
        
        /// <summary>
        /// Properties each agent must provide, keyed by "agent:role", for example "ag1:r1" mapped
        /// to {"price"}; allocateAgentProperties splits the key back at its first ':'.
        /// </summary>
        [Signature("Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/TreeSet<Ljava/lang/String;>;>;")]
        protected internal java.util.TreeMap agentProperties;
        
        /// <summary>
        /// Reference names (agent:role.property) of agent properties that appeared right after '?';
        /// getExpressionBindings turns the reserved ones into extra bindings for verifyConstraints.
        /// </summary>
        [Signature("Ljava/util/TreeSet<Ljava/lang/String;>;")]
        protected internal java.util.TreeSet propertiesBindings;
        
        /// <summary>
        /// Externally supplied bindings, null until setBindings is called; searched to find which
        /// agent a variable stands for, and passed, possibly extended, to the evaluator in
        /// verifyConstraints.
        /// </summary>
        [Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/Binding;>;")]
        protected internal java.util.List bindings;
        
        /// <summary>
        /// Service that blocks and unblocks properties; it may be null, and then every allocation
        /// or release that has something to do logs an error and fails.
        /// </summary>
        protected internal PropertiesService propertiesService;
        
        /// <summary>
        /// One OneValueVariable per Property returned by blockProperties; on release its current
        /// value is copied back as the Property's default value.
        /// </summary>
        [Signature("Ljava/util/ArrayList<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/OneValueVariable;>;")]
        protected internal java.util.ArrayList blockedSystemProperties;
        
        /// <summary>
        /// Reserved agent properties, keyed by "agent:role", each a list of OneValueVariable; a key
        /// is removed only after its properties have been unblocked.
        /// </summary>
        [Signature("Ljava/util/TreeMap<Ljava/lang/String;Ljava/util/List;>;")]
        protected internal java.util.TreeMap blockedAgentProperties;
        
        /// <summary>
        /// One evaluator serves every expression and is reset before each evaluation.
        /// </summary>
        protected internal ExpressioAvaluar maquina;
        
        /// <summary>
        /// Logger for parse, evaluation and service errors; every message is guarded by an ERROR
        /// level check.
        /// </summary>
        protected internal org.apache.log4j.Logger logger;
        
        /// <summary>
        /// Scene variables, searched by name in getVariable and copied into the parser's variable
        /// list; may be null.
        /// </summary>
        [Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/Variable;>;")]
        public abstract java.util.List getVariables();
        
        /// <summary>
        /// Scene properties; getProperty casts each element to PropertyVariable, and
        /// getExpressionProperties puts them first in the parser's property list. May be null.
        /// </summary>
        [Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/Variable;>;")]
        public abstract java.util.List getProperties();
        
        /// <summary>
        /// States searched by getState, each element cast to Estat, and handed to every parser; may
        /// be null.
        /// </summary>
        public abstract java.util.List getStates();
        
        /// <summary>
        /// Ontology handed to each ExpressioParser.
        /// </summary>
        public abstract Ontology getOntology();
        
        /// <summary>
        /// History handed to the evaluator on every run.
        /// </summary>
        public abstract Historia getHistory();
        
        /// <summary>
        /// Conversation passed to the service when system properties are blocked and unblocked.
        /// </summary>
        public abstract ConversationAttribute getConversation();
        
        /// <summary>
        /// Computes a node's timer delay. It returns -1 when the node or its time expression is
        /// missing, when the expression or a constraint can't be parsed, when properties can't be
        /// reserved, when a constraint is not true, or when the expression yields no number;
        /// otherwise it returns the expression's value as a long, computed with the reserved
        /// properties in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    166, 190, 99, 139, 102, 206, 218, 136, 
                    168, 199})]
        public virtual long calculeNodeTimerTime(MultipleProtocolNode node, java.util.Map agentsRoles) {
            long time = -1;
            if ((node!= null) && (node.getTimerTimeExpression() != null)) {
                // Starts from empty state and sets bindings to null, so agent names in these
                // expressions can only come from each variable's last value.
                this.clear();
                // The time expression is extracted before the constraints so that the property
                // sets filled by both are reserved together by one allocation.
                ExpressioTokenizer timeExpression = this.addTimeExpressionProperties(node.getTimerTimeExpression(), agentsRoles);
                // With &&, constraints are added only if the time expression parsed, and
                // allocation happens only if both steps succeeded.
                if ((timeExpression != null) && (this.addConstraints(node.getTimerConstraints(), agentsRoles) && this.allocateNecessaryProperties())) {
                    // The time is computed only when every constraint holds; otherwise time stays
                    // -1.
                    if (this.verifyConstraints()) {
                        time = this.calculeTimeExpression(timeExpression);
                    }
                    // Release happens only inside this branch because allocateNecessaryProperties
                    // already hands back what it took when it fails.
                    this.deallocateNecessaryProperties();
                }
            }
            return time;
        }
        
        /// <summary>
        /// Runs a node's timer actions between a reservation and a release; node must be non-null.
        /// It does not call clear, so property sets left by an earlier call such as
        /// calculeNodeTimerTime are reserved again along with those the actions need. The result of
        /// doActions is not returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    166, 231, 151, 103, 167})]
        public virtual void doNodeTimerActions(MultipleProtocolNode node, java.util.Map agentsRoles) {
            // upDateActions replaces the action list; if any action fails to parse, nothing is
            // reserved and no action runs.
            if (this.upDateActions(node.getTimerActions(), agentsRoles) && this.allocateNecessaryProperties()) {
                this.doActions();
                this.deallocateNecessaryProperties();
            }
        }
        
        /// <summary>
        /// Main constructor: starts with empty collections and no bindings; the two public
        /// constructors delegate here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    125, 136, 103, 103, 103, 108, 108, 107, 
                    107, 107, 107, 139, 135})]
        protected internal ExpressionManager(org.apache.log4j.Logger logger, ExpressioAvaluar maquina, PropertiesService propertiesService) {
            this.logger = logger;
            this.maquina = maquina;
            this.propertiesService = propertiesService;
            // Initial capacity 0; addActions and addConstraints grow the lists with ensureCapacity
            // before adding.
            this.actions = new java.util.ArrayList(0);
            this.constraints = new java.util.ArrayList(0);
            this.systemProperties = new java.util.TreeSet();
            this.agentProperties = new java.util.TreeMap();
            this.propertiesBindings = new java.util.TreeSet();
            this.blockedSystemProperties = new java.util.ArrayList();
            this.blockedAgentProperties = new java.util.TreeMap();
            this.bindings = null;
        }
        
        /// <summary>
        /// Parses each action string into a tokenizer, records the properties it needs, and appends
        /// it to actions, holding the input list's lock while reading. A null or empty list returns
        /// true. On the first string that fails, either by a parse error or by an agent without
        /// binding or role, it logs the error, removes positions i-1 down to 0 of actions, and
        /// returns false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    161, 175, 145, 136, 103, 108, 147, 205, 
                    104, 105, 254, 81, 255, 0, 49, 130, 
                    114, 223, 18, 136, 13, 230, 70, 251, 
                    41, 244, 93, 181})]
        public virtual bool addActions(java.util.List arcActions, java.util.Map agentsRoles) {
            if ((arcActions != null) && (!arcActions.isEmpty())) {
                lock(arcActions) {
                    int size = arcActions.size();
                    this.actions.ensureCapacity(size);
                    for (int i = 0; i < size; ++i) {
                        // The cast to string runs before the try, so an element of another type is
                        // not caught by the handler below.
                        string action = (string)arcActions.@get(i);
                        try {
                            ExpressioTokenizer tokenizer = new ExpressioTokenizer(action);
                            // Extraction rewrites tokens in place and may throw ExceptionTokenizer
                            // when an agent can't be resolved; the tokenizer is added only after
                            // extraction succeeds.
                            this.extractActionProperties(tokenizer, agentsRoles);
                            this.actions.add(tokenizer);
                        } catch (ExceptionTokenizer t) {
                            if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                                this.logger.error(new StringBuilder().append("Can't parse the action '").append(action).append("'.").toString(), t);
                            }
                            // Example: a failure at i = 2 removes positions 1 and 0, which are the
                            // two actions added by this call when the list started empty, as
                            // upDateActions ensures.
                            for (i--; i >= 0; i += -1)
                                this.actions.remove(i);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Handles the first name of an action, which may be an assignment target, and then scans
        /// the rest with extractExpressionProperties. Nothing happens unless the next token is of
        /// type 4, the type whose value is read as a name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    162, 126, 140, 103, 103, 98, 108, 105, 
                    159, 7, 103, 103, 141, 109, 106, 132, 
                    205, 238, 70, 173, 104, 103, 103, 130, 
                    255, 2, 69, 205, 137, 167})]
        protected internal virtual void extractActionProperties(ExpressioTokenizer tokenizer, java.util.Map agentsRoles) {
            if (tokenizer.isNextToken('\u0004')) {
                // The mark is taken before the first token so that reset(mark) at the end puts the
                // position back where it was.
                int mark = tokenizer.mark();
                ExpressioToken token = tokenizer.nextToken();
                ExpressioToken variableNameToken = token;
                string variableName = ((string)token.getValue());
                Variable variable = this.getVariable(variableName);
                // An agent-typed variable followed by '.' and a name is an agent property, such as
                // buyer.price.
                if ((variable != null) && (variable.getType() is AgentType) && tokenizer.areNextTokens('.', '\u0004')) {
                    tokenizer.nextToken();
                    token = tokenizer.nextToken();
                    // A '(' after the name marks a call, which is left untouched and needs no
                    // property.
                    if (!tokenizer.isNextToken('(')) {
                        string propertyName = ((string)token.getValue());
                        // A bound agent name is used first; otherwise the variable's last value
                        // supplies it (isBound true), and a missing agent throws.
                        string agentName = this.searchAgentBinding(variable);
                        if (agentName != null) {
                            this.addAgentNecessaryProperty(agentName, agentsRoles, propertyName);
                        } else {
                            agentName = this.addAgentNecessaryProperty(variable, agentsRoles, propertyName, true);
                        }
                        // Example: buyer bound to "ag1" and agentsRoles {ag1 -> r1}: the first
                        // token becomes "ag1:r1.price" and agentProperties["ag1:r1"] gains
                        // "price".
                        propertyName = this.buildAgentPropertyRefID(agentName, agentsRoles, propertyName);
                        variableNameToken.setValor(propertyName);
                        // Removes the '.' and property-name tokens just read, so the three tokens
                        // collapse into the single rewritten name token.
                        tokenizer.removePreviousToken();
                        tokenizer.removePreviousToken();
                    }
                } else if ((variable == null) && (this.getProperty(variableName) == null)) {
                    if (tokenizer.isNextToken('.') || tokenizer.isNextToken('=')) {
                        this.systemProperties.add(variableName);
                    }
                }
                // Scans the remainder as a non-constraint expression, so agent names there may
                // come from bindings.
                this.extractExpressionProperties(tokenizer, agentsRoles, false);
                tokenizer.reset(mark);
            }
        }
        
        /// <summary>
        /// Returns the value of the first binding whose variable is this same object (reference
        /// equality) and whose value is a string; returns null when bindings are null or empty or
        /// nothing matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    161, 91, 152, 108, 134, 114, 103, 145, 
                    231, 58, 230, 77})]
        protected internal virtual string searchAgentBinding(Variable variable) {
            if ((this.bindings != null) && (!this.bindings.isEmpty())) {
                int size = this.bindings.size();
                for (int i = 0; i < size; ++i) {
                    Binding binding = (Binding)this.bindings.@get(i);
                    object value = binding.getValor();
                    if ((binding.getVariable() == variable) && (value is string)) {
                        return (string)value;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Looks up the agent's role and records the property under agent:role. A null map, or an
        /// agent missing from it, throws ExceptionTokenizer, which the add methods turn into a
        /// logged failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    162, 35, 98, 131, 141, 131, 255, 16, 
                    69, 169})]
        protected internal virtual void addAgentNecessaryProperty(string agentName, java.util.Map agentsRoles, string propertyName) {
            string role = null;
            if (agentsRoles != null) {
                role = (string)agentsRoles.@get(agentName);
            }
            if (role == null) {
                string message = new StringBuilder().append("The agent  '").append(agentName).append("' doesn't have a role.").toString();
                throw new ExceptionTokenizer(message);
            }
            this.addAgentNecessaryProperty(agentName, role, propertyName);
        }
        
        /// <summary>
        /// Records one property under the key agent:role and creates the set on first use; the
        /// TreeSet drops repeats, so price requested twice for ag1:r1 is reserved once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    161, 43, 127, 2, 114, 131, 102, 142, 
                    136})]
        protected internal virtual void addAgentNecessaryProperty(string agent, string role, string property) {
            string agentRef = new StringBuilder().append(agent).append(":").append(role).toString();
            java.util.TreeSet propertiesSet = (java.util.TreeSet)this.agentProperties.@get(agentRef);
            if (propertiesSet == null) {
                propertiesSet = new java.util.TreeSet();
                this.agentProperties.put(agentRef, propertiesSet);
            }
            propertiesSet.add(property);
        }
        
        /// <summary>
        /// Builds the reference name agent:role.property; for example ("ag1", "r1", "price") gives
        /// "ag1:r1.price". Rewritten tokens, AgentPropertyVariable names and propertiesBindings all
        /// use this form, so they must stay in step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    162, 67, 102, 104, 108, 104, 108, 104})]
        protected internal virtual string buildAgentPropertyRefID(string agentName, string agentRole, string propertyName) {
            StringBuffer stringBuffer = new StringBuffer();
            stringBuffer.append(agentName);
            stringBuffer.append(":");
            stringBuffer.append(agentRole);
            stringBuffer.append(".");
            stringBuffer.append(propertyName);
            return stringBuffer.toString();
        }
        
        /// <summary>
        /// Linear search of getVariables by exact name; the first match wins, and the result is
        /// null when the list is null, empty, or lacks the name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 184, 103, 139, 103, 134, 109, 142, 
                    226, 59, 230, 76})]
        public virtual Variable getVariable(string name) {
            java.util.List variables = this.getVariables();
            if ((variables != null) && (!variables.isEmpty())) {
                int size = variables.size();
                for (int i = 0; i < size; ++i) {
                    Variable variable = (Variable)variables.@get(i);
                    if (variable.getName().Equals((object)name))
                        return variable;
                }
            }
            return null;
        }
        
        /// <summary>
        /// Finds the agent a variable stands for and records the property for it. With isBound, the
        /// agent is the variable's last value if that is a string; otherwise it is the first string
        /// binding of the variable. When no agent is found it throws ExceptionTokenizer naming the
        /// variable and property; otherwise it returns the name for building the reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    158, 245, 67, 98, 131, 103, 136, 199, 
                    130, 168, 131, 255, 37, 72, 105})]
        protected internal virtual string addAgentNecessaryProperty(Variable variable, java.util.Map agentsRoles, string propertyName, bool isBound) {
            bool bound = isBound;
            string agentName = null;
            if (bound) {
                object valor = variable.getUltimValor();
                if (valor is string) {
                    agentName = (string)valor;
                }
            } else {
                agentName = this.searchAgentBinding(variable);
            }
            if (agentName == null) {
                string message = new StringBuilder().append("No agent is assigned to the binding of the variable '").append(variable.getName()).append("', so it can't get the value for the property '").append(propertyName).append("'.").toString();
                throw new ExceptionTokenizer(message);
            }
            this.addAgentNecessaryProperty(agentName, agentsRoles, propertyName);
            return agentName;
        }
        
        /// <summary>
        /// Role-resolving form of buildAgentPropertyRefID. Both callers reach it right after
        /// addAgentNecessaryProperty has found the role in the same map; a missing role throws
        /// ExceptionTokenizer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    162, 96, 109, 131, 255, 16, 69})]
        protected internal virtual string buildAgentPropertyRefID(string agentName, java.util.Map agentsRoles, string propertyName) {
            string agentRole = (string)agentsRoles.@get(agentName);
            if (agentRole == null) {
                string message = new StringBuilder().append("The agent  '").append(agentName).append("' doesn't have a role.").toString();
                throw new ExceptionTokenizer(message);
            }
            return this.buildAgentPropertyRefID(agentName, agentRole, propertyName);
        }
        
        /// <summary>
        /// Same search as getVariable, over getProperties, with each element cast to
        /// PropertyVariable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 220, 103, 139, 103, 134, 109, 142, 
                    226, 59, 230, 76})]
        public virtual PropertyVariable getProperty(string name) {
            java.util.List properties = this.getProperties();
            if ((properties != null) && (!properties.isEmpty())) {
                int size = properties.size();
                for (int i = 0; i < size; ++i) {
                    PropertyVariable property = (PropertyVariable)properties.@get(i);
                    if (property.getName().Equals((object)name)) {
                        return property;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Scans every remaining token of an expression, rewrites agent properties into
        /// agent:role.property names, and collects the system and agent properties read.
        /// isConstraint decides where agent names come from: in constraints always from the
        /// variable itself (its last value, or its binding after '?'), elsewhere from bindings
        /// first. The position is restored at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    158, 174, 131, 105, 105, 103, 139, 104, 
                    147, 110, 100, 106, 106, 159, 7, 103, 
                    104, 110, 141, 99, 131, 138, 132, 235, 
                    70, 132, 244, 70, 173, 105, 103, 103, 
                    131, 238, 69, 255, 31, 72, 174, 98, 
                    108, 172, 133, 135})]
        protected internal virtual void extractExpressionProperties(ExpressioTokenizer tokenizer, java.util.Map agentsRoles, bool isConstraint) {
            bool isForBounded = isConstraint;
            // The starting flags come from the token just before the current position, so a scan
            // that begins right after '?' or '.' treats its first name accordingly.
            bool isUnarBoolType = tokenizer.isPreviousToken('?');
            bool isProperty = tokenizer.isPreviousToken('.');
            int mark = tokenizer.mark();
            while (tokenizer.hasNextToken()) {
                ExpressioToken token = tokenizer.nextToken();
                // A name right after '.' is a member name, not a variable, and skips this branch.
                if ((token.getTipus() == 4) && (!isProperty)) {
                    string variableName = ((string)token.getValor());
                    ExpressioToken variableNameToken = token;
                    Variable variable = this.getVariable(variableName);
                    Estat state = this.getState(variableName);
                    if ((variable != null) && (variable.getType() is AgentType) && tokenizer.areNextTokens('.', '\u0004')) {
                        tokenizer.nextToken();
                        token = tokenizer.nextToken();
                        string propertyName = ((string)token.getValue());
                        if (!tokenizer.isNextToken('(')) {
                            string agentName = null;
                            // Outside constraints, a bound agent is looked up first and its
                            // property recorded.
                            if (!isForBounded) {
                                agentName = this.searchAgentBinding(variable);
                                if (agentName != null) {
                                    this.addAgentNecessaryProperty(agentName, agentsRoles, propertyName);
                                }
                            }
                            if (agentName == null) {
                                // Fallback: after '?' the agent comes from the variable's binding
                                // (isBound false), otherwise from its last value; if no agent is
                                // found it throws.
                                agentName = this.addAgentNecessaryProperty(variable, agentsRoles, propertyName, (isUnarBoolType) ? false : true);
                            }
                            propertyName = this.buildAgentPropertyRefID(agentName, agentsRoles, propertyName);
                            variableNameToken.setValor(propertyName);
                            tokenizer.removePreviousToken();
                            tokenizer.removePreviousToken();
                            // After '?' the reference is remembered so getExpressionBindings can
                            // supply the reserved value as a binding; for example ?buyer.price
                            // adds "ag1:r1.price".
                            if (isUnarBoolType) {
                                this.propertiesBindings.add(propertyName);
                            }
                        }
                    } else if ((variable == null) && (state == null) && (this.getProperty(variableName) == null) && (!tokenizer.isPreviousToken('?') && (!tokenizer.isNextToken('(')))) {
                        // A single '=' marks an assignment target and is skipped, while '==' is a
                        // comparison and counts: in x == 3 the name x is added, in x = 3 it is
                        // not.
                        if (!tokenizer.isNextToken('=') || tokenizer.areNextTokens('=', '=')) {
                            this.systemProperties.add(variableName);
                        }
                    }
                } else {
                    // Any non-name token, or a name after '.', resets the flags from its own type:
                    // '?' or '.' sets the matching flag, and any other type clears both.
                    isUnarBoolType = ((token.getType() == '?') ? true : false);
                    isProperty = ((token.getType() == '.') ? true : false);
                }
            }
            // Rewinds so the parser later reads the tokenizer from where extraction started.
            tokenizer.reset(mark);
        }
        
        /// <summary>
        /// Same flow as addActions, applied to constraints and using extractExpressionProperties
        /// with isConstraint true. On failure it logs, removes positions i-1 down to 0 of
        /// constraints, and returns false; a null or empty list returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    162, 210, 145, 136, 103, 108, 147, 205, 
                    104, 106, 254, 82, 255, 0, 48, 130, 
                    114, 255, 18, 69, 136, 13, 230, 70, 
                    251, 40, 244, 94, 181})]
        public virtual bool addConstraints(java.util.List arcConstraints, java.util.Map agentsRoles) {
            if ((arcConstraints != null) && (!arcConstraints.isEmpty())) {
                lock(arcConstraints) {
                    int size = arcConstraints.size();
                    this.constraints.ensureCapacity(size);
                    for (int i = 0; i < size; ++i) {
                        string constraint = (string)arcConstraints.@get(i);
                        try {
                            ExpressioTokenizer tokenizer = new ExpressioTokenizer(constraint);
                            this.extractExpressionProperties(tokenizer, agentsRoles, true);
                            this.constraints.add(tokenizer);
                        } catch (ExceptionTokenizer t) {
                            if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                                this.logger.error(new StringBuilder().append("Can't parse the constraint '").append(constraint).append("'.").toString(), t);
                            }
                            for (i--; i >= 0; i += -1)
                                this.constraints.remove(i);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Exact-name search over getStates, casting each element to Estat; extraction uses it so
        /// that state names are not taken for system properties. Unlike the other lookups, it is
        /// not virtual.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    161, 0, 103, 139, 103, 134, 109, 142, 
                    226, 59, 230, 76})]
        public Estat getState(string name) {
            java.util.List states = this.getStates();
            if ((states != null) && (!states.isEmpty())) {
                int size = states.size();
                for (int i = 0; i < size; ++i) {
                    Estat state = (Estat)states.@get(i);
                    if (state.getName().Equals((object)name)) {
                        return state;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Builds the parser's property list: scene properties first, then reserved system
        /// properties, then one AgentPropertyVariable per reserved agent property. The initial
        /// capacity covers only the first two groups, and the list grows for the agent ones. Call
        /// it after allocation, or the reserved groups are empty.
        /// </summary>
        [Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/Variable;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    165, 193, 98, 103, 131, 137, 110, 135, 
                    131, 136, 141, 135})]
        protected internal virtual java.util.List getExpressionProperties() {
            int totalProperties = 0;
            java.util.List propertiesList = this.getProperties();
            if (propertiesList != null) {
                totalProperties += propertiesList.size();
            }
            totalProperties += this.blockedSystemProperties.size();
            java.util.ArrayList expressionProperties = new java.util.ArrayList(totalProperties);
            if (propertiesList != null) {
                expressionProperties.addAll(propertiesList);
            }
            expressionProperties.addAll(this.blockedSystemProperties);
            this.buildAgentExpressionReferences(expressionProperties);
            return expressionProperties;
        }
        
        /// <summary>
        /// Copies the scene variables, or starts empty when there are none, and appends the same
        /// agent property references as getExpressionProperties; working on a copy leaves the
        /// subclass's list unchanged.
        /// </summary>
        [Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/Variable;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    165, 219, 103, 131, 169, 166, 103})]
        protected internal virtual java.util.List getExpressionVariables() {
            java.util.List variablesList = this.getVariables();
            java.util.ArrayList expressionVariables;
            if (variablesList != null) {
                expressionVariables = new java.util.ArrayList(variablesList);
            } else {
                expressionVariables = new java.util.ArrayList();
            }
            this.buildAgentExpressionReferences(expressionVariables);
            return expressionVariables;
        }
        
        /// <summary>
        /// Builds the bindings for constraint evaluation: the stored bindings plus one Binding per
        /// reserved agent property whose reference was seen after '?'. When there is no such
        /// reference, or nothing was reserved for agents (logged as an error), the stored list is
        /// returned as it is, possibly null.
        /// </summary>
        [Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/Binding;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    165, 238, 181, 135, 141, 146, 208, 199, 
                    102, 136, 173, 108, 103, 139, 108, 115, 
                    147, 106, 107, 108, 105, 140, 144, 137, 
                    206, 143, 139, 245, 50, 235, 85, 133})]
        protected internal virtual java.util.List getExpressionBindings() {
            if ((this.propertiesBindings == null) || (this.propertiesBindings.isEmpty())) {
                return this.bindings;
            } else if (this.blockedAgentProperties.isEmpty()) {
                if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                    this.logger.error("Can not block the agent properties necessaries for the bindings.");
                }
                return this.bindings;
            }
            java.util.ArrayList expressionBindings = new java.util.ArrayList();
            if (this.bindings != null) {
                expressionBindings.addAll(this.bindings);
            }
            java.util.Set agents = this.blockedAgentProperties.keySet();
            java.util.Iterator agentsIterator = agents.iterator();
            while (agentsIterator.hasNext()) {
                string agentRefID = (string)agentsIterator.next();
                java.util.List blockedAgentProp = (java.util.List)this.blockedAgentProperties.@get(agentRefID);
                if ((blockedAgentProp != null) && (!blockedAgentProp.isEmpty())) {
                    // Keys have the form agent:role; splitting at the first ':' recovers both
                    // parts when the agent name itself has no ':'.
                    int separatorIndex = agentRefID.IndexOf(':');
                    string agentName = agentRefID.Substring(0, separatorIndex);
                    string agentRole = agentRefID.Substring(separatorIndex + 1);
                    int size = blockedAgentProp.size();
                    for (int i = 0; i < size; ++i) {
                        OneValueVariable blockedProperty = (OneValueVariable)blockedAgentProp.@get(i);
                        string propertyName = blockedProperty.getName();
                        string propertyRefID = this.buildAgentPropertyRefID(agentName, agentRole, propertyName);
                        // Example: with "ag1:r1.price" in propertiesBindings and price reserved
                        // for ag1:r1, a binding of that reference to its current value is added.
                        if (this.propertiesBindings.contains(propertyRefID)) {
                            AgentPropertyVariable agentProperty = new AgentPropertyVariable(propertyRefID, blockedProperty);
                            expressionBindings.add(new Binding(agentProperty, agentProperty.getValue()));
                        }
                    }
                }
            }
            return expressionBindings;
        }
        
        /// <summary>
        /// Reserves every collected system property name in one service call and wraps each
        /// returned Property in a OneValueVariable. Returns true when nothing is needed; logs and
        /// returns false when there is no service or the call throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    163, 250, 144, 136, 114, 223, 21, 226, 
                    70, 248, 69, 103, 108, 134, 109, 242, 
                    61, 230, 71, 156, 98, 114, 210, 226, 
                    71})]
        protected internal virtual bool allocateSystemProperties() {
            if (!this.systemProperties.isEmpty()) {
                if (this.propertiesService == null) {
                    if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                        this.logger.error(new StringBuilder().append("Doesn't exist a properties service, so can't allocate '").append(this.systemProperties).append("'.").toString());
                    }
                    return false;
                }
                try {
                    // The service receives the whole set together with the current conversation,
                    // and each element of the list it returns is stored.
                    java.util.List propList = this.propertiesService.blockProperties(this.systemProperties, this.getConversation());
                    int size = propList.size();
                    this.blockedSystemProperties.ensureCapacity(size);
                    for (int i = 0; i < size; ++i) {
                        Property prop = (Property)propList.@get(i);
                        this.blockedSystemProperties.add(new OneValueVariable(prop));
                    }
                    return true;
                } catch (System.Exception e) {
                    if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                        this.logger.error("Can't obtain the necessary properties.", e);
                    }
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Reserves properties agent by agent over a snapshot of the keys. If one agent fails,
        /// those reserved earlier in the loop are released and false is returned; for example, keys
        /// a1:r1, a2:r2, a3:r3 with a3 failing releases a1 and a2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    164, 51, 144, 191, 7, 99, 137, 107, 
                    108, 109, 172, 136, 108, 109, 110, 235, 
                    59, 232, 73, 226, 47, 233, 87, 194})]
        protected internal virtual bool allocateAgentProperties() {
            if (!this.agentProperties.isEmpty()) {
                // toArray gives a fixed copy of the keys, used for indexed access in both the main
                // loop and the rollback loop.
                object[] agentRefIDs = this.agentProperties.keySet().toArray(new string[this.agentProperties.size()]);
                int size = agentRefIDs.Length;
                for (int i = 0; i < size; ++i) {
                    int separatorIndex = ((string)agentRefIDs[i]).IndexOf(':');
                    string agentName = ((string)agentRefIDs[i]).Substring(0, separatorIndex);
                    string agentRole = ((string)agentRefIDs[i]).Substring(separatorIndex + 1);
                    if (!this.allocateAgentProperties(agentName, agentRole)) {
                        for (int j = 0; j < i; ++j) {
                            separatorIndex = ((string)agentRefIDs[j]).IndexOf(':');
                            agentName = ((string)agentRefIDs[j]).Substring(0, separatorIndex);
                            agentRole = ((string)agentRefIDs[j]).Substring(separatorIndex + 1);
                            this.deallocateAgentProperties(agentName, agentRole);
                        }
                        return false;
                    }
                }
                return true;
            }
            return true;
        }
        
        /// <summary>
        /// Releases reserved system properties: each is removed from the list and its current value
        /// written into its Property as the default, then all are unblocked in one call. The list
        /// is emptied before the service check, so after any failure the values are no longer held
        /// here and a second call returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    164, 214, 144, 108, 135, 141, 140, 136, 
                    109, 134, 110, 110, 137, 130, 149, 136, 
                    114, 223, 21, 226, 70, 146, 156, 98, 
                    114, 210, 226, 71})]
        protected internal virtual bool deallocateSystemProperties() {
            if (!this.blockedSystemProperties.isEmpty()) {
                int size = this.blockedSystemProperties.size();
                java.util.ArrayList properties = new java.util.ArrayList(size);
                // The lock covers the iteration and removal on the shared list.
                lock(this.blockedSystemProperties) {
                    java.util.Iterator propertiesIterator = this.blockedSystemProperties.iterator();
                    while (propertiesIterator.hasNext()) {
                        OneValueVariable p = (OneValueVariable)propertiesIterator.next();
                        propertiesIterator.@remove();
                        Property property = (Property)p.getType();
                        property.setDefaultValue(p.getValue());
                        properties.add(property);
                    }
                }
                if (this.propertiesService == null) {
                    if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                        this.logger.error(new StringBuilder().append("Doesn't exist a properties service, so can't deallocate '").append(this.systemProperties).append("'.").toString());
                    }
                    return false;
                }
                try {
                    this.propertiesService.unblockProperties(properties, this.getConversation());
                    return true;
                } catch (System.Exception e) {
                    if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                        this.logger.error("Can't unblock the necessary properties.", e);
                    }
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Reserves the properties recorded for one agent:role. When nothing is recorded it returns
        /// true without a service call. The list from blockAgentProperties is appended to
        /// blockedAgentProperties, and a null list gives false; a missing service or an exception
        /// is logged and gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    164, 148, 137, 134, 136, 114, 255, 32, 
                    69, 226, 70, 207, 191, 0, 98, 114, 
                    210, 226, 71})]
        protected internal virtual bool allocateAgentProperties(string agentName, string agentRole) {
            java.util.TreeSet agentProperties = this.getAgentNecessaryProperties(agentName, agentRole);
            if (agentProperties != null) {
                if (this.propertiesService == null) {
                    if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                        this.logger.error(new StringBuilder().append("Doesn't exist a properties service, so the properties'").append(agentProperties).append("' of the agent '").append(agentName).append("' can't be allocated.").toString());
                    }
                    return false;
                }
                try {
                    java.util.List blockedProperties = this.propertiesService.blockAgentProperties(agentName, agentRole, agentProperties);
                    return this.addBlockedAgentProperties(agentName, agentRole, blockedProperties);
                } catch (System.Exception e) {
                    if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                        this.logger.error("Can't obtain the necessary properties.", e);
                    }
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        /// Releases one agent's reserved properties, passing their current values as defaults, and
        /// returns true when nothing is reserved. The key is removed only after
        /// unblockAgentProperties succeeds, so after a failed release it stays in
        /// blockedAgentProperties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    165, 102, 137, 131, 130, 136, 114, 255, 
                    48, 69, 226, 70, 174, 127, 2, 109, 
                    151, 98, 114, 223, 34})]
        protected internal virtual bool deallocateAgentProperties(string agentName, string agentRole) {
            java.util.List blockedProperties = this.getBlockedAgentProperties(agentName, agentRole);
            if (blockedProperties == null) {
                return true;
            }
            if (this.propertiesService == null) {
                if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                    this.logger.error(new StringBuilder().append("Doesn't exist a properties service, so the properties '").append(blockedProperties).append("' of the agent '").append(agentName).append("' with the role '").append(agentRole).append("' can't be deallocated.").toString());
                }
                return false;
            }
            try {
                this.propertiesService.unblockAgentProperties(agentName, agentRole, blockedProperties);
                string agentKey = new StringBuilder().append(agentName).append(":").append(agentRole).toString();
                this.blockedAgentProperties.remove(agentKey);
                return true;
            } catch (System.Exception e) {
                if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                    this.logger.error(new StringBuilder().append("Can't unblock the properties of the agent '").append(agentName).append("' for the role '").append(agentRole).append("'.").toString(), e);
                }
                return false;
            }
        }
        
        /// <summary>
        /// Returns the recorded property set for agent:role, or null when it is missing or empty,
        /// so callers can skip the service call.
        /// </summary>
        [Signature("(Ljava/lang/String;Ljava/lang/String;)Ljava/util/TreeSet<Ljava/lang/String;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    161, 68, 127, 2, 114, 139, 162})]
        protected internal virtual java.util.TreeSet getAgentNecessaryProperties(string agent, string role) {
            string agentRef = new StringBuilder().append(agent).append(":").append(role).toString();
            java.util.TreeSet agentProperties = (java.util.TreeSet)this.agentProperties.@get(agentRef);
            if ((agentProperties == null) || agentProperties.isEmpty()) {
                return null;
            }
            return agentProperties;
        }
        
        /// <summary>
        /// Wraps each returned Property in a OneValueVariable under agent:role, adding to any
        /// existing list for that key instead of replacing it. Any null argument returns false and
        /// stores nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    164, 108, 137, 194, 127, 2, 103, 146, 
                    136, 103, 179, 134, 110, 255, 9, 61, 
                    230, 71})]
        protected internal virtual bool addBlockedAgentProperties(string agentName, string agentRole, java.util.List properties) {
            if (((object)agentName == null) || ((object)agentRole == null) || (properties == null)) {
                return false;
            }
            string agentRefID = new StringBuilder().append(agentName).append(":").append(agentRole).toString();
            int size = properties.size();
            java.util.List listAgentProperties = (java.util.List)this.blockedAgentProperties.@get(agentRefID);
            if (listAgentProperties == null) {
                listAgentProperties = new java.util.ArrayList(size);
                this.blockedAgentProperties.put(agentRefID, (java.util.ArrayList)listAgentProperties);
            }
            for (int i = 0; i < size; ++i) {
                Property agentTempProperty = (Property)properties.@get(i);
                listAgentProperties.add(new OneValueVariable(agentTempProperty));
            }
            return true;
        }
        
        /// <summary>
        /// Releases every agent in blockedAgentProperties, continuing past failures, and returns
        /// false if any release failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    165, 23, 144, 98, 191, 7, 99, 134, 
                    108, 109, 110, 108, 226, 58, 230, 76, 
                    194})]
        protected internal virtual bool deallocateAgentProperties() {
            if (!this.blockedAgentProperties.isEmpty()) {
                bool deallocationOK = true;
                // The keys are copied first because each successful release removes its key from
                // the map while the loop runs.
                object[] agents = this.blockedAgentProperties.keySet().toArray(new string[this.blockedAgentProperties.size()]);
                int size = agents.Length;
                for (int i = 0; i < size; ++i) {
                    int separatorIndex = ((string)agents[i]).IndexOf(':');
                    string agentName = ((string)agents[i]).Substring(0, separatorIndex);
                    string agentRole = ((string)agents[i]).Substring(separatorIndex + 1);
                    if (!this.deallocateAgentProperties(agentName, agentRole)) {
                        deallocationOK = false;
                    }
                }
                return deallocationOK;
            }
            return true;
        }
        
        /// <summary>
        /// Turns the reserved variables of agent:role back into their Property objects, setting
        /// each default value to the variable's current value; returns null when nothing is
        /// reserved for that key.
        /// </summary>
        [Signature("(Ljava/lang/String;Ljava/lang/String;)Ljava/util/List<Les/quatavan/welvinia/melbevan/common/model/Property;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    165, 65, 127, 2, 114, 145, 103, 103, 
                    136, 111, 110, 110, 233, 59, 232, 73, 
                    194})]
        protected internal virtual java.util.List getBlockedAgentProperties(string agentName, string agentRole) {
            string agentRefID = new StringBuilder().append(agentName).append(":").append(agentRole).toString();
            java.util.List blockedAgentProperties = (java.util.List)this.blockedAgentProperties.@get(agentRefID);
            if ((blockedAgentProperties != null) && (!blockedAgentProperties.isEmpty())) {
                int size = blockedAgentProperties.size();
                java.util.ArrayList agentProperties = new java.util.ArrayList(size);
                for (int i = 0; i < size; ++i) {
                    OneValueVariable property = (OneValueVariable)blockedAgentProperties.@get(i);
                    Property internalProperty = (Property)property.getType();
                    internalProperty.setDefaultValue(property.getValue());
                    agentProperties.add(internalProperty);
                }
                return agentProperties;
            }
            return null;
        }
        
        /// <summary>
        /// Appends one AgentPropertyVariable per reserved agent property, named agent:role.property
        /// so it matches the rewritten token and wrapping the reserved OneValueVariable; does
        /// nothing when no agent property is reserved.
        /// </summary>
        [Signature("(Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/Variable;>;)V")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    165, 152, 144, 108, 103, 139, 108, 114, 
                    145, 106, 107, 108, 104, 137, 143, 137, 
                    174, 139, 233, 53, 232, 81, 165})]
        protected internal virtual void buildAgentExpressionReferences(java.util.List references) {
            if (!this.blockedAgentProperties.isEmpty()) {
                java.util.Set agents = this.blockedAgentProperties.keySet();
                java.util.Iterator agentsIterator = agents.iterator();
                while (agentsIterator.hasNext()) {
                    string agentRefID = (string)agentsIterator.next();
                    java.util.List blockedAgentProp = (java.util.List)this.blockedAgentProperties.@get(agentRefID);
                    if ((blockedAgentProp != null) && (!blockedAgentProp.isEmpty())) {
                        int separatorIndex = agentRefID.IndexOf(':');
                        string agentName = agentRefID.Substring(0, separatorIndex);
                        string agentRole = agentRefID.Substring(separatorIndex + 1);
                        int size = blockedAgentProp.size();
                        for (int i = 0; i < size; ++i) {
                            OneValueVariable blockedProperty = (OneValueVariable)blockedAgentProp.@get(i);
                            string propertyName = blockedProperty.getName();
                            string propertyRefID = this.buildAgentPropertyRefID(agentName, agentRole, propertyName);
                            AgentPropertyVariable agentProperty = new AgentPropertyVariable(propertyRefID, blockedProperty);
                            references.add(agentProperty);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Empties all per-evaluation collections and drops the bindings without contacting the
        /// service, so anything still reserved should be released with
        /// deallocateNecessaryProperties first. Bindings must be set again after this and before
        /// the add methods for extraction to see them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 121, 107, 107, 107, 107, 107, 107, 
                    139, 135})]
        public virtual void clear() {
            this.actions.clear();
            this.constraints.clear();
            this.systemProperties.clear();
            this.agentProperties.clear();
            this.propertiesBindings.clear();
            this.blockedSystemProperties.clear();
            this.blockedAgentProperties.clear();
            this.bindings = null;
        }
        
        /// <summary>
        /// Tokenizes a time expression and records the properties it reads as a non-constraint
        /// expression. Returns the rewritten tokenizer, or null after logging when it can't be
        /// parsed or an agent can't be resolved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    166, 84, 103, 105, 151, 129, 114, 191, 
                    17})]
        public virtual ExpressioTokenizer addTimeExpressionProperties(string expression, java.util.Map agentsRoles) {
            try {
                ExpressioTokenizer timeExpression = new ExpressioTokenizer(expression);
                this.extractExpressionProperties(timeExpression, agentsRoles, false);
                return timeExpression;
            } catch (ExceptionTokenizer t) {
                if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                    this.logger.error(new StringBuilder().append("Can't parse the time expression '").append(expression).append("'.").toString(), t);
                }
                return null;
            }
        }
        
        /// <summary>
        /// Reserves system properties first, then agent properties. If the agent step fails, the
        /// system properties are handed back through deallocateSystemProperties; if the system step
        /// fails, false is returned without trying the agents.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    163, 226, 136, 104, 162, 103, 194})]
        public virtual bool allocateNecessaryProperties() {
            if (this.allocateSystemProperties()) {
                if (this.allocateAgentProperties()) {
                    return true;
                } else {
                    this.deallocateSystemProperties();
                    return false;
                }
            }
            return false;
        }
        
        /// <summary>
        /// Checks the constraints in order and returns true only if each one parses to a non-empty
        /// instruction list that uses all its tokens and evaluates to Boolean true. It stops at the
        /// first failure, returns true for an empty list, and needs the properties reserved first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    163, 160, 144, 103, 103, 135, 108, 139, 
                    212, 216, 105, 150, 114, 223, 22, 223, 
                    4, 107, 214, 183, 255, 1, 76, 226, 
                    56, 130, 114, 191, 24, 226, 24, 235, 
                    111})]
        public virtual bool verifyConstraints() {
            if (!this.constraints.isEmpty()) {
                // The property, variable and binding lists are built once and shared by every
                // constraint.
                java.util.List properties = this.getExpressionProperties();
                java.util.List variables = this.getExpressionVariables();
                java.util.List bindings = this.getExpressionBindings();
                int size = this.constraints.size();
                for (int i = 0; i < size; ++i) {
                    ExpressioTokenizer constraint = (ExpressioTokenizer)this.constraints.@get(i);
                    try {
                        ExpressioParser parser = new ExpressioParser(constraint, variables, null, this.getStates(), properties, this.getOntology());
                        java.util.List instructions = parser.BOOLEAN();
                        // Tokens left after parsing mean the parser did not take the whole
                        // constraint, which counts as failure.
                        if ((instructions == null) || instructions.isEmpty() || constraint.hasNextToken()) {
                            if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                                this.logger.error(new StringBuilder().append("Can't obtain the instruction for the constraint '").append(constraint.expandTokens()).append("'.").toString());
                            }
                            return false;
                        } else {
                            try {
                                this.maquina.reset();
                                object retorn = this.maquina.avaluar(instructions, bindings, this.getHistory());
                                // A null, false or non-Boolean result each makes the whole check
                                // false.
                                if ((retorn is java.lang.Boolean) && ((java.lang.Boolean)retorn).booleanValue()) {
                                    continue;
                                }
                                return false;
                            } catch (System.Exception e) {
                                if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                                    this.logger.error(new StringBuilder().append("Can't execute the constraint '").append(constraint.toLineString()).append("'.").toString(), e);
                                }
                                return false;
                            }
                        }
                    } catch (System.Exception e) {
                        if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                            this.logger.error(new StringBuilder().append("Can't execute the constraint '").append(constraint.toLineString()).append("'.").toString(), e);
                        }
                        return false;
                    }
                }
            }
            return true;
        }
        
        /// <summary>
        /// Parses the rewritten tokenizer as a numeric expression and evaluates it without
        /// bindings. A Number result is converted with longValue, so a Double 2.9 gives 2. A null
        /// input, a parse or evaluation error, or a non-numeric result gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    166, 111, 198, 103, 167, 182, 103, 147, 
                    114, 223, 21, 223, 5, 107, 149, 137, 
                    191, 15, 114, 223, 38, 221, 130, 114, 
                    191, 23, 227, 70})]
        public virtual long calculeTimeExpression(ExpressioTokenizer timeExpression) {
            if ((timeExpression!= null)) {
                try {
                    // The lists are built from the properties reserved at this moment, so
                    // allocation must come first.
                    java.util.List properties = this.getExpressionProperties();
                    java.util.List variables = this.getExpressionVariables();
                    ExpressioParser parser = new ExpressioParser(timeExpression, variables, null, this.getStates(), properties, this.getOntology());
                    java.util.List instructions = parser.NUMERIC();
                    if ((instructions == null) || instructions.isEmpty() || timeExpression.hasNextToken()) {
                        if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                            this.logger.error(new StringBuilder().append("Can't obtain the instruction for the expression '").append(timeExpression.expandTokens()).append("'.").toString());
                        }
                        return -1;
                    } else {
                        try {
                            this.maquina.reset();
                            object retorn = this.maquina.avaluar(instructions, null, this.getHistory());
                            if (retorn is java.lang.Number) {
                                return ((java.lang.Number)retorn).longValue();
                            }
                            if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                                this.logger.error(new StringBuilder().append("The time expression '").append(timeExpression.toLineString()).append("' is equals to '").append(retorn).append("', and this isn't a valid time value.").toString());
                            }
                            return -1;
                        } catch (System.Exception e) {
                            if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                                this.logger.error(new StringBuilder().append("Can't execute the time expression '").append(timeExpression.toLineString()).append("'.").toString(), e);
                            }
                            return -1;
                        }
                    }
                } catch (System.Exception e) {
                    if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                        this.logger.error(new StringBuilder().append("Can't execute the time expression '").append(timeExpression.toLineString()).append("'.").toString(), e);
                    }
                    return -1;
                }
            }
            return -1;
        }
        
        /// <summary>
        /// Uses &amp; rather than &amp;&amp; so agent properties are released even when the system
        /// release fails; the result is true only if both succeed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    164, 200, 103, 112})]
        public virtual bool deallocateNecessaryProperties() {
            int retorn = ((((this.deallocateSystemProperties() ? 1 : 0) != 0) ? 1 : 0) & (((this.deallocateAgentProperties() ? 1 : 0) != 0) ? 1 : 0));
            return retorn != 0;
        }
        
        /// <summary>
        /// Replaces only the action list; the property sets gathered earlier are kept and grow with
        /// the new actions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    161, 156, 107})]
        public virtual bool upDateActions(java.util.List arcActions, java.util.Map agentsRoles) {
            this.actions.clear();
            return this.addActions(arcActions, agentsRoles);
        }
        
        /// <summary>
        /// Parses and runs each action in order with no bindings. Unlike verifyConstraints, it
        /// continues after a failing action, logging it, and returns false if any failed; it
        /// returns true when there are no actions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    163, 100, 98, 144, 103, 103, 108, 139, 
                    212, 184, 139, 105, 150, 114, 191, 22, 
                    196, 107, 255, 10, 75, 226, 56, 130, 
                    114, 191, 24, 226, 32, 235, 103})]
        public virtual bool doActions() {
            int retorn = 1;
            if (!this.actions.isEmpty()) {
                java.util.List properties = this.getExpressionProperties();
                java.util.List variables = this.getExpressionVariables();
                int size = this.actions.size();
                for (int i = 0; i < size; ++i) {
                    ExpressioTokenizer action = (ExpressioTokenizer)this.actions.@get(i);
                    try {
                        ExpressioParser parser = new ExpressioParser(action, variables, null, this.getStates(), properties, this.getOntology());
                        // ActionExpressionParser wraps the expression parser over the same
                        // tokenizer and produces the instructions for a whole action.
                        ActionExpressionParser actionParser = new ActionExpressionParser(action, parser);
                        java.util.List instructions = actionParser.ACTION();
                        if ((instructions == null) || instructions.isEmpty() || action.hasNextToken()) {
                            if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                                this.logger.error(new StringBuilder().append("Can't obtain the instruction for the action '").append(action.expandTokens()).append("'.").toString());
                            }
                            retorn = 0;
                        } else {
                            this.maquina.reset();
                            // The evaluator's result is ignored; only an exception or an unusable
                            // instruction list marks the action as failed.
                            this.maquina.avaluar(instructions, null, this.getHistory());
                        }
                    } catch (System.Exception e) {
                        if (this.logger.isEnabledFor(org.apache.log4j.Level.ERROR)) {
                            this.logger.error(new StringBuilder().append("Can't execute the action '").append(action.toLineString()).append("'.").toString(), e);
                        }
                        retorn = 0;
                    }
                }
            }
            return retorn != 0;
        }
        
        /// <summary>
        /// Creates its own logger and evaluator, both named after this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 89, 223, 6})]
        public ExpressionManager(PropertiesService propertiesService) : 
                this(org.apache.log4j.Logger.getLogger(typeof(ExpressionManager).FullName), new ExpressioAvaluar(typeof(ExpressionManager).FullName), propertiesService) {
        }
        
        /// <summary>
        /// Uses the given logger together with a new evaluator named after this class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    160, 106, 183})]
        public ExpressionManager(org.apache.log4j.Logger logger, PropertiesService propertiesService) : 
                this(logger, new ExpressioAvaluar(typeof(ExpressionManager).FullName), propertiesService) {
        }
        
        /// <summary>
        /// Returns the stored list itself, null after clear until setBindings is called again.
        /// </summary>
        [Signature("()Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/Binding;>;")]
        public virtual java.util.List getBindings() {
            return this.bindings;
        }
        
        /// <summary>
        /// Replaces the binding list used by agent lookups during extraction and by
        /// verifyConstraints; clear resets it to null.
        /// </summary>
        [Signature("(Ljava/util/List<Les/quatavan/welvinia/melbevan/ameli/kernel/scene/Binding;>;)V")]
        public virtual void setBindings(java.util.List bindings) {
            this.bindings = bindings;
        }
        
        /// <summary>
        /// May be null; allocation and release then log and fail whenever there is something to
        /// reserve or release.
        /// </summary>
        public virtual void setPropertiesService(PropertiesService propertiesService) {
            this.propertiesService = propertiesService;
        }
        
        /// <summary>
        /// Name-based variant: returns the value of the first binding whose variable has this name,
        /// cast to string without a type check, so a non-string value fails the cast. Returns null
        /// when nothing matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    161, 122, 152, 108, 134, 114, 147, 236, 
                    59, 230, 76})]
        protected internal virtual string searchAgentBinding(string variableName) {
            if ((this.bindings != null) && (!this.bindings.isEmpty())) {
                int size = this.bindings.size();
                for (int i = 0; i < size; ++i) {
                    Binding binding = (Binding)this.bindings.@get(i);
                    if (variableName.Equals((object)binding.getVariable().getName())) {
                        return ((string)binding.getValor());
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Replaces only the constraint list; the property sets and bindings are kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    162, 191, 107})]
        public virtual bool upDateConstraints(java.util.List arcConstraints, java.util.Map agentsRoles) {
            this.constraints.clear();
            return this.addConstraints(arcConstraints, agentsRoles);
        }
        
        /// <summary>
        /// Prints the needed and reserved property collections, one per line, for logging.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
                    166, 51, 102, 108, 109, 108, 109, 108, 
                    109, 108, 141})]
        public override string toString() {
            StringBuffer stringBuffer = new StringBuffer();
            stringBuffer.append("SystemProperties==");
            stringBuffer.append(this.systemProperties);
            stringBuffer.append("\nAgentProperties==");
            stringBuffer.append(this.agentProperties);
            stringBuffer.append("\nblockedSystemProperties==");
            stringBuffer.append(this.blockedSystemProperties);
            stringBuffer.append("\nblockedAgentProperties==");
            stringBuffer.append(this.blockedAgentProperties);
            return stringBuffer.toString();
        }
    }
}
