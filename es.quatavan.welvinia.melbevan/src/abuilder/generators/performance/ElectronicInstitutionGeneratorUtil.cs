/*
 * Answers questions about an electronic institution model for generators: which roles enter or
 * play scenes, which nodes a role can reach in a performative structure, which content types a
 * role may receive, and what kind each node, type or arc is. Callers get one shared instance
 * through the synchronized accessor, and every query reads only its arguments, so the instance
 * holds no per-call state. The scene queries build on each other: contentFunctionTypesToReceive
 * and contentDataTypesToReceive filter messages through mayReceive, which uses
 * mayMatchReceiverRole, and they fall back on variableTypes for bound variables. Most results are
 * TreeMap or TreeSet collections, so they come back ordered, and null input gives an empty result
 * rather than an error.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using es.quatavan.welvinia.melbevan.ameli.kernel;
using es.quatavan.welvinia.melbevan.ameli.kernel.scene;
using es.quatavan.welvinia.melbevan.common.model;
using ikvm.@internal;
using IKVM.Attributes;
using java.util;
using org.apache.log4j;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance
{
    /// <summary>
    /// Stateless helper reached through getElectronicInstitutionGeneratorUtilInstance; the private
    /// constructor keeps callers from making their own copies.
    /// </summary>
    public class ElectronicInstitutionGeneratorUtil : java.lang.Object
    {
        [ModifiersAttribute(Modifiers.Public | Modifiers.Static | Modifiers.Synchronized)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ElectronicInstitutionGeneratorUtil getElectronicInstitutionGeneratorUtilInstance()
        {
            // The lock is the class object, the same monitor a static synchronized method would
            // use, so concurrent first calls cannot create two instances.
            java.lang.Class c = ClassLiteral<ElectronicInstitutionGeneratorUtil>.Value;
            // Monitor.Enter is paired with Monitor.Exit in the finally block, so the lock is
            // released even if construction throws.
            Monitor.Enter(c);
            try
            {
                // Lazy creation: the first caller builds the instance and every later caller gets
                // that same object.
                if (ElectronicInstitutionGeneratorUtil.instance == null)
                {
                    ElectronicInstitutionGeneratorUtil.instance = new ElectronicInstitutionGeneratorUtil();
                }
                return ElectronicInstitutionGeneratorUtil.instance;
            }
            finally
            {
                Monitor.Exit(c);
            }
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/SceneType;)Ljava/util/Map<Ljava/lang/String;Les/" +
            "quatavan/welvinia/melbevan/common/model/Type;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Map variableTypes(SceneType sceneType)
        {
            // TreeMap keys are variable names, so the result is sorted by name; if two variables
            // share a name, the later one in the scene's list overwrites the earlier.
            TreeMap treeMap = new TreeMap();
            // A null scene type skips all work and yields an empty map.
            if (sceneType != null)
            {
                try
                {
                    // The scene's variables are read from an Escena built from the scene type,
                    // with null as its second argument.
                    Escena escena = new Escena(sceneType, null);
                    java.util.List variables = escena.getVariables();
                    Iterator iterator = variables.iterator();
                    while (iterator.hasNext())
                    {
                        Variable variable = (Variable)iterator.next();
                        // The map ends up as name to type, which contentFunctionTypesToReceive and
                        // contentDataTypesToReceive use to resolve bound pattern variables.
                        treeMap.put(variable.getName(), variable.getType());
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure while building the Escena or reading variables is caught here;
                    // the entries gathered before the failure stay in the map and are still
                    // returned.
                    org.apache.log4j.Logger logger = org.apache.log4j.Logger.getLogger(java.lang.Object.instancehelper_getClass(this));
                    // The failure is logged only at debug level, so with debug logging off it
                    // leaves no trace and the caller sees only a shorter or empty map.
                    if (logger.isDebugEnabled())
                    {
                        logger.debug(new java.lang.StringBuilder().append("Could not obtain the variable types, because ").append(java.lang.Throwable.instancehelper_getMessage(ex)).toString(), ex);
                    }
                }
            }
            return treeMap;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/SceneType;)Ljava/util/Map<Les/quatavan/welvinia/melbevan/comm" +
            "on/model/Role;Ljava/lang/Integer;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Map minimumAgentsToStart(SceneType scene)
        {
            // Result maps each role to the largest positive minimum agent count found among the
            // scene's role constraints.
            TreeMap treeMap = new TreeMap();
            if (scene != null)
            {
                Iterator iterator = scene.getRoleConstraints().iterator();
                while (iterator.hasNext())
                {
                    RoleConstraint roleConstraint = (RoleConstraint)iterator.next();
                    int minimumAgents = roleConstraint.getMinimumAgents();
                    // Constraints with a minimum of zero or less are skipped, so roles that need
                    // no agents to start are missing from the map rather than mapped to 0.
                    if (minimumAgents > 0)
                    {
                        Role role = roleConstraint.getRole();
                        if (role != null)
                        {
                            // put returns the earlier count for this role, if any. The next lines
                            // put it back when it was larger, so the map keeps the maximum.
                            // Example: counts 3 then 2 for one role; put(2) returns 3, 2 < 3, so 3
                            // is restored. Counts 2 then 3 just leave 3.
                            java.lang.Integer integer = (java.lang.Integer)treeMap.put(role, java.lang.Integer.valueOf(minimumAgents));
                            if (integer != null && minimumAgents < integer.intValue())
                            {
                                treeMap.put(role, integer);
                            }
                        }
                    }
                }
            }
            return treeMap;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool mayMatchSenderRole(Role role, AgentPattern pattern)
        {
            if (role != null && pattern != null)
            {
                TypePattern agentRole = pattern.getAgentRole();
                // Variable and bound role patterns are treated as able to match any role, so they
                // return true without comparing names.
                if (agentRole is VariablePattern || agentRole is BoundPattern)
                {
                    return true;
                }
                if (agentRole is InstancePattern)
                {
                    object instance = ((InstancePattern)agentRole).getInstance();
                    // An instance pattern matches only if its instance is a string equal to the
                    // role's name; unlike mayMatchReceiverRole, the word "all" gets no special
                    // treatment here.
                    if (instance is string)
                    {
                        string text = (string)instance;
                        return java.lang.String.instancehelper_equals(text, role.getName());
                    }
                }
            }
            // Reached for null arguments, for other pattern kinds, and for instances that are not
            // strings.
            return false;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool mayReceive(SceneType sceneType, Role role, IllocutionPattern pattern)
        {
            // The receiver pattern must first be able to name this role; otherwise the answer is
            // false at once.
            if (sceneType != null && role != null && pattern != null && this.mayMatchReceiverRole(role, pattern.getReceiver()))
            {
                // The sender pattern is checked with the receiver matcher too, so a sender of
                // "all", a variable, a bound pattern or this role's own name all count here.
                if (this.mayMatchReceiverRole(role, pattern.getSender()))
                {
                    java.util.List roleConstraints = sceneType.getRoleConstraints();
                    Iterator iterator = roleConstraints.iterator();
                    while (iterator.hasNext())
                    {
                        RoleConstraint roleConstraint = (RoleConstraint)iterator.next();
                        // When the sender check passes, a role limited to at most one agent in
                        // this scene yields false; with any other maximum, or no constraint for
                        // the role, the loop ends and the method returns true.
                        if (java.lang.Object.instancehelper_equals(role, roleConstraint.getRole()) && roleConstraint.getMaximumAgents() == 1)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool couldExitScene(Role role, SceneState state)
        {
            if (role != null && state != null)
            {
                Iterator iterator = state.getIOActions().iterator();
                while (iterator.hasNext())
                {
                    SceneIOAction sceneIOAction = (SceneIOAction)iterator.next();
                    // The agent variable is checked for null before its role is read, so actions
                    // without a variable are skipped instead of throwing.
                    if (sceneIOAction.getActionType() == 2 && sceneIOAction.getAgentVariable() != null && java.lang.Object.instancehelper_equals(role, sceneIOAction.getAgentVariable().getRole()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool couldStayAndGoScene(Role role, SceneState state)
        {
            if (role != null && state != null)
            {
                Iterator iterator = state.getIOActions().iterator();
                while (iterator.hasNext())
                {
                    SceneIOAction sceneIOAction = (SceneIOAction)iterator.next();
                    if (sceneIOAction.getActionType() == 3 && sceneIOAction.getAgentVariable() != null && java.lang.Object.instancehelper_equals(role, sceneIOAction.getAgentVariable().getRole()))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Label returned by nodeTypeName for initial nodes; the next three constants are the
        /// labels for final, multiple protocol and transition nodes.
        /// </summary>
        public const string INITIAL_NODE_TYPE_NAME = "initial node";

        public const string FINAL_NODE_TYPE_NAME = "final node";

        public const string MULTIPLE_PROTOCOL_NODE_TYPE_NAME = "protocol node";

        public const string TRANSITION_NODE_TYPE_NAME = "transition node";
        
        /// <summary>
        /// Shared instance created on first request under the class lock; stays null until then.
        /// </summary>
        private static ElectronicInstitutionGeneratorUtil instance;
        
        [ModifiersAttribute(Modifiers.Public)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual InitialNode initialNode(PerformativeStructure ps)
        {
            if (ps == null)
            {
                return null;
            }
            java.util.List nodes = ps.getNodes();
            Iterator iterator = nodes.iterator();
            while (iterator.hasNext())
            {
                // Nodes are tested by runtime type, so if there are several initial nodes, list
                // order decides which one is returned.
                object node = iterator.next();
                if (node is InitialNode)
                {
                    return (InitialNode)node;
                }
            }
            return null;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SignatureAttribute("(Ljava/util/Set<Les/quatavan/welvinia/melbevan/common/model/PerformativeStructureNode;>;Les/cs" +
            "ic/welvinia/melbevan/common/model/PerformativeStructure;Les/quatavan/welvinia/melbevan/common/mode" +
            "l/ProtocolNode;Les/quatavan/welvinia/melbevan/common/model/Role;)V")]
        [LineNumberTable(new byte[]
        {
            161, 41, 139, 104, 153, 103, 104, 155, 213, 132, 104, 138, 243, 71, 130, 165
        })]
        private void nodesToVisit(Set set, PerformativeStructure performativeStructure, ProtocolNode src, Role role)
        {
            // A final node ends the walk, so arcs leaving final nodes are never followed.
            if (!(src is FinalNode))
            {
                List arcsBySource = performativeStructure.getArcsBySource(src);
                Iterator iterator = arcsBySource.iterator();
                while (iterator.hasNext())
                {
                    object arc = iterator.next();
                    // Every arc leaving a non-final protocol node is cast to a
                    // protocol-to-transition arc; any other arc type here throws an
                    // InvalidCastException.
                    ProtocolToTransitionArc protocolToTransitionArc = (ProtocolToTransitionArc)arc;
                    List agentConjunctions = protocolToTransitionArc.getAgentConjunctions();
                    Iterator iterator2 = agentConjunctions.iterator();
                    while (iterator2.hasNext())
                    {
                        object conjunction = iterator2.next();
                        AgentConjunction agentConjunction = (AgentConjunction)conjunction;
                        // The role is matched by name inside each conjunction. The matching
                        // variable's name, not the role, is what the transition step uses to keep
                        // following the same agent.
                        AgentVariable agentVariableByRoleName = agentConjunction.getAgentVariableByRoleName(role.getName());
                        if (agentVariableByRoleName != null)
                        {
                            TransitionNode targetTransition = protocolToTransitionArc.getTargetTransition();
                            // Set.add returns false when the transition is already recorded. The
                            // walk then skips it, which keeps cycles in the structure from
                            // recursing forever.
                            if (!set.add(targetTransition))
                            {
                                break;
                            }
                            this.nodesToVisit(set, performativeStructure, targetTransition, agentVariableByRoleName.getName());
                            // Only the first matching conjunction on an arc is used; after it, the
                            // loop moves to the next arc whether or not the target was new.
                            break;
                        }
                    }
                }
            }
        }
        
        [SignatureAttribute("(Ljava/util/Set<Les/quatavan/welvinia/melbevan/common/model/PerformativeStructureNode;>;Les/cs" +
            "ic/welvinia/melbevan/common/model/PerformativeStructure;Les/quatavan/welvinia/melbevan/common/mode" +
            "l/TransitionNode;Ljava/lang/String;)V")]
        [LineNumberTable(new byte[]
        {
            161, 90, 104, 153, 103, 104, 155, 144, 132, 104, 138, 243, 71, 130, 165
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void nodesToVisit(Set set, PerformativeStructure performativeStructure, TransitionNode src, string variableName)
        {
            List arcsBySource = performativeStructure.getArcsBySource(src);
            Iterator iterator = arcsBySource.iterator();
            while (iterator.hasNext())
            {
                object arc = iterator.next();
                // Every arc leaving a transition is cast to a transition-to-protocol arc, so
                // another arc type here throws.
                TransitionToProtocolArc transitionToProtocolArc = (TransitionToProtocolArc)arc;
                List agentConjunctions = transitionToProtocolArc.getAgentConjunctions();
                Iterator iterator2 = agentConjunctions.iterator();
                while (iterator2.hasNext())
                {
                    object conjunction = iterator2.next();
                    AgentConjunction agentConjunction = (AgentConjunction)conjunction;
                    // Here the agent is tracked by variable name. Example: variable x of role R
                    // led into this transition, so an outgoing arc with x in a conjunction leads
                    // to its target protocol, which is then explored for x's role.
                    AgentVariable agentVariable = agentConjunction.getAgentVariable(variableName);
                    if (agentVariable != null)
                    {
                        ProtocolNode targetProtocol = transitionToProtocolArc.getTargetProtocol();
                        // As in the protocol step, a node already in the set is not explored
                        // again, which ends cycles.
                        if (!set.add(targetProtocol))
                        {
                            break;
                        }
                        // The role handed on comes from the variable on the outgoing arc, so the
                        // role can change as the agent moves to the next protocol.
                        this.nodesToVisit(set, performativeStructure, targetProtocol, agentVariable.getRole());
                        break;
                    }
                }
            }
        }

        [LineNumberTable(new byte[]
        {
            117, 134
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ElectronicInstitutionGeneratorUtil()
        {
        }
        
        [SignatureAttribute("(Ljava/util/Set<Ljava/lang/String;>;Les/quatavan/welvinia/melbevan/common/model/DataType;Ljava" +
            "/util/Set<Les/quatavan/welvinia/melbevan/common/model/DataType;>;)V")]
        [LineNumberTable(new byte[]
        {
            161, 226, 140, 103, 150, 212, 103, 154, 241, 70
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dataTypeElementNames(Set set, DataType dataType, Set set2)
        {
            // A type already in set2 is skipped, so a parent reached by two paths, or a cycle of
            // parents, is processed once and the recursion ends.
            if (set2.add(dataType))
            {
                List elements = dataType.getElements();
                Iterator iterator = elements.iterator();
                while (iterator.hasNext())
                {
                    object element = iterator.next();
                    // Names go into a set, so an element name repeated in a parent and a child is
                    // kept once.
                    set.add((((DataTypeElement)element)).getName());
                }
                List parents = dataType.getParents();
                Iterator iterator2 = parents.iterator();
                while (iterator2.hasNext())
                {
                    object parent = iterator2.next();
                    // Recursion runs depth first through every parent, so inherited element names
                    // gather in the same output set.
                    this.dataTypeElementNames(set, (DataType)parent, set2);
                }
            }
        }
        
        [LineNumberTable(new byte[]
        {
            162, 152, 140, 103, 208, 130, 136, 108, 136, 103, 
            255, 1, 69
        })]
        [ModifiersAttribute(Modifiers.Public)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool mayMatchReceiverRole(Role role, AgentPattern pattern)
        {
            if (role != null && pattern != null)
            {
                TypePattern agentRole = pattern.getAgentRole();
                if (agentRole is VariablePattern || agentRole is BoundPattern)
                {
                    return true;
                }
                if (agentRole is InstancePattern)
                {
                    object instance = ((InstancePattern)agentRole).getInstance();
                    if (instance is string)
                    {
                        string text = (string)instance;
                        // "all" is accepted before the role name is compared, so a broadcast
                        // receiver pattern matches every non-null role.
                        return java.lang.String.instancehelper_equals("all", text) || java.lang.String.instancehelper_equals(text, role.getName());
                    }
                }
            }
            return false;
        }

        [LineNumberTable(new byte[]
        {
            160, 90, 136, 134, 136, 134, 136, 134, 136, 198
        })]
        [ModifiersAttribute(Modifiers.Public)]
        public virtual string nodeTypeName(PerformativeStructureNode node)
        {
            if (node is InitialNode)
            {
                return ElectronicInstitutionGeneratorUtil.INITIAL_NODE_TYPE_NAME;
            }
            if (node is FinalNode)
            {
                return ElectronicInstitutionGeneratorUtil.FINAL_NODE_TYPE_NAME;
            }
            if (node is MultipleProtocolNode)
            {
                return ElectronicInstitutionGeneratorUtil.MULTIPLE_PROTOCOL_NODE_TYPE_NAME;
            }
            if (node is TransitionNode)
            {
                return ElectronicInstitutionGeneratorUtil.TRANSITION_NODE_TYPE_NAME;
            }
            // Null and any other node kind give an empty string rather than null.
            return "";
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(236)]
        public virtual bool isTransition(PerformativeStructureNode node)
        {
            return node is TransitionNode;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(249)]
        public virtual bool isMultipleProtocol(PerformativeStructureNode node)
        {
            return node is MultipleProtocolNode;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(262)]
        public virtual bool isInitial(PerformativeStructureNode node)
        {
            return node is InitialNode;
        }
        
        [LineNumberTable(275)]
        [ModifiersAttribute(Modifiers.Public)]
        public virtual bool isFinal(PerformativeStructureNode node)
        {
            return node is FinalNode;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/PerformativeStructure;)Ljava/util/Set<Les/quatavan/i" +
            "iia/melbevan/common/model/Role;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Set initialRoles(PerformativeStructure ps)
        {
            TreeSet treeSet = new TreeSet();
            InitialNode initialNode = this.initialNode(ps);
            if (initialNode != null)
            {
                List arcsBySource = ps.getArcsBySource(initialNode);
                Iterator iterator = arcsBySource.iterator();
                while (iterator.hasNext())
                {
                    // Arcs are read through the common arc type, so both arc directions can be
                    // handled here.
                    PerformativeStructureArc arc = (PerformativeStructureArc)iterator.next();
                    Iterator iterator2 = arc.getAgentConjunctions().iterator();
                    while (iterator2.hasNext())
                    {
                        AgentConjunction agentConjunction = (AgentConjunction)iterator2.next();
                        Iterator iterator3 = agentConjunction.getAgentVariables().iterator();
                        while (iterator3.hasNext())
                        {
                            Role role = ((AgentVariable)iterator3.next()).getRole();
                            if (role != null)
                            {
                                // The set drops duplicates, so a role that appears on several arcs
                                // or conjunctions is listed once.
                                treeSet.add(role);
                            }
                        }
                    }
                }
            }
            return treeSet;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/PerformativeStructure;Les/quatavan/welvinia/melbevan/common/m" +
            "odel/Role;)Ljava/util/Set<Les/quatavan/welvinia/melbevan/common/model/PerformativeStructureNode;>;")]
        [LineNumberTable(new byte[]
        {
            161, 3, 134, 131, 104, 131, 104, 170, 169, 198
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Set nodesToVisit(PerformativeStructure ps, Role role)
        {
            TreeSet treeSet = new TreeSet();
            if (role != null)
            {
                InitialNode initialNode = this.initialNode(ps);
                if (initialNode != null)
                {
                    // The initial node is added before recursing so that an arc leading back to it
                    // stops at the set check instead of looping.
                    treeSet.add(initialNode);
                    this.nodesToVisit(treeSet, ps, initialNode, role);
                }
                // A set holding only the initial node means the role could go nowhere from it, and
                // that case is returned as empty rather than as a one-node set.
                if (treeSet.size() == 1)
                {
                    treeSet.clear();
                }
            }
            return treeSet;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/Ontology;)Ljava/util/Set<Ljava/lang/String;>;")]
        [LineNumberTable(new byte[]
        {
            161, 129, 134, 131, 103, 150, 136, 104, 110, 226, 
            69
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual Set functionNames(Ontology ontology)
        {
            TreeSet treeSet = new TreeSet();
            if (ontology != null)
            {
                List types = ontology.getTypes();
                Iterator iterator = types.iterator();
                while (iterator.hasNext())
                {
                    object type = iterator.next();
                    if (type is FunctionType)
                    {
                        FunctionType functionType = (FunctionType)type;
                        treeSet.add(functionType.getName());
                    }
                }
            }
            return treeSet;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(528)]
        public virtual bool isDataType(object type)
        {
            return type is DataType;
        }
        
        [LineNumberTable(541)]
        [ModifiersAttribute(Modifiers.Public)]
        public virtual bool isFunctionType(object type)
        {
            return type is FunctionType;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(554)]
        public virtual bool isExtendedType(object type)
        {
            return type is ExtendedType;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(new byte[]
        {
            161, 200, 134, 131, 102, 169
        })]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/DataType;)Ljava/util/Set<Ljava/lang/String;>;")]
        public virtual Set dataTypeElementNames(DataType dataType)
        {
            TreeSet treeSet = new TreeSet();
            if (dataType != null)
            {
                // The visited set is created per call, so separate calls never share what earlier
                // calls visited.
                TreeSet treeSet2 = new TreeSet();
                this.dataTypeElementNames(treeSet, dataType, treeSet2);
            }
            return treeSet;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            162, 0, 134, 134, 103, 153, 104, 105, 155, 105, 139, 105, 132, 105, 132, 233, 69, 130, 165
        })]
        [ModifiersAttribute(Modifiers.Public)]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/SceneType;)Ljava/util/Set<Les/quatavan/welvinia/melbevan/common/model/Role;>;")]
        public virtual Set playingRoles(SceneType sceneType)
        {
            TreeSet treeSet = new TreeSet();
            if (sceneType != null)
            {
                List states = sceneType.getStates();
                Iterator iterator = states.iterator();
                while (iterator.hasNext())
                {
                    object state = iterator.next();
                    SceneState sceneState = (SceneState)state;
                    List ioactions = sceneState.getIOActions();
                    Iterator iterator2 = ioactions.iterator();
                    while (iterator2.hasNext())
                    {
                        object ioAction = iterator2.next();
                        SceneIOAction sceneIOAction = (SceneIOAction)ioAction;
                        // Only type code 1 counts here; codes 2 and 3 are the ones checked by
                        // couldExitScene and couldStayAndGoScene.
                        if (sceneIOAction.getActionType() == 1)
                        {
                            AgentVariable agentVariable = sceneIOAction.getAgentVariable();
                            if (agentVariable != null)
                            {
                                Role role = agentVariable.getRole();
                                if (role != null)
                                {
                                    treeSet.add(role);
                                }
                            }
                        }
                    }
                }
            }
            return treeSet;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            162, 81, 131, 194, 103, 103, 176, 194, 108, 108
        })]
        [ModifiersAttribute(Modifiers.Public)]
        public virtual bool isAllReceiver(AgentPattern pattern)
        {
            if (pattern == null)
            {
                return false;
            }
            TypePattern agentName = pattern.getAgentName();
            TypePattern agentRole = pattern.getAgentRole();
            if (!(agentName is InstancePattern) || !(agentRole is InstancePattern))
            {
                return false;
            }
            object instance = ((InstancePattern)agentName).getInstance();
            object instance2 = ((InstancePattern)agentRole).getInstance();
            // "all" is the receiver of equals, so a null or non-string instance simply compares
            // unequal instead of throwing.
            return java.lang.String.instancehelper_equals("all", instance) && java.lang.String.instancehelper_equals("all", instance2);
        }
        
        [LineNumberTable(new byte[]
        {
            162, 115, 131, 194, 103, 103, 176, 194, 108, 108
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ModifiersAttribute(Modifiers.Public)]
        public virtual bool isAllRoleReceiver(AgentPattern pattern)
        {
            if (pattern == null)
            {
                return false;
            }
            TypePattern agentName = pattern.getAgentName();
            TypePattern agentRole = pattern.getAgentRole();
            if (!(agentName is InstancePattern) || !(agentRole is InstancePattern))
            {
                return false;
            }
            object instance = ((InstancePattern)agentName).getInstance();
            object instance2 = ((InstancePattern)agentRole).getInstance();
            // The role instance must be a string, so a non-string instance gives false even when
            // the name is "all".
            return java.lang.String.instancehelper_equals("all", instance) && instance2 is string && !java.lang.String.instancehelper_equals("all", (string)instance2);
        }
        
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/SceneType;Les/quatavan/welvinia/melbevan/common/model/Role" +
            ";)Ljava/util/Map<Les/quatavan/welvinia/melbevan/common/model/FunctionType;Ljava/uti" +
            "l/Set<Ljava/lang/String;>;>;")]
        [ModifiersAttribute(Modifiers.Public)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            162, 241, 198, 108, 98, 103, 157, 105, 105, 158, 
            105, 140, 142, 143, 105, 135, 105, 99, 137, 214, 
            137, 214, 137, 131, 168, 249, 69, 140, 105, 111, 
            137, 103, 144, 255, 5, 70, 133, 152, 131
        })]
        public virtual Map contentFunctionTypesToReceive(SceneType scene, Role role)
        {
            TreeMap treeMap = new TreeMap();
            try
            {
                // The ontology comes from the scene's dialogical framework; a null scene,
                // framework or ontology raises a null reference that the catch blocks below
                // absorb.
                Ontology ontology = scene.getDialogicalFramework().getOntology();
                // Variable types are resolved lazily: the map is built through variableTypes the
                // first time a bound pattern needs it, then reused for the rest of the scan.
                Map map = null;
                List arcs = scene.getArcs();
                Iterator iterator = arcs.iterator();
                while (iterator.hasNext())
                {
                    object arc = iterator.next();
                    SceneArc sceneArc = (SceneArc)arc;
                    List arcActions = sceneArc.getArcActions();
                    Iterator iterator2 = arcActions.iterator();
                    while (iterator2.hasNext())
                    {
                        object action = iterator2.next();
                        SceneArcAction sceneArcAction = (SceneArcAction)action;
                        if (sceneArcAction is SceneMessageAction)
                        {
                            IllocutionPattern messagePattern = ((SceneMessageAction)sceneArcAction).getMessagePattern();
                            if (this.mayReceive(scene, role, messagePattern))
                            {
                                string illocutionParticle = messagePattern.getIllocutionParticle();
                                // Messages with no illocution particle are skipped, because the
                                // particle is what gets recorded for each type.
                                if (illocutionParticle != null)
                                {
                                    TypePattern content = messagePattern.getContent();
                                    object contentType = null;
                                    // Function content is looked up by function name, variable
                                    // content by the declared type name, and bound content by the
                                    // scene variable's type; any other content kind leaves the
                                    // type null and adds nothing.
                                    if (content is FunctionTypePattern)
                                    {
                                        contentType = ontology.getTypeByName(((FunctionTypePattern)content).getFunctionName());
                                    }
                                    else
                                    {
                                        if (content is VariablePattern)
                                        {
                                            contentType = ontology.getTypeByName(((VariablePattern)content).getTypeName());
                                        }
                                        else if (content is BoundPattern)
                                        {
                                            if (map == null)
                                            {
                                                map = this.variableTypes(scene);
                                            }
                                            contentType = (Type)map.get(((BoundPattern)content).getVariableName());
                                        }
                                    }
                                    // Only function types are recorded; a lookup that yields a
                                    // data type or null is dropped.
                                    if (contentType is FunctionType)
                                    {
                                        FunctionType functionType = (FunctionType)contentType;
                                        // Each function type gets its own particle set, created on
                                        // first use. Example: two messages with the same function
                                        // and particles "inform" then "request" leave one entry
                                        // holding both particles, sorted.
                                        java.util.Set set = (java.util.Set)treeMap.get(functionType);
                                        if (set == null)
                                        {
                                            TreeSet treeSet = new TreeSet();
                                            set = treeSet;
                                            treeMap.put(functionType, treeSet);
                                        }
                                        set.add(illocutionParticle);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.NullReferenceException)
            {
            }
            catch (java.lang.NullPointerException)
            {
            }
            return treeMap;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/SceneType;Les/quatavan/welvinia/melbevan/common/model/Role" +
            ";)Ljava/util/Map<Les/quatavan/welvinia/melbevan/common/model/DataType;Ljava/util/Se" +
            "t<Ljava/lang/String;>;>;")]
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(new byte[]
        {
            163, 76, 198, 108, 98, 103, 157, 105, 105, 158, 
            105, 140, 142, 143, 105, 135, 105, 99, 140, 142, 
            132, 104, 155, 137, 105, 240, 69, 100, 130, 226, 
            69, 145, 110, 106, 137, 131, 136, 217, 137, 169, 
            139, 131, 136, 185, 137, 201, 132, 111, 137, 103, 
            144, 255, 5, 70, 133, 152, 131
        })]
        public virtual Map contentDataTypesToReceive(SceneType scene, Role role)
        {
            TreeMap treeMap = new TreeMap();
            try
            {
                Ontology ontology = scene.getDialogicalFramework().getOntology();
                Map map = null;
                List arcs = scene.getArcs();
                Iterator iterator = arcs.iterator();
                while (iterator.hasNext())
                {
                    object arc = iterator.next();
                    SceneArc sceneArc = (SceneArc)arc;
                    List arcActions = sceneArc.getArcActions();
                    Iterator iterator2 = arcActions.iterator();
                    while (iterator2.hasNext())
                    {
                        object action = iterator2.next();
                        SceneArcAction sceneArcAction = (SceneArcAction)action;
                        if (sceneArcAction is SceneMessageAction)
                        {
                            IllocutionPattern messagePattern = ((SceneMessageAction)sceneArcAction).getMessagePattern();
                            if (this.mayReceive(scene, role, messagePattern))
                            {
                                string illocutionParticle = messagePattern.getIllocutionParticle();
                                if (illocutionParticle != null)
                                {
                                    TypePattern content = messagePattern.getContent();
                                    DataType dataType = null;
                                    // Data type content carries a constructor, not a type name, so
                                    // the ontology's data types are searched for one with an equal
                                    // constructor.
                                    if (content is DataTypePattern)
                                    {
                                        string constructor = ((DataTypePattern)content).getConstructor();
                                        if (constructor != null)
                                        {
                                            List types = ontology.getTypes();
                                            Iterator iterator3 = types.iterator();
                                            while (iterator3.hasNext())
                                            {
                                                object candidate = iterator3.next();
                                                if (candidate is DataType)
                                                {
                                                    DataType dataType2 = (DataType)candidate;
                                                    // The first data type in ontology order with that
                                                    // constructor wins; a null constructor skips the
                                                    // search, so no data type is found.
                                                    if (java.lang.String.instancehelper_equals(constructor, dataType2.getConstructor()))
                                                    {
                                                        dataType = dataType2;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (content is VariablePattern)
                                        {
                                            string typeName = ((VariablePattern)content).getTypeName();
                                            // A variable pattern is first resolved through the
                                            // ontology by its declared type name. Only if that
                                            // fails is the scene variable of that name looked up
                                            // in variableTypes.
                                            object variableType = ontology.getTypeByName(typeName);
                                            if (variableType == null)
                                            {
                                                if (map == null)
                                                {
                                                    map = this.variableTypes(scene);
                                                }
                                                variableType = (Type)map.get(((VariablePattern)content).getVariableName());
                                            }
                                            // The resolved type is kept only if it is a data type;
                                            // a function type or null adds nothing to the map.
                                            if (variableType is DataType)
                                            {
                                                dataType = (DataType)variableType;
                                            }
                                        }
                                        else if (content is BoundPattern)
                                        {
                                            if (map == null)
                                            {
                                                map = this.variableTypes(scene);
                                            }
                                            // Bound content goes straight to the scene's variable
                                            // types, with no ontology lookup.
                                            Type type = (Type)map.get(((BoundPattern)content).getVariableName());
                                            if (type is DataType)
                                            {
                                                dataType = (DataType)type;
                                            }
                                        }
                                    }
                                    if (dataType != null)
                                    {
                                        // Particles are grouped per data type, the same way as the
                                        // function version.
                                        java.util.Set set = (java.util.Set)treeMap.get(dataType);
                                        if (set == null)
                                        {
                                            TreeSet treeSet = new TreeSet();
                                            set = treeSet;
                                            treeMap.put(dataType, treeSet);
                                        }
                                        set.add(illocutionParticle);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.NullReferenceException)
            {
            }
            catch (java.lang.NullPointerException)
            {
            }
            return treeMap;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/MultipleProtocolNode;)Ljava/util/Set<Les/quatavan" +
            "/welvinia/melbevan/common/model/PerformativeStructure;>;")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[]
        {
            163, 239, 166, 103, 136, 173, 103, 131, 151, 137, 
            240, 70
        })]
        public virtual Set nodeTypesAsPerformativeStructure(MultipleProtocolNode node)
        {
            TreeSet treeSet = new TreeSet();
            ProtocolNodeType staticNodeType = node.getStaticNodeType();
            if (staticNodeType is PerformativeStructure)
            {
                treeSet.add((PerformativeStructure)staticNodeType);
            }
            List nodeTypes = node.getNodeTypes();
            // A null type list is allowed; then only the static type is considered.
            if (nodeTypes != null)
            {
                Iterator iterator = nodeTypes.iterator();
                while (iterator.hasNext())
                {
                    object nodeType = iterator.next();
                    if (nodeType is PerformativeStructure)
                    {
                        treeSet.add((PerformativeStructure)nodeType);
                    }
                }
            }
            return treeSet;
        }
        
        [LineNumberTable(new byte[]
        {
            164, 22, 166, 103, 136, 173, 103, 131, 151, 137, 
            240, 70
        })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [ModifiersAttribute(Modifiers.Public)]
        [SignatureAttribute("(Les/quatavan/welvinia/melbevan/common/model/MultipleProtocolNode;)Ljava/util/Set<Les/csi" +
            "c/welvinia/melbevan/common/model/SceneType;>;")]
        public virtual Set nodeTypesAsSceneType(MultipleProtocolNode node)
        {
            TreeSet treeSet = new TreeSet();
            ProtocolNodeType staticNodeType = node.getStaticNodeType();
            if (staticNodeType is SceneType)
            {
                treeSet.add((SceneType)staticNodeType);
            }
            List nodeTypes = node.getNodeTypes();
            if (nodeTypes != null)
            {
                Iterator iterator = nodeTypes.iterator();
                while (iterator.hasNext())
                {
                    object nodeType = iterator.next();
                    if (nodeType is SceneType)
                    {
                        treeSet.add((SceneType)nodeType);
                    }
                }
            }
            return treeSet;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(1197)]
        public virtual bool isANDTransition(TransitionNode node)
        {
            return node != null && node.getTransitionType() == 2;
        }
        
        [LineNumberTable(1213)]
        [ModifiersAttribute(Modifiers.Public)]
        public virtual bool isORXTransition(TransitionNode node)
        {
            return node != null && node.getTransitionType() == 3;
        }
        
        [LineNumberTable(1229)]
        [ModifiersAttribute(Modifiers.Public)]
        public virtual bool isORTransition(TransitionNode node)
        {
            return node != null && node.getTransitionType() == 1;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(1245)]
        public virtual bool hasNEWDestinationMode(TransitionToProtocolArc arc)
        {
            return arc != null && arc.getDestinationMode() == 1;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(1259)]
        public virtual bool isSceneType(ProtocolNodeType nodeType)
        {
            return nodeType is SceneType;
        }
        
        [ModifiersAttribute(Modifiers.Public)]
        [LineNumberTable(1272)]
        public virtual bool isPerformativeStructure(ProtocolNodeType nodeType)
        {
            return nodeType is PerformativeStructure;
        }
    }
}
