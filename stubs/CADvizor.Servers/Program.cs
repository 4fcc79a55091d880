// Stand-in for the Auth, Middleware and CVL servers (not the real servers): the command line,
// the --add-user seeding and the polling loop of both listeners.
using System;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using LiteNetLib;

namespace CADvizor.Servers
{
    internal static class Program
    {
        /// <summary>
        /// The legacy-driver stand-in keeps the server's data in &lt;data folder&gt;/127.0.0.1_27017.
        /// </summary>
        private const string ConnectionString = "mongodb://127.0.0.1:27017";
        private const string DataVariable = "CADVIZOR_MONGO_DATA";
        private const int PollInterval = 5;

        private static volatile bool _stopping;

        private static int Main(string[] args)
        {
            int port = 0;
            int licensePort = 0;
            int databasePort = 0;
            string data = null;
            string[] newUser = null;

            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    switch (args[i])
                    {
                        case "--port":
                            port = ParsePort(args, ++i);
                            break;
                        case "--license-port":
                            licensePort = ParsePort(args, ++i);
                            break;
                        case "--db-port":
                            databasePort = ParsePort(args, ++i);
                            break;
                        case "--data":
                            data = Value(args, ++i);
                            break;
                        case "--add-user":
                            newUser = new string[5];
                            for (int k = 0; k < 4; k++)
                                newUser[k] = Value(args, ++i);
                            // The display name is optional.
                            if (i + 1 < args.Length && !args[i + 1].StartsWith("--", StringComparison.Ordinal))
                                newUser[4] = args[++i];
                            break;
                        case "--help":
                        case "-h":
                            Usage(Console.Out);
                            return 0;
                        default:
                            throw new ArgumentException("Unknown argument '" + args[i] + "'.");
                    }
                }
                if (newUser == null && (port == 0 || licensePort == 0))
                    throw new ArgumentException("--port and --license-port are required.");
                if (port != 0 && port == licensePort)
                    throw new ArgumentException("--port and --license-port must differ.");
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                Usage(Console.Error);
                return 2;
            }

            if (data != null)
            {
                data = Path.GetFullPath(data);
                Directory.CreateDirectory(data);
                Environment.SetEnvironmentVariable(DataVariable, data);
            }
            Log.Info("data folder: {0}", Environment.GetEnvironmentVariable(DataVariable) ?? "(the legacy-driver stand-in's default)");

            DocumentStore store = new DocumentStore(ConnectionString);

            if (newUser != null)
            {
                string name = newUser[4] ?? newUser[1];
                new UserAccounts(store).Add(newUser[0], newUser[1], newUser[2], newUser[3], name);
                Log.Info("user '{0}' (domain '{1}', role '{2}') written to {3}/SzUser and {3}/User",
                    newUser[1], newUser[0], newUser[3], UserAccounts.AuthDatabase);
                if (port == 0 || licensePort == 0)
                    return 0;
            }

            return Serve(store, port, licensePort, databasePort);
        }

        private static int Serve(DocumentStore store, int port, int licensePort, int databasePort)
        {
            NetManager middleware = new NetManager(new MiddlewareServer(store), "CVA");
            NetManager license = new NetManager(new LicenseServer(), "CVL");
            // The MongoDB port of access.ini's [Database]: a plain listener that takes connections
            // and closes them, so that a client's check for a server there passes. The documents
            // stay in the data folder, which the client's legacy-driver stand-in reads itself.
            // Several stand-ins (test runs side by side) may share the port.
            TcpListener database = databasePort == 0 ? null : new TcpListener(System.Net.IPAddress.Loopback, databasePort);
            if (database != null)
            {
                database.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                database.Start();
            }

            if (!middleware.Start(System.Net.IPAddress.Loopback, port))
            {
                Log.Error("cannot listen on port {0}", port);
                return 1;
            }
            if (!license.Start(System.Net.IPAddress.Loopback, licensePort))
            {
                Log.Error("cannot listen on port {0}", licensePort);
                middleware.Stop();
                return 1;
            }

            Log.Info("Auth + Middleware (key CVA) on port {0}, licence server CVL (key CVL) on port {1}; listening on 127.0.0.1 only",
                port.ToString(CultureInfo.InvariantCulture), licensePort.ToString(CultureInfo.InvariantCulture));

            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                _stopping = true;
            };

            while (!_stopping)
            {
                middleware.PollEvents();
                license.PollEvents();
                while (database != null && database.Pending())
                    database.AcceptTcpClient().Close();
                Thread.Sleep(PollInterval);
            }

            Log.Info("stopping");
            middleware.Stop();
            license.Stop();
            if (database != null)
                database.Stop();
            return 0;
        }

        private static string Value(string[] args, int index)
        {
            if (index >= args.Length)
                throw new ArgumentException("Argument '" + args[index - 1] + "' needs a value.");
            return args[index];
        }

        private static int ParsePort(string[] args, int index)
        {
            int port;
            string text = Value(args, index);
            if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out port) || port < 1 || port > 65535)
                throw new ArgumentException("'" + text + "' is not a port number.");
            return port;
        }

        private static void Usage(TextWriter writer)
        {
            writer.WriteLine("CADvizor.Servers --port <n> --license-port <n> [--db-port <n>] [--data <folder>]");
            writer.WriteLine("CADvizor.Servers [--data <folder>] --add-user <domain> <id> <encryptedPassword> <role> [<name>]");
            writer.WriteLine("  --port          Auth + Middleware port (connect key CVA)");
            writer.WriteLine("  --license-port  CVL licence server port (connect key CVL); it refuses every request");
            writer.WriteLine("  --db-port       also listen on the MongoDB port of access.ini's [Database] (no protocol)");
            writer.WriteLine("  --data          data folder (default: $" + DataVariable + ")");
            writer.WriteLine("  --add-user      write the user to auth/SzUser and auth/User, then exit (or serve, with the ports)");
        }
    }
}
