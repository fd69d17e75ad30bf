// Stand-in for the program's string table. Its strings are hidden and stay hidden: this holds none of
// them and decodes nothing. GetString(id) gives the value that an optional plain table file beside the
// program (StringTable.txt, one "id<TAB>value" a line) holds for id, else null. The project ships none.
using System;
using System.Collections.Generic;
using System.IO;

namespace KeywordCombi.Support
{
    static class StringTable
    {
        static Dictionary<int, string> table;

        public static string GetString(int id)
        {
            if (table == null)
            {
                table = new Dictionary<int, string>();
                string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StringTable.txt");
                if (File.Exists(file))
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] parts = line.Split(new[] { '\t' }, 2);
                        table[int.Parse(parts[0])] = parts[1];
                    }
            }
            string value;
            return table.TryGetValue(id, out value) ? value : null;
        }
    }
}
