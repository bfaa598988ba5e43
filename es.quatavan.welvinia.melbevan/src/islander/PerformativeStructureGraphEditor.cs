using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// Registers only scene, scene list, and, or and orx node shapes, so only those node kinds can
	/// be drawn.
	/// </summary>
	[Serializable]
	public class PerformativeStructureGraphEditor : GraphEditor
	{
		/// <summary>Set the PerformativeStructure we are going to draw, changing for this the GraphData.
		/// 	</summary>
		/// <remarks>Set the PerformativeStructure we are going to draw, changing for this the GraphData.
		/// 	</remarks>
		/// <param name="ps">the PerformativeStructure</param>
		public virtual void setPerformativeStructureGraph(PerformativeStructureGraph ps)
		{
			// Passing null clears the editor's graph data instead of leaving the previous
			// structure shown.
			if (ps != null)
			{
				setGraphData(ps.getGraphData());
			}
			else
			{
				setGraphData(null);
			}
		}

		/// <summary>Constructor</summary>
		public PerformativeStructureGraphEditor() : this(new IslanderGraphConstants())
		{
		}

		public PerformativeStructureGraphEditor(IslanderGraphConstants constants) : base()
		{
			// Set the shapes we are going to use
			addNodeShape(IslanderGraphConstants.sceneShape.getNodeShapeId
				(), IslanderGraphConstants.sceneShape);
			addNodeShape(IslanderGraphConstants.sceneListShape.getNodeShapeId
				(), IslanderGraphConstants.sceneListShape);
			addNodeShape(IslanderGraphConstants.andShape.getNodeShapeId
				(), IslanderGraphConstants.andShape);
			addNodeShape(IslanderGraphConstants.orShape.getNodeShapeId()
				, IslanderGraphConstants.orShape);
			addNodeShape(IslanderGraphConstants.orxShape.getNodeShapeId
				(), IslanderGraphConstants.orxShape);
			// Set the strokes we are going to use
			addStroke("thinStroke", IslanderGraphConstants.thinStroke);
			addStroke("thikStroke", IslanderGraphConstants.thikStroke);
			addStroke("thinDashedStroke", IslanderGraphConstants.thinDashedStroke);
			addStroke("thikDashedStroke", IslanderGraphConstants.thikDashedStroke);
		}

		[HideFromJava]
		protected PerformativeStructureGraphEditor(SerializationInfo info, StreamingContext
			 context) : base(info, context)
		{
		}
	}
}
