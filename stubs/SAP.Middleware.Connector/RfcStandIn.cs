// Stand-in for the SAP .NET connector (SAP.Middleware.Connector), not the real library: the types and
// members WiringSystem.Presentor calls (destination from logon parameters, repository, functions with
// import values and tables, Invoke). SAP can't be reached here, so Invoke answers from a local file:
// the JSON file named by the environment variable CADVIZOR_SAP_DATA, else SapRfcData.json beside the
// program. It maps each function name to its tables, each a list of rows (field name -> value):
//     { "ZMMF_SEND_INFORECORD": { "ET_DATA": [ { "MATNR": "M-1", "NETPR": "120", ... } ] } }
// Invoke fills every table the file lists for the function with those rows and leaves the function's
// other tables as the caller filled them. Each call (function, import values, the rows of the tables
// the caller filled) is appended as one JSON line to the file named like the data file with ".calls"
// added, so what the program sends (for example the option rows of ZMD_RECEIVE_PLM_OPTION) can be read
// back. A missing data file fails the call as an unreachable system does (RfcCommunicationException).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SAP.Middleware.Connector
{
    /// <summary>Logon parameters of a destination (name -> value), with the connector's parameter names.</summary>
    public class RfcConfigParameters : Dictionary<string, string>
    {
        public const string Name = "NAME";
        public const string MessageServerHost = "MSHOST";
        public const string LogonGroup = "GROUP";
        public const string Client = "CLIENT";
        public const string User = "USER";
        public const string Password = "PASSWD";
        public const string Language = "LANG";
        public const string MessageServerService = "MSSERV";
        public const string SystemNumber = "SYSNR";

        public RfcConfigParameters() : base(StringComparer.OrdinalIgnoreCase) { }
    }

    /// <summary>The connector's base exception.</summary>
    public class RfcBaseException : Exception
    {
        public RfcBaseException(string message) : base(message) { }
    }

    /// <summary>The system could not be reached.</summary>
    public class RfcCommunicationException : RfcBaseException
    {
        public RfcCommunicationException(string message) : base(message) { }
    }

    /// <summary>Wrong use of the connector (missing logon parameter, unknown field ...).</summary>
    public class RfcInvalidParameterException : RfcBaseException
    {
        public RfcInvalidParameterException(string message) : base(message) { }
    }

    public static class RfcDestinationManager
    {
        /// <summary>A destination for the given logon parameters; a destination needs a name.</summary>
        public static RfcDestination GetDestination(RfcConfigParameters parameters)
        {
            if (parameters == null || !parameters.TryGetValue(RfcConfigParameters.Name, out var name) || string.IsNullOrEmpty(name))
                throw new RfcInvalidParameterException("The destination has no NAME parameter.");
            return new RfcDestination(name, new Dictionary<string, string>(parameters, StringComparer.OrdinalIgnoreCase));
        }
    }

    public class RfcDestination
    {
        internal RfcDestination(string name, IDictionary<string, string> parameters)
        {
            Name = name;
            Parameters = parameters;
            Repository = new RfcRepository(this);
        }

        public string Name { get; }
        internal IDictionary<string, string> Parameters { get; }
        public RfcRepository Repository { get; }

        /// <summary>The data file the calls are answered from.</summary>
        internal static string DataFile
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("CADVIZOR_SAP_DATA");
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SapRfcData.json") : path;
            }
        }
    }

    public class RfcRepository
    {
        private readonly RfcDestination _destination;

        internal RfcRepository(RfcDestination destination) { _destination = destination; }

        public IRfcFunction CreateFunction(string name)
        {
            if (string.IsNullOrEmpty(name)) throw new RfcInvalidParameterException("No function name.");
            return new RfcFunction(name.ToUpperInvariant());
        }
    }

    public class RfcElementMetadata
    {
        internal RfcElementMetadata(string name) { Name = name; }
        public string Name { get; }
    }

    public interface IRfcStructure
    {
        string GetString(string name);
        void SetValue(string name, object value);
    }

    public interface IRfcTable : IEnumerable<IRfcStructure>
    {
        /// <summary>Number of fields of a row.</summary>
        int ElementCount { get; }
        int RowCount { get; }
        RfcElementMetadata GetElementMetadata(int index);
        /// <summary>Adds an empty row and makes it the current row.</summary>
        void Append();
        /// <summary>Sets a field of the current row.</summary>
        void SetValue(string name, object value);
        string GetString(string name);
        void Clear();
    }

    public interface IRfcFunction
    {
        string Name { get; }
        void SetValue(string name, object value);
        string GetString(string name);
        IRfcTable GetTable(string name);
        void Invoke(RfcDestination destination);
    }

    internal class RfcStructure : IRfcStructure
    {
        internal readonly Dictionary<string, string> Fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly RfcTable _table;

        internal RfcStructure(RfcTable table) { _table = table; }

        public string GetString(string name)
        {
            return Fields.TryGetValue(name, out var value) ? value : "";
        }

        public void SetValue(string name, object value)
        {
            _table.AddField(name);
            Fields[name] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? "";
        }
    }

    internal class RfcTable : IRfcTable
    {
        private readonly List<string> _fields = new List<string>();
        internal readonly List<RfcStructure> Rows = new List<RfcStructure>();
        private int _current = -1;

        internal void AddField(string name)
        {
            if (!_fields.Contains(name, StringComparer.OrdinalIgnoreCase)) _fields.Add(name.ToUpperInvariant());
        }

        public int ElementCount => _fields.Count;
        public int RowCount => Rows.Count;

        public RfcElementMetadata GetElementMetadata(int index) => new RfcElementMetadata(_fields[index]);

        public void Append()
        {
            Rows.Add(new RfcStructure(this));
            _current = Rows.Count - 1;
        }

        private RfcStructure Current
        {
            get
            {
                if (_current < 0 || _current >= Rows.Count) throw new RfcInvalidParameterException("The table has no current row.");
                return Rows[_current];
            }
        }

        public void SetValue(string name, object value) => Current.SetValue(name, value);
        public string GetString(string name) => Current.GetString(name);

        public void Clear()
        {
            Rows.Clear();
            _current = -1;
        }

        public IEnumerator<IRfcStructure> GetEnumerator()
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                _current = i;
                yield return Rows[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    internal class RfcFunction : IRfcFunction
    {
        private readonly Dictionary<string, string> _imports = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, RfcTable> _tables = new Dictionary<string, RfcTable>(StringComparer.OrdinalIgnoreCase);

        internal RfcFunction(string name) { Name = name; }

        public string Name { get; }

        public void SetValue(string name, object value)
        {
            _imports[name] = Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? "";
        }

        public string GetString(string name) => _imports.TryGetValue(name, out var v) ? v : "";

        public IRfcTable GetTable(string name)
        {
            if (!_tables.TryGetValue(name, out var table))
            {
                table = new RfcTable();
                _tables[name] = table;
            }
            return table;
        }

        public void Invoke(RfcDestination destination)
        {
            if (destination == null) throw new ArgumentNullException(nameof(destination));
            string file = RfcDestination.DataFile;
            if (!File.Exists(file))
                throw new RfcCommunicationException("SAP system " + destination.Name + " is not reachable: no data file " + file + ".");

            LogCall(file + ".calls");

            var data = JObject.Parse(File.ReadAllText(file));
            if (!(data.GetValue(Name, StringComparison.OrdinalIgnoreCase) is JObject answer)) return;
            foreach (var tableEntry in answer.Properties())
            {
                var table = (RfcTable)GetTable(tableEntry.Name);
                table.Clear();
                if (!(tableEntry.Value is JArray rows)) continue;
                foreach (var row in rows.OfType<JObject>())
                {
                    table.Append();
                    foreach (var field in row.Properties())
                        table.SetValue(field.Name, field.Value.Type == JTokenType.Null ? "" : field.Value.ToString());
                }
            }
        }

        private void LogCall(string logFile)
        {
            var call = new JObject
            {
                ["function"] = Name,
                ["time"] = DateTime.Now.ToString("s"),
                ["imports"] = JObject.FromObject(_imports),
                ["tables"] = new JObject(_tables.Where(t => t.Value.RowCount > 0).Select(t =>
                    new JProperty(t.Key, new JArray(t.Value.Rows.Select(r => JObject.FromObject(r.Fields))))))
            };
            File.AppendAllText(logFile, call.ToString(Formatting.None) + Environment.NewLine);
        }
    }
}
