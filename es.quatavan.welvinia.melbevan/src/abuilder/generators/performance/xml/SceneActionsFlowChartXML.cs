/*
 * Converts a scene actions flowchart to and from a JDOM element tree. toElement wraps
 * addProperties, which writes a NodeList of nodes tagged by their runtime type and then an
 * EdgeList. Each node gets a generated id, and each edge's Source and Target children point back
 * at those ids. toSceneActionsFlowChart checks the root tag and calls setProperties, which reads
 * the nodes into an id-to-node table first and then resolves each edge against it. Points pass
 * through codifyPointTo and extractPointFrom, scene actions through ReactiveActionXML, and message
 * constraints through codifyMessageTo and extractMessageFrom.
 */
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model;
using es.quatavan.welvinia.melbevan.abuilder.layers.reactive.model.flowchart;
using es.quatavan.welvinia.melbevan.common.formatters;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model.impl;
using java.awt.geom;
using java.util;
using org.jdom;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.performance.xml
{

    /// <summary>
    /// Holds only static members. The string constants are the shared vocabulary of writer and
    /// reader, so changing one changes the format in both directions and stops existing documents
    /// from reading back the same way.
    /// </summary>
    public class SceneActionsFlowChartXML : java.lang.Object
    {

        /// <summary>
        /// Root element name; toSceneActionsFlowChart returns null for an element with any other
        /// name.
        /// </summary>
        public const string FLOWCHART_TAG = "SceneActionsFlowChart";

        /// <summary>
        /// Container for node elements; it is written before the edge list and read first, so that
        /// edges can resolve their idref values against the nodes already seen.
        /// </summary>
        public const string NODE_LIST_TAG = "NodeList";

        /// <summary>
        /// Node element names, one per node class: the writer picks the name from the node's
        /// runtime type and the reader creates the matching class from it.
        /// </summary>
        public const string INITIAL_NODE_TAG = "InitialNode";

        public const string FINAL_NODE_TAG = "FinalNode";

        public const string EXCEPTION_NODE_TAG = "ExceptionNode";

        public const string ACTION_SEQUENCE_NODE_TAG = "ActionSequenceNode";

        public const string DECISION_NODE_TAG = "DecisionNode";

        public const string EVENT_DECISION_NODE_TAG = "EventDecisionNode";

        /// <summary>
        /// Child holding the node's centre as x and y attributes.
        /// </summary>
        public const string LOCATION_TAG = "Location";

        /// <summary>
        /// Attributes shared by node elements: the generated id, the label (written as an empty
        /// string when null) and the rotation angle as a decimal string. Exception nodes also carry
        /// the message attribute.
        /// </summary>
        public const string ID = "id";

        public const string LABEL = "label";

        public const string ANGLE = "angle";

        public const string MESSAGE = "message";

        /// <summary>
        /// Container for edge elements, each named by its edge type.
        /// </summary>
        public const string EDGE_LIST_TAG = "EdgeList";

        public const string SIMPLE_EDGE_TAG = "SimpleEdge";

        public const string DEFAULT_EDGE_TAG = "DefaultEdge";

        public const string STATUS_CONSTRAINTS_EDGE_TAG = "StatusConstraintsEdge";

        public const string EVENT_CONSTRAINTS_EDGE_TAG = "EventConstraintsEdge";

        /// <summary>
        /// Children carrying the edge's two control locations; a null point leaves the element
        /// without x and y, which reads back as null.
        /// </summary>
        public const string CONTROL_LOCATION_1_TAG = "ControlLocation1";

        public const string CONTROL_LOCATION_2_TAG = "ControlLocation2";

        /// <summary>
        /// Endpoint children: their idref names a node id from the node list, and they also carry
        /// the endpoint location as x and y.
        /// </summary>
        public const string SOURCE_TAG = "Source";

        public const string TARGET_TAG = "Target";

        public const string IDREF = "idref";

        /// <summary>
        /// Coordinate attribute names shared by codifyPointTo and extractPointFrom.
        /// </summary>
        public const string X = "x";

        public const string Y = "y";

        /// <summary>
        /// Wrapper for the agent status constraints of a status constraints edge, one child per
        /// constraint in list order.
        /// </summary>
        public const string CONSTRAINTS_LIST_TAG = "ConstraintsList";

        public const string PROPERTY_CONSTRAINT_TAG = "PropertyConstraint";

        public const string STATE_CONSTRAINT_TAG = "StateConstraint";

        /// <summary>
        /// Event constraint element names; one such element is written as the last child of an
        /// event constraints edge.
        /// </summary>
        public const string SCENE_TIMEOUT_CONSTRAINT_TAG = "SceneTimeoutConstraint";

        public const string TIMER_TIMEOUT_CONSTRAINT_TAG = "TimerTimeoutConstraint";

        public const string READY_TO_SAY_CONSTRAINT_TAG = "ReadyToSayConstraint";

        public const string EXITED_CONSTRAINT_TAG = "ExitedConstraint";

        public const string EXIT_FAILED_CONSTRAINT_TAG = "ExitFailedConstraint";

        public const string STAY_AND_GO_FAILED_CONSTRAINT_TAG = "StayAndGoFailedConstraint";

        public const string STAYED_AND_GONE_CONSTRAINT_TAG = "StayedAndGoneConstraint";

        public const string SAID_MSG_CONSTRAINT_TAG = "SaidMsgConstraint";

        public const string SAY_FAILED_MSG_CONSTRAINT_TAG = "SayFailedMsgConstraint";

        public const string RECEIVED_MSG_CONSTRAINT_TAG = "ReceivedMsgConstraint";

        public const string EXITED_AGENT_CONSTRAINT_TAG = "ExitedAgentConstraint";

        public const string ENTERED_AGENT_CONSTRAINT_TAG = "EnteredAgentConstraint";

        /// <summary>
        /// Constraint attributes: the property expression, the previous and current state pair, and
        /// the agent name and role for entered and exited agent constraints.
        /// </summary>
        public const string EXPRESSION = "expression";

        public const string PREVIOUS_STATE = "previousState";

        public const string CURRENT_STATE = "currentState";

        public const string AGENT_NAME = "agentName";

        public const string AGENT_ROLE = "agentRole";

        public const string NAME = "name";

        /// <summary>
        /// Message binding element, with a name attribute and an Expression child holding the bound
        /// expression text.
        /// </summary>
        public const string BINDING = "Binding";

        public const string BINDING_EXPRESSION = "Expression";

        /// <summary>
        /// Appends the pattern's illocution pattern to element, rendered by the XML pattern
        /// formatter, followed by one Binding child per non-null binding, and returns element. Null
        /// arguments return element unchanged. If the formatter throws IllegalArgumentException,
        /// the method returns null and writes no bindings.
        /// </summary>
        protected internal static Element codifyMessageTo(Element element, ReactiveMessagePattern pattern)
        {
            if (element == null || pattern == null)
            {
                return element;
            }

            // The illocution pattern is written before the Binding children, but
            // extractMessageFrom classifies each child on its own, so reading does not depend on
            // that order.
            var pattern2 = pattern.getIllocutionPattern();
            if (pattern2 != null)
            {
                // A formatter factory is built on every call from the model factories, so no
                // formatter state is kept between calls.
                var xmlFormatterFactory = new XMLEIDEModelFormatterFactory(
                    MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
                XMLPatternFormatter formatter = xmlFormatterFactory.getXMLPatternFormatter();

                // When the formatter rejects the pattern, addContent has not run, so element is
                // left exactly as it came in.
                try
                {
                    element.addContent(formatter.toElement(pattern2));
                }
                catch (java.lang.IllegalArgumentException)
                {
                    return null;
                }
            }

            // Bindings are written only when the list has entries; a null or empty list adds
            // nothing, and extractMessageFrom reads that back as null.
            List bindings = pattern.getBindings();
            if (bindings != null && ! bindings.isEmpty())
            {
                // The list's monitor is held for the whole size-then-index walk, so that n and the
                // indexed reads refer to the same contents.
                lock (bindings)
                {
                    int i = 0;
                    int n = bindings.size();
                    while (i < n)
                    {
                        var binding = (Binding)bindings.get(i);
                        // Null entries are skipped, so fewer than n Binding elements can be
                        // written.
                        if (binding != null)
                        {
                            Element bindingElement2 = new Element(
                                BINDING);
                            element.addContent(bindingElement2);

                            // Name and expression are each optional: a null name omits the
                            // attribute and a null expression omits the Expression child, and both
                            // read back as null.
                            string name4 = binding.getVarName();
                            if (name4 != null)
                            {
                                bindingElement2.setAttribute(NAME, name4);
                            }

                            string expression2 = binding.getExpression();
                            if (expression2 != null)
                            {
                                Element bindingExpressionElement = new Element(
                                    BINDING_EXPRESSION);
                                bindingExpressionElement.setText(expression2);
                                bindingElement2.addContent(
                                    bindingExpressionElement);
                            }
                        }

                        i++;
                    }
                }
            }

            return element;
        }

        /// <summary>
        /// Rebuilds the illocution pattern and bindings of pattern from the children of element,
        /// and returns that same object. Null arguments return null. A child the formatter rejects
        /// also returns null, with whatever earlier children already set left in place.
        /// </summary>
        protected internal static ReactiveMessagePattern extractMessageFrom(Element element,
            ReactiveMessagePattern pattern)
        {
            if (element == null || pattern == null)
            {
                return null;
            }

            var list = element.getChildren();
            if (list == null || list.isEmpty())
            {
                // Clearing both fields makes a childless element read back as a pattern with no
                // illocution pattern and no bindings.
                pattern.setIllocutionPattern(null);
                pattern.setBindings(null);
                return pattern;
            }

            var xmlFormatterFactory = new XMLEIDEModelFormatterFactory(
                MELBEVANModelFactoriesImpl.getMELBEVANModelFactories());
            XMLPatternFormatter formatter = xmlFormatterFactory
                .getXMLPatternFormatter();

            // The capacity j - 1 assumes one pattern child among j children and is only a sizing
            // hint; j is at least 1 here because the empty case returned above. With one pattern
            // and two bindings, j is 3 and the list starts with room for 2.
            int j = list.size();
            List bindings = Collections.synchronizedList(
                new ArrayList(j - 1));
            int k = 0;

            while (k < j)
            {
                Element element2 = (Element) list.get(k);
                // The formatter classifies each child first, so a child it recognises is never
                // treated as a Binding; if several children match, the last one sets the pattern.
                if (formatter.isPatternElement(element2))
                {
                    try
                    {
                        // Obtain illocution pattern
                        pattern.setIllocutionPattern(
                            formatter.toIllocutionPattern(element2));
                    }
                    catch (java.lang.IllegalArgumentException)
                    {
                        return null;
                    }
                }
                else
                {
                    // Children with any other name are ignored. The binding takes its name from
                    // the name attribute and its expression from the trimmed text of its
                    // Expression child, and either becomes null when missing.
                    if (BINDING.Equals(element2.getName()))
                    {
                        bindings.add(
                            new Binding(element2.getAttributeValue(
                                    NAME),
                                element2.getChildTextTrim(
                                    BINDING_EXPRESSION))
                        );
                    }
                }

                k++;
            }

            // Check if some bindings were found
            if (!bindings.isEmpty())
            {
                pattern.setBindings(bindings);
            }
            else
            {
                // Storing null rather than an empty list mirrors codifyMessageTo, which writes
                // nothing for either case.
                pattern.setBindings(null);
            }

            return pattern;
        }

        /// <summary>
        /// Appends a NodeList and then an EdgeList to root and returns root, or returns null when
        /// either argument is null. Node ids come from list position. Edges find their endpoint ids
        /// in the table filled during the node pass, so the node pass must run first.
        /// </summary>
        public static Element addProperties(Element root, SceneActionsFlowChart flowchart)
        {
            if (root == null || flowchart == null)
            {
                return null;
            }

            Element nodeListElement =
new Element(NODE_LIST_TAG);

            // Create hashtable to keep node ids
            var nodesIds = new Hashtable();

            // nodesIds maps each generated id to its node; getNodeId searches it by value when the
            // edges are written below.
            List nodes = flowchart.getNodes();
            int n = nodes.size();
            int i = 0;
            while (i < n)
            {
                Node node = (Node) nodes.get(i);
                // The element is created with a placeholder name and renamed below once the node's
                // type is known; a node matching none of the tested classes keeps the placeholder.
                Element nodeElement = new Element("NoNameYet");

                // Create a new nodeId
                string nodeId = "Node_" + i;
                // Ids follow list order: the first node is Node_0 and the fourth is Node_3. They
                // are unique only within one document.
                nodeElement.setAttribute(ID, nodeId);

                string label = node.getLabel();
                if (label == null)
                {
                    label = "";
                }

                nodeElement.setAttribute(LABEL, label);
                // The angle is written with Double.toString, so 90 becomes "90.0", and
                // setProperties reads it back with Double.parseDouble.
                nodeElement.setAttribute(ANGLE,
                    java.lang.Double.toString(node.getRotationAngle()));

                Element locationElement =
new Element(LOCATION_TAG);
                codifyPointTo(locationElement, node.getCenterLocation());
                nodeElement.addContent(locationElement);

                // The type tests run in this order and the first match names the element, so a
                // node that is an instance of several listed classes gets the earliest tag.
                if (node is InitialNode)
                {
                    nodeElement.setName(INITIAL_NODE_TAG);
                }
                else if (node is ActionSequenceNode)
                {
                    nodeElement.setName(ACTION_SEQUENCE_NODE_TAG);
                    // Each scene action is serialised by ReactiveActionXML and added as a direct
                    // child after Location; actions for which it returns null are dropped.
                    List sceneActions =
((ActionSequenceNode) node).getSceneActions();
                    if (sceneActions != null)
                    {
                        int sz = sceneActions.size();
                        int i2 = 0; 
                        while (i2 < sz)
                        {
                            var reactiveAction = (ReactiveAction) sceneActions.get(i2);

                            Element sceneActionElement = ReactiveActionXML.toElement(reactiveAction);
                            if (sceneActionElement != null)
                            {
                                nodeElement.addContent(sceneActionElement);
                            }

                            ++i2;
                        }
                    }
                }
                else if (node is EventDecisionNode)
                {
                    nodeElement.setName(EVENT_DECISION_NODE_TAG);
                }
                else if (node is DecisionNode)
                {
                    nodeElement.setName(DECISION_NODE_TAG);
                }
                else if (node is ExceptionNode)
                {
                    nodeElement
                        .setName(EXCEPTION_NODE_TAG);
                    string message = ((ExceptionNode)node).getMessage();
                    // A null message omits the attribute, and setProperties then sets the node's
                    // message to null.
                    if (message != null)
                    {
                        nodeElement.setAttribute(MESSAGE,
                            message);
                    }
                }
                else if (node is FinalNode)
                {
                    nodeElement.setName(FINAL_NODE_TAG);
                }

                nodeListElement.addContent(nodeElement);

                // The node is registered under its id only after its element is built; the table
                // is used solely to look up edge endpoints later in this method.
                nodesIds.put(nodeId, node);

                ++i;
            }

            root.addContent(nodeListElement);

            Element edgeListElement =
new Element(EDGE_LIST_TAG);

            List edges = flowchart.getEdges();
            // n is reused to hold the edge count.
            n = edges.size();
            int j = 0;
            while (j < n)
            {
                Edge edge = (Edge) edges.get(j);
                // Placeholder name, as with nodes; it is renamed by edge type below.
                Element edgeElement = new Element("NoNameYet");

                string label2 = edge.getLabel();
                if (label2 == null)
                {
                    label2 = "";
                }

                edgeElement.setAttribute(LABEL, label2);

                Element sourceElement =
new Element(SOURCE_TAG);
                // getNodeId scans the whole table for each endpoint, so writing edges takes time
                // proportional to edges times nodes.
                string sourceId = getNodeId(edge.getSource(), nodesIds);
                sourceElement.setAttribute(IDREF, sourceId);
                codifyPointTo(sourceElement, edge.getSourceLocation());
                edgeElement.addContent(sourceElement);

                Element targetElement =
new Element(TARGET_TAG);
                string targetId = getNodeId(edge.getTarget(), nodesIds);
                targetElement.setAttribute(IDREF, targetId);
                codifyPointTo(targetElement, edge.getTargetLocation());
                edgeElement.addContent(targetElement);

                // Child order is Source, Target, ControlLocation1, ControlLocation2 and then any
                // constraint element. The reader finds the first four by name, but takes the event
                // constraint from the last position.
                Element loc1Element =
new Element(CONTROL_LOCATION_1_TAG);
                codifyPointTo(loc1Element, edge.getFirstControlLocation());
                edgeElement.addContent(loc1Element);

                Element loc2Element =
new Element(CONTROL_LOCATION_2_TAG);
                codifyPointTo(loc2Element, edge.getSecondControlLocation());
                edgeElement.addContent(loc2Element);

                // Check different edge types
                if (edge is SimpleEdge)
                {
                    edgeElement.setName(SIMPLE_EDGE_TAG);
                }
                else if (edge is DefaultEdge)
                {
                    edgeElement.setName(DEFAULT_EDGE_TAG);
                }
                else if (edge is StatusConstraintsEdge)
                {
                    edgeElement.setName(STATUS_CONSTRAINTS_EDGE_TAG);

                    var constraintsListElement =
new Element(CONSTRAINTS_LIST_TAG);

                    // A null constraint list still produces an empty ConstraintsList, which
                    // setProperties reads back as an empty list rather than null.
                    var constraints = ((StatusConstraintsEdge) edge).getConstraints();
                    if (constraints != null)
                    {
                        int sz = constraints.size();
                        int j2 = 0;
                        while (j2 < sz)
                        {
                            // A constraint of neither handled type keeps this placeholder name.
                            var constraintElement =
new Element("NoNameYet");

                            var agtSConstr = (AgentStatusConstraint) constraints.get(j2);
                            // Property constraints store their expression as an attribute; a null
                            // expression omits it, and it reads back as null.
                            if (agtSConstr is PropertyConstraint)
                            {
                                constraintElement.setName(PROPERTY_CONSTRAINT_TAG);
                                string exp = ((PropertyConstraint)agtSConstr).getExpression();
                                if (exp != null)
                                {
                                    constraintElement.setAttribute(
                                        EXPRESSION, exp);
                                }
                            }
                            else if (agtSConstr is StateConstraint)
                            {
                                constraintElement.setName(
                                    STATE_CONSTRAINT_TAG);
                                string previousState =
((StateConstraint) agtSConstr).getPreviousState();
                                if (previousState != null)
                                {
                                    constraintElement.setAttribute(
                                        PREVIOUS_STATE, previousState);
                                }
                                string currentState =
((StateConstraint) agtSConstr).getCurrentState();
                                if (currentState != null)
                                {
                                    constraintElement.setAttribute(
                                        CURRENT_STATE, currentState);
                                }
                            }

                            constraintsListElement.addContent(constraintElement);

                            ++j2;
                        }
                    }

                    edgeElement.addContent(constraintsListElement);
                }
                else if (edge is EventConstraintsEdge)
                {
                    edgeElement
                        .setName(EVENT_CONSTRAINTS_EDGE_TAG);

                    // One constraint element is written per event constraints edge and added last,
                    // so that the reader can find it by position.
                    var constraintElement = new Element("NoNameYet");

                    var eventConstraint = ((EventConstraintsEdge) edge).getEventConstraint();
                    // The tests run in order and only the first matching class names the element;
                    // a constraint of no listed class keeps the placeholder.
                    if (eventConstraint is SceneTimeoutConstraint)
                    {
                        constraintElement.setName(SCENE_TIMEOUT_CONSTRAINT_TAG);
                    }
                    else if (eventConstraint is TimerTimeoutConstraint)
                    {
                        constraintElement.setName(TIMER_TIMEOUT_CONSTRAINT_TAG);
                    }
                    else if (eventConstraint is ReadyToSayConstraint)
                    {
                        constraintElement.setName(READY_TO_SAY_CONSTRAINT_TAG);
                    }
                    else if (eventConstraint is ExitedConstraint)
                    {
                        constraintElement.setName(EXITED_CONSTRAINT_TAG);
                    }
                    else if (eventConstraint is ExitFailedConstraint)
                    {
                        constraintElement.setName(EXIT_FAILED_CONSTRAINT_TAG);
                    }
                    else if (eventConstraint is StayAndGoFailedConstraint)
                    {
                        constraintElement.setName(STAY_AND_GO_FAILED_CONSTRAINT_TAG);
                    }
                    else if (eventConstraint is StayedAndGoneConstraint)
                    {
                        constraintElement.setName(STAYED_AND_GONE_CONSTRAINT_TAG);
                    }
                    else if (eventConstraint is MessageConstraint)
                    {
                        // The message subtype only selects the tag; the pattern and bindings
                        // shared by all three subtypes are written by codifyMessageTo.
                        if (eventConstraint is SaidMsgConstraint)
                        {
                            constraintElement.setName(SAID_MSG_CONSTRAINT_TAG);
                        }
                        else if (eventConstraint is SayFailedMsgConstraint)
                        {
                            constraintElement.setName(SAY_FAILED_MSG_CONSTRAINT_TAG);
                        }
                        else if (eventConstraint is ReceivedMsgConstraint)
                        {
                            constraintElement.setName(RECEIVED_MSG_CONSTRAINT_TAG);
                        }
                        // The return value is ignored: if the formatter rejects the pattern, the
                        // element is left with only its name.
                        codifyMessageTo(constraintElement, (MessageConstraint) eventConstraint);
                    }
                    else if (eventConstraint is AgentConstraint)
                    {
                        // Name and role are set before the tag is chosen; the order does not
                        // matter because setName only changes the element's name.
                        string agentName = ((AgentConstraint)eventConstraint).getName();
                        if (agentName != null)
                        {
                            constraintElement.setAttribute(AGENT_NAME, agentName);
                        }
                        string agentRole = ((AgentConstraint)eventConstraint).getRole();
                        if (agentRole != null)
                        {
                            constraintElement.setAttribute(AGENT_ROLE, agentRole);
                        }
                        if (eventConstraint is EnteredAgentConstraint)
                        {
                            constraintElement.setName(ENTERED_AGENT_CONSTRAINT_TAG);
                        }
                        else if (eventConstraint is ExitedAgentConstraint)
                        {
                            constraintElement.setName(EXITED_AGENT_CONSTRAINT_TAG);
                        }
                    }

                    edgeElement.addContent(constraintElement);
                }

                edgeListElement.addContent(edgeElement);

                ++j;
            }

            root.addContent(edgeListElement);

            return root;
        }

        /// <summary>
        /// Writes the point's coordinates as x and y attributes using Double.toString, so (12, 7.5)
        /// becomes x="12.0" y="7.5". A null point leaves element unchanged, and element is returned
        /// either way.
        /// </summary>
        protected internal static Element codifyPointTo(Element element, Point2D point)
        {
            if (element == null || point == null)
            {
                return element;
            }

            element.setAttribute(X, java.lang.Double.toString(point.getX()));
            element.setAttribute(Y, java.lang.Double.toString(point.getY()));

            return element;
        }

        /// <summary>
        /// Reverse lookup in the id table. It copies the keys to an array and returns the first key
        /// whose node is equal to the given node by node.Equals, or null when none matches. Key
        /// order follows the Hashtable, so when two entries hold equal nodes either id may come
        /// back.
        /// </summary>
        protected internal static string getNodeId(Node node, Hashtable nodeIds)
        {
            var ids = nodeIds.keySet().toArray();
            int sz = ids.Length;
            int i = 0;
            while (i < sz)
            {
                string nodeId = (string) ids[i];
                var n2 = (Node) nodeIds.get(nodeId);
                if (node.Equals(n2))
                {
                    return nodeId;
                }

                ++i;
            }

            return null;
        }

        /// <summary>
        /// Fills actionsFlowChart from root in two passes. First, nodes under NodeList are created
        /// by tag, registered in nodesIds under their id attribute and added. Then edges under
        /// EdgeList are created by tag and linked to nodes through their Source and Target idref
        /// values. Either list may be absent. Malformed input such as a missing angle or a missing
        /// endpoint element surfaces as an exception from the parse or access calls, and otherwise
        /// the method returns true.
        /// </summary>
        public static bool setProperties(SceneActionsFlowChart actionsFlowChart, Element root)
        {
            var nodesIds = new Hashtable();
            Element nodeListElement =
root.getChild("NodeList");
            int sz;
            int i;
            if (nodeListElement != null)
            {
                var nodesList = nodeListElement.getChildren();
                sz = nodesList.size();
                i = 0;

                while (i < sz)
                {
                    var nodeElement = (Element) nodesList.get(i);
                    string nodeTag = nodeElement.getName();

                    // A tag other than the six known ones leaves n2 null, and the setLabel call
                    // below then throws.
                    DefaultGraphNodeData n2 = null;
                    if (INITIAL_NODE_TAG.Equals(nodeTag))
                    {
                        n2 = new InitialNode();
                    }
                    else if (ACTION_SEQUENCE_NODE_TAG.Equals(nodeTag))
                    {
                        // The node starts with a fresh empty action list, and parsed actions are
                        // appended to it in document order.
                        n2 = new ActionSequenceNode();
                        ((ActionSequenceNode) n2)
                            .setSceneActions(new ArrayList(0));

                        // Every child element, Location included, is passed to
                        // ReactiveActionXML.toReactiveAction, and only non-null results are kept.
                        var sceneActionElements = nodeElement.getChildren();
                        var sz2 = sceneActionElements.size();
                        int i2 = 0;
                        while (i2 < sz2)
                        {
                            var sceneActionElement = (Element) sceneActionElements.get(i2);

                            var reactiveAction = ReactiveActionXML.toReactiveAction(sceneActionElement);
                            if (reactiveAction != null)
                            {
                                ((ActionSequenceNode) n2).getSceneActions().add(
                                    reactiveAction);
                            }

                            ++i2;
                        }
                    }
                    else if (EVENT_DECISION_NODE_TAG.Equals(nodeTag))
                    {
                        n2 = new EventDecisionNode();
                    }
                    else if (DECISION_NODE_TAG.Equals(nodeTag))
                    {
                        n2 = new DecisionNode();
                    }
                    else if (EXCEPTION_NODE_TAG.Equals(nodeTag))
                    {
                        n2 = new ExceptionNode();
                        ((ExceptionNode) n2).setMessage(
                            nodeElement.getAttributeValue(MESSAGE));
                    }
                    else if (FINAL_NODE_TAG.Equals(nodeTag))
                    {
                        n2 = new FinalNode();
                    }
                    // Ids are stored as read, so a later node with the same id replaces the
                    // earlier one in the table, while both nodes are still added to the flowchart.
                    var nodeId = nodeElement.getAttributeValue(ID);
                    nodesIds.put(nodeId, n2);

                    ((Node) n2).setLabel(nodeElement.getAttributeValue(LABEL));

                    ((Node) n2).setRotationAngle(
                        java.lang.Double.parseDouble(
                            nodeElement.getAttributeValue(ANGLE)));

                    ((Node) n2).setCenterLocation(
                        extractPointFrom(nodeElement.getChild(LOCATION_TAG)));

                    // Label, angle and centre are set by this point. A missing angle makes
                    // Double.parseDouble throw before the node is added, while a missing or
                    // malformed Location only leaves the centre null.
                    actionsFlowChart.addNode((Node) n2);

                    ++i;
                }
            }

            Element edgeListElement =
root.getChild(EDGE_LIST_TAG);
            if (edgeListElement != null)
            {
                var edgesList = edgeListElement.getChildren();
                // sz is reused to hold the edge count.
                sz = edgesList.size();

                int j = 0;
                while (j < sz)
                {
                    var edgeElement = (Element) edgesList.get(j);
                    string tag = edgeElement.getName();

                    DefaultGraphEdgeData edge = null;
                    if (SIMPLE_EDGE_TAG.Equals(tag))
                    {
                        edge = new SimpleEdge();
                    }
                    else if (DEFAULT_EDGE_TAG.Equals(tag))
                    {
                        edge = new DefaultEdge();
                    }
                    else if (STATUS_CONSTRAINTS_EDGE_TAG.Equals(tag))
                    {
                        edge = new StatusConstraintsEdge();

                        // Without a ConstraintsList child, the edge keeps whatever constraints its
                        // constructor gave it; with one, the constraints are replaced by a new
                        // list filled in document order.
                        var constraintsListElement = edgeElement.getChild(CONSTRAINTS_LIST_TAG);
                        if (constraintsListElement != null)
                        {
                            ((StatusConstraintsEdge) edge).setConstraints(new ArrayList(0));

                            var constraintsList = constraintsListElement.getChildren();
                            int constraintsCount = constraintsList.size();

                            int k = 0;
                            while (k < constraintsCount)
                            {
                                var constraintElement = (Element) constraintsList.get(k);
                                string constraintTag = constraintElement.getName();

                                // An unknown constraint tag leaves constraint null, and that null
                                // is still added, so list positions match the document's children.
                                AgentStatusConstraint constraint = null;

                                if (PROPERTY_CONSTRAINT_TAG.Equals(constraintTag))
                                {
                                    constraint = new PropertyConstraint();
                                    string expression = constraintElement.getAttributeValue(EXPRESSION);
                                    ((PropertyConstraint) constraint).setExpression(expression);
                                }
                                else if (STATE_CONSTRAINT_TAG.Equals(constraintTag))
                                {
                                    constraint = new StateConstraint();
                                    string previousState = constraintElement.getAttributeValue(
                                        PREVIOUS_STATE);
                                    ((StateConstraint) constraint).setPreviousState(previousState);
                                    string currentState = constraintElement.getAttributeValue(
                                        CURRENT_STATE);
                                    ((StateConstraint) constraint).setCurrentState(currentState);
                                }

                                ((StatusConstraintsEdge) edge).getConstraints().add(constraint);

                                ++k;
                            }
                        }
                    }
                    else if (EVENT_CONSTRAINTS_EDGE_TAG.Equals(tag))
                    {
                        edge = new EventConstraintsEdge();
                        // The event constraint is taken from the last child, which depends on the
                        // writer adding it after Source, Target and both control location
                        // children. If only those four were written, the last child would be
                        // ControlLocation2, which matches no constraint tag and leaves the
                        // constraint null.
                        int index = edgeElement.getChildren().size() - 1;
                        var constraintElement = (Element) edgeElement.getChildren().get(index);
                        string constraintTag = constraintElement.getName();

                        EventConstraint constraint = null;
                        if (SCENE_TIMEOUT_CONSTRAINT_TAG.Equals(constraintTag))
                        {
                            constraint = new SceneTimeoutConstraint();
                        }
                        else if (TIMER_TIMEOUT_CONSTRAINT_TAG.Equals(constraintTag))
                        {
                            constraint = new TimerTimeoutConstraint();
                        }
                        else if (READY_TO_SAY_CONSTRAINT_TAG.Equals(constraintTag))
                        {
                            constraint = new ReadyToSayConstraint();
                        }
                        else if (EXITED_CONSTRAINT_TAG.Equals(constraintTag))
                        {
                            constraint = new ExitedConstraint();
                        }
                        else if (EXIT_FAILED_CONSTRAINT_TAG.Equals(constraintTag))
                        {
                            constraint = new ExitFailedConstraint();
                        }
                        else if (STAY_AND_GO_FAILED_CONSTRAINT_TAG.Equals(constraintTag))
                        {
                            constraint = new StayAndGoFailedConstraint();
                        }
                        else if (STAYED_AND_GONE_CONSTRAINT_TAG.Equals(constraintTag))
                        {
                            constraint = new StayedAndGoneConstraint();
                        }
                        else if (SAID_MSG_CONSTRAINT_TAG.Equals(constraintTag) || SAY_FAILED_MSG_CONSTRAINT_TAG.Equals(constraintTag) || RECEIVED_MSG_CONSTRAINT_TAG.Equals(constraintTag))
                        {
                            // The subtype is created here, then extractMessageFrom fills its
                            // pattern and bindings. Its return value is ignored, so a pattern the
                            // formatter rejects leaves the constraint as far as it had got.
                            if (SAID_MSG_CONSTRAINT_TAG.Equals(constraintTag))
                            {
                                constraint = new SaidMsgConstraint();
                            }
                            else if (SAY_FAILED_MSG_CONSTRAINT_TAG.Equals(constraintTag))
                            {
                                constraint = new SayFailedMsgConstraint();
                            }
                            else if (RECEIVED_MSG_CONSTRAINT_TAG.Equals(constraintTag))
                            {
                                constraint = new ReceivedMsgConstraint();
                            }
                            extractMessageFrom(constraintElement, (MessageConstraint) constraint);
                        }
                        else if (ENTERED_AGENT_CONSTRAINT_TAG.Equals(constraintTag) || EXITED_AGENT_CONSTRAINT_TAG.Equals(constraintTag))
                        {
                            if (ENTERED_AGENT_CONSTRAINT_TAG.Equals(constraintTag))
                            {
                                constraint = new EnteredAgentConstraint();
                            }
                            else if (EXITED_AGENT_CONSTRAINT_TAG.Equals(constraintTag))
                            {
                                constraint = new ExitedAgentConstraint();
                            }
                            // Name and role attributes are copied as read, and missing ones become
                            // null.
                            var agtName = constraintElement.getAttributeValue(AGENT_NAME);
                            ((AgentConstraint)constraint).setName(agtName);
                            var agtRole = constraintElement.getAttributeValue(AGENT_ROLE);
                            ((AgentConstraint)constraint).setRole(agtRole);
                        }

                        ((EventConstraintsEdge) edge).setEventConstraint(constraint);
                    }

                    ((Edge) edge).setLabel(edgeElement.getAttributeValue(LABEL));

                    // Source and Target are found by element name. An idref absent from nodesIds
                    // yields a null endpoint node, while the endpoint location is still read from
                    // the same element.
                    var sourceElement = edgeElement.getChild(SOURCE_TAG);

                    var sourceId = sourceElement.getAttributeValue(IDREF);
                    Node source = (Node) nodesIds.get(sourceId);
                    ((Edge) edge).setSource(source);

                    ((Edge) edge).setSourceLocation(
                        extractPointFrom(sourceElement));

                    var targetElement = edgeElement.getChild(TARGET_TAG);

                    var targetId = targetElement.getAttributeValue(IDREF);
                    Node target = (Node) nodesIds.get(targetId);
                    ((Edge) edge).setTarget(target);
                    ((Edge) edge).setTargetLocation(
                        extractPointFrom(targetElement));

                    ((Edge) edge).setFirstControlLocation(
                        extractPointFrom(edgeElement.getChild(CONTROL_LOCATION_1_TAG)));

                    ((Edge) edge).setSecondControlLocation(
                        extractPointFrom(edgeElement.getChild(CONTROL_LOCATION_2_TAG)));

                    actionsFlowChart.addEdge((Edge) edge);

                    ++j;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads the x and y attributes as doubles into a Point2D.Double. It returns null when the
        /// element is null, when either attribute is missing, or when either value fails to parse,
        /// as with x="3" y="abc".
        /// </summary>
        protected internal static Point2D extractPointFrom(Element element)
        {
            if (element == null)
            {
                return null;
            }

            string xValue = element.getAttributeValue(X);
            string yValue = element.getAttributeValue(Y);
            Point2D.Double point2;
            if (xValue != null && yValue != null)
            {
                try
                {
                    point2 = new Point2D.Double(
                        java.lang.Double.parseDouble(xValue),
                        java.lang.Double.parseDouble(yValue));
                }
                catch (java.lang.NumberFormatException)
                {
                    return null;
                }

                return point2;
            }

            return null;
        }

        /// <summary>
        /// Creates a root element named SceneActionsFlowChart and fills it through addProperties; a
        /// null flowchart returns null.
        /// </summary>
        public static Element toElement(SceneActionsFlowChart flowchart)
        {
            if (flowchart == null)
            {
                return null;
            }

            var flowchartElement = new Element(FLOWCHART_TAG);
            return addProperties(flowchartElement, flowchart);
        }

        /// <summary>
        /// Builds a new flowchart from an element named SceneActionsFlowChart. A null element or
        /// any other root name returns null without reading further, and exceptions from
        /// setProperties pass through to the caller.
        /// </summary>
        public static SceneActionsFlowChart toSceneActionsFlowChart(Element element)
        {
            if (element == null)
            {
                return null;
            }

            var elementName = element.getName();
            if (!FLOWCHART_TAG.Equals(elementName))
            {
                return null;
            }

            // A fresh flowchart is filled each time, so nodes and edges are added to an empty
            // graph.
            var flowchart = new SceneActionsFlowChart();
            if (setProperties(flowchart, element))
            {
                return flowchart;
            }

            return null;
        }

    }

}
