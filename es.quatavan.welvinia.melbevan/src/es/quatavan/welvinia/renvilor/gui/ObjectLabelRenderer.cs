/*
 * Renders any object into a Swing label as HTML. render takes the object's string form, wraps it
 * in html tags with every newline turned into a line break, and puts the same markup in both the
 * label's text and its tooltip. One shared renderer is created when the class is first used, and
 * getInstance returns it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;
using javax.swing;

namespace es.quatavan.welvinia.renvilor.gui
{
	[Implements(new string[]
	{
		"es.quatavan.welvinia.renvilor.gui.ModelLabelRenderer"
	})]
	[Signature("Ljava/lang/Object;Les/quatavan/welvinia/renvilor/gui/ModelLabelRenderer<Ljava/lang/Object;>;")]
	public class ObjectLabelRenderer : java.lang.Object, ModelLabelRenderer
	{
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static ObjectLabelRenderer instance;

		[LineNumberTable(new byte[]
		{
			159,
			139,
			131,
			194,
			102,
			108,
			119,
			140
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string toHTML(string text)
		{
			string result;
			// A null text yields null, not an empty html wrapper.
			if (text == null)
			{
				result = null;
			}
			else
			{
				StringBuffer stringBuffer = new StringBuffer();
				stringBuffer.append("<html>");
				// The pattern is the regex backslash-n, which matches a newline character, so
				// "a\nb" becomes "<html>a<br/>\nb</html>" and the label shows two lines.
				stringBuffer.append(java.lang.String.instancehelper_replaceAll(text, "\\n", "<br/>\n"));
				stringBuffer.append("</html>");
				result = stringBuffer.toString();
			}
			return result;
		}

		[LineNumberTable(52)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectLabelRenderer()
		{
		}

		public static ObjectLabelRenderer getInstance()
		{
			return ObjectLabelRenderer.instance;
		}

		[LineNumberTable(new byte[]
		{
			159,
			96,
			131,
			107,
			205,
			103,
			103,
			103,
			167
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void render(object model, JLabel label)
		{
			// A null model clears both the text and the tooltip to empty strings, so the label
			// never shows "null".
			if (model == null)
			{
				label.setText("");
				label.setToolTipText("");
			}
			else
			{
				string html = model.ToString();
				html = ObjectLabelRenderer.toHTML(html);
				label.setText(html);
				label.setToolTipText(html);
			}
		}

		[LineNumberTable(61)]
		static ObjectLabelRenderer()
		{
			ObjectLabelRenderer.instance = new ObjectLabelRenderer();
		}
	}
}
