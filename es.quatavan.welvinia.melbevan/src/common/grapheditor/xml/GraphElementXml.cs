/*
 * Writes and reads the attributes common to graph elements: id, background, foreground and text
 * colours, stroke id and user id. When writing it also adds a reference to the user object's name.
 * The node, edge and graph converters call both methods on their own elements, so these attributes
 * become part of those elements. toElement wraps them in a separate element named "graphelement".
 */
using System;
using es.quatavan.welvinia.melbevan.common.model;
using org.jdom;


namespace es.quatavan.welvinia.melbevan.common.grapheditor.xml
{
public class GraphElementXml : java.lang.Object
{
	public const String ELEMENTNAME = "graphelement";
	public const String ID = "id";

	public const String BGCOLOR = "bgcolor";
	public const String FGCOLOR = "fgcolor";
	public const String TEXTCOLOR = "textcolor";

	public const String STROKEID = "strokeid";
	public const String USERID = "userid";
	public const String IDREF = "idref";

	public static void setDataToElement(org.jdom.Element el, GraphElement gElement) 
	{
		if (el == null || gElement == null) 
		{
			return;
		}

		if (gElement.getId() != null) 
		{
			el.setAttribute(ID, gElement.getId());
		}

		if (gElement.getBgColor() != null)
		{
			// getRGB packs alpha and RGB into one int, and toHexString prints it unsigned. Opaque
			// red is written as "ffff0000".
			el.setAttribute(BGCOLOR, 
				java.lang.Integer.toHexString(gElement.getBgColor().getRGB()));
		}

		if (gElement.getFgColor() != null)
		{
			el.setAttribute(FGCOLOR,
				java.lang.Integer.toHexString(gElement.getFgColor().getRGB()));
		}

		if (gElement.getTextColor() != null)
		{
			el.setAttribute(TEXTCOLOR,
				java.lang.Integer.toHexString(gElement.getTextColor().getRGB()));
		}

		if (gElement.getStrokeId() != null) 
		{
			el.setAttribute(STROKEID, gElement.getStrokeId());
		}

		if (gElement.getUserId() != null) 
		{
			el.setAttribute(USERID, gElement.getUserId());
		}

		object o = gElement.getUserObject();

		// Only a user object that implements Named contributes an idref attribute, which holds its
		// name.
		if (o is Named) 
		{
			Named named = (Named)o;
			el.setAttribute(IDREF, named.getName());
		} 
		else 
		{
			java.lang.System.err.println("The userObject is null");
		}
	}

	public static void getDataFromElement(org.jdom.Element el, GraphElement gElement) 
	{
		if (el == null || gElement == null) 
		{
			return;
		}
	
		string value;

		value = el.getAttributeValue(ID);
		if (value != null) 
		{
			gElement.setId(value);
		}

		value = el.getAttributeValue(BGCOLOR);
		if (value != null)
		{
			// Integer.parseInt would overflow on "ffff0000", which is 4294901760. Long.parseLong
			// accepts it, and the int cast gives back -65536, the original getRGB value. The
			// one-argument Color constructor uses only the low 24 RGB bits.
			gElement.setBgColor(new java.awt.Color((int)java.lang.Long.parseLong(value,16)));		
		}
		value = el.getAttributeValue(FGCOLOR);
		if (value != null)
		{
			gElement.setFgColor(new java.awt.Color((int)java.lang.Long.parseLong(value,16)));		
		}
		value = el.getAttributeValue(TEXTCOLOR);
		if (value != null)
		{
			gElement.setTextColor(new java.awt.Color((int)java.lang.Long.parseLong(value,16)));		
		}

		value = el.getAttributeValue(STROKEID);
		if (value != null) 
		{
			gElement.setStrokeId(value);
		}
		value = el.getAttributeValue(USERID);
		if (value != null) 
		{
			gElement.setUserId(value);
		}
	}

	/// <summary>
	/// Builds a standalone "graphelement" element. The specific converters instead put these
	/// attributes on their own elements.
	/// </summary>
	public static org.jdom.Element toElement(GraphElement gElement)
	{
		org.jdom.Element newElem = new org.jdom.Element(ELEMENTNAME);
		setDataToElement(newElem, gElement);
		return newElem;
	}
}

}
