/*
 * Wraps the player's main window. The Swing frame is built lazily on the first showFrame call. It
 * holds a tool bar view as its content and a menu bar view as its menu bar, and both are given the
 * same OMSPlayer. The title and icon come from the inherited properties lookup through
 * updateProperties, which buildComponents calls last because it needs the frame to exist. getFrame
 * and getToolBarView return null until showFrame has run once.
 */
using javax.swing;
using es.quatavan.welvinia.melbevan.common.gui;

namespace es.quatavan.welvinia.melbevan.oms.views
{
	public class OMSPlayerView : View
	{
		protected internal javax.swing.JFrame frame;
		protected internal OMSPlayer omsPlayer;
		protected internal PlayerToolBarView toolBarView;
		protected internal PlayerMenuBarView menuBarView;

		public OMSPlayerView(OMSPlayer omsPlayer)
		{
			this.omsPlayer = omsPlayer;
			this.frame = null;
			this.toolBarView = null;
		}

		public virtual void showFrame()
		{
			if (frame == null)
			{
				buildComponents();
			}

			// Packing and showing run on every call, so a later showFrame shows the existing frame
			// again instead of building a new one.
			frame.pack();
			frame.setVisible(true);
		}

		public virtual PlayerToolBarView getToolBarView()
		{
			return toolBarView;
		}

		public virtual javax.swing.JFrame getFrame()
		{
			return frame;
		}

		protected internal virtual void buildComponents()
		{
			frame = new JFrame();
			// Do nothing on close
			frame.setDefaultCloseOperation(0);

			toolBarView = new PlayerToolBarView(omsPlayer);
			frame.getContentPane().add(toolBarView.getToolBar());

			menuBarView = new PlayerMenuBarView(omsPlayer);
			frame.setJMenuBar(menuBarView.getMenuBar());

			// Updates all properties
			updateProperties();
		}

		protected internal override void updateProperties()
		{
			frame.setTitle(properties.getValue("FRAME_TITLE"));
			frame.setIconImage((new ImageIcon(properties.getResource("OMSPLAYER_ICON"))).getImage());
		}

		protected internal virtual java.awt.@event.WindowAdapter makeCloseFrameAction()
		{
			return new CloseFrameAdapter(this);
		}

		public override void setLocale(java.util.Locale locale)
		{
			base.setLocale(locale);
		}

		internal class CloseFrameAdapter : java.awt.@event.WindowAdapter
		{
			public CloseFrameAdapter(OMSPlayerView parent)
			{
				this.parent = parent;
			}

			private readonly OMSPlayerView parent;
		}
	}
}
