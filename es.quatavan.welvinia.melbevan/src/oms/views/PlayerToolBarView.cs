/*
 * Builds the player's control tool bar, with play, step, pause and stop buttons and a label for
 * the elapsed time, and links it both ways with the OMSPlayer. Button clicks go through
 * actionPerformed to the matching player call. The TimerControllerListener callbacks select the
 * button that matches the timer's new state and, on each step, refresh the time label. Play, pause
 * and stop share a ButtonGroup, so only one of them shows as selected at a time, while step is a
 * plain button outside the group. Icons are loaded once per key and kept in the images map.
 */
using System;
using javax.swing;
using es.quatavan.welvinia.melbevan.common.gui;
using es.quatavan.welvinia.renvilor.gui;

namespace es.quatavan.welvinia.melbevan.oms.views
{

	public class PlayerToolBarView : View, java.awt.@event.ActionListener, TimerControllerListener
	{
		protected internal java.util.Map images;
		protected internal javax.swing.JToolBar toolBar;
		protected internal ButtonGroup buttonGroup;
		protected internal JToggleButton playButton;
		protected internal JButton stepButton;
		protected internal JToggleButton pauseButton;
		protected internal JToggleButton stopButton;
		protected internal JLabel currentTimeLabel;
		protected internal OMSPlayer omsPlayer;

		public PlayerToolBarView(OMSPlayer omsPlayer)
		{
			this.omsPlayer = omsPlayer;
			this.images = new java.util.HashMap();
			buildComponents();
		}

		public virtual javax.swing.JToolBar getToolBar()
		{
			return this.toolBar;
		}

		protected internal virtual void buildComponents()
		{
			this.toolBar = new RENVILORToolBar();

			buttonGroup = new ButtonGroup();
			playButton = new JToggleButton();
			toolBar.add(playButton, 0);
			buttonGroup.add(playButton);
			playButton.addActionListener(this);

			stepButton = new JButton();
			toolBar.add(stepButton, 1);
			stepButton.addActionListener(this);

			pauseButton = new JToggleButton();
			toolBar.add(pauseButton, 2);
			buttonGroup.add(pauseButton);
			pauseButton.addActionListener(this);

			stopButton = new JToggleButton();
			toolBar.add(stopButton, 3);
			buttonGroup.add(stopButton);
			stopButton.addActionListener(this);

			// A 16x16 spacer separates the buttons from the time label; the explicit indexes 0 to
			// 5 fix this left-to-right order.
			toolBar.add(Box.createRigidArea(new java.awt.Dimension(16, 16)), 4);

			currentTimeLabel = new JLabel("0.0 sec");
			currentTimeLabel.setMinimumSize(new java.awt.Dimension(250, 16));
			currentTimeLabel.setPreferredSize(new java.awt.Dimension(250, 16));

			toolBar.add(currentTimeLabel, 5);

			// Updates all properties
			updateProperties();
		}

		// Property updating
		protected internal override void updateProperties()
		{
			// play
			playButton.setIcon(getImageIcon("PLAY_ICON"));
			playButton.setToolTipText(properties.getValue("PLAY_HELP"));
			// step
			stepButton.setIcon(getImageIcon("STEP_ICON"));
			stepButton.setToolTipText(properties.getValue("STEP_HELP"));
			// pause
			pauseButton.setIcon(getImageIcon("PAUSE_ICON"));
			pauseButton.setToolTipText(properties.getValue("PAUSE_HELP"));
			// stop
			stopButton.setIcon(getImageIcon("STOP_ICON"));
			stopButton.setToolTipText(properties.getValue("STOP_HELP"));
		}

		// Gets image icons
		public virtual ImageIcon getImageIcon(string key)
		{
			// The cache is checked first; a key that is missing from the map falls through to
			// loading the resource.
			ImageIcon imageIcon = (ImageIcon) images.get(key);
			if (imageIcon == null)
			{
				java.net.URL imageResource = properties.getResource(key);
				if (imageResource != null)
				{
					imageIcon = new ImageIcon(properties.getResource(key));
					images.put(key, imageIcon);
				}
				else
				{
					// A key with no resource throws MissingResourceException, naming the bundle
					// base name and the key, so the button is not left without an icon.
					throw new java.util.MissingResourceException("Can't obtain the image icon for \"" + key + "\".", properties.getBaseName(), key);
				}
			}

			return imageIcon;
		}

		// IMPLEMENTATION OF INTERFACES
		// Action listeners
		public virtual void actionPerformed(java.awt.@event.ActionEvent e)
		{
			if (e.getSource() == playButton)
			{
				omsPlayer.play();
			}
			else if (e.getSource() == stepButton)
			{
				omsPlayer.step();
			}
			else if (e.getSource() == pauseButton)
			{
                omsPlayer.pause();
			}
			else if (e.getSource() == stopButton)
			{
                omsPlayer.stop();
			}
		}
		
		//Methods for the 'TimerControllerListener' interface
		public virtual void timerPaused()
		{
			pauseButton.setSelected(true);
		}

		public virtual void timerPlaying()
		{
			playButton.setSelected(true);
		}
		
		public virtual void timerStopped()
		{
			stopButton.setSelected(true);
		}
		
		public virtual void timerStepped(long currentTime)
		{
			stepButton.setSelected(true);
			// currentTime is divided by 1000, so a value of 2500 shows as '2.5 s'.
			currentTimeLabel.setText(java.lang.Double.toString(currentTime / 1000.0) + " s");
		}
	}
}
