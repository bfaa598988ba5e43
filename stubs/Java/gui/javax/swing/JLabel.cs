// Headless stand-in for javax.swing.JLabel (Swing): keeps text, icons, alignment and the component it labels.
using System;
using System.Runtime.Serialization;
using java.awt;

namespace javax.swing
{
	/// <summary>
	/// Stores label text, icons, alignment and target, and sizes itself from font metrics plus icon
	/// width and gap.
	/// </summary>
	[Serializable]
	public class JLabel : JComponent, SwingConstants
	{
		internal string text = "";
		internal Icon icon, disabledIcon;
		internal int horizontalAlignment = SwingConstants.__Fields.LEADING, verticalTextPosition = SwingConstants.__Fields.CENTER, iconTextGap = 4;
		protected internal Component labelFor;

		public JLabel() : this("", null, SwingConstants.__Fields.LEADING) { }
		public JLabel(string text) : this(text, null, SwingConstants.__Fields.LEADING) { }
		public JLabel(string text, Icon icon, int horizontalAlignment) { this.text = text; this.icon = icon; this.horizontalAlignment = horizontalAlignment; }
		protected JLabel(SerializationInfo info, StreamingContext context) : base(info, context) { }

		public virtual string getText() => text;
		public virtual void setText(string text) { string old = this.text; this.text = text; firePropertyChange("text", old, text); }
		public virtual Icon getIcon() => icon;
		public virtual void setIcon(Icon icon) { Icon old = this.icon; this.icon = icon; firePropertyChange("icon", old, icon); }
		public virtual void setDisabledIcon(Icon icon) { Icon old = disabledIcon; disabledIcon = icon; firePropertyChange("disabledIcon", old, icon); }
		public virtual int getHorizontalAlignment() => horizontalAlignment;
		/// <summary>
		/// Neither this setter nor setVerticalTextPosition checks its key, whereas Swing throws
		/// IllegalArgumentException for unknown values.
		/// </summary>
		public virtual void setHorizontalAlignment(int a) { int old = horizontalAlignment; horizontalAlignment = a; firePropertyChange("horizontalAlignment", old, a); }
		public virtual void setVerticalTextPosition(int p) { verticalTextPosition = p; }
		public virtual int getIconTextGap() => iconTextGap;
		public virtual Component getLabelFor() => labelFor;
		public virtual void setLabelFor(Component c) { Component old = labelFor; labelFor = c; firePropertyChange("labelFor", old, c); }
		internal override Dimension computePreferredSize()
		{
			FontMetrics fm = getFontMetrics(getFont());
			int w = fm.stringWidth(text ?? "") + (icon != null ? icon.getIconWidth() + iconTextGap : 0);
			int h = Math.Max(fm.getHeight(), icon != null ? icon.getIconHeight() : 0);
			Insets i = getInsets();
			return new Dimension(w + i.left + i.right, h + i.top + i.bottom);
		}
	}
}
