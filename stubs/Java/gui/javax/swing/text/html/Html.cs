// Headless stand-ins for javax.swing.text.html.HTMLDocument and HTMLFrameHyperlinkEvent (Swing): an HTML document is kept as its source text; a frame link loads the target into the pane that shows the document.
using System;
using System.Runtime.Serialization;
using javax.swing.@event;

namespace javax.swing.text.html
{
	[Serializable]
	public class HTMLDocument : DefaultStyledDocument
	{
		internal JEditorPane pane;
		java.net.URL @base;
		public HTMLDocument() { }
		protected HTMLDocument(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual java.net.URL getBase() => @base;
		public virtual void setBase(java.net.URL u) { @base = u; }
		public virtual void processHTMLFrameHyperlinkEvent(HTMLFrameHyperlinkEvent e) { if (e.getURL() != null) pane?.setPage(e.getURL()); }
	}

	[Serializable]
	public class HTMLFrameHyperlinkEvent : HyperlinkEvent
	{
		protected HTMLFrameHyperlinkEvent() : base((System.Runtime.Serialization.SerializationInfo)null, default(System.Runtime.Serialization.StreamingContext)) { }
		readonly string targetFrame;
		public HTMLFrameHyperlinkEvent(object source, EventType type, java.net.URL targetURL, string targetFrame) : base(source, type, targetURL) { this.targetFrame = targetFrame; }
		public HTMLFrameHyperlinkEvent(object source, EventType type, java.net.URL targetURL, string desc, string targetFrame) : base(source, type, targetURL, desc) { this.targetFrame = targetFrame; }
		protected HTMLFrameHyperlinkEvent(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual string getTarget() => targetFrame;
	}
}
