// Stand-in for Windows Installer: the package file. A package is a zip holding its tables as
// text files in the .idt layout (<Table>.idt: column names, column types, then the table name
// and its key columns, then one row a line, fields split by tabs) and the files it installs
// (Files/<Directory key>/<path>). Values of binary columns (types v/V) are streams kept as
// <Table>/<name> beside the table. Inside a value a line feed is written as \x11, a carriage
// return as \x19 and a tab as \x15.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace WindowsInstaller
{
    public class Table
    {
        public string Name;
        public string[] Columns;
        public string[] Types;
        public string[] Keys;
        public readonly List<object[]> Rows = new List<object[]>();

        public bool isStream(int col) { return char.ToLowerInvariant(Types[col][0]) == 'v'; }

        public int column(string name) { return Array.IndexOf(Columns, name); }

        /// <summary>The row whose key columns hold the same values as the given row, or -1.</summary>
        public int find(object[] row)
        {
            for (int i = 0; i < Rows.Count; i++)
            {
                bool same = true;
                foreach (string key in Keys)
                {
                    int c = column(key);
                    same &= Equals(Rows[i][c] as string, row[c] as string);
                }
                if (same) return i;
            }
            return -1;
        }

        /// <summary>The string value of a column in a row, or null.</summary>
        public string get(object[] row, string col) { return row[column(col)] as string; }
    }

    public class Package
    {
        public readonly Dictionary<string, Table> Tables = new Dictionary<string, Table>(StringComparer.Ordinal);
        /// <summary>Files to install: "Directory key/relative path" to contents.</summary>
        public readonly SortedDictionary<string, byte[]> Files = new SortedDictionary<string, byte[]>(StringComparer.Ordinal);

        public static Package load(string path)
        {
            Package p = new Package();
            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                Dictionary<string, byte[]> streams = new Dictionary<string, byte[]>();
                foreach (ZipArchiveEntry e in zip.Entries)
                {
                    if (e.FullName.EndsWith("/")) continue;
                    byte[] data = read(e);
                    if (!e.FullName.Contains("/") && e.FullName.EndsWith(".idt"))
                        p.parse(Encoding.UTF8.GetString(data));
                    else if (e.FullName.StartsWith("Files/"))
                        p.Files[e.FullName.Substring("Files/".Length)] = data;
                    else
                        streams[e.FullName] = data;
                }
                foreach (Table t in p.Tables.Values)
                    for (int c = 0; c < t.Columns.Length; c++)
                        if (t.isStream(c))
                            foreach (object[] row in t.Rows)
                                if (row[c] != null) row[c] = streams[t.Name + "/" + row[c]];
            }
            return p;
        }

        private static byte[] read(ZipArchiveEntry e)
        {
            using (Stream s = e.Open())
            using (MemoryStream m = new MemoryStream())
            {
                s.CopyTo(m);
                return m.ToArray();
            }
        }

        /// <summary>Adds (or replaces) the table held in the text of an .idt file.</summary>
        public Table parse(string idt)
        {
            string[] lines = idt.Replace("\r\n", "\n").Split('\n');
            Table t = new Table();
            t.Columns = lines[0].Split('\t');
            t.Types = lines[1].Split('\t');
            string[] head = lines[2].Split('\t');
            t.Name = head[0];
            t.Keys = new string[head.Length - 1];
            Array.Copy(head, 1, t.Keys, 0, t.Keys.Length);
            for (int i = 3; i < lines.Length; i++)
            {
                if (lines[i].Length == 0) continue;
                string[] fields = lines[i].Split('\t');
                object[] row = new object[t.Columns.Length];
                for (int c = 0; c < row.Length && c < fields.Length; c++)
                    row[c] = fields[c].Length == 0 ? null : fields[c].Replace('\x11', '\n').Replace('\x19', '\r').Replace('\x15', '\t');
                t.Rows.Add(row);
            }
            Tables[t.Name] = t;
            return t;
        }

        public void save(string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Create))
            using (ZipArchive zip = new ZipArchive(fs, ZipArchiveMode.Create))
            {
                foreach (Table t in Tables.Values)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(string.Join("\t", t.Columns)).Append('\n');
                    sb.Append(string.Join("\t", t.Types)).Append('\n');
                    sb.Append(t.Name).Append(t.Keys.Length > 0 ? "\t" + string.Join("\t", t.Keys) : "").Append('\n');
                    int n = 0;
                    foreach (object[] row in t.Rows)
                    {
                        string[] fields = new string[row.Length];
                        for (int c = 0; c < row.Length; c++)
                        {
                            if (row[c] is byte[])
                            {
                                fields[c] = (n++) + ".ibd";
                                write(zip, t.Name + "/" + fields[c], (byte[])row[c]);
                            }
                            else
                                fields[c] = row[c] == null ? "" : ((string)row[c]).Replace('\n', '\x11').Replace('\r', '\x19').Replace('\t', '\x15');
                        }
                        sb.Append(string.Join("\t", fields)).Append('\n');
                    }
                    write(zip, t.Name + ".idt", Encoding.UTF8.GetBytes(sb.ToString()));
                }
                foreach (KeyValuePair<string, byte[]> f in Files)
                    write(zip, "Files/" + f.Key, f.Value);
            }
        }

        private static void write(ZipArchive zip, string name, byte[] data)
        {
            using (Stream s = zip.CreateEntry(name).Open())
            {
                s.Write(data, 0, data.Length);
            }
        }

        /// <summary>The rows of a table, none when the package has no such table.</summary>
        public IEnumerable<object[]> rows(string table)
        {
            Table t;
            return Tables.TryGetValue(table, out t) ? t.Rows : new List<object[]>();
        }
    }
}
