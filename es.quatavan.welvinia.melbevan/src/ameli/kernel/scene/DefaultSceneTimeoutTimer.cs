/*
 * Arms a one-shot timeout on a shared daemon timer. When it fires, the environment's state and
 * timeout exchange are passed to the scene manager. start replaces any pending task and cancel
 * clears it. timeout acts only if the firing task is still the current one. Manager and
 * environment must be set before a timeout can fire.
 */
namespace es.quatavan.welvinia.melbevan.ameli.kernel.scene
{
	using es.quatavan.welvinia.melbevan.ameli.kernel;
	using java.lang;
	using java.util;

	/// <summary>
	/// Scene timeout on a clock: start(ms) arms it, cancel() disarms it; when it fires it asks the
	/// environment for its state and the timeout exchange and tells the scene manager
	/// (timeoutSucceed(state, exchange)).
	/// </summary>
	public class DefaultSceneTimeoutTimer : java.lang.Object, SceneTimeoutTimer
	{
		/// <summary>
		/// One daemon timer thread is shared by every instance.
		/// </summary>
		protected internal static readonly Timer timer = new Timer("SceneTimeoutTimer", true);

		protected internal SceneManager manager;

		protected internal SceneEnvironment environment;

		protected internal TimerTask task;

		public virtual void setManager(SceneManager manager) { this.manager = manager; }

		public virtual void setEnvironment(SceneEnvironment environment) { this.environment = environment; }

		public virtual void start(long defaultMilliseconds)
		{
			lock (this)
			{
				// Cancelling first keeps at most one pending task per instance.
				cancel();
				task = new TimeoutTask(this);
				timer.schedule(task, defaultMilliseconds);
			}
		}

		public virtual void cancel()
		{
			lock (this)
			{
				if (task != null) task.cancel();
				task = null;
			}
		}

		public virtual bool isActive()
		{
			lock (this) return task != null;
		}

		protected internal virtual void timeout(TimerTask fired)
		{
			lock (this)
			{
				// A task cancelled or replaced while already running is ignored, so a stale
				// timeout never reaches the manager.
				if (task != fired) return;
				task = null;
			}
			// The callbacks run outside the lock, so other threads can start or cancel while the
			// manager is told.
			try
			{
				string state = environment.getState();
				string exchange = environment.timeout();
				manager.timeoutSucceed(state, exchange);
			}
			catch (SceneEnvironmentException ex)
			{
				Throwable.instancehelper_printStackTrace(ex);
			}
		}

		internal sealed class TimeoutTask : TimerTask
		{
			private readonly DefaultSceneTimeoutTimer owner;

			internal TimeoutTask(DefaultSceneTimeoutTimer owner) { this.owner = owner; }

			public override void run() { owner.timeout(this); }
		}
	}
}
