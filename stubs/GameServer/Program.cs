// The plain stand-in for the game's server (the real server is not rebuilt): the command line that
// runs it on its own.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// <c>GameServer [--port N] [--data DIR]</c> (defaults 8080 and "."): prints the URL and serves
	/// until Enter is pressed or the process is killed. When standard input is closed or at its end,
	/// it keeps serving until killed.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port = 8080;
			string data = ".";
			for (int i = 0; i < args.Length; i++)
			{
				if ((args[i] == "--port" || args[i] == "-p") && i + 1 < args.Length)
				{
					if (!int.TryParse(args[++i], out port) || port < 0 || port > 65535)
					{
						Console.Error.WriteLine("Bad port: " + args[i]);
						return 2;
					}
				}
				else if ((args[i] == "--data" || args[i] == "-d") && i + 1 < args.Length)
				{
					data = args[++i];
				}
				else
				{
					Console.Error.WriteLine("Usage: GameServer [--port N] [--data DIR]");
					return 2;
				}
			}

			Server server = new Server(data);
			server.Start(port);
			Console.WriteLine(server.Url);
			Console.Out.Flush();

			ManualResetEvent done = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
			// A kill (SIGTERM) stops the server cleanly too.
			PosixSignalRegistration term = PosixSignalRegistration.Create(PosixSignal.SIGTERM, ctx => { ctx.Cancel = true; done.Set(); });
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => server.Stop();

			Thread input = new Thread(() =>
			{
				string line = null;
				try
				{
					line = Console.ReadLine();
				}
				catch (Exception)
				{
					// No usable standard input: serve until killed.
				}
				// A line (Enter) stops; end of input leaves the server running.
				if (line != null)
					done.Set();
			});
			input.IsBackground = true;
			input.Start();

			done.WaitOne();
			server.Stop();
			term.Dispose();
			return 0;
		}
	}
}
