// Headless stand-ins for javax.swing.border (Border, AbstractBorder, EmptyBorder, LineBorder, EtchedBorder, BevelBorder, SoftBevelBorder, CompoundBorder, TitledBorder): borders keep their settings and report insets; painting does nothing.
using System;
using System.Runtime.Serialization;
using java.awt;

namespace javax.swing.border
{
	public interface Border
	{
		void paintBorder(Component c, Graphics g, int x, int y, int width, int height);
		Insets getBorderInsets(Component c);
	}

	[Serializable]
	public abstract class AbstractBorder : java.lang.Object, Border
	{
		protected AbstractBorder() { }
		protected AbstractBorder(SerializationInfo info, StreamingContext context) { }
		public virtual void paintBorder(Component c, Graphics g, int x, int y, int width, int height) { }
		public virtual Insets getBorderInsets(Component c) => getBorderInsets(c, new Insets(0, 0, 0, 0));
		public virtual Insets getBorderInsets(Component c, Insets insets) { insets.set(0, 0, 0, 0); return insets; }
	}

	[Serializable]
	public class EmptyBorder : AbstractBorder
	{
		protected internal int left, right, top, bottom;
		public EmptyBorder(int top, int left, int bottom, int right) { this.top = top; this.left = left; this.bottom = bottom; this.right = right; }
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(top, left, bottom, right); return insets; }
	}

	[Serializable]
	public class LineBorder : AbstractBorder
	{
		protected internal int thickness; protected internal Color lineColor; protected internal bool roundedCorners;
		public LineBorder(Color color, int thickness) : this(color, thickness, false) { }
		public LineBorder(Color color, int thickness, bool roundedCorners) { lineColor = color; this.thickness = thickness; this.roundedCorners = roundedCorners; }
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(thickness, thickness, thickness, thickness); return insets; }
	}

	[Serializable]
	public class EtchedBorder : AbstractBorder
	{
		public const int LOWERED = 1;
		protected internal int etchType; protected internal Color highlight, shadow;
		public EtchedBorder() : this(LOWERED) { }
		public EtchedBorder(int etchType) : this(etchType, null, null) { }
		public EtchedBorder(int etchType, Color highlight, Color shadow) { this.etchType = etchType; this.highlight = highlight; this.shadow = shadow; }
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(2, 2, 2, 2); return insets; }
	}

	[Serializable]
	public class BevelBorder : AbstractBorder
	{
		public const int RAISED = 0, LOWERED = 1;
		protected internal int bevelType; protected internal Color highlightOuter, highlightInner, shadowInner, shadowOuter;
		public BevelBorder(int bevelType) { this.bevelType = bevelType; }
		public BevelBorder(int bevelType, Color highlight, Color shadow) : this(bevelType, highlight.brighter(), highlight, shadow, shadow.brighter()) { }
		public BevelBorder(int bevelType, Color highlightOuterColor, Color highlightInnerColor, Color shadowOuterColor, Color shadowInnerColor)
		{ this.bevelType = bevelType; highlightOuter = highlightOuterColor; highlightInner = highlightInnerColor; shadowOuter = shadowOuterColor; shadowInner = shadowInnerColor; }
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(2, 2, 2, 2); return insets; }
	}

	[Serializable]
	public class SoftBevelBorder : BevelBorder
	{
		public SoftBevelBorder(int bevelType) : base(bevelType) { }
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(3, 3, 3, 3); return insets; }
	}

	[Serializable]
	public class CompoundBorder : AbstractBorder
	{
		protected internal Border outsideBorder, insideBorder;
		public CompoundBorder(Border outsideBorder, Border insideBorder) { this.outsideBorder = outsideBorder; this.insideBorder = insideBorder; }
		public override Insets getBorderInsets(Component c, Insets insets)
		{
			insets.set(0, 0, 0, 0);
			foreach (var b in new[] { outsideBorder, insideBorder })
				if (b != null) { Insets i = b.getBorderInsets(c); insets.top += i.top; insets.left += i.left; insets.bottom += i.bottom; insets.right += i.right; }
			return insets;
		}
	}

	[Serializable]
	public class TitledBorder : AbstractBorder
	{
		public const int DEFAULT_POSITION = 0, LEADING = 4;
		protected internal string title; protected internal Border border; protected internal int titlePosition, titleJustification;
		protected internal Font titleFont; protected internal Color titleColor;
		public TitledBorder(string title) : this(null, title, LEADING, DEFAULT_POSITION, null, null) { }
		public TitledBorder(Border border) : this(border, "", LEADING, DEFAULT_POSITION, null, null) { }
		public TitledBorder(Border border, string title) : this(border, title, LEADING, DEFAULT_POSITION, null, null) { }
		public TitledBorder(Border border, string title, int titleJustification, int titlePosition, Font titleFont, Color titleColor)
		{
			this.title = title; this.border = border; this.titleJustification = titleJustification; this.titlePosition = titlePosition; this.titleFont = titleFont; this.titleColor = titleColor;
		}
		public override Insets getBorderInsets(Component c, Insets insets)
		{
			// Without a border of its own this uses an EtchedBorder, where Swing takes the look
			// and feel's TitledBorder.border setting.
			Border b = border ?? new EtchedBorder();
			Insets i = b.getBorderInsets(c);
			int textHeight = string.IsNullOrEmpty(title) ? 0 : new HeadlessTitleMetrics(titleFont ?? c?.getFont()).getHeight();
			// The title's height always goes to the top inset whatever titlePosition says, where
			// Swing adds it at the bottom for the bottom positions; for example an EtchedBorder
			// and a title 15 high give a top of 2 + 15 + 2 = 19 and 4 on each other side.
			insets.set(i.top + textHeight + 2, i.left + 2, i.bottom + 2, i.right + 2);
			return insets;
		}
		public virtual void setTitle(string title) { this.title = title; }
		sealed class HeadlessTitleMetrics : FontMetrics { internal HeadlessTitleMetrics(Font f) : base(f ?? new Font("Dialog", Font.PLAIN, 12)) { } }
	}
}
