/*
 * Builds a tool bar that cannot be dragged loose, whose only item is a logo button pushed to the
 * right end by horizontal glue. The button's icon and tooltip come from a resource bundle. The
 * constructor creates the bundle and then builds the components, and setLocale switches the
 * bundle's locale and reloads both.
 */
namespace es.quatavan.welvinia.renvilor.gui
{
	using System;
	using System.Runtime.Serialization;
	using DoubleResourceBundle = es.quatavan.welvinia.renvilor.properties.DoubleResourceBundle;
	using ImageIcon = javax.swing.ImageIcon;
	using JButton = javax.swing.JButton;
	using JToolBar = javax.swing.JToolBar;
	using Box = javax.swing.Box;

	[Serializable]
	public class RENVILORToolBar : JToolBar
	{
		private const long serialVersionUID = 1L;

		protected internal DoubleResourceBundle properties;

		protected internal JButton renvilorLogo;

		public RENVILORToolBar()
		{
			// The bundle is keyed on the runtime class of this object, so a subclass reads its own
			// resources.
			properties = new DoubleResourceBundle(ikvm.runtime.Util.getClassFromObject(this));
			buildComponents();
		}

		public override void setLocale(java.util.Locale locale)
		{
			properties.setLocale(locale);
			updateProperties();
		}

		protected internal virtual void buildComponents()
		{
			this.setFloatable(false);

			// The null check lets buildComponents run again without adding a second glue and logo.
			if (renvilorLogo == null)
			{
				renvilorLogo = new JButton();
				renvilorLogo.setMargin(new java.awt.Insets(0, 0, 0, 0));

				this.add(Box.createHorizontalGlue());
				this.add(renvilorLogo);
			}

			updateProperties();
		}

		protected internal virtual void updateProperties()
		{
			// Needs renvilorLogo to exist, so buildComponents must have run first; the icon is
			// rescaled to 32 by 32 pixels whatever its source size.
			ImageIcon icon = new ImageIcon(properties.getResource("RENVILOR_LOGO"));
			icon.setImage(icon.getImage().getScaledInstance(32, 32, 0));
			renvilorLogo.setIcon(icon);
			renvilorLogo.setToolTipText(properties.getValue("RENVILOR_LOGO_HELP"));
		}

		protected RENVILORToolBar(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
