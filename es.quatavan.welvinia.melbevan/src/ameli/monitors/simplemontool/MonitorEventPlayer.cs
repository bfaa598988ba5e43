/*
 * Replays monitor events from a MonitorEventQueue into a MonitorEventListener. While paused,
 * next() sends them one at a time; while playing, a background PlayerThread sends them
 * continuously. play() and pause() flip playerStatus and start or retire that thread. The thread
 * loops only while the status is PLAYING and the player still holds it as playerThread, so
 * clearing that field tells it to end. Between events it sleeps for a span set by the operation
 * mode, the delay and the multiplier.
 */
namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool
{
	using System;
	using System.Runtime.CompilerServices;
	using Runtime = IKVM.Runtime;

	public class MonitorEventPlayer : Object
	{
		/// <summary>
		/// Gap between events in timer mode, in milliseconds as passed to Thread.sleep; all these
		/// statics get their values in the static constructor.
		/// </summary>
		public static long DEFAULT_DELAY;
		/// <summary>
		/// Modes: ALL and MANUAL replay without waiting, TIMER waits playerDelay times the
		/// multiplier, and TSTAMP waits the gap between event timestamps times the multiplier.
		/// </summary>
		public static int PLAY_EVENTS_ALL;
		public static int PLAY_EVENTS_MANUAL;
		public static int PLAY_EVENTS_TIMER;
		public static int PLAY_EVENTS_TSTAMP;
		public static int PLAYING;
		public static int PAUSED;
		private int operationMode;
		private int playerStatus;
		private MonitorEventPlayer.PlayerThread playerThread;
		private long playerDelay;
		private float timeMultiplier;
		private MonitorEventListener monitorEventListener;
		private MonitorEventQueue monitorEventQueue;

		/// <summary>
		/// These static accessors let the nested PlayerThread read the player's private fields on
		/// every pass, so mode, delay and multiplier changes apply from the next event on.
		/// </summary>
		internal static int statusOf(MonitorEventPlayer player)
		{
			return player.playerStatus;
		}

		internal static MonitorEventPlayer.PlayerThread threadOf(MonitorEventPlayer player)
		{
			return player.playerThread;
		}

		internal static MonitorEventQueue queueOf(MonitorEventPlayer player)
		{
			return player.monitorEventQueue;
		}

		internal static MonitorEventListener listenerOf(MonitorEventPlayer player)
		{
			return player.monitorEventListener;
		}

		internal static int operationModeOf(MonitorEventPlayer player)
		{
			return player.operationMode;
		}

		internal static long delayOf(MonitorEventPlayer player)
		{
			return player.playerDelay;
		}

		internal static float multiplierOf(MonitorEventPlayer player)
		{
			return player.timeMultiplier;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void play()
		{
			// Only a player that is not already playing starts a thread, so calling play() twice
			// does not run two replay loops.
			if(playerStatus != +PLAYING)
			{
				playerStatus = +PLAYING;
				playerThread = new MonitorEventPlayer.PlayerThread(this);
				playerThread.start();
			}
		}

		public virtual void pause()
		{
			if(playerStatus != +PAUSED)
			{
				playerStatus = +PAUSED;
				// Changing the status and dropping the reference both fail the replay loop's
				// condition, so the thread ends after the event it is handling; its wait is cut
				// short and it is awaited, so the held event goes out before pause() returns.
				MonitorEventPlayer.PlayerThread thread = playerThread;
				playerThread = null;
				finishThread(thread);
			}
		}

		private static void finishThread(MonitorEventPlayer.PlayerThread thread)
		{
			// A thread that joins itself waits forever, so a call made on the replay thread, such
			// as from a listener, only drops the reference and lets the loop end by itself.
			if(thread != null && thread != java.lang.Thread.currentThread())
			{
				thread.interrupt();
				try
				{
					thread.join();
				}
				catch(java.lang.InterruptedException)
				{
					// Catching the exception cleared the caller's interrupt flag, so it is set
					// again here.
					java.lang.Thread.currentThread().interrupt();
				}
			}
		}

		public MonitorEventPlayer(MonitorEventListener monitorEventListener, MonitorEventQueue monitorEventQueue)
		{
			// A new player starts paused in manual mode with a 1000 ms delay and a multiplier of
			// 1; nothing is sent until play() or next().
			operationMode = +PLAY_EVENTS_MANUAL;
			playerStatus = +PAUSED;
			playerThread = null;
			playerDelay = DEFAULT_DELAY;
			timeMultiplier = 1L;
			this.monitorEventListener = monitorEventListener;
			this.monitorEventQueue = monitorEventQueue;
		}

		public virtual void setOperationMode(int opMode)
		{
			operationMode = +opMode;
		}

		public virtual int getOperationMode()
		{
			return +operationMode;
		}

		public virtual void resume()
		{
			play();
		}

		public virtual void stop()
		{
			pause();
		}

		public virtual void next()
		{
			// Single-stepping is ignored while playing, and an empty queue sends nothing.
			if(playerStatus != +PLAYING)
			{
				MonitorEvent monitorEvent = monitorEventQueue.get();
				if(monitorEvent != null)
				{
					monitorEventListener.received(monitorEvent);
				}
			}
		}

		public virtual int getStatus()
		{
			return +playerStatus;
		}

		public virtual void setPlayerDelay(long delay)
		{
			playerDelay = delay;
		}

		public virtual long getPlayerDelay()
		{
			return playerDelay;
		}

		public virtual void setTimeMultiplier(float multiplier)
		{
			timeMultiplier = multiplier;
			// A restart cuts short a sleep computed with the old value; the new thread starts with
			// no previous event, so in TSTAMP mode its first event goes out without waiting.
			if(playerThread != null)
			{
				// The running thread delivers the event it holds and ends before the new thread,
				// which reads the new multiplier, starts.
				MonitorEventPlayer.PlayerThread thread = playerThread;
				playerThread = null;
				finishThread(thread);
				playerThread = new MonitorEventPlayer.PlayerThread(this);
				playerThread.start();
			}
		}

		public virtual float getTimeMultiplier()
		{
			return timeMultiplier;
		}

		public virtual void setMonitorEventListener(MonitorEventListener monitorEventListener)
		{
			this.monitorEventListener = monitorEventListener;
		}

		public virtual MonitorEventListener getMonitorEventListener()
		{
			return monitorEventListener;
		}

		static MonitorEventPlayer()
		{
			DEFAULT_DELAY = 1000L;
			PLAY_EVENTS_ALL = 1;
			PLAY_EVENTS_MANUAL = 2;
			PLAY_EVENTS_TIMER = 3;
			PLAY_EVENTS_TSTAMP = 4;
			PLAYING = 1;
			PAUSED = 2;
		}

		internal sealed class PlayerThread : java.lang.Thread
		{
			private MonitorEvent lastMonitorEvent;
			private MonitorEvent nextMonitorEvent;
			internal MonitorEventPlayer player;

			/// <summary>
			/// Example: TIMER with delay 1000 and multiplier 0.5 gives 500 ms; TSTAMP with stamps
			/// 2000 then 3500 and multiplier 2 gives 3000 ms; a negative gap or no previous event
			/// gives 0. f2l truncates the float product to a long.
			/// </summary>
			private long timeToSleep(MonitorEvent previousEvent, MonitorEvent currentEvent)
			{
				if(MonitorEventPlayer.operationModeOf(player) != MonitorEventPlayer.PLAY_EVENTS_MANUAL)
				{
					if(MonitorEventPlayer.operationModeOf(player) != MonitorEventPlayer.PLAY_EVENTS_ALL)
					{
						if(MonitorEventPlayer.operationModeOf(player) == MonitorEventPlayer.PLAY_EVENTS_TIMER)
						{
							return Runtime.ByteCodeHelper.f2l(MonitorEventPlayer.delayOf(player) * MonitorEventPlayer.multiplierOf(player));
						}
						if(MonitorEventPlayer.operationModeOf(player) == MonitorEventPlayer.PLAY_EVENTS_TSTAMP && previousEvent != null)
						{
							long elapsed = currentEvent.getTimeStamp() - previousEvent.getTimeStamp();
							if(elapsed < 0L)
							{
								elapsed = 0L;
							}
							return Runtime.ByteCodeHelper.f2l(elapsed * MonitorEventPlayer.multiplierOf(player));
						}
						return 0L;
					}
					return 0L;
				}
				return 0L;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public PlayerThread(MonitorEventPlayer player)
			{
				this.player = player;
				lastMonitorEvent = null;
				nextMonitorEvent = null;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override void run()
			{
				lastMonitorEvent = null;
				nextMonitorEvent = null;
				while(MonitorEventPlayer.statusOf(player) == +MonitorEventPlayer.PLAYING && MonitorEventPlayer.threadOf(player) == this)
				{
					// After an empty poll nextMonitorEvent is null, so the next event has no
					// previous one and in TSTAMP mode is sent at once.
					lastMonitorEvent = nextMonitorEvent;
					nextMonitorEvent = MonitorEventPlayer.queueOf(player).get();
					if(nextMonitorEvent == null)
					{
						try
						{
							// An empty queue is polled every 100 ms; an interrupt from pause() or
							// setTimeMultiplier() wakes the thread early so it can see the loop
							// condition.
							java.lang.Thread.sleep(100L);
						}
						catch(java.lang.InterruptedException)
						{
						}
						java.lang.Thread.@yield();
					}
					else
					{
						long delay = timeToSleep(lastMonitorEvent, nextMonitorEvent);
						try
						{
							java.lang.Thread.sleep(delay);
						}
						catch(java.lang.InterruptedException)
						{
						}
						MonitorEventPlayer.listenerOf(player).received(nextMonitorEvent);
					}
				}
			}

			internal static MonitorEvent nextEventOf(MonitorEventPlayer.PlayerThread thread)
			{
				return thread.nextMonitorEvent;
			}
		}
	}
} /* namespace es.quatavan.welvinia.melbevan.ameli.monitors.simplemontool */
