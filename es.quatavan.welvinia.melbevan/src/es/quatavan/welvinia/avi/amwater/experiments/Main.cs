/*
 * Builds and runs a series of agent-platform experiments, one after another in a single process.
 * main calls runExperiment in pairs for numbered folders 02 to 10. The first run of each pair uses
 * the folder's plain configuration and an empty current folder. The second uses the configuration
 * in the bidestimation subfolder and passes that subfolder as the current folder, which also sets
 * up the PAAgent trace folders and price predictor. Each run resets static wait times and
 * summaries, loads a specification, builds and starts a platform, polls until it has no agents,
 * stops it, and then stops leftover named threads. The createExperiments methods build Experiment
 * objects with fixed parameters and call generate to write into the same folder layout.
 */
namespace es.quatavan.welvinia.avi.amwater.experiments
{
	
	
	/// <summary>
	/// Holds only static members, and its constructor does nothing, so main and the generators need
	/// no instance.
	/// </summary>
	public class Main : java.lang.Object
	{
		/// <summary>
		/// Runs one experiment synchronously. It returns only once the platform reports zero
		/// agents, or early if the specification cannot be loaded or the platform cannot start. In
		/// both early cases the wait times and summaries have already been reset, but nothing is
		/// left running, so main just moves on to its next call. numUsers and numBids reach only
		/// Summary.resetSummaries. experimentFolder is read only when currentFolder is non-empty.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            20, 127, 0, 134, 104, 135, 110, 102, 103, 165, 135, 134, 
            110, 127, 5, 98, 161, 102, 137, 105, 111, 98, 98, 98, 
            161, 138, 127, 3, 225, 61, 247, 70, 138, 98, 138, 127, 
            3, 225, 61, 247, 69, 234, 58, 231, 73, 104, 98, 98, 
            130, 103, 159, 13, 108, 104, 165, 136, 103, 133, 127, 9, 
            127, 9, 127, 9, 140, 255, 9, 54, 239, 77
        })]
		private static void  runExperiment(int numUsers, int numBids, System.String experimentPath, System.String experimentFolder, System.String currentFolder)
		{
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Starting experiment ").append(experimentPath).toString());
			
			// Taken before any reset or loading, so the reported duration covers setup, platform
			// start, every polling wait and the stop call.
			long startTime = java.lang.System.currentTimeMillis();
			
			// The mask keeps the low 32 bits of the converted value, so 20 passes through
			// unchanged: 20 & 0xFFFFFFFF = 20. The same value is used for every run, and it is
			// reset before the platform is built.
			es.quatavan.welvinia.avi.amwater.util.WaitVW.initTimesExperiments(System.Convert.ToInt64(((20))) & 0xFFFFFFFFL);
			
			// Called once per run, before the platform exists, with that run's counts. Every call
			// from main passes 80 and 100.
			es.quatavan.welvinia.avi.amwater.datalayer.Summary.resetSummaries(numUsers, numBids);
			
			// compareTo against the empty string returns 0 only for an empty currentFolder. The
			// plain first run of each pair therefore skips the PAAgent setup, and only the
			// bidestimation run does it.
			if (java.lang.String.instancehelper_compareTo(currentFolder, "") != 0)
			{
				// Both folder setters run before createPredictorPrice, so the predictor is created
				// with this run's folders already set. In main, experimentFolder is the numbered
				// folder and currentFolder is its bidestimation subfolder.
				es.quatavan.welvinia.avi.assistance.pa.PAAgent.setTraceFolder(experimentFolder);
				es.quatavan.welvinia.avi.assistance.pa.PAAgent.setCurrentTraceFolder(currentFolder);
				es.quatavan.welvinia.avi.assistance.pa.PAAgent.createPredictorPrice();
			}
			
			// The path is relative and resolves against the process working directory. Its
			// absolute form is used both for loading and for the error message.
			java.io.File platformSpecFile = new java.io.File(experimentPath);
			es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties platformProperties = new es.quatavan.welvinia.melbevan.ameli.configuration.PlatformProperties();
			
			// load reports failure through its return value. On false, the method prints the path
			// and returns before any platform is built.
			if (!platformProperties.load(platformSpecFile.getAbsolutePath()))
			{
				java.lang.System.@out.println(new java.lang.StringBuilder().append("Cannot load the specification!!! ").append(platformSpecFile.getAbsolutePath()).toString());
				return ;
			}
			
			es.quatavan.welvinia.melbevan.ameli.onevents.EventConfigurator er = new es.quatavan.welvinia.melbevan.ameli.onevents.EventConfigurator();
			
			// The platform is built entirely from the loaded properties. Nothing else from this
			// method's parameters reaches it directly.
			es.quatavan.welvinia.melbevan.ameli.Platform platform = er.build(platformProperties);
			
			// A false result from start aborts this run only. stop is never called on this path,
			// because the method returns here.
			if (!platform.start())
			{
				java.lang.System.@out.println("Cannot start the institution!!!");
				return ;
			}
			
			// Java's wait must be called while holding the platform's monitor, which is why it
			// sits inside lock. It gives the platform up to 5000 ms before the first agent count,
			// and it can end sooner if something notifies on the platform.
			lock (platform)
			{
				try
				{
					// An interrupt is swallowed, so it only ends the current wait early. The agent
					// count is read and the loop continues as usual.
					java.lang.Object.instancehelper_wait(platform, 5000L);
				}
				catch (java.lang.InterruptedException)
				{
				}
			}
			
			// Polls at most every 5 seconds until getAgents returns an empty array. There is no
			// upper bound on the number of polls, so the method returns only when the count
			// reaches zero. For example, if agents remain for 40 seconds after start, this takes
			// about eight further waits.
			int numAgents = platform.getAgents().Length;
			while (numAgents != 0)
			{
				lock (platform)
				{
					try
					{
						java.lang.Object.instancehelper_wait(platform, 5000L);
					}
					catch (java.lang.InterruptedException)
					{
					}
				}
				// The count is re-read after each wait; the loop condition tests it on the next
				// pass.
				numAgents = platform.getAgents().Length;
			}
			
			// Reached only after the agent count has been seen at zero at least once.
			platform.stop();
			
			long endTime = java.lang.System.currentTimeMillis();
			// The duration is plain wall-clock milliseconds. For example, startTime 1000 and
			// endTime 61000 print "Experiment finished in 60000 millis".
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Experiment finished in ").append(endTime - startTime).append(" millis").toString());
			
			// Thread.enumerate copies the active threads of the current thread group and its
			// subgroups into the array, filling from index 0 and stopping at its length of 1000.
			java.lang.Thread[] threads = new java.lang.Thread[1000];
			java.lang.Thread.enumerate(threads);
			for (int i = 0, n = threads.Length; i < n; i++)
			{
				// Because the array is filled from the front, the first null marks the end of the
				// enumerated threads, and no later slot needs checking.
				if (threads[i] == null)
				{
					break;
				}
				// The match is a case-sensitive substring test on the name. Java's default names
				// such as "Thread-3" and Timer threads named "Timer-0" match, while a thread named
				// "main", including the one running this method, does not.
				if (threads[i].getName().Contains("Thread") || threads[i].getName().Contains("Timer"))
				{
					java.lang.System.@out.println(new java.lang.StringBuilder().append("Stopping thread ").append(threads[i].toString()).toString());
					threads[i].stop();
					// Skips the "still alive" message, so each thread is reported exactly once,
					// either as stopped or as still alive.
					continue ;
				}
				java.lang.System.@out.println(new java.lang.StringBuilder().append("Thread still alive ").append(threads[i].toString()).toString());
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(16)]
		public Main()
		{
		}
		
		/// <summary>
		/// Runs nine pairs of experiments, for folders 02 to 10, strictly in sequence, since each
		/// runExperiment call blocks until its platform has no agents. A failed load or start in
		/// one call does not stop the later calls.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 165, 239, 76, 120, 152, 120, 152, 120, 152, 120, 152, 
            120, 152, 120, 152, 120, 152, 120, 152, 120, 152, 120, 184, 
            111, 102
        })]
		public static void  main(System.String[] args)
		{
			java.lang.System.@out.println("Starting main");
			
			// First run of a pair: an empty currentFolder skips the PAAgent setup in
			// runExperiment, and the configuration is read from the numbered folder itself.
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//02//AMELIVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_0-2.xml", "..//..//amWaterExperiments//13_06_2012//02//", "");
			// Second run of the pair: the configuration comes from the bidestimation subfolder,
			// which is also passed as currentFolder, so the trace folders are set and the price
			// predictor is created before the platform starts.
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//02//bidestimation//AMELIAVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_Estimation,Bid_0-2.xml", "..//..//amWaterExperiments//13_06_2012//02//", "..//..//amWaterExperiments//13_06_2012//02//bidestimation//");
			
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//03//AMELIVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_0-2.xml", "..//..//amWaterExperiments//13_06_2012//03//", "");
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//03//bidestimation//AMELIAVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_Estimation,Bid_0-2.xml", "..//..//amWaterExperiments//13_06_2012//03//", "..//..//amWaterExperiments//13_06_2012//03//bidestimation//");
			
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//04//AMELIVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_0-2.xml", "..//..//amWaterExperiments//13_06_2012//04//", "");
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//04//bidestimation//AMELIAVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_Estimation,Bid_0-2.xml", "..//..//amWaterExperiments//13_06_2012//04//", "..//..//amWaterExperiments//13_06_2012//04//bidestimation//");
			
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//05//AMELIVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_0-2.xml", "..//..//amWaterExperiments//13_06_2012//05//", "");
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//05//bidestimation//AMELIAVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_Estimation,Bid_0-2.xml", "..//..//amWaterExperiments//13_06_2012//05//", "..//..//amWaterExperiments//13_06_2012//05//bidestimation//");
			
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//06//AMELIVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_0-2.xml", "..//..//amWaterExperiments//13_06_2012//06//", "");
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//06//bidestimation//AMELIAVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_Estimation,Bid_0-2.xml", "..//..//amWaterExperiments//13_06_2012//06//", "..//..//amWaterExperiments//13_06_2012//06//bidestimation//");
			
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//07//AMELIVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_0-2.xml", "..//..//amWaterExperiments//13_06_2012//07//", "");
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//07//bidestimation//AMELIAVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_Estimation,Bid_0-2.xml", "..//..//amWaterExperiments//13_06_2012//07//", "..//..//amWaterExperiments//13_06_2012//07//bidestimation//");
			
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//08//AMELIVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_0-2.xml", "..//..//amWaterExperiments//13_06_2012//08//", "");
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//08//bidestimation//AMELIAVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_Estimation,Bid_0-2.xml", "..//..//amWaterExperiments//13_06_2012//08//", "..//..//amWaterExperiments//13_06_2012//08//bidestimation//");
			
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//09//AMELIVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_0-2.xml", "..//..//amWaterExperiments//13_06_2012//09//", "");
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//09//bidestimation//AMELIAVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_Estimation,Bid_0-2.xml", "..//..//amWaterExperiments//13_06_2012//09//", "..//..//amWaterExperiments//13_06_2012//09//bidestimation//");
			
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//10//AMELIVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_0-2.xml", "..//..//amWaterExperiments//13_06_2012//10//", "");
			runExperiment(80, 100, "..//..//amWaterExperiments//13_06_2012//10//bidestimation//AMELIAVIConfiguration_100_7-0_1-0_100000_100_12-0_2-0_100000_Estimation,Bid_0-2.xml", "..//..//amWaterExperiments//13_06_2012//10//", "..//..//amWaterExperiments//13_06_2012//10//bidestimation//");
			
			java.lang.System.@out.println("Finishing main");
			// Ends the process with status 0, even if threads that runExperiment reported as still
			// alive are running.
			java.lang.System.exit(0);
		}
		
		/// <summary>
		/// Generates a single experiment into the test folder, using the constructor that takes ten
		/// arguments and no boolean.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            103, 127, 80, 167
        })]
		private static void  createExperiments()
		{
			// The second and third values here are 12 and 0. createExperiments(bool) passes 7 and
			// 1 in those positions, and the remaining numbers are the same.
			es.quatavan.welvinia.avi.amwater.experiments.Experiment experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(0d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//test//");
			experiment.generate();
		}
		
		/// <summary>
		/// Generates one experiment per numbered folder, 01 to 10, with the same numeric arguments
		/// every time. Only the output folder changes, and usePriceService is passed through
		/// unchanged as the last argument. These folders are the ones main reads its plain
		/// configurations from.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            159, 101, 67, 127, 81, 103, 127, 81, 103, 127, 81, 103, 
            127, 81, 103, 127, 81, 103, 127, 81, 103, 127, 81, 103, 
            127, 81, 103, 127, 81, 103, 127, 81, 135
        })]
		private static void  createExperiments(bool usePriceService)
		{
			// Each generate call completes before the variable is reassigned, so the folders are
			// written one at a time, in order.
			es.quatavan.welvinia.avi.amwater.experiments.Experiment experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//01//", usePriceService);
			experiment.generate();
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//02//", usePriceService);
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//03//", usePriceService);
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//04//", usePriceService);
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//05//", usePriceService);
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//06//", usePriceService);
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//07//", usePriceService);
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//08//", usePriceService);
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//09//", usePriceService);
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//10//", usePriceService);
			// The last folder written here, 10, is also the last folder main runs.
			experiment.generate();
		}
		
		/// <summary>
		/// Generates one experiment into the test/fin folder through a nine-argument overload, with
		/// the string value second. It uses 10 where the other generators use 100 in the first and
		/// fourth numeric positions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            160, 77, 127, 57, 103
        })]
		private static void  createExperimentsSellersPriceService(System.String value)
		{
			// value takes the place that holds the two numbers 7 and 1, or 12 and 0, in the other
			// generators. The remaining numbers match theirs.
			es.quatavan.welvinia.avi.amwater.experiments.Experiment experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(10), value, java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(10), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//test//fin//");
			experiment.generate();
		}
		
		/// <summary>
		/// This uses the overload that takes value just before 0.2. Output goes to each
		/// folder's bidestimation subfolder, which is where the second run of each pair in main
		/// reads its configuration.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] {
            160, 85, 127, 81, 103, 127, 81, 103, 127, 81, 103, 127, 
            81, 103, 127, 81, 103, 127, 81, 103, 127, 81, 103, 127, 
            81, 103, 127, 81, 103
        })]
		private static void  createExperimentsBuyersBidService(System.String value)
		{
			// Apart from value, these arguments match the ones createExperiments(bool)
			// passes for the plain folder, so each pair differs only in that string and the
			// subfolder.
			es.quatavan.welvinia.avi.amwater.experiments.Experiment experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//01//bidestimation//");
			// Writes into folder 01's bidestimation subfolder. main's pairs start at folder 02.
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//02//bidestimation//");
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//03//bidestimation//");
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//04//bidestimation//");
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//05//bidestimation//");
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//06//bidestimation//");
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//07//bidestimation//");
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//08//bidestimation//");
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//09//bidestimation//");
			experiment.generate();
			
			experiment = new es.quatavan.welvinia.avi.amwater.experiments.Experiment(java.lang.Integer.valueOf(100), java.lang.Double.valueOf(7d), java.lang.Double.valueOf(1d), java.lang.Integer.valueOf(100000), java.lang.Integer.valueOf(100), java.lang.Double.valueOf(12d), java.lang.Double.valueOf(2d), java.lang.Integer.valueOf(100000), value, java.lang.Double.valueOf(0.2), "..//..//amWaterExperiments//13_06_2012//10//bidestimation//");
			// The last of ten calls, covering folders 01 to 10. The folder name in the output path
			// is the only thing that differs between them.
			experiment.generate();
		}
	}
}
