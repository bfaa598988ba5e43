/*
 * Drives a stepped simulation clock. Each step adds stepLength to currentTime, sends a TimerEvent
 * with the new time to the attached event controller, has it process its events, and then tells
 * every registered listener. play starts a background thread that keeps stepping for as long as
 * timerThread still refers to that thread, so pause and stop end the loop by clearing the field.
 * Listeners are told of every status change. An exception thrown by one listener is logged and
 * does not stop the others from being notified.
 */
using System;
using IKVM.Attributes;
using IKVM.Runtime;
using es.quatavan.welvinia.melbevan.oms.@event;
using org.apache.log4j;
using java.lang;
using java.util;

namespace es.quatavan.welvinia.melbevan.oms
{
	[Implements(new string[]		{			"java.lang.Runnable"		})]
	public class TimerController : java.lang.Object, Runnable
	{
		// Starts STOPPED at time zero with a step of 1000 units, no event controller, no thread
		// and no listeners.
		public TimerController()
		{
			currentTime = 0;
			timerStatus = STOPPED;
			stepLength = 1000;
			eventController = null;
			timerThread = null;
			listenerList = new ArrayList();
		}
		
		// Values below 1 are raised to 1, so 0 or -5 both give a step of 1, which keeps every step
		// moving the time forward.
		public virtual void setStepLength(long stepLength)
		{
			if (stepLength < 1)
				this.stepLength = 1;
			else
				this.stepLength = stepLength;
		}
		
		// Null is ignored, and a listener added twice is notified twice because the list does not
		// check for duplicates.
		public virtual void addTimerControllerListener(TimerControllerListener listener)
		{
			if (listener != null)
			{
				listenerList.add(listener);
			}
		}
		
		// Clearing timerThread makes the run loop exit after its current step, and resetting the
		// time means the next play counts again from stepLength.
		public virtual void stop()
		{
			if (timerStatus != STOPPED)
			{
				timerThread = null;
				timerStatus = STOPPED;
				currentTime = 0;
				informListenersStatusChanged();
			}
		}
		
		public virtual void removeTimerControllerListener(TimerControllerListener listener)
		{
			if (listener != null)
			{
				listenerList.remove(listener);
			}
		}
		
		// Keeps currentTime, so a later play resumes from the same time; called while STOPPED it
		// moves to PAUSED without any thread involved.
		public virtual void pause()
		{
			if (timerStatus != PAUSED)
			{
				timerThread = null;
				timerStatus = PAUSED;
				informListenersStatusChanged();
			}
		}
		
		// The status is set to PLAYING together with starting the thread, and the new thread runs
		// run() on this instance.
		public virtual void play()
		{
			if (timerStatus != PLAYING)
			{
				if (timerThread == null)
				{
					timerStatus = PLAYING;
					timerThread = new Thread(this);
					timerThread.start();
				}
				informListenersStatusChanged();
			}
		}
		
		// Single manual step that is ignored while PLAYING but allowed while STOPPED, e.g. time 0
		// with step 1000 becomes 1000 and the status stays STOPPED.
		public virtual void step()
		{
			if (timerStatus != PLAYING)
				doStep();
		}
		
		public virtual void setEventController(EventController eventController)
		{
			this.eventController = eventController;
		}
		
		// Listeners are called in the order they were added, each with the time after the step.
		protected internal virtual void informListenersTimerStepped()
		{
			global::java.util.Iterator listenerIterator = listenerList.iterator();
			while (listenerIterator.hasNext())
			{
				TimerControllerListener listener = (TimerControllerListener) listenerIterator.next();
				try
				{
					listener.timerStepped(currentTime);
				}
				catch (System.Exception e)
				{
					Logger logger = Logger.getLogger(this.GetType());
					if (logger.isEnabledFor(Level.ERROR))
					{
						logger.error("Could not inform to the listener about the timer step.", e);
					}
				}
			}
		}
		
		// The time is advanced before the event is built so the event and the listeners see the
		// new value; holding the instance lock makes manual steps and thread steps run one at a
		// time, and getCurrentTime waits for a step in progress.
		protected internal virtual void  doStep()
		{
			lock (this)
			{
				currentTime += stepLength;
				if (eventController != null)
				{
					TimerEvent timerEvent = new TimerEvent(this, currentTime);
					eventController.eventDispatched(timerEvent);
					eventController.processEvents();
				}
				informListenersTimerStepped();
			}
		}
		
		// The callback is chosen from timerStatus at the moment of the call, so the caller must
		// set the new status first.
		protected internal virtual void informListenersStatusChanged()
		{
			global::java.util.Iterator listenerIterator = listenerList.iterator();
			while (listenerIterator.hasNext())
			{
				TimerControllerListener listener = (TimerControllerListener) listenerIterator.next();
				try
				{
					if (timerStatus == STOPPED)
					{
						listener.timerStopped();
					}
					else if (timerStatus == PLAYING)
					{
						listener.timerPlaying();
					}
					else if (timerStatus == PAUSED)
					{
						listener.timerPaused();
					}
				}
				catch (System.Exception e)
				{
					Logger logger = Logger.getLogger(this.GetType());
					if (logger.isEnabledFor(Level.ERROR))
					{
						logger.error("Could not inform to the listener about the timer status changed.", e);
					}
				}
			}
		}
		
		public virtual EventController getEventController()
		{
			return eventController;
		}
		
		public virtual long getStepLength()
		{
			return stepLength;
		}
		
		public virtual long getCurrentTime()
		{
			lock (this)
			{
				return currentTime;
			}
		}
		
		public virtual int getStatus()
		{
			return timerStatus;
		}
		
		// The identity check ends this thread once stop or pause clears timerThread; yield gives
		// no delay, so steps follow each other as fast as scheduling allows.
		public virtual void  run()
		{
			Thread currentThread = Thread.currentThread();
			while (timerThread == currentThread)
			{
				doStep();
				Thread.@yield();
			}
		}

		public static int STOPPED = 1;
		public static int PLAYING = 2;
		public static int PAUSED = 3;
		
		protected internal long currentTime;

		protected internal long stepLength;

		protected internal int timerStatus;

		protected internal EventController eventController;

		protected internal Thread timerThread;
		[Signature("Ljava/util/List<Les/quatavan/welvinia/melbevan/oms/TimerControllerListener;>;")]
		protected internal List listenerList;
	}
}
