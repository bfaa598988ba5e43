/*
 * Holds one shared set of Swing layout values for the inspect panes: spacer sizes, insets, borders
 * and fonts. The static constructor builds every value once into internal static fields, and each
 * public property hands back the field's current object, so every caller gets the same instance.
 * The alias properties at the top forward through those properties and resolve to the same
 * objects. The etched border reuses the 10-pixel empty border, so the constructor has to build
 * that one first.
 */
namespace es.quatavan.welvinia.melbevan.islander
{
	/// <summary>
	/// All members are static; the class is just a namespace-like holder that derives from
	/// java.lang.Object.
	/// </summary>
	public class GUIConstants : java.lang.Object
	{
		// Other names the inspect panes use for the same paddings and borders.
		public static javax.swing.border.Border PANE_BORDER { get { return emptyBorder10; } }
		public static javax.swing.border.Border BORDER { get { return emptyBorder10; } }
		public static javax.swing.border.Border thickEmptyBorder { get { return emptyBorder10; } }
		public static javax.swing.border.Border bbj { get { return emptyBorder10; } }
		/// <summary>
		/// HORIZONTAL_SPACE is hpad5, 5 wide and 1 tall. VERTICAL_SPACE, V_SEPARATOR and
		/// smallVerticalSpace all resolve to vpad5, 1 wide and 5 tall. bigGap resolves to vpad20.
		/// </summary>
		public static java.awt.Dimension HORIZONTAL_SPACE { get { return hpad5; } }
		public static java.awt.Dimension VERTICAL_SPACE { get { return vpad5; } }
		public static java.awt.Dimension V_SEPARATOR { get { return vpad5; } }
		public static java.awt.Dimension smallVerticalSpace { get { return vpad5; } }
		public static java.awt.Dimension bigGap { get { return vpad20; } }

        /// <summary>
        /// Backing fields are internal and not readonly, so any code in the same assembly that
        /// assigns one changes what its property and every alias return from then on.
        /// </summary>
        internal static java.awt.Dimension hpad5Value;
        internal static java.awt.Dimension hpad10Value;
        internal static java.awt.Dimension hpad20Value;
        internal static java.awt.Dimension hpad25Value;
        internal static java.awt.Dimension hpad30Value;
        internal static java.awt.Dimension hpad40Value;
        internal static java.awt.Dimension hpad80Value;
        internal static java.awt.Dimension vpad5Value;
        internal static java.awt.Dimension vpad10Value;
        internal static java.awt.Dimension vpad20Value;
        internal static java.awt.Dimension vpad25Value;
        internal static java.awt.Dimension vpad30Value;
        internal static java.awt.Dimension vpad40Value;
        internal static java.awt.Dimension vpad80Value;
        internal static java.awt.Insets insets0Value;
        internal static java.awt.Insets insets5Value;
        internal static java.awt.Insets insets10Value;
        internal static java.awt.Insets insets15Value;
        internal static java.awt.Insets insets20Value;
        internal static javax.swing.border.Border emptyBorder0Value;
        internal static javax.swing.border.Border emptyBorder5Value;
        internal static javax.swing.border.Border emptyBorder10Value;
        internal static javax.swing.border.Border emptyBorder15Value;
        internal static javax.swing.border.Border emptyBorder20Value;
        internal static javax.swing.border.Border etchedBorder10Value;
        internal static javax.swing.border.Border raisedBorderValue;
        internal static javax.swing.border.Border lightLoweredBorderValue;
        internal static javax.swing.border.Border loweredBorderValue;
        internal static java.awt.Font smallFontValue;
        internal static java.awt.Font defaultFontValue;
        internal static java.awt.Font boldFontValue;
        internal static java.awt.Font bigFontValue;
        internal static java.awt.Font bigBoldFontValue;
        internal static java.awt.Font reallyBigFontValue;
        internal static java.awt.Font reallyBigBoldFontValue;

		/// <summary>
		/// Returns the same Dimension object on every call. A Dimension's width and height fields
		/// can be changed, so a caller that alters the returned object alters the spacing for every
		/// other user.
		/// </summary>
		public static java.awt.Dimension hpad5
		{
			get
			{
				return hpad5Value;
			}
		}

		public static java.awt.Dimension hpad10
		{
			get
			{
				return hpad10Value;
			}
		}

		public static java.awt.Dimension hpad20
		{
			get
			{
				return hpad20Value;
			}
		}

		public static java.awt.Dimension hpad25
		{
			get
			{
				return hpad25Value;
			}
		}

		public static java.awt.Dimension hpad30
		{
			get
			{
				return hpad30Value;
			}
		}

		public static java.awt.Dimension hpad40
		{
			get
			{
				return hpad40Value;
			}
		}

		public static java.awt.Dimension hpad80
		{
			get
			{
				return hpad80Value;
			}
		}

		public static java.awt.Dimension vpad5
		{
			get
			{
				return vpad5Value;
			}
		}

		public static java.awt.Dimension vpad10
		{
			get
			{
				return vpad10Value;
			}
		}

		public static java.awt.Dimension vpad20
		{
			get
			{
				return vpad20Value;
			}
		}

		public static java.awt.Dimension vpad25
		{
			get
			{
				return vpad25Value;
			}
		}

		public static java.awt.Dimension vpad30
		{
			get
			{
				return vpad30Value;
			}
		}

		public static java.awt.Dimension vpad40
		{
			get
			{
				return vpad40Value;
			}
		}

		public static java.awt.Dimension vpad80
		{
			get
			{
				return vpad80Value;
			}
		}

		/// <summary>
		/// Insets also has changeable top, left, bottom and right fields, so the shared-instance
		/// rule above applies here too.
		/// </summary>
		public static java.awt.Insets insets0
		{
			get
			{
				return insets0Value;
			}
		}

		public static java.awt.Insets insets5
		{
			get
			{
				return insets5Value;
			}
		}

		public static java.awt.Insets insets10
		{
			get
			{
				return insets10Value;
			}
		}

		public static java.awt.Insets insets15
		{
			get
			{
				return insets15Value;
			}
		}

		public static java.awt.Insets insets20
		{
			get
			{
				return insets20Value;
			}
		}

		/// <summary>
		/// Border objects are handed out shared and may be set on many components at once.
		/// </summary>
		public static javax.swing.border.Border emptyBorder0
		{
			get
			{
				return emptyBorder0Value;
			}
		}

		public static javax.swing.border.Border emptyBorder5
		{
			get
			{
				return emptyBorder5Value;
			}
		}

		public static javax.swing.border.Border emptyBorder10
		{
			get
			{
				return emptyBorder10Value;
			}
		}

		public static javax.swing.border.Border emptyBorder15
		{
			get
			{
				return emptyBorder15Value;
			}
		}

		public static javax.swing.border.Border emptyBorder20
		{
			get
			{
				return emptyBorder20Value;
			}
		}

		public static javax.swing.border.Border etchedBorder10
		{
			get
			{
				return etchedBorder10Value;
			}
		}

		public static javax.swing.border.Border raisedBorder
		{
			get
			{
				return raisedBorderValue;
			}
		}

		public static javax.swing.border.Border lightLoweredBorder
		{
			get
			{
				return lightLoweredBorderValue;
			}
		}

		public static javax.swing.border.Border loweredBorder
		{
			get
			{
				return loweredBorderValue;
			}
		}

		/// <summary>
		/// Font objects are shared the same way and do not change after construction.
		/// </summary>
		public static java.awt.Font smallFont
		{
			get
			{
				return smallFontValue;
			}
		}

		public static java.awt.Font defaultFont
		{
			get
			{
				return defaultFontValue;
			}
		}

		public static java.awt.Font boldFont
		{
			get
			{
				return boldFontValue;
			}
		}

		public static java.awt.Font bigFont
		{
			get
			{
				return bigFontValue;
			}
		}

		public static java.awt.Font bigBoldFont
		{
			get
			{
				return bigBoldFontValue;
			}
		}

		public static java.awt.Font reallyBigFont
		{
			get
			{
				return reallyBigFontValue;
			}
		}

		public static java.awt.Font reallyBigBoldFont
		{
			get
			{
				return reallyBigBoldFontValue;
			}
		}

        /// <summary>
        /// Instances carry no state; creating one gives no access beyond the static members.
        /// </summary>
        public GUIConstants ()
		{   
		}

        /// <summary>
        /// Runs once, before the first access to any static member of the class. Any alias or
        /// property read therefore sees fully built values.
        /// </summary>
        static GUIConstants ()
		{
			{
				// Horizontal pads are N pixels wide and 1 pixel tall. For example, hpad25 is
				// Dimension(25, 1), used as a fixed-width gap between components laid out side by
				// side.
				hpad5Value = new java.awt.Dimension(5, 1);
				hpad10Value = new java.awt.Dimension(10, 1);
				hpad20Value = new java.awt.Dimension(20, 1);
				hpad25Value = new java.awt.Dimension(25, 1);
				hpad30Value = new java.awt.Dimension(30, 1);
				hpad40Value = new java.awt.Dimension(40, 1);
				hpad80Value = new java.awt.Dimension(80, 1);
				// Vertical pads swap the axes, so vpad40 is 1 pixel wide and 40 pixels tall.
				vpad5Value = new java.awt.Dimension(1, 5);
				vpad10Value = new java.awt.Dimension(1, 10);
				vpad20Value = new java.awt.Dimension(1, 20);
				vpad25Value = new java.awt.Dimension(1, 25);
				vpad30Value = new java.awt.Dimension(1, 30);
				vpad40Value = new java.awt.Dimension(1, 40);
				vpad80Value = new java.awt.Dimension(1, 80);
				// Insets take top, left, bottom and right; each value here sets all four sides
				// equally, so insets15 pads 15 pixels on every side.
				insets0Value = new java.awt.Insets(0, 0, 0, 0);
				insets5Value = new java.awt.Insets(5, 5, 5, 5);
				insets10Value = new java.awt.Insets(10, 10, 10, 10);
				insets15Value = new java.awt.Insets(15, 15, 15, 15);
				insets20Value = new java.awt.Insets(20, 20, 20, 20);
				// EmptyBorder uses the same top, left, bottom, right order and draws nothing, only
				// reserving space around the component.
				emptyBorder0Value = new javax.swing.border.EmptyBorder(0, 0, 0, 0);
				emptyBorder5Value = new javax.swing.border.EmptyBorder(5, 5, 5, 5);
				emptyBorder10Value = new javax.swing.border.EmptyBorder(10, 10, 10, 10);
				emptyBorder15Value = new javax.swing.border.EmptyBorder(15, 15, 15, 15);
				emptyBorder20Value = new javax.swing.border.EmptyBorder(20, 20, 20, 20);
				// Places an etched line outside the 10-pixel padding. It relies on
				// emptyBorder10Value already being assigned a few lines above; moving this line
				// ahead of that assignment would build the compound border with a null inner
				// border.
				etchedBorder10Value = new javax.swing.border.CompoundBorder(new javax.swing.border.EtchedBorder(), emptyBorder10Value);
				// A plain raised bevel, taking its highlight and shadow colours from the component
				// it surrounds.
				raisedBorderValue = new javax.swing.border.BevelBorder(javax.swing.border.BevelBorder.RAISED);
				// A lowered bevel with fixed colours, white highlight and gray shadow, instead of
				// colours taken from the component.
				lightLoweredBorderValue = new javax.swing.border.BevelBorder(javax.swing.border.BevelBorder.LOWERED, java.awt.Color.white, java.awt.Color.gray);
				// SoftBevelBorder draws a lowered bevel with softened corners.
				loweredBorderValue = new javax.swing.border.SoftBevelBorder(javax.swing.border.BevelBorder.LOWERED);
				// All fonts use the "Dialog" logical font name. Sizes are in points: 10 small, 12
				// default and bold, 18 for bigFont, bigBoldFont and reallyBigFont, and 24 for
				// reallyBigBoldFont.
				smallFontValue = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 10);
				defaultFontValue = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 12);
				boldFontValue = new java.awt.Font("Dialog", java.awt.Font.BOLD, 12);
				bigFontValue = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 18);
				bigBoldFontValue = new java.awt.Font("Dialog", java.awt.Font.BOLD, 18);
				reallyBigFontValue = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 18);
				reallyBigBoldFontValue = new java.awt.Font("Dialog", java.awt.Font.BOLD, 24);
			}
		}
	}
}
