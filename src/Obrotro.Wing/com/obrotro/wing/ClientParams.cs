using System.Collections.Generic;
using System.Text;

namespace com.obrotro.wing
{
	/// <summary>
	/// Named parameters for an embedded client (the RDP control's properties). A string
	/// parameter is a text value and is given quoted; a literal parameter (a number, true or
	/// false) is given as it is.
	/// </summary>
	public class ClientParams
	{
		private Dictionary<string, string> values = new Dictionary<string, string>();

		public ClientParams()
		{
		}

		/// <summary>
		/// Starts as a copy of template.
		/// </summary>
		public ClientParams(ClientParams template)
		{
			values = new Dictionary<string, string>(template.values);
		}

		public virtual void setStringParam(string name, string value)
		{
			values[name] = value == null ? null : quote(value);
		}

		public virtual void setLiteralParam(string name, string value)
		{
			values[name] = value;
		}

		/// <summary>
		/// The parameter as given to the client (a string parameter quoted), or null.
		/// </summary>
		public virtual string getParam(string name)
		{
			string value;
			return values.TryGetValue(name, out value) ? value : null;
		}

		/// <summary>
		/// The names of the parameters set.
		/// </summary>
		public virtual string[] getParamNames()
		{
			return new List<string>(values.Keys).ToArray();
		}

		private static string quote(string value)
		{
			StringBuilder sb = new StringBuilder("\"");
			foreach (char c in value)
			{
				if (c == '"' || c == '\\')
				{
					sb.Append('\\');
				}
				sb.Append(c);
			}
			return sb.Append('"').ToString();
		}
	}
}
