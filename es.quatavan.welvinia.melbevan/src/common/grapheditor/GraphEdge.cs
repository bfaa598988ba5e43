/*
 * Models one edge of an editable graph: the node ids at each end, port indexes, float end points,
 * optional cubic Bezier control points, three text labels and a type. When the edge's user object
 * is a GraphEdgeData, the two hold the same geometry and centre label in two places, and the code
 * keeps them in step. setUserObject syncs in both directions, with the data winning where it has a
 * value. The coordinate and curve setters push each change into that data, and
 * setSourcePort/setTargetPort route changes through undoable edits instead. The edge state is also
 * written to and read from Java object streams, cloned field by field and compared field by field.
 */
namespace es.quatavan.welvinia.melbevan.common.grapheditor
{
	using System;
	using System.Runtime.CompilerServices;
	using java.awt.geom;
	using es.quatavan.welvinia.melbevan.common.grapheditor.undo;
	
	using IKVM.Attributes;


[Serializable]
public class GraphEdge : GraphElement
	{
		public static int NO_DIRECTED = 0;
		public static int SINGLE_DIRECTED = 2;
		public static int DOUBLE_DIRECTED = 3;
		/// <summary>
		/// When true, the control values count as part of the shape: they feed calculateCenterPoint
		/// and are mirrored into the user object's control locations.
		/// </summary>
		protected internal bool bezierCurve;
		/// <summary>
		/// Starts as NO_DIRECTED in the parameterless constructor; setEdgeType only stores it and
		/// does not touch the user object.
		/// </summary>
		protected internal int edgeType;
		protected internal string edgeTypeId;
		protected internal string sourceNodeId;
		protected internal string targetNodeId;
		/// <summary>
		/// Set to -1 by setUserObject when the source location comes from the edge data;
		/// setSourcePort stores whatever index the caller gives.
		/// </summary>
		protected internal int sourcePortIndex;
		protected internal int targetPortIndex;
		/// <summary>
		/// The four control values are kept even while bezierCurve is false, so switching the curve
		/// back on with setIsBezierCurve pushes these same values into the data again.
		/// </summary>
		protected internal float ctrlx1;
		protected internal float ctrly1;
		protected internal float ctrlx2;
		protected internal float ctrly2;
		protected internal float sourcex;
		protected internal float sourcey;
		protected internal float targetx;
		protected internal float targety;
		protected internal string sourceText;
		protected internal string centerText;
		protected internal string targetText;
		/// <summary>
		/// Only stored, cloned, serialized and compared here; nothing in this class reads it for
		/// layout.
		/// </summary>
		protected internal int textSize;
		
		public virtual void  setEdgeType(int edgeType)
		{
			this.edgeType = edgeType;
		}
		
		[LineNumberTable(new byte[]{163, 27, 135, 139, 103, 103, 131, 114, 114, 201, 249, 69, 103, 131, 114, 114, 201, 249, 69, 103, 104, 135, 135, 114, 146, 114, 148, 136, 185, 249, 69, 136, 174, 204})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void  setUserObject(object @object)
		{
			// The base call runs first, so userObject already refers to the new object before any
			// of the syncing below.
			base.setUserObject(@object);
			if (@object is GraphEdgeData)
			{
				// Each part is synced both ways: where the data holds a value the edge copies it
				// in, and where it holds null the edge fills the data from its own fields. A data
				// object with only a label, given to a fresh edge, ends up with source and target
				// (0,0).
				GraphEdgeData edgeData = (GraphEdgeData) @object;
				if (edgeData.getSourceLocation() != null)
				{
					this.sourcex = (float) (edgeData.getSourceLocation().getX());
					this.sourcey = (float) (edgeData.getSourceLocation().getY());
					// A location given by the data is treated as a free point, so the port index
					// is reset to -1.
					this.sourcePortIndex = - 1;
				}
				else
				{
					edgeData.setSourceLocation(new Point2D.Double(this.sourcex, this.sourcey));
				}
				if (edgeData.getTargetLocation() != null)
				{
					this.targetx = (float) (edgeData.getTargetLocation().getX());
					this.targety = (float) (edgeData.getTargetLocation().getY());
					this.targetPortIndex = - 1;
				}
				else
				{
					edgeData.setTargetLocation(new Point2D.Double(this.targetx, this.targety));
				}
				// Both control locations must be present to switch the edge to a curve; with only
				// one present, the existing control fields are kept.
				if (edgeData.getFirstControlLocation() != null && edgeData.getSecondControlLocation() != null)
				{
					this.bezierCurve = true;
					this.ctrlx1 = (float) (edgeData.getFirstControlLocation().getX());
					this.ctrly1 = (float) (edgeData.getFirstControlLocation().getY());
					this.ctrlx2 = (float) (edgeData.getSecondControlLocation().getX());
					this.ctrly2 = (float) (edgeData.getSecondControlLocation().getY());
				}
				else if (this.bezierCurve)
				{
					edgeData.setFirstControlLocation(new Point2D.Double(this.ctrlx1, this.ctrly1));
					edgeData.setSecondControlLocation(new Point2D.Double(this.ctrlx2, this.ctrly2));
				}
				// A null label in the data is replaced by the edge's centre text, which may itself
				// be null.
				if (edgeData.getLabel() != null)
				{
					this.centerText = edgeData.getLabel();
				}
				else
				{
					edgeData.setLabel(this.centerText);
				}
			}
		}
		
		[LineNumberTable(new byte[]{161, 55, 67, 140, 135, 141, 108, 99, 185, 251, 69, 103, 231, 69})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setIsBezierCurve(bool bezier)
		{
			int bezierInt = bezier?1:0;
			// Does nothing when the flag is unchanged, so repeated calls never overwrite the
			// data's control locations.
			if (Convert.ToInt32(this.bezierCurve) != bezierInt)
			{
				this.bezierCurve = bezierInt != 0;
				if (userObject is GraphEdgeData)
				{
					GraphEdgeData edgeData = (GraphEdgeData) userObject;
					// Turning the curve on writes the current control fields to the data, and
					// turning it off sets both control locations to null.
					if (bezierInt != 0)
					{
						edgeData.setFirstControlLocation(new Point2D.Double(this.ctrlx1, this.ctrly1));
						edgeData.setSecondControlLocation(new Point2D.Double(this.ctrlx2, this.ctrly2));
					}
					else
					{
						edgeData.setFirstControlLocation(null);
						edgeData.setSecondControlLocation(null);
					}
				}
			}
		}
		
		public virtual string getCenterText()
		{
			return this.centerText;
		}
		
		[LineNumberTable(new byte[]{162, 20, 135, 141, 108, 172})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setCenterText(string text)
		{
			// The label is mirrored only into a GraphEdgeData user object; any other user object
			// leaves the text on the edge alone.
			this.centerText = text;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				edgeData.setLabel(this.centerText);
			}
		}
		
		public virtual float getTargetX()
		{
			return this.targetx;
		}
		
		public virtual float getSourceX()
		{
			return this.sourcex;
		}
		
		public virtual float getTargetY()
		{
			return this.targety;
		}
		
		public virtual float getSourceY()
		{
			return this.sourcey;
		}
		
		[LineNumberTable(new byte[]{161, 14, 136, 141, 108, 104, 103, 99, 251, 69, 180, 98, 199})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setCtrlX1(float ctrlx1)
		{
			// The same pattern is repeated in the four control setters: store the field, then on a
			// curved edge either create the data's control point or move the existing one in
			// place. On a straight edge, clear the data's point instead.
			this.ctrlx1 = ctrlx1;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				if (this.bezierCurve)
				{
					Point2D cp1 = edgeData.getFirstControlLocation();
					if (cp1 == null)
					{
						edgeData.setFirstControlLocation(new Point2D.Double(this.ctrlx1, this.ctrly1));
					}
					else
					{
						// setLocation mutates the Point2D held by the data, so any other holder of
						// that same object sees the new position.
						cp1.setLocation(this.ctrlx1, this.ctrly1);
					}
				}
				else
				{
					// On a straight edge, any call to this setter leaves the data's first control
					// location null, even if it held a value before.
					edgeData.setFirstControlLocation(null);
				}
			}
		}
		
		[LineNumberTable(new byte[]{161, 46, 136, 141, 108, 104, 103, 99, 251, 69, 180, 98, 199})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setCtrlY1(float ctrly1)
		{
			this.ctrly1 = ctrly1;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				if (this.bezierCurve)
				{
					Point2D cp1 = edgeData.getFirstControlLocation();
					if (cp1 == null)
					{
						edgeData.setFirstControlLocation(new Point2D.Double(this.ctrlx1, this.ctrly1));
					}
					else
					{
						cp1.setLocation(this.ctrlx1, this.ctrly1);
					}
				}
				else
				{
					edgeData.setFirstControlLocation(null);
				}
			}
		}
		
		[LineNumberTable(new byte[]{161, 78, 136, 141, 108, 104, 103, 99, 251, 69, 180, 98, 199})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setCtrlX2(float ctrlx2)
		{
			this.ctrlx2 = ctrlx2;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				if (this.bezierCurve)
				{
					Point2D cp2 = edgeData.getSecondControlLocation();
					if (cp2 == null)
					{
						edgeData.setSecondControlLocation(new Point2D.Double(this.ctrlx2, this.ctrly2));
					}
					else
					{
						cp2.setLocation(this.ctrlx2, this.ctrly2);
					}
				}
				else
				{
					// Clears only the second control location; the first one is left to
					// setCtrlX1/setCtrlY1.
					edgeData.setSecondControlLocation(null);
				}
			}
		}
		
		[LineNumberTable(new byte[]{161, 110, 136, 141, 108, 104, 103, 99, 251, 69, 180, 98, 199})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setCtrlY2(float ctrly2)
		{
			this.ctrly2 = ctrly2;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				if (this.bezierCurve)
				{
					Point2D cp2 = edgeData.getSecondControlLocation();
					if (cp2 == null)
					{
						edgeData.setSecondControlLocation(new Point2D.Double(this.ctrlx2, this.ctrly2));
					}
					else
					{
						cp2.setLocation(this.ctrlx2, this.ctrly2);
					}
				}
				else
				{
					edgeData.setSecondControlLocation(null);
				}
			}
		}
		
		public virtual bool isBezierCurve()
		{
			return this.bezierCurve;
		}
		
		public virtual int getEdgeType()
		{
			return this.edgeType;
		}
		
		public virtual float getCtrlX1()
		{
			return this.ctrlx1;
		}
		
		public virtual float getCtrlY1()
		{
			return this.ctrly1;
		}
		
		public virtual float getCtrlX2()
		{
			return this.ctrlx2;
		}
		
		public virtual float getCtrlY2()
		{
			return this.ctrly2;
		}
		
		[LineNumberTable(669)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Point2D.Float getCtrl1()
		{
			// The four point getters build a new Point2D.Float on every call, so changing the
			// returned point never changes the edge.
			return new Point2D.Float(this.ctrlx1, this.ctrly1);
		}
		
		[LineNumberTable(630)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Point2D.Float getTarget()
		{
			return new Point2D.Float(this.targetx, this.targety);
		}
		
		[LineNumberTable(567)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Point2D.Float getSource()
		{
			return new Point2D.Float(this.sourcex, this.sourcey);
		}
		
		[LineNumberTable(677)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Point2D.Float getCtrl2()
		{
			return new Point2D.Float(this.ctrlx2, this.ctrly2);
		}
		
		[HideFromJava]
		protected GraphEdge(System.Runtime.Serialization.SerializationInfo arg_1, System.Runtime.Serialization.StreamingContext arg_2) : base(arg_1, arg_2)
		{
		}
		
		[Throws(new string[]{"java.io.IOException"})]
		[LineNumberTable(new byte[]{160, 93, 135, 108, 108, 108, 108, 108, 108, 108, 108, 108, 108, 140, 108, 108, 108, 140, 108, 108, 108, 108})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void  writeObjectOutputStream(java.io.ObjectOutputStream s)
		{
			// The base fields go first and then 19 values of this class in a fixed order.
			// readObjectInputStream must read the same values in the same order and with the same
			// types, or every later field is misread.
			base.writeObjectOutputStream(s);
			s.writeBoolean(this.bezierCurve);
			s.writeInt(this.edgeType);
			// writeObject is used for the strings so null ids and texts survive the round trip;
			// the read side casts them back to string.
			s.writeObject(this.edgeTypeId);
			s.writeObject(this.sourceNodeId);
			s.writeObject(this.targetNodeId);
			s.writeInt(this.sourcePortIndex);
			s.writeInt(this.targetPortIndex);
			s.writeFloat(this.ctrlx1);
			s.writeFloat(this.ctrly1);
			s.writeFloat(this.ctrlx2);
			s.writeFloat(this.ctrly2);
			s.writeFloat(this.sourcex);
			s.writeFloat(this.sourcey);
			s.writeFloat(this.targetx);
			s.writeFloat(this.targety);
			s.writeObject(this.sourceText);
			s.writeObject(this.centerText);
			s.writeObject(this.targetText);
			s.writeInt(this.textSize);
		}
		
		[LineNumberTable(new byte[]{61, 136, 103, 107, 103, 103, 103, 103, 103, 107, 107, 107, 107, 107, 107, 107, 107, 103, 103, 103, 135})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GraphEdge() : base()
		{
			// All numeric fields start at 0 and all strings at null, so an edge built without data
			// sits at (0,0) with both port indexes 0.
			this.bezierCurve = false;
			this.edgeType = NO_DIRECTED;
			this.edgeTypeId = null;
			this.sourceNodeId = null;
			this.targetNodeId = null;
			this.sourcePortIndex = 0;
			this.targetPortIndex = 0;
			this.ctrlx1 = 0f;
			this.ctrly1 = 0f;
			this.ctrlx2 = 0f;
			this.ctrly2 = 0f;
			this.sourcex = 0f;
			this.sourcey = 0f;
			this.targetx = 0f;
			this.targety = 0f;
			this.sourceText = null;
			this.centerText = null;
			this.targetText = null;
			this.textSize = 0;
		}
		
		[Throws(new string[]{"java.io.IOException", "java.lang.ClassNotFoundException"})]
		[LineNumberTable(new byte[]{160, 127, 135, 108, 108, 113, 113, 113, 108, 108, 108, 108, 108, 140, 108, 108, 108, 140, 113, 113, 113, 108})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void  readObjectInputStream(java.io.ObjectInputStream s)
		{
			base.readObjectInputStream(s);
			// Mirrors writeObjectOutputStream step by step; a field added to one method must be
			// added at the same position in the other.
			this.bezierCurve = System.Convert.ToBoolean(s.readBoolean());
			this.edgeType = s.readInt();
			this.edgeTypeId = ((System.String) s.readObject());
			this.sourceNodeId = ((System.String) s.readObject());
			this.targetNodeId = ((System.String) s.readObject());
			this.sourcePortIndex = s.readInt();
			this.targetPortIndex = s.readInt();
			this.ctrlx1 = s.readFloat();
			this.ctrly1 = s.readFloat();
			this.ctrlx2 = s.readFloat();
			this.ctrly2 = s.readFloat();
			this.sourcex = s.readFloat();
			this.sourcey = s.readFloat();
			this.targetx = s.readFloat();
			this.targety = s.readFloat();
			this.sourceText = ((System.String) s.readObject());
			this.centerText = ((System.String) s.readObject());
			this.targetText = ((System.String) s.readObject());
			this.textSize = s.readInt();
		}
		
		[LineNumberTable(new byte[]{160, 161, 102, 172, 104, 145, 104, 145, 104, 145, 108, 108, 108, 108, 108, 108, 108, 108, 108, 140, 104, 145, 104, 145, 104, 145, 108, 135})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override System.Object clone()
		{
			// The copy gets a fresh edge whose fields are copied one by one, including the curve
			// flag and the control values.
			GraphEdge geoEdge = new GraphEdge();
			geoEdge.bezierCurve = this.bezierCurve;
			geoEdge.edgeType = this.edgeType;
			if (this.edgeTypeId != null)
			{
				// Only non-null strings are copied; a null source stays null in the copy.
				geoEdge.edgeTypeId = java.lang.String.newhelper(this.edgeTypeId);
			}
			if (this.sourceNodeId != null)
			{
				geoEdge.sourceNodeId = java.lang.String.newhelper(this.sourceNodeId);
			}
			if (this.targetNodeId != null)
			{
				geoEdge.targetNodeId = java.lang.String.newhelper(this.targetNodeId);
			}
			geoEdge.sourcePortIndex = this.sourcePortIndex;
			geoEdge.targetPortIndex = this.targetPortIndex;
			geoEdge.ctrlx1 = this.ctrlx1;
			geoEdge.ctrly1 = this.ctrly1;
			geoEdge.ctrlx2 = this.ctrlx2;
			geoEdge.ctrly2 = this.ctrly2;
			geoEdge.sourcex = this.sourcex;
			geoEdge.sourcey = this.sourcey;
			geoEdge.targetx = this.targetx;
			geoEdge.targety = this.targety;
			if (this.sourceText != null)
			{
				geoEdge.sourceText = java.lang.String.newhelper(this.sourceText);
			}
			if (this.centerText != null)
			{
				geoEdge.centerText = java.lang.String.newhelper(this.centerText);
			}
			if (this.targetText != null)
			{
				geoEdge.targetText = java.lang.String.newhelper(this.targetText);
			}
			geoEdge.textSize = this.textSize;
			// The base-class copy step is called last, after all of this class's fields are set on
			// the new edge.
			copy(geoEdge);
			return geoEdge;
		}
		
		public virtual void  setSourceNodeId(string sourceNodeId)
		{
			this.sourceNodeId = sourceNodeId;
		}
		
		public virtual void  setTargetNodeId(string targetNodeId)
		{
			this.targetNodeId = targetNodeId;
		}
		
		[LineNumberTable(new byte[]{161, 147, 136, 141, 108, 103, 99, 251, 69, 212})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setSourceX(float sourcex)
		{
			// Each of these four setters updates one coordinate and then writes the full pair into
			// the data. It either creates the data's location when it is null or moves the
			// existing Point2D in place, using the current value of the other coordinate.
			this.sourcex = sourcex;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				Point2D sourceLocation = edgeData.getSourceLocation();
				if (sourceLocation == null)
				{
					edgeData.setSourceLocation(new Point2D.Double(this.sourcex, this.sourcey));
				}
				else
				{
					sourceLocation.setLocation(this.sourcex, this.sourcey);
				}
			}
		}
		
		[LineNumberTable(new byte[]{161, 174, 136, 141, 108, 103, 99, 251, 69, 212})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setSourceY(float sourcey)
		{
			this.sourcey = sourcey;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				Point2D sourceLocation = edgeData.getSourceLocation();
				if (sourceLocation == null)
				{
					edgeData.setSourceLocation(new Point2D.Double(this.sourcex, this.sourcey));
				}
				else
				{
					sourceLocation.setLocation(this.sourcex, this.sourcey);
				}
			}
		}
		
		[LineNumberTable(new byte[]{161, 210, 136, 141, 108, 103, 99, 251, 69, 212})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setTargetX(float targetx)
		{
			this.targetx = targetx;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				Point2D targetLocation = edgeData.getTargetLocation();
				if (targetLocation == null)
				{
					edgeData.setTargetLocation(new Point2D.Double(this.targetx, this.targety));
				}
				else
				{
					targetLocation.setLocation(this.targetx, this.targety);
				}
			}
		}
		
		[LineNumberTable(new byte[]{161, 237, 136, 141, 108, 103, 99, 251, 69, 212})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setTargetY(float targety)
		{
			this.targety = targety;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				Point2D targetLocation = edgeData.getTargetLocation();
				if (targetLocation == null)
				{
					edgeData.setTargetLocation(new Point2D.Double(this.targetx, this.targety));
				}
				else
				{
					targetLocation.setLocation(this.targetx, this.targety);
				}
			}
		}
		
		[LineNumberTable(new byte[]{93, 104, 135})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GraphEdge(GraphEdgeData edgeData) : this()
		{
			// this() runs first, so the fields hold their zero defaults when setUserObject fills
			// any location the data lacks.
			setUserObject(edgeData);
		}
		
		public virtual string getTargetNodeId()
		{
			return this.targetNodeId;
		}
		
		public virtual string getSourceNodeId()
		{
			return this.sourceNodeId;
		}
		
		[LineNumberTable(895)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// The result is the base text followed by the two node ids, e.g. "...[n1 --> n2]"; a
			// null id is appended as "null" by the Java StringBuilder.
			return new java.lang.StringBuilder().append(base.toString()).append("[").append(getSourceNodeId()).append(" --> ").append(getTargetNodeId()).append("]").toString();
		}
		
		[LineNumberTable(new byte[]{112, 235, 69, 103, 116, 116, 116, 148, 102, 134, 159, 100, 223, 160, 73, 159, 101, 223, 160, 73, 110, 111, 130, 119, 183})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Point2D.Float calculateCenterPoint()
		{
			float midX;
			float midY;
			// For a curve, the cubic Bezier is sampled at t = 0.4 and at t + epsilon = 0.6, and
			// the two points are averaged. For x values 0, 0, 100, 100 the samples are 35.2 and
			// 64.8, giving 50.
			if (isBezierCurve())
			{
				Point2D.Float[] p = new Point2D.Float[4];
				p[0] = new Point2D.Float(this.sourcex, this.sourcey);
				p[1] = new Point2D.Float(this.ctrlx1, this.ctrly1);
				p[2] = new Point2D.Float(this.ctrlx2, this.ctrly2);
				p[3] = new Point2D.Float(this.targetx, this.targety);
				float epsilon = 0.2f;
				float t = 0.4f;
				// Standard cubic Bernstein form: (1-t)^3·P0 + 3(1-t)^2·t·P1 + 3(1-t)·t^2·P2 +
				// t^3·P3.
				float bezierX = p[0].x * (1 - t) * (1 - t) * (1 - t) + p[1].x * 3 * (1 - t) * (1 - t) * t + p[2].x * 3 * (1 - t) * t * t + p[3].x * t * t * t;
				// Here 1 - t - epsilon is 0.4 and t + epsilon is 0.6, so this is the same formula
				// at t = 0.6.
				float bezierX2 = p[0].x * (1 - t - epsilon) * (1 - t - epsilon) * (1 - t - epsilon) + p[1].x * 3 * (1 - t - epsilon) * (1 - t - epsilon) * (t + epsilon) + p[2].x * 3 * (1 - t - epsilon) * (t + epsilon) * (t + epsilon) + p[3].x * (t + epsilon) * (t + epsilon) * (t + epsilon);
				float bezierY = p[0].y * (1 - t) * (1 - t) * (1 - t) + p[1].y * 3 * (1 - t) * (1 - t) * t + p[2].y * 3 * (1 - t) * t * t + p[3].y * t * t * t;
				float bezierY2 = p[0].y * (1 - t - epsilon) * (1 - t - epsilon) * (1 - t - epsilon) + p[1].y * 3 * (1 - t - epsilon) * (1 - t - epsilon) * (t + epsilon) + p[2].y * 3 * (1 - t - epsilon) * (t + epsilon) * (t + epsilon) + p[3].y * (t + epsilon) * (t + epsilon) * (t + epsilon);
				// The average lies on the chord between the two samples, so on an asymmetric curve
				// it need not lie exactly on the curve.
				midX = (bezierX + bezierX2) / 2;
				midY = (bezierY + bezierY2) / 2;
			}
			else
			{
				// For a straight edge the result is the midpoint of the end points, e.g. (0,0) and
				// (10,4) give (5,2).
				midX = (this.sourcex + this.targetx) / 2;
				midY = (this.sourcey + this.targety) / 2;
			}
			return new Point2D.Float(midX, midY);
		}
		
		[LineNumberTable(new byte[]{160, 219, 104, 104, 104, 137})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  setControlPoints(float ctrlx1, float ctrly1, float ctrlx2, float ctrly2)
		{
			// Each setter syncs the data on its own. Between calls the data's control point
			// briefly holds the new x with the old y.
			setCtrlX1(ctrlx1);
			setCtrlY1(ctrly1);
			setCtrlX2(ctrlx2);
			setCtrlY2(ctrly2);
		}
		
		public virtual void  setEdgeTypeId(string edgeTypeId)
		{
			this.edgeTypeId = edgeTypeId;
		}
		
		public virtual void  setSourcePortIndex(int portIndex)
		{
			this.sourcePortIndex = portIndex;
		}
		
		public virtual void  setTargetPortIndex(int portIndex)
		{
			this.targetPortIndex = portIndex;
		}
		
		public virtual void  setSourceText(string text)
		{
			this.sourceText = text;
		}
		
		public virtual void  setTargetText(string text)
		{
			this.targetText = text;
		}
		
		public virtual void  setTextSize(int size)
		{
			this.textSize = size;
		}
		
		public virtual string getEdgeTypeId()
		{
			return this.edgeTypeId;
		}
		
		public virtual int getSourcePortIndex()
		{
			return this.sourcePortIndex;
		}
		
		public virtual int getTargetPortIndex()
		{
			return this.targetPortIndex;
		}
		
		public virtual string getSourceText()
		{
			return this.sourceText;
		}
		
		public virtual string getTargetText()
		{
			return this.targetText;
		}
		
		public virtual int getTextSize()
		{
			return this.textSize;
		}
		
		[LineNumberTable(new byte[]{162, 78, 131, 194, 142, 162, 167, 174, 194, 174, 194, 176, 130, 136, 147, 226, 69, 176, 130, 136, 147, 226, 69, 176, 130, 136, 147, 226, 69, 174, 194, 174, 194, 142, 194, 142, 194, 142, 194, 142, 194, 142, 194, 142, 194, 142, 194, 142, 194, 142, 194, 176, 130, 136, 147, 226, 69, 176, 130, 136, 147, 226, 69, 176, 130, 136, 147, 226, 69, 142, 162})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			// Checks each of this class's fields, then defers to the base comparison; the first
			// difference found returns false.
			if (obj == null)
			{
				return false;
			}
			// obj must be an instance of this edge's runtime class (or a subclass of it), not
			// merely of GraphEdge.
			if (!java.lang.Object.instancehelper_getClass(this).isInstance(obj))
			{
				return false;
			}
			GraphEdge that = (GraphEdge) obj;
			if (Convert.ToInt32(this.bezierCurve) != Convert.ToInt32(that.bezierCurve))
			{
				return false;
			}
			if (this.edgeType != that.edgeType)
			{
				return false;
			}
			// A string field counts as equal when both sides are null or both hold equal text.
			if (this.edgeTypeId == null && that.edgeTypeId != null)
			{
				return false;
			}
			if (this.edgeTypeId != null && !java.lang.String.instancehelper_equals(this.edgeTypeId, that.edgeTypeId))
			{
				return false;
			}
			if (this.sourceNodeId == null && that.sourceNodeId != null)
			{
				return false;
			}
			if (this.sourceNodeId != null && !java.lang.String.instancehelper_equals(this.sourceNodeId, that.sourceNodeId))
			{
				return false;
			}
			if (this.targetNodeId == null && that.targetNodeId != null)
			{
				return false;
			}
			if (this.targetNodeId != null && !java.lang.String.instancehelper_equals(this.targetNodeId, that.targetNodeId))
			{
				return false;
			}
			if (this.sourcePortIndex != that.sourcePortIndex)
			{
				return false;
			}
			if (this.targetPortIndex != that.targetPortIndex)
			{
				return false;
			}
			// Floats are compared with !=, so coordinates must match exactly with no tolerance.
			if (this.ctrlx1 != that.ctrlx1)
			{
				return false;
			}
			if (this.ctrly1 != that.ctrly1)
			{
				return false;
			}
			if (this.ctrlx2 != that.ctrlx2)
			{
				return false;
			}
			if (this.ctrly2 != that.ctrly2)
			{
				return false;
			}
			if (this.sourcex != that.sourcex)
			{
				return false;
			}
			if (this.sourcey != that.sourcey)
			{
				return false;
			}
			if (this.targetx != that.targetx)
			{
				return false;
			}
			if (this.targety != that.targety)
			{
				return false;
			}
			if (this.sourceText == null && that.sourceText != null)
			{
				return false;
			}
			if (this.sourceText != null && !java.lang.String.instancehelper_equals(this.sourceText, that.sourceText))
			{
				return false;
			}
			if (this.centerText == null && that.centerText != null)
			{
				return false;
			}
			if (this.centerText != null && !java.lang.String.instancehelper_equals(this.centerText, that.centerText))
			{
				return false;
			}
			if (this.targetText == null && that.targetText != null)
			{
				return false;
			}
			if (this.targetText != null && !java.lang.String.instancehelper_equals(this.targetText, that.targetText))
			{
				return false;
			}
			if (this.textSize != that.textSize)
			{
				return false;
			}
			return base.equals(that);
		}
		
		[LineNumberTable(new byte[]{163, 112, 103, 104, 136, 141, 108, 106, 103, 208, 233, 70, 102, 194, 226, 69})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ChangeGraphEdgeDataSourceLocationUndoableEdit setSourcePort(float sourceX, float sourceY, int portIndex)
		{
			// The edge's own fields and port index change at once. The data's source location
			// changes only through the returned edit, and the port index is not reset to -1 here.
			this.sourcePortIndex = portIndex;
			this.sourcex = sourceX;
			this.sourcey = sourceY;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				// Point2D.equals compares coordinates, so moving to the location the data already
				// holds yields no edit.
				Point2D.Float newSourceLocation = new Point2D.Float((float) (sourceX), (float) (sourceY));
				Point2D oldSourceLocation = edgeData.getSourceLocation();
				// A null old location never equals the new point, so the first placement always
				// produces an edit.
				if (newSourceLocation != oldSourceLocation && (newSourceLocation == null || !newSourceLocation.equals(oldSourceLocation)))
				{
					// doEdit applies the change before the edit is returned; the caller receives
					// the edit, or null when nothing changed or the user object is not a
					// GraphEdgeData.
					ChangeGraphEdgeDataSourceLocationUndoableEdit undoEdit = new ChangeGraphEdgeDataSourceLocationUndoableEdit(oldSourceLocation, edgeData, newSourceLocation);
					undoEdit.doEdit();
					return undoEdit;
				}
				return null;
			}
			return null;
		}
		
		[LineNumberTable(new byte[]{163, 165, 103, 104, 136, 141, 108, 106, 103, 208, 233, 70, 102, 194, 226, 69})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ChangeGraphEdgeDataTargetLocationUndoableEdit setTargetPort(float targetX, float targetY, int portIndex)
		{
			// Same flow as setSourcePort, applied to the target end: fields are set at once and
			// the data's target location changes through the returned edit.
			this.targetPortIndex = portIndex;
			this.targetx = targetX;
			this.targety = targetY;
			if (userObject is GraphEdgeData)
			{
				GraphEdgeData edgeData = (GraphEdgeData) userObject;
				Point2D.Float newTargetLocation = new Point2D.Float((float) (targetX), (float) (targetY));
				Point2D oldTargetLocation = edgeData.getTargetLocation();
				// An unchanged target location returns null, so callers must handle a null result
				// instead of always registering an edit.
				if (newTargetLocation != oldTargetLocation && (newTargetLocation == null || !newTargetLocation.equals(oldTargetLocation)))
				{
					ChangeGraphEdgeDataTargetLocationUndoableEdit undoEdit = new ChangeGraphEdgeDataTargetLocationUndoableEdit(oldTargetLocation, edgeData, newTargetLocation);
					undoEdit.doEdit();
					return undoEdit;
				}
				return null;
			}
			return null;
		}
	}
}
