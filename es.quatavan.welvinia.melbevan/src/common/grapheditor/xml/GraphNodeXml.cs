/*
 * Maps a GraphNode to and from a "graphnode" element. Base attributes go through GraphElementXml
 * first. Then come the shape id, position, rotation, the two scale factors, main and auxiliary
 * text, and text size. Floats and the text size are always written, and strings only when
 * non-null. On read, every attribute that is present overwrites the node's value, and an absent
 * one leaves it unchanged. Newlines in both texts are escaped to backslash-n on write and restored
 * on read.
 */
using System;
using org.jdom;
using es.quatavan.welvinia.melbevan.common.grapheditor.xml;


namespace es.quatavan.welvinia.melbevan.common.grapheditor.xml
{
public class GraphNodeXml : java.lang.Object
{
	public const String ELEMENTNAME = "graphnode";
	public const String SHAPEID = "shapeid";

	public const String X = "x";
	public const String Y = "y";

	public const String ROTATION = "rotation";
	public const String XSCALE = "xscale";
	public const String YSCALE = "yscale";

	public const String TEXT = "text";
	public const String AUXTEXT = "auxtext";
	public const String TEXTSIZE = "textsize";

	public static org.jdom.Element toElement(GraphNode gNode) 
	{
		org.jdom.Element el = new org.jdom.Element(ELEMENTNAME);
		setDataToElement(el, gNode);
		return el;
	}

	public static GraphNode readElement(org.jdom.Element el) 
	{
		GraphNode gNode = new GraphNode();
		// A wrong element name gives null, and the caller skips the child.
		if (!ELEMENTNAME.Equals(el.getName())) 
		{
			return null;
		}
		getDataFromElement(el, gNode);
		return gNode;
	}

	public static void setDataToElement(org.jdom.Element el, GraphNode gNode)
	{
		if (el == null || gNode == null) 
		{
			return;
		}

		// Shared attributes are written before the node-specific ones, onto the same element.
		GraphElementXml.setDataToElement(el, gNode);

		if (gNode.getShapeId() != null) 
		{
			el.setAttribute(SHAPEID, gNode.getShapeId());
		}

		// The literal names "x" and "y" equal the X and Y constants, so reading with either
		// spelling finds the same attribute.
		el.setAttribute("x", java.lang.Float.toString(gNode.getX()));
		el.setAttribute("y", java.lang.Float.toString(gNode.getY()));

		el.setAttribute(ROTATION,
			java.lang.Float.toString(gNode.getRotation()));
		el.setAttribute(XSCALE,
			java.lang.Float.toString(gNode.getXScale()));
		el.setAttribute(YSCALE,
			java.lang.Float.toString(gNode.getYScale()));

		if (gNode.getText() != null) 
		{
			// Each newline becomes a backslash followed by n, so "line1" newline "line2" is stored
			// as line1\nline2.
			el.setAttribute(TEXT, java.lang.String.instancehelper_replaceAll(gNode.getText(), "\n", "\\\\n"));
		}
		if (gNode.getAuxText() != null) 
		{
			el.setAttribute(AUXTEXT, java.lang.String.instancehelper_replaceAll(gNode.getAuxText(), "\n", "\\\\n"));
		}
		el.setAttribute(TEXTSIZE, java.lang.Integer.toString(gNode.getTextSize()));
	}

	public static void getDataFromElement(org.jdom.Element el, GraphNode gNode)
	{
		if (el == null || gNode == null) 
		{
			return;
		}

		// Base fields are applied to the node before its own attributes.
		GraphElementXml.getDataFromElement(el, gNode);

		string value = el.getAttributeValue(SHAPEID);
		if (value != null) 
		{
			gNode.setShapeId(value);
		}

		value = el.getAttributeValue("x");
		if (value != null) 
		{
			// parseFloat throws NumberFormatException on malformed text, and that ends the read of
			// this node and of the whole graph.
			gNode.setX(java.lang.Float.parseFloat(value));
		}

		value = el.getAttributeValue("y");
		if (value != null) 
		{
			gNode.setY(java.lang.Float.parseFloat(value));
		}

		value = el.getAttributeValue(ROTATION);
		if (value != null)
		{
			gNode.setRotation(java.lang.Float.parseFloat(value));
		}
		value = el.getAttributeValue(XSCALE);
		if (value != null) 
		{
			gNode.setXScale(java.lang.Float.parseFloat(value));
		}
		value = el.getAttributeValue(YSCALE);
		if (value != null) 
		{
			gNode.setYScale(java.lang.Float.parseFloat(value));
		}

		value = el.getAttributeValue(TEXT);
		if (value != null) 
		{
			// A literal backslash-n pair is turned back into a newline.
			gNode.setText((java.lang.String.instancehelper_replaceAll(value, "\\\\n", "\n")));
		}

		value = el.getAttributeValue(AUXTEXT);
		if (value != null)
		{
			gNode.setAuxText(java.lang.String.instancehelper_replaceAll(value, "\\\\n", "\n"));
		}
		value = el.getAttributeValue(TEXTSIZE);
		if (value != null) 
		{
			// Text size is parsed as an int, matching Integer.toString on write.
			gNode.setTextSize(java.lang.Integer.parseInt(value));
		}
	}
}

}
