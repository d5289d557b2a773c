// Stand-in for Windows Installer's msiexec:
//   msiexec /i <package> [/l*[v] <log>] [/qn | /qf] [PROPERTY=value ...]
// installs the package (or repairs it when its ProductCode is installed; REMOVE=ALL uninstalls
// it). Properties come from the Property table, then the command line; Installed is set when the
// product is installed already. Directories are resolved
// from the Directory table (a directory whose key is also a property set on the command line
// goes where that property says; ProgramFilesFolder is the system's, else /opt; a repair keeps the
// folders of the installed product). The install
// copies the package's files, copies the MoveFile rows' files, writes the Registry rows of the
// components whose Condition holds, and records the product (see Products.cs); the files named
// by RemoveFile rows (install mode 2 or 3) are taken away with the product. /qf first shows the
// dialogs of the InstallUISequence table whose Condition holds, built from the Dialog and Control
// tables; their Cancel button ends with 1602. Conditions are terms joined by AND, each PROP,
// NOT PROP or PROP=value. The log (/l) is written in UTF-16. Exit codes: 0, 1602 (cancelled),
// 1603 (failed), 1605 (product not installed), 1619 (package not opened).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WindowsInstaller
{
    public class MsiExec
    {
        private readonly Dictionary<string, string> props = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly Dictionary<string, string> dirs = new Dictionary<string, string>(StringComparer.Ordinal);
        private Package package;
        private StreamWriter log;

        [STAThread]
        public static int Main(string[] args)
        {
            return new MsiExec().run(args);
        }

        private int run(string[] args)
        {
            string packagePath = null;
            // Without /qf no dialog is shown; msiexec itself shows the full UI when no /q option
            // is given.
            bool ui = false;
            try
            {
                for (int i = 0; i < args.Length; i++)
                {
                    string a = args[i];
                    // Every /l form writes the same log whatever letters follow it, and an unknown
                    // option, /x among them, ends with 1603; msiexec reads those letters and
                    // answers an unknown option with 1639.
                    if (a.Equals("/i", StringComparison.OrdinalIgnoreCase)) packagePath = args[++i];
                    else if (a.StartsWith("/l", StringComparison.OrdinalIgnoreCase)) log = new StreamWriter(args[++i], false, Encoding.Unicode);
                    else if (a.Equals("/qf", StringComparison.OrdinalIgnoreCase)) ui = true;
                    else if (a.Equals("/qn", StringComparison.OrdinalIgnoreCase)) ui = false;
                    else if (a.Contains("=")) props[a.Substring(0, a.IndexOf('='))] = a.Substring(a.IndexOf('=') + 1);
                    else throw new ArgumentException("Unknown option " + a);
                }
                try
                {
                    package = Package.load(packagePath);
                }
                catch (Exception e)
                {
                    write("Cannot open package " + packagePath + ": " + e.Message);
                    return 1619;
                }
                foreach (object[] row in package.rows("Property"))
                    if (!props.ContainsKey((string)row[0])) props[(string)row[0]] = (string)row[1] ?? "";
                props["UILevel"] = ui ? "5" : "2";
                string product = props["ProductCode"];
                if (Products.getValue(product, "DisplayName") != null) props["Installed"] = "1";
                write("Product " + product + " (" + props["ProductName"] + " " + props["ProductVersion"] + ") from " + packagePath);
                if (get("REMOVE") == "ALL")
                {
                    if (Products.getValue(product, "DisplayName") == null) return 1605;
                    uninstall(product);
                    return 0;
                }
                // a repair installs where the product is
                foreach (string d in Products.getList(product, "DirectoryPaths"))
                    if (!props.ContainsKey(d.Split('\t')[0])) dirs[d.Split('\t')[0]] = d.Split('\t')[1];
                if (ui && !showDialogs()) return 1602;
                install(product, packagePath);
                return 0;
            }
            catch (Exception e)
            {
                write("Failed: " + e);
                return 1603;
            }
            finally
            {
                if (log != null) log.Close();
            }
        }

        private void write(string line)
        {
            if (log != null) log.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + line);
        }

        private string get(string prop)
        {
            string v;
            return props.TryGetValue(prop, out v) ? v : "";
        }

        private bool holds(string condition)
        {
            if (string.IsNullOrEmpty(condition)) return true;
            foreach (string term in condition.Split(new string[] { " AND " }, StringSplitOptions.None))
            {
                string t = term.Trim();
                bool not = t.StartsWith("NOT ");
                if (not) t = t.Substring(4).Trim();
                int eq = t.IndexOf('=');
                // Only AND joins terms; OR, parentheses and operators such as < or <> are not
                // parsed, unlike the Windows Installer condition syntax.
                bool value = eq < 0 ? get(t).Length > 0 && get(t) != "0" : get(t.Substring(0, eq)) == t.Substring(eq + 1).Trim('"');
                if (value == not) return false;
            }
            return true;
        }

        /// <summary>Replaces each [PROPERTY] in a value by the property's value (a directory's path).</summary>
        private string format(string value)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                int end = value[i] == '[' ? value.IndexOf(']', i) : -1;
                if (end < 0) { sb.Append(value[i]); continue; }
                string name = value.Substring(i + 1, end - i - 1);
                string v;
                // Only plain [name] forms are read; Windows Installer also expands [#file],
                // [$component], [%variable] and [\x] escapes.
                sb.Append(dirs.TryGetValue(name, out v) ? v : get(name));
                i = end;
            }
            return sb.ToString();
        }

        private string resolve(string key)
        {
            string path;
            if (dirs.TryGetValue(key, out path)) return path;
            if (props.TryGetValue(key, out path) && path.Length > 0) return dirs[key] = path.TrimEnd('/', '\\');
            if (key == "ProgramFilesFolder")
            {
                string pf = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                return dirs[key] = pf.Length > 0 ? pf : "/opt";
            }
            Table t = package.Tables["Directory"];
            foreach (object[] row in t.Rows)
            {
                if (t.get(row, "Directory") != key) continue;
                string parent = t.get(row, "Directory_Parent");
                string name = t.get(row, "DefaultDir");
                if (name.Contains("|")) name = name.Substring(name.IndexOf('|') + 1);
                // A root row with no property set for it resolves to /, where Windows Installer
                // places it by the ROOTDRIVE property.
                if (parent == null || parent == key) return dirs[key] = "/";
                return dirs[key] = name == "." ? resolve(parent) : Path.Combine(resolve(parent), name);
            }
            throw new InvalidDataException("No directory " + key);
        }

        private void install(string product, string packagePath)
        {
            // a repair adds to what the product already has
            List<string> files = new List<string>(Products.getList(product, "Files")), created = new List<string>(Products.getList(product, "Directories")), regValues = new List<string>();
            Dictionary<string, string> components = new Dictionary<string, string>();
            foreach (KeyValuePair<string, byte[]> f in package.Files)
            {
                int slash = f.Key.IndexOf('/');
                string target = Path.Combine(resolve(f.Key.Substring(0, slash)), f.Key.Substring(slash + 1));
                makeDir(Path.GetDirectoryName(target), created);
                File.WriteAllBytes(target, f.Value);
                if (!files.Contains(target)) files.Add(target);
                write("Installed " + target);
            }
            Table moves = package.Tables.ContainsKey("MoveFile") ? package.Tables["MoveFile"] : null;
            foreach (object[] row in package.rows("MoveFile"))
            {
                string from = Path.Combine(get(moves.get(row, "SourceFolder")), moves.get(row, "SourceName"));
                // SourceName is taken as one file name; Windows Installer also accepts wildcards
                // there.
                string to = Path.Combine(resolve(moves.get(row, "DestFolder")), moves.get(row, "DestName") ?? moves.get(row, "SourceName"));
                makeDir(Path.GetDirectoryName(to), created);
                File.Copy(from, to, true);
                if (moves.get(row, "Options") == "1") File.Delete(from);
                write("Moved " + from + " to " + to);
            }
            Table removes = package.Tables.ContainsKey("RemoveFile") ? package.Tables["RemoveFile"] : null;
            // Rows of mode 1 or 3 delete nothing during this install, unlike Windows Installer,
            // which removes their files as it installs.
            foreach (object[] row in package.rows("RemoveFile"))
                if (removes.get(row, "InstallMode") != "1" && !files.Contains(Path.Combine(resolve(removes.get(row, "DirProperty")), removes.get(row, "FileName"))))
                    files.Add(Path.Combine(resolve(removes.get(row, "DirProperty")), removes.get(row, "FileName")));
            Table comps = package.Tables["Component"];
            List<string> installedComps = new List<string>();
            foreach (object[] row in comps.Rows)
            {
                if (!holds(comps.get(row, "Condition"))) continue;
                installedComps.Add(comps.get(row, "Component"));
                components[comps.get(row, "ComponentId")] = resolve(comps.get(row, "Directory_"));
            }
            Table reg = package.Tables.ContainsKey("Registry") ? package.Tables["Registry"] : null;
            foreach (object[] row in package.rows("Registry"))
            {
                if (!installedComps.Contains(reg.get(row, "Component_"))) continue;
                string key = format(reg.get(row, "Key")), name = reg.get(row, "Name"), value = format(reg.get(row, "Value") ?? "");
                // Every row goes under HKEY_LOCAL_MACHINE as a string; Windows Installer picks the
                // hive from the Root column and stores #-prefixed values as numbers or binary.
                using (RegistryKey k = Registry.LocalMachine.CreateSubKey(key))
                {
                    k.SetValue(name, value);
                }
                regValues.Add(key + "\t" + name);
                write("Registry " + key + " " + name + "=" + value);
            }
            Directory.CreateDirectory(Products.getCacheFolder());
            string cached = Path.Combine(Products.getCacheFolder(), product + ".msi");
            if (!Path.GetFullPath(packagePath).Equals(Path.GetFullPath(cached))) File.Copy(packagePath, cached, true);
            Dictionary<string, object> values = new Dictionary<string, object>();
            values["DisplayName"] = props["ProductName"];
            values["DisplayVersion"] = props["ProductVersion"];
            values["UpgradeCode"] = get("UpgradeCode");
            values["LocalPackage"] = cached;
            values["Files"] = files.ToArray();
            values["Directories"] = created.ToArray();
            values["RegistryValues"] = regValues.ToArray();
            List<string> dirPaths = new List<string>();
            foreach (KeyValuePair<string, string> d in dirs) dirPaths.Add(d.Key + "\t" + d.Value);
            values["DirectoryPaths"] = dirPaths.ToArray();
            Products.record(product, values, components);
            write("Installed product " + product);
        }

        private static void makeDir(string dir, List<string> created)
        {
            if (Directory.Exists(dir)) return;
            makeDir(Path.GetDirectoryName(dir), created);
            Directory.CreateDirectory(dir);
            created.Add(dir);
        }

        private void uninstall(string product)
        {
            foreach (string f in Products.getList(product, "Files"))
                if (File.Exists(f)) File.Delete(f);
            string[] created = Products.getList(product, "Directories");
            for (int i = created.Length - 1; i >= 0; i--)
                if (Directory.Exists(created[i]) && Directory.GetFileSystemEntries(created[i]).Length == 0) Directory.Delete(created[i]);
            foreach (string v in Products.getList(product, "RegistryValues"))
            {
                string[] kv = v.Split('\t');
                using (RegistryKey k = Registry.LocalMachine.OpenSubKey(kv[0], true))
                {
                    if (k != null) k.DeleteValue(kv[1], false);
                }
            }
            string cached = Products.getValue(product, "LocalPackage");
            Products.forget(product);
            if (cached != null && File.Exists(cached)) File.Delete(cached);
            write("Removed product " + product);
        }

        /// <summary>Shows the dialogs in sequence; false when one is cancelled.</summary>
        private bool showDialogs()
        {
            Table seq = package.Tables["InstallUISequence"];
            List<object[]> rows = new List<object[]>(seq.Rows);
            // Negative sequence numbers sort first and are shown like the rest, though Windows
            // Installer keeps them for exit dialogs; each row's Action is taken as a dialog name,
            // so no action in this table is run.
            rows.Sort((a, b) => int.Parse(seq.get(a, "Sequence")).CompareTo(int.Parse(seq.get(b, "Sequence"))));
            Application.EnableVisualStyles();
            foreach (object[] row in rows)
            {
                if (!holds(seq.get(row, "Condition"))) continue;
                using (Form dialog = buildDialog(seq.get(row, "Action")))
                {
                    if (dialog.ShowDialog() != DialogResult.OK) return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A fixed 1.5 pixels per dialog unit, where Windows Installer scales its units to the
        /// dialog font.
        /// </summary>
        private const float UNIT = 1.5f;

        private Form buildDialog(string name)
        {
            Table dt = package.Tables["Dialog"], ct = package.Tables["Control"];
            object[] d = dt.Rows.Find(r => dt.get(r, "Dialog") == name);
            Form form = new Form();
            form.Text = format(dt.get(d, "Title") ?? "");
            form.ClientSize = new Size((int)(int.Parse(dt.get(d, "Width")) * UNIT), (int)(int.Parse(dt.get(d, "Height")) * UNIT));
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            foreach (object[] row in ct.Rows)
            {
                if (ct.get(row, "Dialog_") != name) continue;
                string type = ct.get(row, "Type"), text = format(ct.get(row, "Text") ?? ""), property = ct.get(row, "Property");
                Control c;
                // Types other than these three become labels, and a {\Style} prefix in Text is
                // shown as written rather than taken from the TextStyle table.
                if (type == "ScrollableText") c = new RichTextBox { Rtf = text, ReadOnly = true };
                else if (type == "PushButton") c = new Button { Text = text };
                else if (type == "CheckBox")
                {
                    CheckBox box = new CheckBox { Text = text, Checked = get(property).Length > 0 };
                    box.CheckedChanged += (s, e) => props[property] = box.Checked ? "1" : "";
                    c = box;
                }
                else c = new Label { Text = text };
                c.Bounds = new Rectangle((int)(int.Parse(ct.get(row, "X")) * UNIT), (int)(int.Parse(ct.get(row, "Y")) * UNIT),
                    (int)(int.Parse(ct.get(row, "Width")) * UNIT), (int)(int.Parse(ct.get(row, "Height")) * UNIT));
                form.Controls.Add(c);
                // Buttons act only as the dialog's default or cancel key; the ControlEvent table
                // is not read.
                if (ct.get(row, "Control") == dt.get(d, "Control_Default")) { ((Button)c).DialogResult = DialogResult.OK; form.AcceptButton = (Button)c; }
                if (ct.get(row, "Control") == dt.get(d, "Control_Cancel")) { ((Button)c).DialogResult = DialogResult.Cancel; form.CancelButton = (Button)c; }
            }
            return form;
        }
    }
}
