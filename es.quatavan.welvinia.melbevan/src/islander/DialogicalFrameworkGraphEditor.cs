/*
 * Graph editor for role graphs: it registers with its base GraphEditor the role node shape and
 * four strokes for drawing role graphs, each under a string id.
 */
using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.common.grapheditor;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>Graph editor of the role hierarchy of a dialogical framework.</summary>
	[Serializable]
	public class DialogicalFrameworkGraphEditor : GraphEditor
	{
		public DialogicalFrameworkGraphEditor() : this(new IslanderGraphConstants())
		{
		}

		public DialogicalFrameworkGraphEditor(IslanderGraphConstants constants) : base()
		{
			// The shape is keyed by the id it reports for itself, so a lookup by that id finds
			// this shape.
			addNodeShape(IslanderGraphConstants.roleShape.getNodeShapeId(), IslanderGraphConstants.roleShape);
			// Stroke ids are the literal strings given here, spelling included; code that looks up
			// a stroke must use the same text, such as "thikStroke".
			addStroke("thinStroke", IslanderGraphConstants.thinStroke);
			addStroke("thikStroke", IslanderGraphConstants.thikStroke);
			addStroke("thinDashedStroke", IslanderGraphConstants.thinDashedStroke);
			addStroke("thikDashedStroke", IslanderGraphConstants.thikDashedStroke);
		}

		protected DialogicalFrameworkGraphEditor(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
