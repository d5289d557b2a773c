// Stand-in for Windows Installer's automation (COM) API, namespace WindowsInstaller: Installer,
// Database, View, Record, StringList. Databases are package files (see Package.cs); installed
// products are read from the records that msiexec keeps (see Products.cs). Failures raise
// COMException as the real API does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace WindowsInstaller
{
    public enum MsiOpenDatabaseMode { msiOpenDatabaseModeReadOnly = 0, msiOpenDatabaseModeTransact = 1, msiOpenDatabaseModeDirect = 2 }
    public enum MsiColumnInfo { msiColumnInfoNames = 0, msiColumnInfoTypes = 1 }
    public enum MsiViewModify { msiViewModifyInsert = 1, msiViewModifyReplace = 4 }

    public interface StringList : IEnumerable { }

    public interface Record
    {
        int FieldCount { get; }
        string get_StringData(int field);
        void set_StringData(int field, string value);
        void SetStream(int field, string filePath);
    }

    public interface View
    {
        void Execute(Record parameters);
        Record Fetch();
        Record get_ColumnInfo(MsiColumnInfo info);
        void Modify(MsiViewModify mode, Record record);
        void Close();
    }

    public interface Database
    {
        View OpenView(string sql);
        void Import(string folder, string file);
        void Commit();
    }

    public interface Installer
    {
        StringList get_RelatedProducts(string upgradeCode);
        string get_ComponentPath(string product, string component);
        string get_ProductInfo(string product, string attribute);
        Database OpenDatabase(string path, object openMode);
        Record CreateRecord(int count);
        Record LastErrorRecord();
    }

    public class InstallerClass : Installer
    {
        private static Record lastError;

        internal static COMException fail(string message)
        {
            // The message text goes in field 1 of the error record. Windows Installer's last-error
            // record instead holds an error number in field 1, with its parameters in the later
            // fields.
            lastError = new RecordClass(new object[] { message });
            return new COMException(message);
        }

        public StringList get_RelatedProducts(string upgradeCode)
        {
            StringListClass list = new StringListClass();
            foreach (string code in Products.getProductCodes())
                if (string.Equals(Products.getValue(code, "UpgradeCode"), upgradeCode, StringComparison.OrdinalIgnoreCase))
                    list.codes.Add(code);
            return list;
        }

        public string get_ComponentPath(string product, string component)
        {
            string path = Products.getComponentPath(product, component);
            if (path == null) throw fail("Unknown product or component " + product + " " + component);
            return path;
        }

        public string get_ProductInfo(string product, string attribute)
        {
            string value = Products.getValue(product, Products.infoName(attribute));
            if (value == null) throw fail("Unknown product or property " + product + " " + attribute);
            return value;
        }

        public Database OpenDatabase(string path, object openMode)
        {
            try
            {
                return new DatabaseClass(path, Package.load(path), (MsiOpenDatabaseMode)Convert.ToInt32(openMode) != MsiOpenDatabaseMode.msiOpenDatabaseModeReadOnly);
            }
            catch (Exception e)
            {
                throw fail("OpenDatabase," + path + ": " + e.Message);
            }
        }

        public Record CreateRecord(int count) { return new RecordClass(new object[count]); }

        /// <summary>
        /// This returns the same record on every call until the next failure. Windows Installer
        /// releases the last-error record once it has been read.
        /// </summary>
        public Record LastErrorRecord() { return lastError; }
    }

    public class StringListClass : StringList
    {
        internal readonly List<string> codes = new List<string>();
        public IEnumerator GetEnumerator() { return codes.GetEnumerator(); }
    }

    public class RecordClass : Record
    {
        internal object[] fields;

        internal RecordClass(object[] fields) { this.fields = fields; }

        public int FieldCount { get { return fields.Length; } }

        public string get_StringData(int field) { return field >= 1 && field <= fields.Length ? (fields[field - 1] as string ?? "") : ""; }

        public void set_StringData(int field, string value)
        {
            if (field < 1 || field > fields.Length) throw InstallerClass.fail("StringData," + field);
            fields[field - 1] = string.IsNullOrEmpty(value) ? null : value;
        }

        public void SetStream(int field, string filePath)
        {
            if (field < 1 || field > fields.Length) throw InstallerClass.fail("SetStream," + field);
            fields[field - 1] = System.IO.File.ReadAllBytes(filePath);
        }

        public override string ToString()
        {
            string[] s = new string[fields.Length];
            for (int i = 0; i < s.Length; i++) s[i] = fields[i] is byte[] ? "[stream]" : fields[i] as string;
            return string.Join(", ", s);
        }
    }

    public class DatabaseClass : Database
    {
        private readonly string path;
        private readonly Package package;
        private readonly bool writable;

        internal DatabaseClass(string path, Package package, bool writable)
        {
            this.path = path;
            this.package = package;
            this.writable = writable;
        }

        /// <summary>Only the query "SELECT * FROM `Table`" is understood.</summary>
        public View OpenView(string sql)
        {
            Match m = Regex.Match(sql, @"^\s*SELECT\s+\*\s+FROM\s+`?(\w+)`?\s*$", RegexOptions.IgnoreCase);
            Table t;
            if (!m.Success || !package.Tables.TryGetValue(m.Groups[1].Value, out t)) throw InstallerClass.fail("OpenView," + sql);
            return new ViewClass(t);
        }

        /// <summary>Adds the table of an .idt file. Packages here are always UTF-8 (code page
        /// 65001), so a _ForceCodepage file changes nothing.</summary>
        public void Import(string folder, string file)
        {
            string text = System.IO.File.ReadAllText(System.IO.Path.Combine(folder, file));
            if (!text.Replace("\r\n", "\n").Contains("\t_ForceCodepage"))
                package.parse(text);
        }

        public void Commit()
        {
            if (!writable) throw InstallerClass.fail("Commit,read-only database " + path);
            package.save(path);
        }
    }

    public class ViewClass : View
    {
        private readonly Table table;
        private List<object[]> rows;
        private int next;

        internal ViewClass(Table table) { this.table = table; }

        public void Execute(Record parameters)
        {
            // The parameters record is ignored and every row of the table is returned. Windows
            // Installer binds the fields of the record to the ? markers of the query.
            rows = new List<object[]>(table.Rows);
            next = 0;
        }

        public Record Fetch()
        {
            if (rows == null) throw InstallerClass.fail("Fetch before Execute");
            return next < rows.Count ? new RecordClass((object[])rows[next++].Clone()) : null;
        }

        public Record get_ColumnInfo(MsiColumnInfo info)
        {
            return new RecordClass((object[])(info == MsiColumnInfo.msiColumnInfoNames ? table.Columns : table.Types).Clone());
        }

        public void Modify(MsiViewModify mode, Record record)
        {
            object[] row = new object[table.Columns.Length];
            Array.Copy(((RecordClass)record).fields, row, Math.Min(row.Length, record.FieldCount));
            int at = table.find(row);
            if (mode == MsiViewModify.msiViewModifyInsert && at >= 0) throw InstallerClass.fail("Modify,insert of an existing row in " + table.Name);
            if (at >= 0) table.Rows[at] = row;
            else table.Rows.Add(row);
        }

        public void Close() { rows = null; }
    }
}
