/*
 * Applies visual formatting (colors, stroke, shape, edge type and labels) to the nodes and edges
 * of a performative structure graph, reading every style value from a shared property bundle keyed
 * by element kind. The graph-wide style walks all nodes and then all arcs, each list under its own
 * lock, and hands every element to the per-node or per-arc overload, which finds the matching view
 * element by user object. Other overloads start from a GraphNode or GraphEdge and reach the model
 * object through its user object. The styling methods call loadProperties before formatting,
 * because the format helpers and target labels read the static bundle without a null check. Arc
 * center labels join agent conjunctions with " | " and their variables with ", ", each written as
 * name:role.
 */
using System.Collections.Generic;
using java.awt;
using java.lang;
using java.util;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;
namespace es.quatavan.welvinia.melbevan.islander.grapheditor.styler
{
	public class PerformativeStructureStyler
	{
		/// <summary>
		/// Stays null until loadProperties runs; upDateNodeFormat, upDateArcFormat and the
		/// destination labels dereference it directly, so it must be loaded before any of them is
		/// called.
		/// </summary>
		private static DoubleResourceBundle properties;

		public static void style(PerformativeStructureGraph perfStructure)
		{
			loadProperties();
			if (perfStructure != null)
			{
				List nodes = perfStructure.getNodes();
				if (nodes != null && !nodes.isEmpty())
				{
					// The lock only excludes other code that synchronizes on this same list
					// object; the size is read once inside it.
					lock (nodes)
					{
						int numNodes = nodes.size();
						for (int j = 0; j < numNodes; j++)
						{
							PerformativeStructureNode node = (PerformativeStructureNode)nodes.get(j);
							style(perfStructure, node);
						}
					}
				}
				List arcs = perfStructure.getArcs();
				if (arcs != null && !arcs.isEmpty())
				{
					lock (arcs)
					{
						int numArcs = arcs.size();
						for (int k = 0; k < numArcs; k++)
						{
							PerformativeStructureArc arc = (PerformativeStructureArc)arcs.get(k);
							style(perfStructure, arc);
						}
					}
				}
			}
		}
		/// <summary>
		/// Chooses the overload by runtime type; a component that is neither a node nor an arc is
		/// ignored without error.
		/// </summary>
		public static void style(PerformativeStructureGraph performativeStructure, PSComponent component)
		{
			if (component is PerformativeStructureNode)
			{
				style(performativeStructure, (PerformativeStructureNode)component);
			}
			else
			{
				if (component is PerformativeStructureArc)
				{
					style(performativeStructure, (PerformativeStructureArc)component);
				}
			}
		}

		public static void style(PerformativeStructureGraph perfStructure, PerformativeStructureNode node)
		{
			loadProperties();
			if (perfStructure != null && node != null)
			{
				// The view element is found through the model object; if the graph has none for
				// this node, nothing is changed and nothing is thrown.
				GraphNode graphNode = perfStructure.getGraphData().getNodeByUserObject(node);
				if (graphNode != null)
				{
					// The kind picks a bundle key prefix, e.g. a MultipleProtocolNode whose
					// isMultipleInstanciable is true uses "MULTIPLE_PROTOCOL_NODE_LIST", so colors
					// come from "MULTIPLE_PROTOCOL_NODE_LIST_BG_COLOR" and
					// "MULTIPLE_PROTOCOL_NODE_LIST_FG_COLOR".
					if (node is InitialNode)
					{
						upDateNodeFormat(graphNode, "INITIAL_NODE");
					}
					else
					{
						if (node is FinalNode)
						{
							upDateNodeFormat(graphNode, "FINAL_NODE");
						}
						else
						{
							if (node is MultipleProtocolNode)
							{
								if (((MultipleProtocolNode)node).isMultipleInstanciable())
								{
									upDateNodeFormat(graphNode, "MULTIPLE_PROTOCOL_NODE_LIST");
								}
								else
								{
									upDateNodeFormat(graphNode, "MULTIPLE_PROTOCOL_NODE");
								}
							}
							else
							{
								if (node is TransitionNode)
								{
									TransitionNode tran = (TransitionNode)node;
									// Only transition types 1, 2 and 3 have a format; any other
									// value throws before the node text is touched.
									switch (tran.getTransitionType())
									{
										case 2:
										{
											upDateNodeFormat(graphNode, "AND_AND_TRANSITION");
											break;
										}

										case 1:
										{
											upDateNodeFormat(graphNode, "AND_OR_TRANSITION");
											break;
										}

										case 3:
										{
											upDateNodeFormat(graphNode, "ORX_TRANSITION");
											break;
										}

										default:
										{
											string message = "Unknown how to format the transition '" + node + "'.";
											throw new IllegalArgumentException(message);
										}
									}
								}
								else
								{
									// A node of none of the handled kinds throws, so adding a node
									// kind requires a branch here and in style(GraphNode).
									string message = "Unknown how to format the node '" + node + "'.";
									throw new IllegalArgumentException(message);
								}
							}
						}
					}
					// Only protocol nodes show their name; every other kind has its text cleared
					// to null.
					if (node is ProtocolNode)
					{
						graphNode.setText(node.getName());
					}
					else
					{
						graphNode.setText(null);
					}
				}
			}
		}

		public static void style(PerformativeStructureGraph perfStructure, PerformativeStructureArc arc)
		{
			loadProperties();
			if (perfStructure != null && arc != null)
			{
				// As with nodes, an arc without a view element in this graph is skipped silently.
				GraphEdge graphEdge = perfStructure.getGraphData().getEdgeByUserObject(arc);
				if (graphEdge != null)
				{
					if (arc is ProtocolToTransitionArc)
					{
						upDateArcFormat(graphEdge, "SCENE_TO_TRANSITION");
					}
					else
					{
						if (arc is TransitionToProtocolArc)
						{
							TransitionToProtocolArc transArc = (TransitionToProtocolArc)arc;
							upDateArcFormat(graphEdge, "TRANSITION_TO_SCENE");
							// The arc format is applied before this switch, so a destination mode
							// outside 1 to 4 throws with the edge already recolored but without
							// target or center text.
							switch (transArc.getDestinationMode())
							{
								case 4:
								{
									graphEdge.setTargetText(properties.getValue("DESTINATION_TYPE_ALL"));
									break;
								}

								case 1:
								{
									graphEdge.setTargetText(properties.getValue("DESTINATION_TYPE_NEW"));
									break;
								}

								case 2:
								{
									graphEdge.setTargetText(properties.getValue("DESTINATION_TYPE_ONE"));
									break;
								}

								case 3:
								{
									graphEdge.setTargetText(properties.getValue("DESTINATION_TYPE_SOME"));
									break;
								}

								default:
								{
									string message = "Unknown how to format the destination of the arc '" + arc + "'.";
									throw new IllegalArgumentException(message);
								}
							}
						}
						else
						{
							string message = "Unknown how to format the arc '" + arc + "'.";
							throw new IllegalArgumentException(message);
						}
					}
					// The center label is rebuilt from the arc's agent conjunctions and becomes an
					// empty string when there are none.
					graphEdge.setCenterText(buildAgentVaraiblesText(arc));
				}
			}
		}

		/// <exception cref="java.lang.IllegalArgumentException">java.lang.IllegalArgumentException</exception>
		public static void style(GraphNode graphNode)
		{
			// Unlike the graph overload, this one does not clear the text of non-protocol nodes,
			// so any existing label is left in place.
			if (graphNode != null)
			{
				if (graphNode.getUserObject() is PerformativeStructureNode)
				{
					loadProperties();
					PerformativeStructureNode node = (PerformativeStructureNode)graphNode.getUserObject();
					if (node is InitialNode)
					{
						upDateNodeFormat(graphNode, "INITIAL_NODE");
					}
					else
					{
						if (node is FinalNode)
						{
							upDateNodeFormat(graphNode, "FINAL_NODE");
						}
						else
						{
							if (node is MultipleProtocolNode)
							{
								if (((MultipleProtocolNode)node).isMultipleInstanciable())
								{
									upDateNodeFormat(graphNode, "MULTIPLE_PROTOCOL_NODE_LIST");
								}
								else
								{
									upDateNodeFormat(graphNode, "MULTIPLE_PROTOCOL_NODE");
								}
							}
							else
							{
								if (node is TransitionNode)
								{
									TransitionNode tran = (TransitionNode)node;
									switch (tran.getTransitionType())
									{
										case 2:
										{
											upDateNodeFormat(graphNode, "AND_AND_TRANSITION");
											break;
										}

										case 1:
										{
											upDateNodeFormat(graphNode, "AND_OR_TRANSITION");
											break;
										}

										case 3:
										{
											upDateNodeFormat(graphNode, "ORX_TRANSITION");
											break;
										}

										default:
										{
											string message = "Unknown how to format the transition '" + node + "'.";
											throw new IllegalArgumentException(message);
										}
									}
								}
								else
								{
									string message = "Unknown how to format the node '" + node + "'.";
									throw new IllegalArgumentException(message);
								}
							}
						}
					}
					if (node is ProtocolNode)
					{
						graphNode.setText(node.getName());
					}
				}
			}
		}

		/// <exception cref="java.lang.IllegalArgumentException">java.lang.IllegalArgumentException</exception>
		public static void style(GraphEdge edge)
		{
			if (edge != null)
			{
				// Edges whose user object is not a model arc are left untouched, and the bundle is
				// only loaded when one is found.
				if (edge.getUserObject() is PerformativeStructureArc)
				{
					loadProperties();
					PerformativeStructureArc arc = (PerformativeStructureArc)edge.getUserObject();
					if (arc is ProtocolToTransitionArc)
					{
						upDateArcFormat(edge, "SCENE_TO_TRANSITION");
					}
					else
					{
						if (arc is TransitionToProtocolArc)
						{
							TransitionToProtocolArc transArc = (TransitionToProtocolArc)arc;
							upDateArcFormat(edge, "TRANSITION_TO_SCENE");
							switch (transArc.getDestinationMode())
							{
								case 4:
								{
									edge.setTargetText(properties.getValue("DESTINATION_TYPE_ALL"));
									break;
								}

								case 1:
								{
									edge.setTargetText(properties.getValue("DESTINATION_TYPE_NEW"));
									break;
								}

								case 2:
								{
									edge.setTargetText(properties.getValue("DESTINATION_TYPE_ONE"));
									break;
								}

								case 3:
								{
									edge.setTargetText(properties.getValue("DESTINATION_TYPE_SOME"));
									break;
								}

								default:
								{
									string message = "Unknown how to format the destination of the arc '" + arc + "'.";
									throw new IllegalArgumentException(message);
								}
							}
						}
						else
						{
							string message = "Unknown how to format the arc '" + arc + "'.";
							throw new IllegalArgumentException(message);
						}
					}
					edge.setCenterText(buildAgentVaraiblesText(arc));
				}
			}
		}

		public static void loadProperties()
		{
			if (properties == null)
			{
				// The bundle is built from this class's Java class object, obtained from the .NET
				// type handle through the IKVM runtime.
				properties = new DoubleResourceBundle(ikvm.runtime.Util.getClassFromTypeHandle(typeof(PerformativeStructureStyler).TypeHandle));
			}
		}

		/// <exception cref="java.lang.IllegalArgumentException">java.lang.IllegalArgumentException</exception>
		protected internal static void upDateNodeFormat(GraphNode node, string key)
		{
			// java.awt.Color(int) reads the value as packed RGB in its low 24 bits and is fully
			// opaque; for key "INITIAL_NODE" this reads "INITIAL_NODE_BG_COLOR".
			node.setBgColor(new Color(properties.getIntValue(key + "_BG_COLOR")));
			node.setFgColor(new Color(properties.getIntValue(key + "_FG_COLOR")));
			node.setStrokeId(properties.getValue(key + "_STROKE"));
			node.setShapeId(properties.getValue(key + "_SHAPE"));
		}

		/// <exception cref="java.lang.IllegalArgumentException">java.lang.IllegalArgumentException</exception>
		protected internal static void upDateArcFormat(GraphEdge arc, string key)
		{
			// Edges take only a foreground color, a stroke and an integer edge type; there is no
			// background or shape, e.g. "SCENE_TO_TRANSITION_EDGE_TYPE".
			arc.setFgColor(new Color(properties.getIntValue(key + "_FG_COLOR")));
			arc.setStrokeId(properties.getValue(key + "_STROKE"));
			arc.setEdgeType(properties.getIntValue(key + "_EDGE_TYPE"));
		}

		public static string buildAgentVaraiblesText(PerformativeStructureArc arc)
		{
			// Returns an empty string for a null arc or an arc without conjunctions, so callers
			// always receive non-null text.
			StringBuffer buffer = new StringBuffer();
			if (arc != null)
			{
				List conjunctions = arc.getAgentConjunctions();
				if (conjunctions != null && !conjunctions.isEmpty())
				{
					// The first item is written without a separator and each later one is preceded
					// by " | ", so conjunctions [[a:R, b:S], [c:T]] give "a:R, b:S | c:T".
					AgentConjunction conjunction = (AgentConjunction)conjunctions.get(0);
					format(conjunction, buffer);
					int size = conjunctions.size();
					for (int i = 1; i < size; i++)
					{
						buffer.append(" | ");
						conjunction = (AgentConjunction)conjunctions.get(i);
						format(conjunction, buffer);
					}
				}
			}
			return buffer.toString();
		}

		protected internal static void format(AgentConjunction conjunction, StringBuffer buffer)
		{
			if (conjunction != null)
			{
				// A null or empty conjunction writes nothing, but the caller still adds its
				// separator, giving e.g. "a:R |  | c:T".
				List variables = conjunction.getAgentVariables();
				if (variables != null && !variables.isEmpty())
				{
					AgentVariable var = (AgentVariable)variables.get(0);
					format(var, buffer);
					int size = variables.size();
					for (int i = 1; i < size; i++)
					{
						buffer.append(", ");
						var = (AgentVariable)variables.get(i);
						format(var, buffer);
					}
				}
			}
		}

		protected internal static void format(AgentVariable agent, StringBuffer buffer)
		{
			if (agent != null)
			{
				string name = agent.getName();
				if (name != null)
				{
					buffer.append(name);
				}
				// The colon is written for every non-null agent even when the name or role is
				// missing, so an agent named "x" with no role yields "x:".
				buffer.append(":");
				Role role = agent.getRole();
				if (role != null && role.getName() != null)
				{
					buffer.append(role.getName());
				}
			}
		}
	}
}
