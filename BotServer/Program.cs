using System;
using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.Threading;
using OpenMetaverse;
using SLog;
using Zalmetro.OpenSim;

namespace BotServer
{
    /// <summary>
    /// The bot server process: publishes a Server as "BotServer" over TCP (default port 9010, loopback)
    /// for the Second Life controllers. Arguments: [port] [accounts file of the stand-in grid].
    /// </summary>
    public static class Program
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        public static int Main(string[] args)
        {
            LogManager.Targets.Add(new ConsoleTarget());
            int port = args.Length > 0 ? int.Parse(args[0]) : 9010;
            string accounts = args.Length > 1 ? args[1] : "accounts.txt";
            if (File.Exists(accounts))
            {
                SimulatedGrid.LoadAccounts(accounts);
            }
            string url;
            Start(port, out url);
            Console.WriteLine("Bot server listening at " + url + " (type 'quit' to stop)");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim() == "quit")
                {
                    // The bots are finalized at exit, after the console's stream: the log is silent
                    // from now on. The process ends when walking bots' foreground threads are done;
                    // Mono's Environment.Exit could hang on an idle remoting thread.
                    LogManager.Targets.Clear();
                    return 0;
                }
            }
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        /// <summary>
        /// Registers the channel (its own name, so a controller's default "tcp" channel can live in
        /// the same process) and publishes a new Server; port 0 takes a free port.
        /// </summary>
        public static Server Start(int port, out string url)
        {
            OsBotAppearanceManager.InitOsGenotype();
            var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            var props = new Hashtable();
            props["name"] = "BotServer";
            props["port"] = port;
            props["bindTo"] = "127.0.0.1";
            props["machineName"] = "localhost";
            var channel = new TcpChannel(props, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(channel, false);
            var server = new Server();
            RemotingServices.Marshal(server, "BotServer");
            url = channel.GetUrlsForUri("BotServer")[0];
            Log.Info("Bot server published at {0}", url);
            return server;
        }
    }
}
