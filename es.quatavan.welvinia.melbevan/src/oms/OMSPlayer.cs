/*
 * Drives an experiment from a Swing window. The player keeps the experiment file and loads the
 * OMSSystem from it only when first needed. play and step load the system through
 * OMSExperimentLoader and register the toolbar view as a timer listener. stop, exit and choosing a
 * new file stop the timer, unregister that listener, close the system and drop it, so the next
 * play or step reloads the file from scratch.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.awt;
using javax.swing;
using java.util;
using java.io;
using ikvm.extensions;
using es.quatavan.welvinia.renvilor.properties;
using es.quatavan.welvinia.melbevan.oms.views;

namespace es.quatavan.welvinia.melbevan.oms{
public class OMSPlayer
	{
		protected internal File omsExperimentFile;
		protected internal OMSSystem omsSystem;
		protected internal OMSPlayerView omsPlayerView;
		protected internal DoubleResourceBundle properties;
		public OMSPlayer() :
			this(null, null)
		{
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
		public OMSPlayer(OMSSystem system, File file)
		{
			omsExperimentFile = file;
			omsSystem = system;
			omsPlayerView = new OMSPlayerView(this);
			omsPlayerView.showFrame();
			// The resource bundle for the default locale's language is tried first; if it is
			// missing, the default bundle is used instead.
			try
			{
				properties = new DoubleResourceBundle(this.getClass(), new Locale(Locale.getDefault().getLanguage()));
			}
			catch (MissingResourceException)
			{
                properties = new DoubleResourceBundle(this.getClass());
			}
			// A system handed in directly gets the same toolbar listener that startOMSExperiment
			// adds after loading, so stopOMSExperiment can remove it in either case.
			if (omsSystem != null)
			{
				omsSystem.getTimerController().addTimerControllerListener(omsPlayerView.getToolBarView());
			}
		}
		private void setOMSExperiment(File file)
		{
			// The running system is torn down first, so the next play or step loads the newly
			// chosen file instead of continuing the old one.
			stopOMSExperiment();
			omsExperimentFile = file;
			omsPlayerView.getFrame().setTitle(omsExperimentFile.getPath());
		}
        public virtual void openOMSExperimentFile(File file)
        {
            try
            {
                if (file == null || !file.canRead())
                {
                    JOptionPane.showMessageDialog(omsPlayerView.getFrame(), properties.getValue("NO_OMS_FILE_MESSAGE"), properties.getValue("ERROR_MESSAGE_CAPTION"), JOptionPane.ERROR_MESSAGE);
                }
                else
                {
                    setOMSExperiment(file);
                }
            }
            catch (System.Exception ex)
            {
                ex.printStackTrace();
            }
        }
		private void startOMSExperiment()
		{
			// Nothing happens without a file, so a system passed only to the constructor cannot be
			// restarted once stop has dropped it. A failed load leaves omsSystem null, and play or
			// step then do nothing.
			if (omsSystem == null && omsExperimentFile != null)
			{
				omsSystem = OMSExperimentLoader.getOMSSystem(omsExperimentFile);
				if (omsSystem != null)
				{
					omsSystem.getTimerController().addTimerControllerListener(omsPlayerView.getToolBarView());
				}
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void main(string[] args)
		{
			OMSPlayer oMSPlayer = new OMSPlayer();
			if (args.Length > 0)
			{
				// The path is stored without the readability check of openOMSExperimentFile; it is
				// first read when play or step loads it.
				oMSPlayer.setOMSExperiment(new File(args[0]));
			}
		}
	
        public virtual void openOMSExperimentFile()
        {
            JFileChooser jFileChooser;
            // The chooser opens at the last experiment's path when there is one.
            if (omsExperimentFile != null)
            {
                jFileChooser = new JFileChooser(omsExperimentFile.getPath());
            }
            else
            {
                jFileChooser = new JFileChooser();
            }
            int showOpenDialog = jFileChooser.showOpenDialog(omsPlayerView.getFrame());
            if (showOpenDialog == JFileChooser.APPROVE_OPTION)
            {
                File selectedFile = jFileChooser.getSelectedFile();
                openOMSExperimentFile(selectedFile);
            }
        }
        public virtual void pause()
        {
            if (omsSystem != null)
            {
                omsSystem.getTimerController().pause();
            }
        }
        public virtual void play()
        {
            if (omsSystem == null)
            {
                startOMSExperiment();
            }
            if (omsSystem != null)
            {
                omsSystem.getTimerController().play();
            }
        }
        public virtual void stop()
        {
            stopOMSExperiment();
        }
        public virtual void step()
        {
            if (omsSystem == null)
            {
                startOMSExperiment();
            }
            if (omsSystem != null)
            {
                omsSystem.getTimerController().step();
            }
        }
        private void stopOMSExperiment()
		{
			if (omsSystem != null)
			{
				omsSystem.getTimerController().stop();
				omsSystem.getTimerController().removeTimerControllerListener(omsPlayerView.getToolBarView());
				omsSystem.close();
				omsSystem = null;
			}
		}
        public virtual void exit()
        {
            stopOMSExperiment();
            java.lang.System.exit(0);
        }
    }
}
