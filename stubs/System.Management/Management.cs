// Stand-in for WMI (System.Management), which is a Windows service: only the members the Utility
// library calls. Queries of the form SELECT ... FROM Class [WHERE Property LIKE 'pattern'] are
// answered from the text file named by the environment variable WMI_INSTANCES: one instance a
// line, the class name, then Property=Value fields, tab-separated. When WMI_INSTANCES names a file that
// does not exist, WMI counts as unreachable and Connect throws ManagementException.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Management
{
    public enum ImpersonationLevel
    {
        Impersonate
    }

    public enum AuthenticationLevel
    {
        Default
    }

    public class ConnectionOptions
    {
        public ImpersonationLevel Impersonation { get; set; }

        public AuthenticationLevel Authentication { get; set; }

        public bool EnablePrivileges { get; set; }
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public class ManagementScope
    {
        public ManagementPath Path { get; set; }

        public ConnectionOptions Options { get; set; }

        /// <summary>
        /// Only the local instance file is served, so connecting only checks that it is there.
        /// </summary>
        public void Connect()
        {
            // Path and Options are ignored, so any namespace connects. The real Connect binds to
            // the WMI namespace the path names.
            var file = Environment.GetEnvironmentVariable("WMI_INSTANCES");
            if (!string.IsNullOrEmpty(file) && !File.Exists(file))
            {
                throw new ManagementException("WMI is not reachable: " + file + " does not exist.");
            }
        }
    }

    public class ManagementException : SystemException
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ObjectQuery
    {
        public ObjectQuery(string queryString)
        {
            QueryString = queryString;
        }

        public string QueryString { get; }
    }

    public class ManagementObject
    {
        private readonly Dictionary<string, string> _properties;

        internal ManagementObject(string className, Dictionary<string, string> properties)
        {
            ClassName = className;
            _properties = properties;
        }

        internal string ClassName { get; }

        /// <summary>
        /// A property the instance does not hold gives null.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                string value;
                // The real indexer throws ManagementException for a property the class does not
                // have, and gives typed values such as UInt32, while here every value is a string.
                return _properties.TryGetValue(propertyName, out value) ? value : null;
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            _objects = objects;
        }

        public int Count => _objects.Count;

        public IEnumerator GetEnumerator() => _objects.GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private static readonly Regex Query = new Regex(
            @"^\s*SELECT\s+.+?\s+FROM\s+(?<class>\w+)(\s+WHERE\s+(?<property>\w+)\s+LIKE\s+'(?<pattern>[^']*)')?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private readonly string _query;

        public ManagementObjectSearcher(string queryString)
        {
            _query = queryString;
        }

        public ManagementObjectSearcher(ManagementScope scope, ObjectQuery query)
        {
            // The scope is ignored. The real searcher runs the query in that scope.
            _query = query.QueryString;
        }

        public ManagementObjectCollection Get()
        {
            var match = Query.Match(_query);
            if (!match.Success)
            {
                throw new ArgumentException("Unsupported query: " + _query);
            }

            var found = ReadInstances()
                .Where(o => string.Equals(o.ClassName, match.Groups["class"].Value, StringComparison.OrdinalIgnoreCase));
            if (match.Groups["property"].Success)
            {
                var like = new Regex(
                    "^" + string.Concat(match.Groups["pattern"].Value.Select(LikeToRegex)) + "$",
                    RegexOptions.IgnoreCase | RegexOptions.Singleline);
                found = found.Where(o => o[match.Groups["property"].Value] is string value && like.IsMatch(value));
            }
            return new ManagementObjectCollection(found.ToList());
        }

        public void Dispose()
        {
        }

        private static string LikeToRegex(char c)
        {
            // WQL LIKE also treats [ ] ranges and ^ as special, while here they match only
            // themselves.
            return c == '%' ? ".*" : c == '_' ? "." : Regex.Escape(c.ToString());
        }

        private static IEnumerable<ManagementObject> ReadInstances()
        {
            var file = Environment.GetEnvironmentVariable("WMI_INSTANCES");
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
            {
                yield break;
            }

            foreach (var line in File.ReadAllLines(file))
            {
                var fields = line.Split('\t');
                if (fields[0].Trim().Length == 0)
                {
                    continue;
                }

                var properties = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (var field in fields.Skip(1))
                {
                    var equals = field.IndexOf('=');
                    if (equals > 0)
                    {
                        properties[field.Substring(0, equals)] = field.Substring(equals + 1);
                    }
                }
                yield return new ManagementObject(fields[0].Trim(), properties);
            }
        }
    }
}
