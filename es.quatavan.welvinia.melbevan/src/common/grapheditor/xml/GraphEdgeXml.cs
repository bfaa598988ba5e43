/*
 * Maps every GraphEdge property to an attribute on a "graphedge" element and back. Base attributes
 * are handled first by GraphElementXml, then the edge's own: the curve flag, type, type id, source
 * and target node ids, port indexes, two control points, end coordinates, three labels and text
 * size. Numbers and the flag are always written. Strings are written only when non-null. When
 * reading, an absent attribute leaves the edge's current value unchanged. A present but malformed
 * number makes the parse call throw, with no catch here.
 */
using System;
using es.quatavan.welvinia.melbevan.common.grapheditor.xml;


namespace es.quatavan.welvinia.melbevan.common.grapheditor.xml
{
public class GraphEdgeXml : java.lang.Object
{
	public const String ELEMENTNAME = "graphedge";
	public const String ISBEZIERCURVE = "isbeziercurve";

	public const String EDGETYPE = "edgetype";
	public const String EDGETYPEID = "edgetypeid";

	public const String SOURCENODEID = "sourcenodeid";
	public const String TARGETNODEID = "targetnodeid";

	public const String SOURCEPORTINDEX = "sourceportindex";
	public const String TARGETPORTINDEX = "targetportindex";

	public const String CTRLX1 = "ctrlx1";
	public const String CTRLY1 = "ctrly1";

	public const String CTRLX2 = "ctrlx2";
	public const String CTRLY2 = "ctrly2";

	public const String SOURCEX = "sourcex";
	public const String SOURCEY = "sourcey";

	public const String TARGETX = "targetx";
	public const String TARGETY = "targety";

	public const String SOURCETEXT = "sourcetext";
	public const String CENTERTEXT = "centertext";
	public const String TARGETTEXT = "targettext";
	public const String TEXTSIZE   = "textsize";

	/// <summary>
	/// Builds a new graphedge element and fills it through setDataToElement.
	/// </summary>
	public static org.jdom.Element toElement(GraphEdge gEdge) 
	{
		org.jdom.Element el = new org.jdom.Element(ELEMENTNAME);
		setDataToElement(el, gEdge);
		return el;
	}

	public static GraphEdge readElement(org.jdom.Element el) 
	{
		GraphEdge gEdge = new GraphEdge();
		// The name must match exactly or null is returned, even though a GraphEdge has already
		// been created.
		if (!ELEMENTNAME.Equals(el.getName())) 
		{
			return null;
		}
		getDataFromElement(el, gEdge);
		return gEdge;		
	}

	public static void setDataToElement(org.jdom.Element el, GraphEdge gEdge) 
	{
		if (el == null || gEdge == null) 
		{
			return;
		}

		// Id, colour, stroke, user and reference attributes come first and are shared with nodes
		// and graphs.
		GraphElementXml.setDataToElement(el, gEdge);

		// Boolean.toString writes "true" or "false".
		el.setAttribute(ISBEZIERCURVE, 
			java.lang.Boolean.toString(gEdge.isBezierCurve()));

		el.setAttribute(EDGETYPE, 
			java.lang.Integer.toString(gEdge.getEdgeType()));
		if (gEdge.getEdgeTypeId() != null) 
		{
			el.setAttribute(EDGETYPEID, gEdge.getEdgeTypeId());
		}

		if (gEdge.getSourceNodeId() != null) 
		{
			el.setAttribute(SOURCENODEID, gEdge.getSourceNodeId());
		}
		if (gEdge.getTargetNodeId() != null) 
		{
			el.setAttribute(TARGETNODEID, gEdge.getTargetNodeId());
		}

		el.setAttribute(SOURCEPORTINDEX, 
			java.lang.Integer.toString(gEdge.getSourcePortIndex()));
		el.setAttribute(TARGETPORTINDEX, 
			java.lang.Integer.toString(gEdge.getTargetPortIndex()));

		// The two control points are written for every edge, whether or not the curve flag is set.
		el.setAttribute(CTRLX1,
			java.lang.Float.toString(gEdge.getCtrlX1()));
		el.setAttribute(CTRLY1,
			java.lang.Float.toString(gEdge.getCtrlY1()));

		el.setAttribute(CTRLX2,
			java.lang.Float.toString(gEdge.getCtrlX2()));
		el.setAttribute(CTRLY2,
			java.lang.Float.toString(gEdge.getCtrlY2()));

		el.setAttribute(SOURCEX,
			java.lang.Float.toString(gEdge.getSourceX()));
		el.setAttribute(SOURCEY,
			java.lang.Float.toString(gEdge.getSourceY()));

		el.setAttribute(TARGETX,
			java.lang.Float.toString(gEdge.getTargetX()));
		el.setAttribute(TARGETY,
			java.lang.Float.toString(gEdge.getTargetY()));

		if (gEdge.getSourceText() != null)
		{
			// In the Java regex replacement "\\\\n", which is \\n after C# escaping, \\ yields one
			// backslash, so each newline becomes the two characters backslash and n. For example
			// "a" newline "b" is stored as a\nb, four characters. getDataFromElement reverses
			// this.
			el.setAttribute(SOURCETEXT, java.lang.String.instancehelper_replaceAll(gEdge.getSourceText(), "\n", "\\\\n"));
		}
		if (gEdge.getCenterText() != null)
		{
			el.setAttribute(CENTERTEXT, java.lang.String.instancehelper_replaceAll(gEdge.getCenterText(), "\n", "\\\\n"));
		}
		if (gEdge.getTargetText() != null)
		{
			el.setAttribute(TARGETTEXT, java.lang.String.instancehelper_replaceAll(gEdge.getTargetText(), "\n", "\\\\n"));
		}
		el.setAttribute(TEXTSIZE,
			java.lang.Integer.toString(gEdge.getTextSize()));
	}

	public static void getDataFromElement(org.jdom.Element el, GraphEdge gEdge) 
	{
		if (el == null || gEdge == null) 
		{
			return;
		}

		// The base attributes are read back first, onto the same object.
		GraphElementXml.getDataFromElement(el, gEdge);

		string value = el.getAttributeValue(ISBEZIERCURVE);
		if (value != null) 
		{
			// Boolean.valueOf gives true only for "true" in any letter case; any other text gives
			// false.
			gEdge.setIsBezierCurve((java.lang.Boolean.valueOf(value).booleanValue()));
		}

		value = el.getAttributeValue(EDGETYPE);
		if (value != null) 
		{
			// parseInt throws NumberFormatException on text such as "abc". Attributes set before
			// that point stay applied, and the exception reaches readElement's caller.
			gEdge.setEdgeType(java.lang.Integer.parseInt(value));
		}
		value = el.getAttributeValue(EDGETYPEID);
		if (value != null) 
		{
			gEdge.setEdgeTypeId(value);
		}

		value = el.getAttributeValue(SOURCENODEID);
		if (value != null) 
		{
			gEdge.setSourceNodeId(value);
		}
		value = el.getAttributeValue(TARGETNODEID);
		if (value != null) 
		{
			gEdge.setTargetNodeId(value);
		}

		value = el.getAttributeValue(SOURCEPORTINDEX);
		if (value != null) 
		{
			gEdge.setSourcePortIndex(java.lang.Integer.parseInt(value));
		}
		value = el.getAttributeValue(TARGETPORTINDEX);
		if (value != null) 
		{
			gEdge.setTargetPortIndex(java.lang.Integer.parseInt(value));
		}

		value = el.getAttributeValue(CTRLX1);
		if (value != null) 
		{
			// parseFloat accepts what Float.toString produced, such as "12.5", "NaN" or
			// "Infinity".
			gEdge.setCtrlX1(java.lang.Float.parseFloat(value));
		}
		value = el.getAttributeValue(CTRLY1);
		if (value != null) 
		{
			gEdge.setCtrlY1(java.lang.Float.parseFloat(value));
		}

		value = el.getAttributeValue(CTRLX2);
		if (value != null) 
		{
			gEdge.setCtrlX2(java.lang.Float.parseFloat(value));
		}
		value = el.getAttributeValue(CTRLY2);
		if (value != null) 
		{
			gEdge.setCtrlY2(java.lang.Float.parseFloat(value));
		}

		value = el.getAttributeValue(SOURCEX);
		if (value != null) 
		{
			gEdge.setSourceX(java.lang.Float.parseFloat(value));
		}
		value = el.getAttributeValue(SOURCEY);
		if (value != null) 
		{
			gEdge.setSourceY(java.lang.Float.parseFloat(value));
		}

		value = el.getAttributeValue(TARGETX);
		if (value != null) 
		{
			gEdge.setTargetX(java.lang.Float.parseFloat(value));
		}
		value = el.getAttributeValue(TARGETY);
		if (value != null) 
		{
			gEdge.setTargetY(java.lang.Float.parseFloat(value));
		}

		value = el.getAttributeValue(SOURCETEXT);
		if (value != null) 
		{
			// The pattern matches a literal backslash followed by n and turns it back into a
			// newline, undoing the escape used on write.
			gEdge.setSourceText((java.lang.String.instancehelper_replaceAll(value, "\\\\n", "\n")));
		}
		value = el.getAttributeValue(CENTERTEXT);
		if (value != null) 
		{
			gEdge.setCenterText((java.lang.String.instancehelper_replaceAll(value, "\\\\n", "\n")));
		}
		value = el.getAttributeValue(TARGETTEXT);
		if (value != null) 
		{
			gEdge.setTargetText((java.lang.String.instancehelper_replaceAll(value, "\\\\n", "\n")));
		}
		value = el.getAttributeValue(TEXTSIZE);
		if (value != null) 
		{
			gEdge.setTextSize(java.lang.Integer.parseInt(value));
		}
	}
}

}
