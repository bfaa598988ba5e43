// Headless stand-ins for javax.swing.text.html.HTMLDocument and HTMLFrameHyperlinkEvent (Swing): an HTML document is kept as its source text; a frame link loads the target into the pane that shows the document.
using System;
using javax.swing.@event;

namespace javax.swing.text.html
{
	[Serializable]
	public class HTMLDocument : DefaultStyledDocument
	{
		internal JEditorPane pane;
		public HTMLDocument() { }
		public virtual void processHTMLFrameHyperlinkEvent(HTMLFrameHyperlinkEvent e) { if (e.getURL() != null) pane?.setPage(e.getURL()); }
	}

	[Serializable]
	public class HTMLFrameHyperlinkEvent : HyperlinkEvent
	{
		readonly string targetFrame;
		public HTMLFrameHyperlinkEvent(object source, EventType type, java.net.URL targetURL, string targetFrame) : base(source, type, targetURL) { this.targetFrame = targetFrame; }
	}
}
