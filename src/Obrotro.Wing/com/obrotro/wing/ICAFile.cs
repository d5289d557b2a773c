using System.Collections.Generic;
using System.Text;
using com.obrotro.authentication.tokens;
using com.obrotro.wing.types;

namespace com.obrotro.wing
{
	/// <summary>
	/// An ICA launch file: named sections of key=value lines, in the order they were first set.
	/// Section and key names are matched ignoring case, as the client reads them.
	///
	/// The application's section is named "_$_APPNAME_$_" (and listed under [ApplicationServers]
	/// by that name), in templates and in files built by fromLaunchInfo, so callers can read and
	/// set it without knowing the name; the text of a built file gives the application's name
	/// there.
	/// </summary>
	public class ICAFile
	{
		/// <summary>
		/// Stands for the application's section name in templates.
		/// </summary>
		public const string APPNAME_PLACEHOLDER = "_$_APPNAME_$_";

		private const string CRLF = "\r\n";

		private List<Section> sections = new List<Section>();

		/// <summary>
		/// Replaces the placeholder in the file's text; null leaves it.
		/// </summary>
		private string appName;

		/// <summary>
		/// Reads a file in the ICA format. Blank lines and lines starting with ';' are skipped,
		/// as are key=value lines before the first section. A line that is neither a section
		/// header nor key=value is skipped when lenient is set, else it fails the read.
		/// </summary>
		/// <exception cref="java.io.IOException">on a malformed line when not lenient</exception>
		public static ICAFile fromReader(java.io.Reader reader, bool lenient)
		{
			ICAFile file = new ICAFile();
			Section current = null;
			StringBuilder text = new StringBuilder();
			int c;
			while ((c = reader.read()) != -1)
			{
				text.Append((char) c);
			}
			string[] lines = text.ToString().Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.Length == 0 || line[0] == ';')
				{
					continue;
				}
				if (line[0] == '[' && line[line.Length - 1] == ']')
				{
					current = file.getSection(line.Substring(1, line.Length - 2).Trim(), true);
				}
				else if (line.IndexOf('=') > 0)
				{
					if (current != null)
					{
						int eq = line.IndexOf('=');
						current.set(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim());
					}
				}
				else if (!lenient)
				{
					throw new java.io.IOException("Malformed line " + (i + 1) + " in ICA file: " + line);
				}
			}
			return file;
		}

		/// <summary>
		/// The value of key in section, or null when either is missing.
		/// </summary>
		public virtual string getValue(string section, string key)
		{
			Section s = getSection(section, false);
			return s == null ? null : s.get(key);
		}

		/// <summary>
		/// Sets key in section, adding the section as needed; a null value removes the key.
		/// </summary>
		public virtual void setValue(string section, string key, string value)
		{
			Section s = getSection(section, value != null);
			if (s != null)
			{
				s.set(key, value);
			}
		}

		/// <summary>
		/// The file's text, with CRLF line ends.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			foreach (Section s in sections)
			{
				sb.Append('[').Append(named(s.name)).Append(']').Append(CRLF);
				for (int i = 0; i < s.keys.Count; i++)
				{
					sb.Append(named(s.keys[i])).Append('=').Append(s.values[i]).Append(CRLF);
				}
			}
			return sb.ToString();
		}

		private string named(string name)
		{
			return appName != null && APPNAME_PLACEHOLDER.Equals(name) ? appName : name;
		}

		/// <summary>
		/// Builds the launch file for a remote launch. The defaults come first, the launch
		/// details override them, and the overrides (a site's template) override both; either
		/// template may be null. The file's text names the application's section by the
		/// application's friendly name, else its internal name.
		/// </summary>
		public static ICAFile fromLaunchInfo(AppLaunchInfo info, ICAFile defaults, ICAFile overrides)
		{
			string app = APPNAME_PLACEHOLDER;
			ICAFile file = new ICAFile();
			file.appName = info.getFriendlyName() != null && info.getFriendlyName().Length > 0 ? info.getFriendlyName() : info.getInternalName();
			file.merge(defaults);

			file.setValue("WFClient", "Version", "2");
			if (info.getIncludeClientName())
			{
				file.setValue("WFClient", "ClientName", info.getClientName());
			}
			file.setValue("ApplicationServers", app, "");

			file.setValue(app, "Address", info.getServerAddress() == null ? null : info.getServerAddress().ToString());
			file.setValue(app, "InitialProgram", "#" + info.getInternalName());
			file.setValue(app, "LongCommandLine", info.getCommandLine());
			file.setValue(app, "LaunchReference", info.getLaunchReference());

			AccessToken token = info.getAccessToken();
			if (token is MPSAuthTicket)
			{
				MPSAuthTicket ticket = (MPSAuthTicket) token;
				file.setValue(app, "LogonTicketType", ticket.getTicketType());
				file.setValue(app, "LogonTicket", ticket.getTicketValue());
				if (info.getOverlayCredentialsWithTicket())
				{
					// The ticket's parts stand in the autologon credentials, so clients that do
					// not read the ticket keys still log on with it.
					file.setValue(app, "Username", ticket.getTicketUser());
					file.setValue(app, "Domain", ticket.getTicketDomain());
					file.setValue(app, "ClearPassword", ticket.getTicketPassword());
				}
			}
			if (info.getUsePassthroughAuth())
			{
				file.setValue(app, "UseLocalUserAndPassword", "On");
			}
			if (info.getUseSmartCardAuth())
			{
				file.setValue(app, "UseSmartCard", "On");
			}

			file.setValue(app, "TWIMode", info.getSeamless() ? "On" : "Off");
			AppDisplaySize size = info.getDisplaySize();
			if (!info.getSeamless() && size != null)
			{
				if (size.isPercentage())
				{
					file.setValue(app, "ScreenPercent", java.lang.Integer.toString(size.getPercentage()));
				}
				else if (size.isPixels())
				{
					file.setValue(app, "DesiredHRES", java.lang.Long.toString(size.getWidth()));
					file.setValue(app, "DesiredVRES", java.lang.Long.toString(size.getHeight()));
				}
			}
			if (info.getColorDepth() != null)
			{
				file.setValue(app, "DesiredColor", java.lang.Integer.toString(info.getColorDepth().toICA()));
			}
			AudioQuality audio = info.getAudioQuality();
			if (audio != null)
			{
				file.setValue(app, "ClientAudio", audio == AudioQuality.OFF ? "Off" : "On");
				if (audio != AudioQuality.OFF)
				{
					file.setValue(app, "AudioBandwidthLimit", audio == AudioQuality.HIGH ? "0" : audio == AudioQuality.MEDIUM ? "1" : "2");
				}
			}
			if (info.getEncryptionLevel() != null)
			{
				file.setValue(app, "EncryptionLevelSession", info.getEncryptionLevel().ToString());
			}
			if (info.getKeyPassthroughOption() != null)
			{
				file.setValue(app, "TransparentKeyPassthrough", info.getKeyPassthroughOption().ToString());
			}
			if (info.getSSLEnabled() && info.getSSLAddress() != null)
			{
				file.setValue(app, "SSLEnable", "On");
				file.setValue(app, "SSLProxyHost", info.getSSLAddress().ToString());
			}
			if (info.getCGPEnabled() && info.getCGPAddress() != null)
			{
				file.setValue(app, "CGPAddress", info.getCGPAddress().ToString());
			}
			if (info.getNetworkProxy() != null)
			{
				file.setValue(app, "ProxyType", info.getNetworkProxy().getType());
				file.setValue(app, "ProxyHost", info.getNetworkProxy().getAddress());
			}

			file.merge(overrides);
			return file;
		}

		/// <summary>
		/// Copies every value of other into this file.
		/// </summary>
		private void merge(ICAFile other)
		{
			if (other == null)
			{
				return;
			}
			foreach (Section s in other.sections)
			{
				for (int i = 0; i < s.keys.Count; i++)
				{
					setValue(s.name, s.keys[i], s.values[i]);
				}
			}
		}

		private Section getSection(string name, bool create)
		{
			foreach (Section s in sections)
			{
				if (System.String.Equals(s.name, name, System.StringComparison.OrdinalIgnoreCase))
				{
					return s;
				}
			}
			if (!create)
			{
				return null;
			}
			Section added = new Section(name);
			sections.Add(added);
			return added;
		}

		/// <summary>
		/// One [section]: its keys and values in the order they were first set.
		/// </summary>
		private class Section
		{
			public string name;
			public List<string> keys = new List<string>();
			public List<string> values = new List<string>();

			public Section(string name)
			{
				this.name = name;
			}

			public string get(string key)
			{
				int i = indexOf(key);
				return i < 0 ? null : values[i];
			}

			public void set(string key, string value)
			{
				int i = indexOf(key);
				if (value == null)
				{
					if (i >= 0)
					{
						keys.RemoveAt(i);
						values.RemoveAt(i);
					}
				}
				else if (i >= 0)
				{
					values[i] = value;
				}
				else
				{
					keys.Add(key);
					values.Add(value);
				}
			}

			private int indexOf(string key)
			{
				for (int i = 0; i < keys.Count; i++)
				{
					if (System.String.Equals(keys[i], key, System.StringComparison.OrdinalIgnoreCase))
					{
						return i;
					}
				}
				return -1;
			}
		}
	}
}
