using System;
using System.Runtime.Serialization;
using es.quatavan.welvinia.melbevan.common.grapheditor;
using es.quatavan.welvinia.melbevan.common.model;
using IKVM.Attributes;

namespace es.quatavan.welvinia.melbevan.islander
{
	[Serializable]
	public class SceneTypeGraphEditor : GraphEditor
	{
		/// <summary>Set the SceneType we are going to draw, changing for this the GraphData.
		/// 	</summary>
		/// <remarks>Set the SceneType we are going to draw, changing for this the GraphData.
		/// 	</remarks>
		/// <param name="sceneType">the SceneType</param>
		public virtual void setSceneTypeGraph(SceneTypeGraph sceneType)
		{
			// Passing null clears the editor's graph data instead of keeping the previous scene
			// shown.
			if (sceneType != null)
			{
				setGraphData(sceneType.getGraphData());
			}
			else
			{
				setGraphData(null);
			}
		}

		/// <summary>Constructor</summary>
		public SceneTypeGraphEditor() : this(new IslanderGraphConstants())
		{
		}

		public SceneTypeGraphEditor(IslanderGraphConstants constants) : base()
		{
			// Set the shapes we are going to use
			addNodeShape(IslanderGraphConstants.stateShape.getNodeShapeId(), IslanderGraphConstants
				.stateShape);
			addNodeShape(IslanderGraphConstants.stateInOutShape.getNodeShapeId
				(), IslanderGraphConstants.stateInOutShape);
			// Set the strokes we are going to use
			addStroke("thinStroke", IslanderGraphConstants.thinStroke);
			addStroke("thikStroke", IslanderGraphConstants.thikStroke);
			addStroke("thinDashedStroke", IslanderGraphConstants.thinDashedStroke);
			addStroke("thikDashedStroke", IslanderGraphConstants.thikDashedStroke);
		}

		[HideFromJava]
		protected SceneTypeGraphEditor(SerializationInfo info, StreamingContext context) : base(info
			, context)
		{
		}
	}
}
