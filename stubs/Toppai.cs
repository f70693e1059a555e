// Stand-in for the IsoWin device driver, which is not in this repository: no device is reached.
// It keeps the device's values in a static table, name to items, filled at first use from the file
// named by TOPPAI_DATA (one name=value a line; comma-separated integers, else the value's UTF-8
// bytes). It keeps every value it is sent, and each call prints one line: kind, name, value.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace IsoWin
{
    class Toppai : IDisposable
    {
        public static readonly Dictionary<string, int[]> Table = Load(Environment.GetEnvironmentVariable("TOPPAI_DATA"));
        public static readonly List<object> Sent = new List<object>();

        static Dictionary<string, int[]> Load(string path)
        {
            Dictionary<string, int[]> table = new Dictionary<string, int[]>();
            if (!string.IsNullOrEmpty(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int at = line.IndexOf('=');
                    if (at > 0)
                    {
                        table[line.Substring(0, at)] = Parse(line.Substring(at + 1));
                    }
                }
            }
            return table;
        }

        public static int[] Parse(string value)
        {
            string[] parts = value.Split(',');
            int number;
            if (parts.All(part => int.TryParse(part, out number)))
            {
                return parts.Select(part => int.Parse(part)).ToArray();
            }
            return Encoding.UTF8.GetBytes(value).Select(b => (int)b).ToArray();
        }

        static void Log(string call, int kind, string name, object value)
        {
            Console.WriteLine(call + " " + kind + " " + name + " " + value);
        }

        public int ExecuteFactoryEventProc(int kind, int code, string name, ref int value)
        {
            int[] values;
            if (!Table.TryGetValue(name, out values))
            {
                Log("Execute", kind, name, "missing");
                return 1;
            }
            if (values.Length > 0)
            {
                value = values[0];
            }
            Log("Execute", kind, name, value);
            return 0;
        }

        public int ReadDataFactoryEventProc(int kind, int code, string name, ref object[] items, int dataType, int count)
        {
            int[] values;
            if (!Table.TryGetValue(name, out values))
            {
                Log("Read", kind, name, "missing");
                return 1;
            }
            for (int i = 0; i < Math.Min(items.Length, values.Length); i++)
            {
                items[i] = dataType == 4 ? (object)(byte)values[i] : values[i];
            }
            Log("Read", kind, name, string.Join(",", values));
            return 0;
        }

        public int SetFactoryEventProc(int kind, int code, string name, object value, int valueType)
        {
            Sent.Add(value);
            Log("Set", kind, name, value);
            return 0;
        }

        public int WriteDataFactoryEventProc(int kind, int code, string name, ref object[] items, int dataType, int count)
        {
            Table[name] = items.Select(item => Convert.ToInt32(item)).ToArray();
            Log("Write", kind, name, string.Join(",", Table[name]));
            return 0;
        }

        public void Dispose()
        {
        }
    }
}
