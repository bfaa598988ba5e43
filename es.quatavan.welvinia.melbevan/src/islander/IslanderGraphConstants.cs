/*
 * Holds the graph editor's drawing resources as static fields: node outlines with connection
 * ports, fill colours and line strokes. Nothing is set until an instance is constructed. The
 * constructor fills in colours, then strokes, then shapes, and every later construction replaces
 * all of them with new objects. getNodeShape maps a shape id back to one of the eight shared
 * shapes. Five of the string constants equal ids given to shapes in buildShapes.
 */
using IKVM.Attributes;
using System;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using java.awt;
using java.awt.geom;
using javax.swing;

namespace es.quatavan.welvinia.melbevan.islander
{
    public class IslanderGraphConstants : java.lang.Object
    {
        /// <summary>
        /// A rounded 70 by 40 box with eight ports. It stays null until an instance has been
        /// constructed, as do all the static fields below.
        /// </summary>
        public static NodeShape sceneShape;

        /// <summary>
        /// The scene box with the edge of a second, offset box showing along its right and bottom
        /// sides.
        /// </summary>
        public static NodeShape sceneListShape;

        /// <summary>
        /// A flat-backed, round-fronted outline with one input port and one output port.
        /// </summary>
        public static NodeShape andShape;

        /// <summary>
        /// A pointed outline with a curved-in back, one input port and one output port.
        /// </summary>
        public static NodeShape orShape;

        /// <summary>
        /// The or outline with an X drawn inside it.
        /// </summary>
        public static NodeShape orxShape;

        /// <summary>
        /// A circle of radius 20 with four ports.
        /// </summary>
        public static NodeShape stateShape;

        /// <summary>
        /// The state circle with a small open spike on top.
        /// </summary>
        public static NodeShape stateInOutShape;

        /// <summary>
        /// A rounded 50 by 40 box with eight ports.
        /// </summary>
        public static NodeShape roleShape;

        public static java.awt.Color sceneColor;

        public static java.awt.Color sceneListColor;

        /// <summary>
        /// It has the same RGB values as initialStateColor but is a separate Color object;
        /// sceneFinalColor and finalStateColor are paired the same way.
        /// </summary>
        public static java.awt.Color sceneInitialColor;

        public static java.awt.Color sceneInitialListColor;

        public static java.awt.Color sceneFinalColor;

        public static java.awt.Color sceneFinalListColor;

        public static java.awt.Color scenePSColor;

        public static java.awt.Color andColor;

        /// <summary>
        /// It is assigned the very Color object held by andColor.
        /// </summary>
        public static java.awt.Color or_andColor;

        public static java.awt.Color orColor;

        /// <summary>
        /// It is assigned the very Color object held by orColor.
        /// </summary>
        public static java.awt.Color and_orColor;

        public static java.awt.Color roleInternalColor;

        public static java.awt.Color roleExternalColor;

        public static java.awt.Color stateColor;

        public static java.awt.Color initialStateColor;

        public static java.awt.Color finalStateColor;

        public static java.awt.Color ssdColor;

        public static java.awt.Color subColor;

        /// <summary>
        /// Width 1 with BasicStroke's default cap and join.
        /// </summary>
        public static BasicStroke thinStroke;

        /// <summary>
        /// Width 2.5 with butt caps and mitre joins.
        /// </summary>
        public static BasicStroke thikStroke;

        /// <summary>
        /// Width 1, dashed 10 on and 10 off.
        /// </summary>
        public static BasicStroke thinDashedStroke;

        /// <summary>
        /// Width 2.5, dashed with the same pattern as thinDashedStroke.
        /// </summary>
        public static BasicStroke thikDashedStroke;

        public const string STATIC_SEPARATION_OF_DUTIES_ID = "ssd";

        public const string DYNAMIC_SEPARATION_OF_DUTIES_ID = "dsd";

        public const string PROTOCOL_NODE_ID = "ProtocolNode";

        public const string PROTOCOL_NODE_LIST_ID = "ProtocolNodeList";

        /// <summary>
        /// Equal to the id passed to andShape in buildShapes, so getNodeShape resolves this
        /// constant to andShape; the scene, list, or and orx constants match their shapes the same
        /// way.
        /// </summary>
        public const string AND_TRANSITION_NODE_ID = "AndTransitionNode";

        public const string OR_TRANSITION_NODE_ID = "OrTransitionNode";

        public const string ORX_TRANSITION_NODE_ID = "OrxTransitionNode";

        /// <summary>
        /// Compares nodeShapeId with each shape's id in a fixed order and returns the first match.
        /// string.Equals is ordinal, so case matters. nodeShapeId must be non-null, and an instance
        /// must already have been constructed, because Equals is called on the argument and
        /// getNodeShapeId on each static shape. For "OrTransitionNode", the scene, list and and
        /// checks fail and orShape is returned from the fourth check.
        /// </summary>
        public static NodeShape getNodeShape(string nodeShapeId)
        {
            if (nodeShapeId.Equals(IslanderGraphConstants.sceneShape.getNodeShapeId()))
            {
                return IslanderGraphConstants.sceneShape;
            }
            if (nodeShapeId.Equals(IslanderGraphConstants.sceneListShape.getNodeShapeId()))
            {
                return IslanderGraphConstants.sceneListShape;
            }
            if (nodeShapeId.Equals(IslanderGraphConstants.andShape.getNodeShapeId()))
            {
                return IslanderGraphConstants.andShape;
            }
            if (nodeShapeId.Equals(IslanderGraphConstants.orShape.getNodeShapeId()))
            {
                return IslanderGraphConstants.orShape;
            }
            if (nodeShapeId.Equals(IslanderGraphConstants.orxShape.getNodeShapeId()))
            {
                return IslanderGraphConstants.orxShape;
            }
            if (nodeShapeId.Equals(IslanderGraphConstants.stateShape.getNodeShapeId()))
            {
                return IslanderGraphConstants.stateShape;
            }
            if (nodeShapeId.Equals(IslanderGraphConstants.stateInOutShape.getNodeShapeId()))
            {
                return IslanderGraphConstants.stateInOutShape;
            }
            if (nodeShapeId.Equals(IslanderGraphConstants.roleShape.getNodeShapeId()))
            {
                return IslanderGraphConstants.roleShape;
            }
            // Reached when no shape id matches, including any id that differs only in case.
            return null;
        }

        /// <summary>
        /// Assigns every colour field from fixed RGB triples. Some fields alias others, so code
        /// that compares colours by reference sees or_andColor and andColor as the same object.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            118,
            118,
            118,
            149,
            118,
            118,
            115,
            147,
            117,
            138,
            118,
            138,
            117,
            150,
            118,
            118,
            147,
            106,
            106
        })]
        private void buildColors()
        {
            IslanderGraphConstants.sceneColor = new java.awt.Color(30, 144, 255);
            IslanderGraphConstants.sceneListColor = new java.awt.Color(48, 229, 255);
            IslanderGraphConstants.scenePSColor = new java.awt.Color(70, 74, 255);
            IslanderGraphConstants.sceneInitialColor = new java.awt.Color(220, 228, 108);
            IslanderGraphConstants.sceneInitialListColor = new java.awt.Color(240, 248, 108);
            IslanderGraphConstants.sceneFinalColor = new java.awt.Color(84, 160, 40);
            IslanderGraphConstants.sceneFinalListColor = new java.awt.Color(104, 180, 40);
            IslanderGraphConstants.andColor = new java.awt.Color(255, 165, 0);
            // Or-and nodes reuse the and colour object, and and-or nodes reuse the or colour
            // object two lines below.
            IslanderGraphConstants.or_andColor = IslanderGraphConstants.andColor;
            IslanderGraphConstants.orColor = new java.awt.Color(67, 205, 128);
            IslanderGraphConstants.and_orColor = IslanderGraphConstants.orColor;
            IslanderGraphConstants.roleInternalColor = new java.awt.Color(255, 215, 0);
            IslanderGraphConstants.roleExternalColor = new java.awt.Color(213, 161, 31);
            IslanderGraphConstants.stateColor = new java.awt.Color(144, 224, 108);
            IslanderGraphConstants.initialStateColor = new java.awt.Color(220, 228, 108);
            IslanderGraphConstants.finalStateColor = new java.awt.Color(84, 160, 40);
            // These two take the predefined java.awt.Color red and blue constants instead of new
            // objects.
            IslanderGraphConstants.ssdColor = java.awt.Color.red;
            IslanderGraphConstants.subColor = java.awt.Color.blue;
        }

        /// <summary>
        /// Builds the four strokes from two widths, 1 and 2.5, each in a solid and a dashed form
        /// that share one dash array.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            160, 82, 143, 111, 113, 188, 188
        })]
        private void buildStrokes()
        {
            // A one-element dash array alternates dash and gap of the same length, so the dashed
            // strokes draw 10 units, skip 10, starting at phase 0.
            float[] dashPattern = new float[]
            {
                10f
            };
            IslanderGraphConstants.thinStroke = new BasicStroke(1f);
            // Cap 0 and join 0 are BasicStroke.CAP_BUTT and JOIN_MITER, so line ends stop flat at
            // the endpoint. The one-argument thinStroke instead uses the default square cap.
            IslanderGraphConstants.thikStroke = new BasicStroke(2.5f, 0, 0);
            // The 10f before the dash array is the mitre limit, and the final 0f is the dash
            // phase.
            IslanderGraphConstants.thinDashedStroke = new BasicStroke(1f, 0, 0, 10f, dashPattern, 0f);
            IslanderGraphConstants.thikDashedStroke = new BasicStroke(2.5f, 0, 0, 10f, dashPattern, 0f);
        }

        /// <summary>
        /// Builds all eight node outlines around the origin and registers their ports. The outlines
        /// are GeneralPath objects combined from rounded rectangles, Bezier curves and Area
        /// subtraction.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            160, 98, 166, 223, 52, 127, 5, 122, 122, 122, 
            122, 122, 122, 122, 154, 122, 122, 122, 122, 122, 
            122, 122, 218, 223, 28, 191, 28, 103, 108, 136, 
            127, 5, 122, 122, 122, 122, 122, 122, 122, 154, 
            122, 122, 122, 122, 122, 122, 122, 218, 102, 118, 
            118, 191, 23, 134, 127, 5, 122, 218, 102, 118, 
            118, 118, 150, 118, 118, 118, 118, 182, 102, 118, 
            223, 23, 223, 23, 223, 23, 134, 127, 5, 122, 
            218, 102, 118, 223, 23, 223, 23, 223, 23, 134, 
            102, 118, 118, 118, 118, 136, 127, 5, 122, 218, 
            102, 118, 118, 118, 118, 118, 118, 182, 118, 118, 
            118, 118, 182, 223, 28, 127, 8, 122, 122, 122, 
            154, 122, 122, 122, 250, 69, 223, 28, 118, 118, 
            150, 127, 8, 122, 122, 122, 154, 122, 122, 122, 
            218, 223, 28, 127, 5, 122, 122, 122, 122, 122, 
            122, 122, 154, 122, 122, 122, 122, 122, 122, 122, 
            186
        })]
        private void buildShapes()
        {
            // Every coordinate is written in small grid units times scale, so with scale 5 a value
            // of 7f * scale is 35. Changing scale resizes every outline and port together.
            float scale = 5f;
            // The scene box spans x from -35 to 35 and y from -20 to 20, with 20-unit corner arcs.
            GeneralPath generalPath = new GeneralPath(new RoundRectangle2D.Double(-7.0 * scale, -4.0 * scale, 14.0 * scale,
                8.0 * scale, 4.0 * scale, 4.0 * scale));
            IslanderGraphConstants.sceneShape = new NodeShape("ProtocolNode", generalPath, 0f, 0f, 0f, 0f);
            // Ports sit on the box edge: at the left and right midpoints, and three each along the
            // top and bottom at x of -15, 0 and 15. Inputs and outputs are added at the same eight
            // points, so an edge can attach at any of them in either direction.
            IslanderGraphConstants.sceneShape.addInputPort(7f * scale, 0f * scale);
            IslanderGraphConstants.sceneShape.addInputPort(3f * scale, 4f * scale);
            IslanderGraphConstants.sceneShape.addInputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.sceneShape.addInputPort(-3f * scale, 4f * scale);
            IslanderGraphConstants.sceneShape.addInputPort(-7f * scale, 0f * scale);
            IslanderGraphConstants.sceneShape.addInputPort(-3f * scale, -4f * scale);
            IslanderGraphConstants.sceneShape.addInputPort(0f * scale, -4f * scale);
            IslanderGraphConstants.sceneShape.addInputPort(3f * scale, -4f * scale);
            IslanderGraphConstants.sceneShape.addOutputPort(7f * scale, 0f * scale);
            IslanderGraphConstants.sceneShape.addOutputPort(3f * scale, 4f * scale);
            IslanderGraphConstants.sceneShape.addOutputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.sceneShape.addOutputPort(-3f * scale, 4f * scale);
            IslanderGraphConstants.sceneShape.addOutputPort(-7f * scale, 0f * scale);
            IslanderGraphConstants.sceneShape.addOutputPort(-3f * scale, -4f * scale);
            IslanderGraphConstants.sceneShape.addOutputPort(0f * scale, -4f * scale);
            IslanderGraphConstants.sceneShape.addOutputPort(3f * scale, -4f * scale);
            // The same front box is rebuilt here with float coordinates, as the base of the list
            // outline.
            generalPath = new GeneralPath(new RoundRectangle2D.Float(-7f * scale, -4f * scale, 14f * scale, 8f * scale, 4f * scale,
                4f * scale));
            // The back box has the same size but is shifted 2.5 right and 2.5 down (0.5 * scale).
            GeneralPath shape = new GeneralPath(new RoundRectangle2D.Float(-6.5f * scale, -3.5f * scale, 14f * scale,
                8f * scale, 4f * scale, 4f * scale));
            var area = new Area(shape);
            // Subtracting the front box leaves only the strip of the back box that sticks out on
            // the right and bottom. Appending it with connect false adds that strip as a separate
            // subpath.
            area.subtract(new Area(generalPath));
            generalPath.append(area, false);
            IslanderGraphConstants.sceneListShape = new NodeShape("ProtocolNodeList", generalPath, 0f, 0f, 0f, 0f);
            // The ports repeat sceneShape's, so they lie on the front box and not on the offset
            // strip.
            IslanderGraphConstants.sceneListShape.addInputPort(7f * scale, 0f * scale);
            IslanderGraphConstants.sceneListShape.addInputPort(3f * scale, 4f * scale);
            IslanderGraphConstants.sceneListShape.addInputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.sceneListShape.addInputPort(-3f * scale, 4f * scale);
            IslanderGraphConstants.sceneListShape.addInputPort(-7f * scale, 0f * scale);
            IslanderGraphConstants.sceneListShape.addInputPort(-3f * scale, -4f * scale);
            IslanderGraphConstants.sceneListShape.addInputPort(0f * scale, -4f * scale);
            IslanderGraphConstants.sceneListShape.addInputPort(3f * scale, -4f * scale);
            IslanderGraphConstants.sceneListShape.addOutputPort(7f * scale, 0f * scale);
            IslanderGraphConstants.sceneListShape.addOutputPort(3f * scale, 4f * scale);
            IslanderGraphConstants.sceneListShape.addOutputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.sceneListShape.addOutputPort(-3f * scale, 4f * scale);
            IslanderGraphConstants.sceneListShape.addOutputPort(-7f * scale, 0f * scale);
            IslanderGraphConstants.sceneListShape.addOutputPort(-3f * scale, -4f * scale);
            IslanderGraphConstants.sceneListShape.addOutputPort(0f * scale, -4f * scale);
            IslanderGraphConstants.sceneListShape.addOutputPort(3f * scale, -4f * scale);
            generalPath = new GeneralPath();
            generalPath.moveTo(-1f * scale, 2.5f * scale);
            generalPath.moveTo(-1f * scale, -2.5f * scale);
            // The Bezier curve runs from (-5, -12.5) to (-5, 12.5) with both control points at x
            // 15, and closePath returns along x = -5 to form the flat back. The curve's midpoint x
            // is (-5 + 3·15 + 3·15 - 5) / 8 = 10, exactly where the output port at 2f * scale
            // sits. The input port at (-5, 0) lies on the flat back.
            generalPath.curveTo(3f * scale, -2.5f * scale, 3f * scale, 2.5f * scale, -1f * scale, 2.5f * scale);
            generalPath.closePath();
            IslanderGraphConstants.andShape = new NodeShape("AndTransitionNode", generalPath, 0f, 0f, 0f, 0f);
            IslanderGraphConstants.andShape.addInputPort(-1f * scale, 0f * scale);
            IslanderGraphConstants.andShape.addOutputPort(2f * scale, 0f * scale);
            generalPath = new GeneralPath();
            generalPath.moveTo(-1.25f * scale, 1.75f * scale);
            // The back curve bows inward, with control points at x -3.75 against endpoints at
            // -6.25. The two front curves meet at the point (12.5, 0), where the output port is
            // placed.
            generalPath.curveTo(-0.75f * scale, 1f * scale, -0.75f * scale, -1f * scale, -1.25f * scale,
                -1.75f * scale);
            generalPath.curveTo(1f * scale, -1.75f * scale, 2.5f * scale, 0f * scale, 2.5f * scale, 0f * scale);
            generalPath.curveTo(2.5f * scale, 0f * scale, 1f * scale, 1.75f * scale, -1.25f * scale,
                1.75f * scale);
            generalPath.closePath();
            IslanderGraphConstants.orShape = new NodeShape("OrTransitionNode", generalPath, 0f, 0f, 0f, 0f);
            IslanderGraphConstants.orShape.addInputPort(-1f * scale, 0f * scale);
            IslanderGraphConstants.orShape.addOutputPort(2.5f * scale, 0f * scale);
            generalPath = new GeneralPath();
            generalPath.moveTo(-1.25f * scale, 1.75f * scale);
            generalPath.curveTo(-0.75f * scale, 1f * scale, -0.75f * scale, -1f * scale, -1.25f * scale,
                -1.75f * scale);
            generalPath.curveTo(1f * scale, -1.75f * scale, 2.5f * scale, 0f * scale, 2.5f * scale, 0f * scale);
            generalPath.curveTo(2.5f * scale, 0f * scale, 1f * scale, 1.75f * scale, -1.25f * scale,
                1.75f * scale);
            generalPath.closePath();
            // Two crossing segments, from (-2.5, -3.75) to (2.5, 3.75) and from (2.5, -3.75) to
            // (-2.5, 3.75), are appended unconnected. They draw an X inside the or outline, which
            // is what sets orx apart visually from or.
            var shape2 = new GeneralPath();
            shape2.moveTo(-0.5f * scale, -0.75f * scale);
            shape2.lineTo(0.5f * scale, 0.75f * scale);
            shape2.moveTo(0.5f * scale, -0.75f * scale);
            shape2.lineTo(-0.5f * scale, 0.75f * scale);
            generalPath.append(shape2, false);
            IslanderGraphConstants.orxShape = new NodeShape("OrxTransitionNode", generalPath, 0f, 0f, 0f, 0f);
            IslanderGraphConstants.orxShape.addInputPort(-1f * scale, 0f * scale);
            IslanderGraphConstants.orxShape.addOutputPort(2.5f * scale, 0f * scale);
            // Arc width and height equal to the 40-unit side turn the rounded rectangle into a
            // full circle of radius 20 centred on the origin. Its four ports sit where the circle
            // crosses the axes.
            generalPath = new GeneralPath(new RoundRectangle2D.Float(-4f * scale, -4f * scale, 8f * scale, 8f * scale,
                8f * scale, 8f * scale));
            // The last argument, -20, equals the circle's top y.
            IslanderGraphConstants.stateShape = new NodeShape("stateShape", generalPath, 0f, 0f, 0f, -4f * scale);
            IslanderGraphConstants.stateShape.addInputPort(4f * scale, 0f * scale);
            IslanderGraphConstants.stateShape.addInputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.stateShape.addInputPort(-4f * scale, 0f * scale);
            IslanderGraphConstants.stateShape.addInputPort(0f * scale, -4f * scale);
            IslanderGraphConstants.stateShape.addOutputPort(4f * scale, 0f * scale);
            IslanderGraphConstants.stateShape.addOutputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.stateShape.addOutputPort(-4f * scale, 0f * scale);
            IslanderGraphConstants.stateShape.addOutputPort(0f * scale, -4f * scale);
            generalPath = new GeneralPath(new RoundRectangle2D.Float(-4f * scale, -4f * scale, 8f * scale, 8f * scale,
                8f * scale, 8f * scale));
            // The open polyline from (2.5, -20) up to (0, -30) and down to (-2.5, -20) draws a
            // small spike above the circle; it is left unclosed.
            generalPath.moveTo(0.5f * scale, -4f * scale);
            generalPath.lineTo(0f * scale, -6f * scale);
            generalPath.lineTo(-0.5f * scale, -4f * scale);
            // The last argument, -30, is the spike tip's y, just as -20 was the circle's top for
            // stateShape.
            IslanderGraphConstants.stateInOutShape = new NodeShape("stateInOutShape", generalPath, 0f, 0f, 0f,
                -6f * scale);
            IslanderGraphConstants.stateInOutShape.addInputPort(4f * scale, 0f * scale);
            IslanderGraphConstants.stateInOutShape.addInputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.stateInOutShape.addInputPort(-4f * scale, 0f * scale);
            IslanderGraphConstants.stateInOutShape.addInputPort(0f * scale, -4f * scale);
            IslanderGraphConstants.stateInOutShape.addOutputPort(4f * scale, 0f * scale);
            IslanderGraphConstants.stateInOutShape.addOutputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.stateInOutShape.addOutputPort(-4f * scale, 0f * scale);
            IslanderGraphConstants.stateInOutShape.addOutputPort(0f * scale, -4f * scale);
            // The role box is narrower than the scene box, spanning x from -25 to 25. Its side
            // ports therefore move to ±25, while the top and bottom ports keep the scene's x of
            // -15, 0 and 15.
            generalPath = new GeneralPath(new RoundRectangle2D.Float(-5f * scale, -4f * scale, 10f * scale, 8f * scale,
                4f * scale, 4f * scale));
            IslanderGraphConstants.roleShape = new NodeShape("roleShape", generalPath, 0f, 0f, 0f, 0f);
            IslanderGraphConstants.roleShape.addInputPort(5f * scale, 0f * scale);
            IslanderGraphConstants.roleShape.addInputPort(3f * scale, 4f * scale);
            IslanderGraphConstants.roleShape.addInputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.roleShape.addInputPort(-3f * scale, 4f * scale);
            IslanderGraphConstants.roleShape.addInputPort(-5f * scale, 0f * scale);
            IslanderGraphConstants.roleShape.addInputPort(-3f * scale, -4f * scale);
            IslanderGraphConstants.roleShape.addInputPort(0f * scale, -4f * scale);
            IslanderGraphConstants.roleShape.addInputPort(3f * scale, -4f * scale);
            IslanderGraphConstants.roleShape.addOutputPort(5f * scale, 0f * scale);
            IslanderGraphConstants.roleShape.addOutputPort(3f * scale, 4f * scale);
            IslanderGraphConstants.roleShape.addOutputPort(0f * scale, 4f * scale);
            IslanderGraphConstants.roleShape.addOutputPort(-3f * scale, 4f * scale);
            IslanderGraphConstants.roleShape.addOutputPort(-5f * scale, 0f * scale);
            IslanderGraphConstants.roleShape.addOutputPort(-3f * scale, -4f * scale);
            IslanderGraphConstants.roleShape.addOutputPort(0f * scale, -4f * scale);
            IslanderGraphConstants.roleShape.addOutputPort(3f * scale, -4f * scale);
        }

        /// <summary>
        /// The three builders do not depend on one another, but all must run before any static
        /// field is read. Each construction creates fresh objects, so references taken from an
        /// earlier instance keep pointing at the old colours, strokes and shapes.
        /// </summary>
        [LineNumberTable(new byte[]
        {
            94, 104, 102, 102, 102
        })]
        public IslanderGraphConstants()
        {
            this.buildColors();
            this.buildStrokes();
            this.buildShapes();
        }
    }
}
