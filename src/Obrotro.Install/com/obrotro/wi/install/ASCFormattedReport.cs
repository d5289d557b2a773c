/*
 * Builds the colon-separated report lines that the error reporter and the warner produce.
 * Separator characters inside the id, the parameters and the message are backslash-escaped, so a
 * reader can still tell the fields apart.
 */
using System;
using System.Text;
using com.obrotro.wi.install;
using com.obrotro.wi.install.config;
using com.obrotro.wi.install.iis;

namespace com.obrotro.wi.install
{
	public class ASCFormattedReport
	{
		private ASCFormattedReport()
		{
		}
		
		/// <summary>
		/// localizedMessage may contain any printable characters, when ':', ',' or '\' is encountered we '\'-escape them
		/// </summary>
		public static System.String format(System.String id, System.String[] @params, System.String localizedMessage)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(escapeString(id));
			sb.Append(":");
			// Parameters are escaped and joined with commas. For example, id "E1", params
			// ["a:b","c"] and message "x,y" give E1:a\:b,c:x\,y. An empty params array gives two
			// adjacent colons, as in E1::msg.
			for (int i = 0; i < @params.Length; i++)
			{
				sb.Append(escapeString(@params[i]));
				if (i < @params.Length - 1)
				{
					sb.Append(",");
				}
			}
			sb.Append(":");
			sb.Append(escapeString(localizedMessage));
			
			// Line breaks are removed after escaping, so each report stays on a single line.
			return sb.ToString().Replace("\n", "").Replace("\r", "");
		}
		
		public static System.String formatRegistrationWarning(System.String id, System.String localizedMessage, System.String[] @params)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(escapeString(id));
			sb.Append(":");
			sb.Append(escapeString(localizedMessage) + "\n");
			// Unlike `format`, these parameters are not escaped and are joined by ':'. The newline
			// after the message is kept, so the result spans two lines.
			for (int i = 0; i < @params.Length; i++)
			{
				sb.Append(@params[i]);
				if (i < @params.Length - 1)
				{
					sb.Append(":");
				}
			}
			return sb.ToString();
		}
		
		private static System.String escapeString(System.String input)
		{
			System.Text.StringBuilder output = new System.Text.StringBuilder();
			// Every ':', ',' or '\' gets a preceding backslash and all other characters pass
			// through unchanged. A null input throws on `Length`, so callers must pass non-null
			// strings.
			for (int i = 0; i < input.Length; i++)
			{
				char c = input[i];
				if (c == ':' || c == ',' || c == '\\')
				{
					output.Append('\\');
				}
				output.Append(c);
			}
			return output.ToString();
		}
	}
}
