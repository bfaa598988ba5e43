/*
 * Sets colors, stroke, shape and text of scene graph elements from a resource bundle loaded on
 * first use. The scene-type overload walks every state and arc, finds its drawing by user object
 * and passes it to the node or edge overload. Those overloads skip null elements and elements
 * whose user object is of another type.
 */
using java.awt;
using java.util;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using es.quatavan.welvinia.renvilor.properties;

namespace es.quatavan.welvinia.melbevan.islander.grapheditor.styler
{
	/// <summary>
	/// Look of a scene protocol graph: states (initial, final, with agents entering or leaving,
	/// or plain) and arcs labelled with their actions, as its bundle says.
	/// </summary>
	public class SceneStyler
	{
		private static DoubleResourceBundle properties;

		public static void style(SceneTypeGraph sceneType)
		{
			if (sceneType == null)
			{
				return;
			}
			GraphData graphData = sceneType.getGraphData();
			Iterator i = sceneType.getStates().iterator();
			while (i.hasNext())
			{
				style(graphData.getNodeByUserObject(i.next()));
			}
			i = sceneType.getArcs().iterator();
			while (i.hasNext())
			{
				style(graphData.getEdgeByUserObject(i.next()));
			}
		}

		public static void style(GraphNode node)
		{
			if (node == null || !(node.getUserObject() is SceneState))
			{
				return;
			}
			loadProperties();
			SceneState state = (SceneState) node.getUserObject();
			// Initial wins over final, so a state that is both reads the INITIAL_STATE_ keys, such
			// as INITIAL_STATE_BG_COLOR.
			string key = state.isInitialState() ? "INITIAL_STATE" : state.isFinalState() ? "FINAL_STATE" : "STATE";
			node.setBgColor(new Color(properties.getIntValue(key + "_BG_COLOR")));
			node.setFgColor(new Color(properties.getIntValue(key + "_FG_COLOR")));
			node.setStrokeId(properties.getValue(key + "_STROKE"));
			bool inOut = state.getIOActions() != null && !state.getIOActions().isEmpty();
			// The shape does not depend on that key: any state with IO actions gets
			// IN_OUT_STATE_SHAPE, whether initial, final or plain.
			node.setShapeId(properties.getValue(inOut ? "IN_OUT_STATE_SHAPE" : "STATE_SHAPE"));
			node.setText(state.getName());
		}

		public static void style(GraphEdge edge)
		{
			if (edge == null || !(edge.getUserObject() is SceneArc))
			{
				return;
			}
			loadProperties();
			SceneArc arc = (SceneArc) edge.getUserObject();
			edge.setFgColor(new Color(properties.getIntValue("ARC_FG_COLOR")));
			edge.setStrokeId(properties.getValue("ARC_STROKE"));
			edge.setEdgeType(properties.getIntValue("ARC_EDGE_TYPE"));
			java.lang.StringBuffer text = new java.lang.StringBuffer();
			List actions = arc.getArcActions();
			// Action names are joined with ", ", so actions named "a" and "b" give "a, b". An
			// empty or null action list gives empty text.
			for (int i = 0; actions != null && i < actions.size(); i++)
			{
				if (i > 0)
				{
					text.append(", ");
				}
				text.append(((SceneArcAction) actions.get(i)).getName());
			}
			edge.setCenterText(text.toString());
		}

		public static void loadProperties()
		{
			// The bundle is created on the first style call and kept in the static field for every
			// later call.
			if (properties == null)
			{
				properties = new DoubleResourceBundle(typeof(SceneStyler));
			}
		}
	}
}
