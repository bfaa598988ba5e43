/*
 * Runs a command body on its own thread, and blocks the constructing caller until a validation
 * delegate reports completion or the timeout passes. A second thread polls the validation every
 * 300 ms. It sets an AutoResetEvent when the validation returns true or throws. The caller's wait
 * ends either way, and the shared _isFinished flag then stops any further polling.
 */
using System;
using System.Threading;
using OpenMetaverse;

using SLog;

namespace Zalmetro.OpenSim.Utils
{
    public class SynchronizationManager
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public delegate void CommandBody();
        public delegate bool CompletionValidation();

        private readonly Thread _bodyThread;

        private readonly CompletionValidation _validation;

        private readonly Thread _validationThread;

        private readonly AutoResetEvent _isCompletedEvent = new AutoResetEvent(false);

        private bool _isFinished;

        public SynchronizationManager(CommandBody inBody, CompletionValidation inValidation, int inTimeout)
        {
            _validation = inValidation;
            try
            {
                _bodyThread = new Thread(inBody.Invoke);
                _bodyThread.Start();
            }
            catch (Exception e)
            {
                Log.Debug("ERROR in SynchronizationManager._bodyThread:");
                Log.Debug(e.ToString());
            }
            _validationThread = new Thread(RunValidation);
            _validationThread.Start();
            
            Synchronize(inTimeout);
        }

        private void Synchronize(int inTimeout)
        {
            // Returns after inTimeout ms even if validation never succeeds, and setting
            // _isFinished ends the polling loop at its next check.
            _isCompletedEvent.WaitOne(inTimeout, false);
            _isFinished = true;
        }

        protected void RunValidation()
        {
            try
            {
                while (!_isFinished && !_validation())
                {
                    Thread.Sleep(300);
                }
            }
            catch (Exception e)
            {
                Log.Debug("ERROR in SynchronizationManager.runValidation():");
                Log.Debug(e.ToString());
            }
            _isCompletedEvent.Set();
            _isFinished = true;
        }

    }
}
