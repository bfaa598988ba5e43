/*
 * Wraps another Swing border and draws a title string turned a quarter turn counterclockwise, so
 * it reads bottom to top along the left or right edge. The position constants pick the side, and
 * whether the title sits on, outside or inside the wrapped border's line. The justification
 * constants pick where along the edge it sits. paintBorder computes the text origin into the
 * shared textLoc field and only then calls paintParentBorder, which uses it to leave a gap in the
 * wrapped border around the title. getBorderInsets reserves matching room on the title's side.
 */
namespace es.quatavan.welvinia.renvilor.gui
{
	using System;
	using System.Runtime.Serialization;
	using IllegalArgumentException = java.lang.IllegalArgumentException;
	using Math = java.lang.Math;
	using AffineTransform = java.awt.geom.AffineTransform;
	using FontMetrics = java.awt.FontMetrics;
	using Graphics = java.awt.Graphics;
	using Graphics2D = java.awt.Graphics2D;
	using Insets = java.awt.Insets;
	using Point = java.awt.Point;
	using Rectangle = java.awt.Rectangle;
	using Border = javax.swing.border.Border;
	using AbstractBorder = javax.swing.border.AbstractBorder;
	using UIManager = javax.swing.UIManager;

	[Serializable]
	public class VerticalTitledBorder : AbstractBorder
	{
		private const long serialVersionUID = 1L;

		/// <summary>
		/// Title positions; setTitlePosition accepts only 0 to 6, and DEFAULT_POSITION is laid out
		/// the same as LEFT.
		/// </summary>
		public const int DEFAULT_POSITION = 0;
		public const int ABOVE_LEFT = 1;
		public const int LEFT = 2;
		public const int BELOW_LEFT = 3;
		public const int ABOVE_RIGHT = 4;
		public const int RIGHT = 5;
		public const int BELOW_RIGHT = 6;

		/// <summary>
		/// Justifications along the edge; setTitleJustification accepts only 0 to 5, and LEADING,
		/// TRAILING and DEFAULT_JUSTIFICATION are turned into TOP or BOTTOM by the private
		/// getTitleJustification according to component orientation.
		/// </summary>
		public const int DEFAULT_JUSTIFICATION = 0;
		public const int TOP = 1;
		public const int CENTER = 2;
		public const int BOTTOM = 3;
		public const int LEADING = 4;
		public const int TRAILING = 5;

		/// <summary>
		/// Spacing in pixels: EDGE_SPACING pads the wrapped border and the title's side,
		/// TEXT_SPACING is the gap kept in the border line above and below the title, and
		/// INSET_INCREMNET is added to every inset.
		/// </summary>
		protected internal const int EDGE_SPACING = 2;
		protected internal const int TEXT_SPACING = 5;
		protected internal const int TEXT_INSET_V = 2;
		protected internal const int INSET_INCREMNET = 7;

		protected internal string title;
		protected internal Border border;
		protected internal int titlePosition;
		protected internal int titleJustification;
		protected internal java.awt.Font titleFont;
		protected internal java.awt.Color titleColor;

		/// <summary>
		/// Baseline start of the rotated title, recomputed by each paintBorder call before
		/// paintParentBorder reads it.
		/// </summary>
		private Point textLoc = new Point();

		public VerticalTitledBorder(Border border, string title, int titleJustification, int titlePosition, java.awt.Font titleFont, java.awt.Color titleColor)
		{
			// Going through the setters means an invalid justification or position throws
			// IllegalArgumentException from the constructor, and a null font or color falls back
			// to the UIManager TitledBorder defaults.
			setBorder(border);
			setTitle(title);

			setTitleJustification(titleJustification);
			setTitlePosition(titlePosition);
			setTitleFont(titleFont);
			setTitleColor(titleColor);
		}

		public virtual void setBorder(Border border)
		{
			this.border = border;
		}

		public virtual void setTitle(string title)
		{
			this.title = title;
		}

		public virtual void setTitleJustification(int justification)
		{
			if (justification < DEFAULT_JUSTIFICATION || justification > TRAILING)
			{
				throw new IllegalArgumentException("The '" + justification + "' is not a valid title justification.");
			}

			this.titleJustification = justification;
		}

		public virtual void setTitlePosition(int position)
		{
			if (position < DEFAULT_POSITION || position > BELOW_RIGHT)
			{
				throw new IllegalArgumentException("The '" + position + "' is not a valid title position.");
			}
			this.titlePosition = position;
		}

		public virtual void setTitleFont(java.awt.Font font)
		{
			if (font != null)
			{
				this.titleFont = font;
			}
			else
			{
				this.titleFont = UIManager.getFont("TitledBorder.font");
			}
		}

		public virtual void setTitleColor(java.awt.Color color)
		{
			if (color != null)
			{
				this.titleColor = color;
			}
			else
			{
				this.titleColor = UIManager.getColor("TitledBorder.titleColor");
			}
		}

		public virtual bool hasTitle()
		{
			// A null or empty title counts as no title: painting then only delegates to the
			// wrapped border, and no title room is added to the insets.
			return (title != null && !"".Equals(title));
		}

		private int getTitleJustification(java.awt.Component c)
		{
			// Every valid value ends up as TOP, BOTTOM or CENTER. In left-to-right orientation
			// LEADING and the default map to TOP and TRAILING maps to BOTTOM; right-to-left swaps
			// them; TOP, BOTTOM and CENTER pass through unchanged.
			if (titleJustification != CENTER)
			{
				if (c.getComponentOrientation().isLeftToRight())
				{
					if (titleJustification == LEADING || titleJustification == DEFAULT_JUSTIFICATION)
					{
						return TOP;
					}
					else if (titleJustification == TRAILING)
					{
						return BOTTOM;
					}
				}
				else
				{
					if (titleJustification == LEADING || titleJustification == DEFAULT_JUSTIFICATION)
					{
						return BOTTOM;
					}
					else if (titleJustification == TRAILING)
					{
						return TOP;
					}
				}
			}
			return titleJustification;
		}

		private void paintParentBorder(java.awt.Component c, Graphics graphics, Rectangle borderRect, int fontAscent, int fontDescent, int titleWidth, int x, int y, int width, int height)
		{
			// The rotated text spans x from textLoc.x minus ascent to textLoc.x plus descent. The
			// gap is cut only when the title is on the left and the border's left edge lies right
			// of the text's left extent, or the title is on the right and the border's right edge
			// lies left of the text's right extent; otherwise the border is painted whole.
			if ((((titlePosition == LEFT || titlePosition == DEFAULT_POSITION) && borderRect.x > textLoc.x - fontAscent) || (titlePosition == RIGHT && borderRect.x + borderRect.width < textLoc.x + fontDescent)))
			{
				Rectangle clippingBounds = graphics.getClipBounds();
				Rectangle rect = new Rectangle(clippingBounds);
				// First region: full width, from y down to TEXT_SPACING above the title's top;
				// with y 0, textLoc.y 63 and titleWidth 50 this is 63-1-50-5 = 7 rows.
				if (computeIntersection(rect, x, y, width, textLoc.y - 1 - y - titleWidth - TEXT_SPACING))
				{
					graphics.setClip(rect);
					border.paintBorder(c, graphics, borderRect.x, borderRect.y, borderRect.width, borderRect.height);
				}

				// computeIntersection overwrote rect, so it is reset to the original clip before
				// each region.
				rect.setBounds(clippingBounds);
				// Second region: full width, from TEXT_SPACING below the title baseline to the
				// bottom.
				if (computeIntersection(rect, x, textLoc.y + TEXT_SPACING, width, height - textLoc.y - TEXT_SPACING))
				{
					graphics.setClip(rect);
					border.paintBorder(c, graphics, borderRect.x, borderRect.y, borderRect.width, borderRect.height);
				}

				// The first two regions skip the title's whole vertical span, so a strip on the
				// edge opposite the title is painted again to keep that side of the border
				// unbroken.
				if (titlePosition == LEFT || titlePosition == DEFAULT_POSITION)
				{
					rect.setBounds(clippingBounds);
					if (computeIntersection(rect, (x + width) - 1 - fontDescent - fontAscent - EDGE_SPACING, textLoc.y - 1 - TEXT_SPACING - titleWidth, fontAscent + fontDescent + EDGE_SPACING, (TEXT_SPACING * 2) + titleWidth + EDGE_SPACING))
					{
						graphics.setClip(rect);
						border.paintBorder(c, graphics, borderRect.x, borderRect.y, borderRect.width, borderRect.height);
					}
				}
				else
				{
					rect.setBounds(clippingBounds);
					if (computeIntersection(rect, x, textLoc.y - 1 - TEXT_SPACING - titleWidth, fontAscent + fontDescent + EDGE_SPACING, (TEXT_SPACING * 2) + titleWidth + EDGE_SPACING))
					{
						graphics.setClip(rect);
						border.paintBorder(c, graphics, borderRect.x, borderRect.y, borderRect.width, borderRect.height);
					}
				}
				// Puts back the caller's clip, which the regions above replaced.
				graphics.setClip(clippingBounds);
			}
			else
			{
				border.paintBorder(c, graphics, borderRect.x, borderRect.y, borderRect.width, borderRect.height);
			}
		}

		private static Graphics2D getGraphics2D(Graphics g)
		{
			if (g is Graphics2D)
			{
				return (Graphics2D) g;
			}
			else
			{
				throw new IllegalArgumentException("The '" + g + "' is not a valid Graphics2D instance.");
			}
		}

		/// <summary>
		/// Intersects dest with the given rectangle in place and returns whether the result has
		/// positive width and height; dest is changed even when false is returned.
		/// </summary>
		private static bool computeIntersection(Rectangle dest, int rx, int ry, int rw, int rh)
		{
			int x1 = Math.max(rx, dest.x);
			int x2 = Math.min(rx + rw, dest.x + dest.width);
			int y1 = Math.max(ry, dest.y);
			int y2 = Math.min(ry + rh, dest.y + dest.height);
			dest.x = x1;
			dest.y = y1;
			dest.width = x2 - x1;
			dest.height = y2 - y1;

			if (dest.width <= 0 || dest.height <= 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Every branch sets all four fields before the increments below, so whatever the passed
		/// insets object held does not pile up.
		/// </summary>
		public override java.awt.Insets getBorderInsets(java.awt.Component component, java.awt.Insets insets)
		{
			if (border is AbstractBorder)
			{
				((AbstractBorder) border).getBorderInsets(component, insets);
			}
			else if (border != null)
			{
				Insets inset = border.getBorderInsets(component);
				insets.top = inset.top;
				insets.right = inset.right;
				insets.bottom = inset.bottom;
				insets.left = inset.left;
			}
			else
			{
				insets.left = insets.top = insets.right = insets.bottom = 0;
			}

			// For example, with the title on the LEFT and an ascent of 12, the title case below
			// adds 12 + 2, so left ends at the inner left + 7 + 14.
			insets.left += INSET_INCREMNET;
			insets.right += INSET_INCREMNET;
			insets.top += INSET_INCREMNET;
			insets.bottom += INSET_INCREMNET;

			if (hasTitle())
			{
				// Fallback metrics for when the component returns none; paintBorder uses the same
				// defaults.
				int fontAscent = 16, fontDescent = 0, fontHeight = 16;
				FontMetrics metrics = component.getFontMetrics(titleFont);
				if (metrics != null)
				{
					fontAscent = metrics.getAscent();
					fontDescent = metrics.getDescent();
					fontHeight = metrics.getHeight();
				}

				switch (titlePosition)
				{
					case ABOVE_LEFT:
						insets.left += fontAscent + fontDescent + EDGE_SPACING;
						break;
					case DEFAULT_POSITION:
					case LEFT:
						insets.left += fontAscent + EDGE_SPACING;
						break;
					case BELOW_LEFT:
						insets.left += fontAscent + fontDescent + EDGE_SPACING;
						break;
					case ABOVE_RIGHT:
						insets.right += fontAscent + fontDescent + EDGE_SPACING;
						break;
					case RIGHT:
						insets.right += fontDescent + EDGE_SPACING;
						break;
					case BELOW_RIGHT:
						insets.right += fontHeight + EDGE_SPACING;
						break;
				}
			}

			return insets;
		}

		public VerticalTitledBorder(string title) : this(null, title, LEADING, LEFT, null, null)
		{
		}

		public VerticalTitledBorder(Border border) : this(border, "", LEADING, LEFT, null, null)
		{
		}

		public VerticalTitledBorder(Border border, string title) : this(border, title, LEADING, LEFT, null, null)
		{
		}

		public VerticalTitledBorder(Border border, string title, int titleJustification, int titlePosition) : this(border, title, titleJustification, titlePosition, null, null)
		{
		}

		public VerticalTitledBorder(Border border, string title, int titleJustification, int titlePosition, java.awt.Font titleFont) : this(border, title, titleJustification, titlePosition, titleFont, null)
		{
		}

		public virtual string getTitle()
		{
			return title;
		}

		public virtual Border getBorder()
		{
			return border;
		}

		public virtual int getTitleJustification()
		{
			return titleJustification;
		}

		public virtual int getTitlePosition()
		{
			return titlePosition;
		}

		public virtual java.awt.Font getTitleFont()
		{
			return titleFont;
		}

		public virtual java.awt.Color getTitleColor()
		{
			return titleColor;
		}

		public override void paintBorder(java.awt.Component component, Graphics graphics, int x, int y, int width, int height)
		{
			if (!hasTitle())
			{
				if (border != null)
				{
					border.paintBorder(component, graphics, x, y, width, height);
				}
				return;
			}

			// borderRect starts EDGE_SPACING inside the painted area and is narrowed below on the
			// title's side.
			Rectangle borderRect = new Rectangle(x + EDGE_SPACING, y + EDGE_SPACING, width - (EDGE_SPACING * 2), height - (EDGE_SPACING * 2));

			int fontAscent = 16, fontDescent = 0, fontHeight = 16, titleWidth = 16;

			FontMetrics metrics = component.getFontMetrics(titleFont);
			if (metrics != null)
			{
				fontAscent = metrics.getAscent();
				fontDescent = metrics.getDescent();
				fontHeight = metrics.getHeight();
				titleWidth = metrics.stringWidth(title);
			}
			else
			{
				// Without metrics the title width is guessed as 16 pixels per character.
				titleWidth = titleWidth * title.Length;
			}

			Insets insets;
			if (border != null)
			{
				insets = border.getBorderInsets(component);
			}
			else
			{
				insets = new Insets(0, 0, 0, 0);
			}

			int hdiff;
			// titlePosition is always 0 to 6, so every case sets textLoc.x. For LEFT with
			// fontHeight 15, hdiff is round(7.5) + 2 = 10, and the text is centred on the middle
			// of the wrapped border's left inset.
			switch (titlePosition)
			{
				case ABOVE_LEFT:
					hdiff = fontAscent + fontDescent + EDGE_SPACING + insets.left;
					borderRect.x += hdiff;
					borderRect.width -= hdiff;
					textLoc.x = borderRect.x - fontDescent - EDGE_SPACING;
					break;
				case LEFT:
				case DEFAULT_POSITION:
					hdiff = Math.round(fontHeight / 2f) + EDGE_SPACING;
					borderRect.x += hdiff;
					borderRect.width -= hdiff;
					textLoc.x = borderRect.x + fontAscent - Math.round((fontAscent + fontDescent - insets.left) / 2f);
					break;
				case BELOW_LEFT:
					textLoc.x = borderRect.x + insets.left + fontAscent + EDGE_SPACING;
					break;
				case ABOVE_RIGHT:
					borderRect.width -= fontAscent + fontDescent + EDGE_SPACING + insets.right;
					textLoc.x = borderRect.x + borderRect.width + fontAscent + EDGE_SPACING;
					break;
				case RIGHT:
					borderRect.width -= Math.round(fontHeight / 2f);
					textLoc.x = (borderRect.x + borderRect.width) - fontDescent - EDGE_SPACING + Math.round((fontAscent + fontDescent - insets.right) / 2f);
					break;
				case BELOW_RIGHT:
					textLoc.x = borderRect.x + borderRect.width - insets.right - fontDescent - EDGE_SPACING;
					break;
			}

			// Sets textLoc.y, the lower end of the text, since the text reads upward; TOP with
			// borderRect.y 2, titleWidth 50 and insets.top 1 gives 2+50+10+1 = 63, so the text
			// spans y 13 to 63.
			switch (getTitleJustification(component))
			{
				case TOP:
					textLoc.y = borderRect.y + titleWidth + (EDGE_SPACING * 5) + insets.top;
					break;
				case BOTTOM:
					textLoc.y = (borderRect.y + borderRect.height) - TEXT_SPACING - insets.bottom;
					break;
				case CENTER:
					textLoc.y = borderRect.y + TEXT_SPACING + ((borderRect.height + titleWidth) / 2);
					break;
			}

			// The wrapped border is painted before the title, and paintParentBorder needs textLoc
			// already set.
			if (border != null)
			{
				paintParentBorder(component, graphics, borderRect, fontAscent, fontDescent, titleWidth, x, y, width, height);
			}

			java.awt.Font oldFont = graphics.getFont();
			graphics.setFont(titleFont);

			java.awt.Color oldColor = graphics.getColor();
			graphics.setColor(titleColor);

			// Throws IllegalArgumentException when graphics is not a Graphics2D.
			Graphics2D g2 = getGraphics2D(graphics);
			AffineTransform oldTransform = g2.getTransform();
			AffineTransform newTransform = new AffineTransform(oldTransform);
			// Rotating by -π/2 around textLoc makes the string run upward from textLoc with its
			// ascent toward the left; font, color and transform are put back after drawing.
			newTransform.rotate(-(System.Math.PI / 2), textLoc.x, textLoc.y);
			g2.setTransform(newTransform);

			graphics.drawString(title, textLoc.x, textLoc.y);

			graphics.setFont(oldFont);
			graphics.setColor(oldColor);
			g2.setTransform(oldTransform);
		}

		public override java.awt.Insets getBorderInsets(java.awt.Component component)
		{
			// The base supplies the Insets object that the two-argument overload fills in.
			return getBorderInsets(component, base.getBorderInsets(component));
		}

		protected VerticalTitledBorder(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
