namespace com.obrotro.wi.install.file
{
	using System;
	
	/// <summary> Carries a PNAgent XML configuration file (config.xml and the like) of an older
	/// site into a new site. The new site reads the same format, so the content is kept as it is.
	/// </summary>
	public class PNAConfUpgrade
	{
		private PNAConfUpgrade()
		{
		}
		
		/// <summary> Writes the upgraded form of the file at inputFilename to outputFilename,
		/// replacing any file there.
		/// </summary>
		/// <exception cref="java.io.IOException">if either file cannot be read or written</exception>
		public static void  upgradePNAConf(System.String inputFilename, System.String outputFilename)
		{
			java.io.InputStream input = null;
			java.io.OutputStream output = null;
			try
			{
				input = new java.io.FileInputStream(inputFilename);
				output = new java.io.FileOutputStream(outputFilename);
				sbyte[] buffer = new sbyte[32768];
				int count;
				while ((count = input.read(buffer)) != - 1)
				{
					output.write(buffer, 0, count);
				}
			}
			finally
			{
				if (input != null)
				{
					input.close();
				}
				if (output != null)
				{
					output.close();
				}
			}
		}
	}
}
