/*
 * Simulated clock. A repeating timer, whose interval is ThinkTime, advances CurrentTime by Speed
 * milliseconds on each elapse and copies it into ViAgentState.Time. With a 1000 ms interval, Speed
 * 1000 runs in real time and Speed 2000 runs twice as fast. Start and Pause raise Started and
 * Paused for listeners such as agent controllers. Stop also clears all three events, so
 * subscribers must attach again after it.
 */
using System;
using System.Timers;
using SLog;

namespace Zalmetro.Controllers
{
    public class TimeKeeper
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();
        private const string LogName = "TimeKeeper";
        private readonly Timer _timer;
        public event Action<DateTime> Tick;
        public event Action<TimeKeeper> Paused;
        public event Action<TimeKeeper> Started;

        public TimeKeeper(int startHour, int startMinutes)
        {
            SetTime(startHour, startMinutes);
            _timer = new Timer { AutoReset = true };
            _timer.Elapsed += CalculateTime;
            ThinkTime = 1 * 1000;
            Speed = 1 * 1000;
        }

        public DateTime CurrentTime { get; set; }
        public long Speed { get; set; }

        /// <summary>
        /// Value is in milliseconds and is logged in seconds; for example, 1500 logs 1.5.
        /// </summary>
        public double ThinkTime
        {
            get { return _timer.Interval; }
            set
            {
                Log.Info("Think time changed to '{0}'s", value / 1000);
                _timer.Interval = value;
            }
        }

        public bool IsRunning
        {
            get { return _timer.Enabled; }
        }

        /// <summary>
        /// Only the time of day matters, counted from 1 January 1900. SetTime(8, 30) gives 08:30,
        /// while SetTime(25, 0) rolls over to 01:00 on 2 January.
        /// </summary>
        public void SetTime(int startHour, int startMinutes)
        {
            CurrentTime = new DateTime(1900, 1, 1);
            CurrentTime = CurrentTime.AddHours(startHour);
            CurrentTime = CurrentTime.AddMinutes(startMinutes);
        }

        public void Start()
        {
            _timer.Start();
            _timer.Enabled = true;
            if (Started != null)
            {
                Started(this);
            }
            Log.Info("Started at {0}", CurrentTime.ToShortTimeString());
        }

        /// <summary>
        /// Each step adds 500 ms of simulated time per tick; Speed 1000 becomes 1500.
        /// </summary>
        public void FastForward()
        {
            Speed += 500;
            Log.Info("Speed set to {0} ms", Speed);
        }

        public void SlowDown()
        {
            // Speed never drops below 500. At 1000 it becomes 500; at 500 it stays 500.
            if (Speed - 500 >= 500)
            {
                Speed -= 500;
            }
            Log.Info("Speed set to {0} ms", Speed);
        }

        public void Pause()
        {
            _timer.Stop();
            _timer.Enabled = false;
            if (Paused != null)
            {
                Paused(this);
            }
            Log.Info("Paused");
        }

        /// <summary>
        /// Clearing the events drops every subscriber, including controllers, so a new run must
        /// subscribe again.
        /// </summary>
        public void Stop()
        {
            Tick = null;
            Started = null;
            Paused = null;
            _timer.Stop();
            _timer.Enabled = false;
            Log.Info("Stopped");
        }

        /// <summary>
        /// Runs on a timer thread. ViAgentState.Time is static, so all agent states share this one
        /// clock value.
        /// </summary>
        private void CalculateTime(object sender, ElapsedEventArgs e)
        {
            CurrentTime = CurrentTime.AddMilliseconds(Speed);
            ViAgents.ViAgentState.Time = CurrentTime;
        }
    }
}
