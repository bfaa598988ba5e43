/*
 * Builds the outline and the connection points of each flowchart node kind as a new NodeShape
 * tagged with one of the id strings. Every outline is centred on the origin, and each port is
 * given as a point relative to that centre on or near the outline. The initial node has only
 * output ports, the final and exception nodes have only input ports, and the decision, event
 * decision and action sequence nodes have an input and an output port at each point.
 */
using IKVM.Attributes;
using System;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace es.quatavan.welvinia.melbevan.abuilder.generators.reactive.views
{
	public class NodeShapeFactory : global::java.lang.Object
	{
		/// <summary>
		/// The build methods pass literal strings rather than these constants, so changing a
		/// constant here does not change the id a shape carries.
		/// </summary>
		public const string INITIAL_NODE_SHAPE_ID = "InitialNode";

		public const string FINAL_NODE_SHAPE_ID = "FinalNode";

		public const string DECISION_NODE_SHAPE_ID = "DecisionNode";

		public const string EVENT_DECISION_NODE_SHAPE_ID = "EventDecisionNode";

		public const string ACTION_SEQUENCE_NODE_SHAPE_ID = "ActionSequenceNode";

		public const string EXCEPTION_NODE_SHAPE_ID = "ExceptionNode";

		public const int RADIUS = 5;

		public NodeShapeFactory()
		{
		}

		/// <summary>
		/// A 30 by 30 round rectangle with 30-wide arcs is a full circle of radius 15. Its ports
		/// are output ports only.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape buildInitialNodeShape()
		{
			global::java.awt.geom.GeneralPath path = new global::java.awt.geom.GeneralPath(new global::java.awt.geom.RoundRectangle2D.Double(-15.0, -15.0, 30.0, 30.0, 30.0, 30.0));
			global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape result = new global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape("InitialNode", path, 0f, 0f, 0f, 0f);
			// 15 divided by the square root of 2 is about 10.61, so (offset, offset) lies on the
			// radius-15 circle at 45 degrees. Each circle gets eight ports, every 45 degrees.
			float offset = 15f / (float)global::java.lang.Math.sqrt(2.0);
			// Starts at the right-hand point and goes clockwise on screen, where y grows downward.
			result.addOutputPort(15f, 0f);
			result.addOutputPort(offset, offset);
			result.addOutputPort(0f, 15f);
			result.addOutputPort(0f - offset, offset);
			result.addOutputPort(-15f, 0f);
			result.addOutputPort(0f - offset, 0f - offset);
			result.addOutputPort(0f, -15f);
			result.addOutputPort(offset, 0f - offset);
			return result;
		}

		/// <summary>
		/// Draws two concentric circles of radius 15 and 12.5. Appending with connect set to false
		/// keeps the inner ring a separate subpath. The eight points match the initial node but are
		/// input ports.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape buildFinalNodeShape()
		{
			global::java.awt.geom.GeneralPath generalPath = new global::java.awt.geom.GeneralPath(new global::java.awt.geom.RoundRectangle2D.Double(-15.0, -15.0, 30.0, 30.0, 30.0, 30.0));
			generalPath.append(new global::java.awt.geom.RoundRectangle2D.Double(-12.5, -12.5, 25.0, 25.0, 25.0, 25.0), false);
			global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape result = new global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape("FinalNode", generalPath, 0f, 0f, 0f, 0f);
			float offset = 15f / (float)global::java.lang.Math.sqrt(2.0);
			result.addInputPort(15f, 0f);
			result.addInputPort(offset, offset);
			result.addInputPort(0f, 15f);
			result.addInputPort(0f - offset, offset);
			result.addInputPort(-15f, 0f);
			result.addInputPort(0f - offset, 0f - offset);
			result.addInputPort(0f, -15f);
			result.addInputPort(offset, 0f - offset);
			return result;
		}

		/// <summary>
		/// A diamond with corners at distance 15 on both axes. Its edge midpoints (±7.5, ±7.5) lie
		/// on the outline, where the circles' 10.61 offsets would fall outside it, because 10.61 +
		/// 10.61 exceeds 15.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape buildDecisionNodeShape()
		{
			global::java.awt.geom.GeneralPath generalPath = new global::java.awt.geom.GeneralPath(0, 4);
			generalPath.moveTo(15f, 0f);
			generalPath.lineTo(0f, 15f);
			generalPath.lineTo(-15f, 0f);
			generalPath.lineTo(0f, -15f);
			generalPath.closePath();
			global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape result = new global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape("DecisionNode", generalPath, 0f, 0f, 0f, 0f);
			result.addInputPort(15f, 0f);
			result.addInputPort(7.5f, 7.5f);
			result.addInputPort(0f, 15f);
			result.addInputPort(-7.5f, 7.5f);
			result.addInputPort(-15f, 0f);
			result.addInputPort(-7.5f, -7.5f);
			result.addInputPort(0f, -15f);
			result.addInputPort(7.5f, -7.5f);
			result.addOutputPort(15f, 0f);
			result.addOutputPort(7.5f, 7.5f);
			result.addOutputPort(0f, 15f);
			result.addOutputPort(-7.5f, 7.5f);
			result.addOutputPort(-15f, 0f);
			result.addOutputPort(-7.5f, -7.5f);
			result.addOutputPort(0f, -15f);
			result.addOutputPort(7.5f, -7.5f);
			return result;
		}

		public virtual global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape buildEventDecisionNodeShape()
		{
			global::java.awt.geom.GeneralPath generalPath = new global::java.awt.geom.GeneralPath(0, 4);
			generalPath.moveTo(15f, 0f);
			generalPath.lineTo(0f, 15f);
			generalPath.lineTo(-15f, 0f);
			generalPath.lineTo(0f, -15f);
			generalPath.closePath();
			// The path uses the even-odd winding rule (0 in the constructor), so filling it leaves
			// this radius-6.25 centre circle as a hole in the diamond.
			generalPath.append(new global::java.awt.geom.RoundRectangle2D.Double(-6.25, -6.25, 12.5, 12.5, 12.5, 12.5), false);
			global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape result = new global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape("EventDecisionNode", generalPath, 0f, 0f, 0f, 0f);
			result.addInputPort(15f, 0f);
			result.addInputPort(7.5f, 7.5f);
			result.addInputPort(0f, 15f);
			result.addInputPort(-7.5f, 7.5f);
			result.addInputPort(-15f, 0f);
			result.addInputPort(-7.5f, -7.5f);
			result.addInputPort(0f, -15f);
			result.addInputPort(7.5f, -7.5f);
			result.addOutputPort(15f, 0f);
			result.addOutputPort(7.5f, 7.5f);
			result.addOutputPort(0f, 15f);
			result.addOutputPort(-7.5f, 7.5f);
			result.addOutputPort(-15f, 0f);
			result.addOutputPort(-7.5f, -7.5f);
			result.addOutputPort(0f, -15f);
			result.addOutputPort(7.5f, -7.5f);
			return result;
		}

		/// <summary>
		/// A 70 by 40 rectangle whose corner arcs have radius 10. Its straight sides therefore run
		/// from -25 to 25 horizontally and from -10 to 10 vertically. The twelve points, three per
		/// side, sit at x = ±35 with y in {-10, 0, 10} and at y = ±20 with x in {-15, 0, 15}.
		/// </summary>
		public virtual global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape buildActionSequenceNodeShape()
		{
			global::java.awt.geom.GeneralPath path = new global::java.awt.geom.GeneralPath(new global::java.awt.geom.RoundRectangle2D.Double(-35.0, -20.0, 70.0, 40.0, 20.0, 20.0));
			global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape result = new global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape("ActionSequenceNode", path, 0f, 0f, 0f, 0f);
			result.addInputPort(35f, 10f);
			result.addInputPort(35f, 0f);
			result.addInputPort(35f, -10f);
			result.addInputPort(15f, 20f);
			result.addInputPort(0f, 20f);
			result.addInputPort(-15f, 20f);
			result.addInputPort(-35f, -10f);
			result.addInputPort(-35f, 0f);
			result.addInputPort(-35f, 10f);
			result.addInputPort(-15f, -20f);
			result.addInputPort(0f, -20f);
			result.addInputPort(15f, -20f);
			result.addOutputPort(35f, 10f);
			result.addOutputPort(35f, 0f);
			result.addOutputPort(35f, -10f);
			result.addOutputPort(15f, 20f);
			result.addOutputPort(0f, 20f);
			result.addOutputPort(-15f, 20f);
			result.addOutputPort(-35f, -10f);
			result.addOutputPort(-35f, 0f);
			result.addOutputPort(-35f, 10f);
			result.addOutputPort(-15f, -20f);
			result.addOutputPort(0f, -20f);
			result.addOutputPort(15f, -20f);
			return result;
		}

		public virtual global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape buildExceptionNodeShape()
		{
			// Arcs 40 wide on a 40-high box turn each end into a semicircle of radius 20, centred
			// at (±15, 0). The flat sides run from x = -15 to 15.
			global::java.awt.geom.GeneralPath path = new global::java.awt.geom.GeneralPath(new global::java.awt.geom.RoundRectangle2D.Double(-35.0, -20.0, 70.0, 40.0, 40.0, 40.0));
			// This shape carries the EXCEPTION_NODE_SHAPE_ID id.
			global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape result = new global::es.quatavan.welvinia.melbevan.common.grapheditor.NodeShape("ExceptionNode", path, 0f, 0f, 0f, 0f);
			// 20 divided by the square root of 2 is about 14.14, so (15 + 14.14, -14.14) lies on
			// the right semicircle, 45 degrees above its centre (15, 0). Each end gets ports at
			// its tip and at ±45 degrees, and each flat side gets three ports.
			float offset = 20f / (float)global::java.lang.Math.sqrt(2.0);
			result.addInputPort(15f + offset, 0f - offset);
			result.addInputPort(35f, 0f);
			result.addInputPort(15f + offset, offset);
			result.addInputPort(15f, 20f);
			result.addInputPort(0f, 20f);
			result.addInputPort(-15f, 20f);
			result.addInputPort(-15f - offset, offset);
			result.addInputPort(-35f, 0f);
			result.addInputPort(-15f - offset, 0f - offset);
			result.addInputPort(-15f, -20f);
			result.addInputPort(0f, -20f);
			result.addInputPort(15f, -20f);
			return result;
		}
	}
}
