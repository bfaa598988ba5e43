// Headless stand-ins for javax.swing.border (Border, AbstractBorder, EmptyBorder, LineBorder, EtchedBorder, BevelBorder, SoftBevelBorder, CompoundBorder, TitledBorder, MatteBorder): borders keep their settings and report insets; painting does nothing.
using System;
using System.Runtime.Serialization;
using java.awt;

namespace javax.swing.border
{
	public interface Border
	{
		void paintBorder(Component c, Graphics g, int x, int y, int width, int height);
		Insets getBorderInsets(Component c);
		bool isBorderOpaque();
	}

	[Serializable]
	public abstract class AbstractBorder : java.lang.Object, Border
	{
		protected AbstractBorder() { }
		protected AbstractBorder(SerializationInfo info, StreamingContext context) { }
		public virtual void paintBorder(Component c, Graphics g, int x, int y, int width, int height) { }
		public virtual Insets getBorderInsets(Component c) => getBorderInsets(c, new Insets(0, 0, 0, 0));
		public virtual Insets getBorderInsets(Component c, Insets insets) { insets.set(0, 0, 0, 0); return insets; }
		public virtual bool isBorderOpaque() => false;
		public virtual Rectangle getInteriorRectangle(Component c, int x, int y, int width, int height)
		{
			Insets i = getBorderInsets(c);
			return new Rectangle(x + i.left, y + i.top, width - i.right - i.left, height - i.top - i.bottom);
		}
	}

	[Serializable]
	public class EmptyBorder : AbstractBorder
	{
		protected EmptyBorder() { }
		protected internal int left, right, top, bottom;
		public EmptyBorder(int top, int left, int bottom, int right) { this.top = top; this.left = left; this.bottom = bottom; this.right = right; }
		public EmptyBorder(Insets i) : this(i.top, i.left, i.bottom, i.right) { }
		protected EmptyBorder(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(top, left, bottom, right); return insets; }
		public virtual Insets getBorderInsets() => new Insets(top, left, bottom, right);
		public override void paintBorder(Component c, Graphics g, int x, int y, int width, int height) { }
	}

	[Serializable]
	public class MatteBorder : EmptyBorder
	{
		protected MatteBorder() : base(0, 0, 0, 0) { }
		protected internal Color color; protected internal Icon tileIcon;
		public MatteBorder(int top, int left, int bottom, int right, Color matteColor) : base(top, left, bottom, right) { color = matteColor; }
		public MatteBorder(int top, int left, int bottom, int right, Icon tileIcon) : base(top, left, bottom, right) { this.tileIcon = tileIcon; }
		protected MatteBorder(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual Color getMatteColor() => color;
	}

	[Serializable]
	public class LineBorder : AbstractBorder
	{
		protected LineBorder() { }
		protected internal int thickness; protected internal Color lineColor; protected internal bool roundedCorners;
		public LineBorder(Color color) : this(color, 1, false) { }
		public LineBorder(Color color, int thickness) : this(color, thickness, false) { }
		public LineBorder(Color color, int thickness, bool roundedCorners) { lineColor = color; this.thickness = thickness; this.roundedCorners = roundedCorners; }
		protected LineBorder(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public static Border createBlackLineBorder() => new LineBorder(Color.black, 1);
		public static Border createGrayLineBorder() => new LineBorder(Color.gray, 1);
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(thickness, thickness, thickness, thickness); return insets; }
		public virtual Color getLineColor() => lineColor;
		public virtual int getThickness() => thickness;
		public virtual bool getRoundedCorners() => roundedCorners;
		public override bool isBorderOpaque() => !roundedCorners;
	}

	[Serializable]
	public class EtchedBorder : AbstractBorder
	{
		public const int RAISED = 0, LOWERED = 1;
		protected internal int etchType; protected internal Color highlight, shadow;
		public EtchedBorder() : this(LOWERED) { }
		public EtchedBorder(int etchType) : this(etchType, null, null) { }
		public EtchedBorder(Color highlight, Color shadow) : this(LOWERED, highlight, shadow) { }
		public EtchedBorder(int etchType, Color highlight, Color shadow) { this.etchType = etchType; this.highlight = highlight; this.shadow = shadow; }
		protected EtchedBorder(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public override void paintBorder(Component c, Graphics g, int x, int y, int width, int height) { }
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(2, 2, 2, 2); return insets; }
		public override bool isBorderOpaque() => true;
		public virtual int getEtchType() => etchType;
		public virtual Color getHighlightColor() => highlight;
		public virtual Color getShadowColor() => shadow;
	}

	[Serializable]
	public class BevelBorder : AbstractBorder
	{
		protected BevelBorder() { }
		public const int RAISED = 0, LOWERED = 1;
		protected internal int bevelType; protected internal Color highlightOuter, highlightInner, shadowInner, shadowOuter;
		public BevelBorder(int bevelType) { this.bevelType = bevelType; }
		public BevelBorder(int bevelType, Color highlight, Color shadow) : this(bevelType, highlight.brighter(), highlight, shadow, shadow.brighter()) { }
		public BevelBorder(int bevelType, Color highlightOuterColor, Color highlightInnerColor, Color shadowOuterColor, Color shadowInnerColor)
		{ this.bevelType = bevelType; highlightOuter = highlightOuterColor; highlightInner = highlightInnerColor; shadowOuter = shadowOuterColor; shadowInner = shadowInnerColor; }
		protected BevelBorder(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public override void paintBorder(Component c, Graphics g, int x, int y, int width, int height) { }
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(2, 2, 2, 2); return insets; }
		public override bool isBorderOpaque() => true;
		public virtual int getBevelType() => bevelType;
	}

	[Serializable]
	public class SoftBevelBorder : BevelBorder
	{
		protected SoftBevelBorder() : base(RAISED) { }
		public SoftBevelBorder(int bevelType) : base(bevelType) { }
		public SoftBevelBorder(int bevelType, Color highlight, Color shadow) : base(bevelType, highlight, shadow) { }
		public SoftBevelBorder(int bevelType, Color highlightOuterColor, Color highlightInnerColor, Color shadowOuterColor, Color shadowInnerColor)
			: base(bevelType, highlightOuterColor, highlightInnerColor, shadowOuterColor, shadowInnerColor) { }
		protected SoftBevelBorder(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public override void paintBorder(Component c, Graphics g, int x, int y, int width, int height) { }
		public override Insets getBorderInsets(Component c, Insets insets) { insets.set(3, 3, 3, 3); return insets; }
		public override bool isBorderOpaque() => false;
	}

	[Serializable]
	public class CompoundBorder : AbstractBorder
	{
		protected internal Border outsideBorder, insideBorder;
		public CompoundBorder() { }
		public CompoundBorder(Border outsideBorder, Border insideBorder) { this.outsideBorder = outsideBorder; this.insideBorder = insideBorder; }
		protected CompoundBorder(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public override void paintBorder(Component c, Graphics g, int x, int y, int width, int height) { }
		public override Insets getBorderInsets(Component c, Insets insets)
		{
			insets.set(0, 0, 0, 0);
			foreach (var b in new[] { outsideBorder, insideBorder })
				if (b != null) { Insets i = b.getBorderInsets(c); insets.top += i.top; insets.left += i.left; insets.bottom += i.bottom; insets.right += i.right; }
			return insets;
		}
		public override bool isBorderOpaque() => (outsideBorder == null || outsideBorder.isBorderOpaque()) && (insideBorder == null || insideBorder.isBorderOpaque());
		public virtual Border getOutsideBorder() => outsideBorder;
		public virtual Border getInsideBorder() => insideBorder;
	}

	[Serializable]
	public class TitledBorder : AbstractBorder
	{
		protected TitledBorder() { }
		public const int DEFAULT_POSITION = 0, ABOVE_TOP = 1, TOP = 2, BELOW_TOP = 3, ABOVE_BOTTOM = 4, BOTTOM = 5, BELOW_BOTTOM = 6,
			DEFAULT_JUSTIFICATION = 0, LEFT = 1, CENTER = 2, RIGHT = 3, LEADING = 4, TRAILING = 5;
		protected internal string title; protected internal Border border; protected internal int titlePosition, titleJustification;
		protected internal Font titleFont; protected internal Color titleColor;
		public TitledBorder(string title) : this(null, title, LEADING, DEFAULT_POSITION, null, null) { }
		public TitledBorder(Border border) : this(border, "", LEADING, DEFAULT_POSITION, null, null) { }
		public TitledBorder(Border border, string title) : this(border, title, LEADING, DEFAULT_POSITION, null, null) { }
		public TitledBorder(Border border, string title, int titleJustification, int titlePosition) : this(border, title, titleJustification, titlePosition, null, null) { }
		public TitledBorder(Border border, string title, int titleJustification, int titlePosition, Font titleFont) : this(border, title, titleJustification, titlePosition, titleFont, null) { }
		public TitledBorder(Border border, string title, int titleJustification, int titlePosition, Font titleFont, Color titleColor)
		{
			this.title = title; this.border = border; this.titleJustification = titleJustification; this.titlePosition = titlePosition; this.titleFont = titleFont; this.titleColor = titleColor;
		}
		protected TitledBorder(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public override void paintBorder(Component c, Graphics g, int x, int y, int width, int height) { }
		public override Insets getBorderInsets(Component c, Insets insets)
		{
			Border b = border ?? new EtchedBorder();
			Insets i = b.getBorderInsets(c);
			int textHeight = string.IsNullOrEmpty(title) ? 0 : new HeadlessTitleMetrics(titleFont ?? c?.getFont()).getHeight();
			insets.set(i.top + textHeight + 2, i.left + 2, i.bottom + 2, i.right + 2);
			return insets;
		}
		public virtual string getTitle() => title;
		public virtual void setTitle(string title) { this.title = title; }
		public virtual Border getBorder() => border;
		public virtual void setBorder(Border border) { this.border = border; }
		public virtual int getTitlePosition() => titlePosition;
		public virtual void setTitlePosition(int p) { titlePosition = p; }
		public virtual int getTitleJustification() => titleJustification;
		public virtual void setTitleJustification(int j) { titleJustification = j; }
		public virtual Font getTitleFont() => titleFont;
		public virtual void setTitleFont(Font f) { titleFont = f; }
		public virtual Color getTitleColor() => titleColor;
		public virtual void setTitleColor(Color c) { titleColor = c; }
		sealed class HeadlessTitleMetrics : FontMetrics { internal HeadlessTitleMetrics(Font f) : base(f ?? new Font("Dialog", Font.PLAIN, 12)) { } }
	}
}
