/*
 * Rewrites a text file by reading the whole input into one string, passing it through each
 * FileCustomization in array order, and writing the result to the output path, possibly in a
 * different encoding. Each customization receives the output of the one before it, so array order
 * matters: text inserted by an earlier step can be matched by a later one.
 */
namespace com.obrotro.wi.install.file
{
	using System;
	using com.obrotro.wi.util;
	/// <summary> Used to customize a file due to installation customizations.
	/// </summary>
	public class FileCustomizer
	{
		private System.String inFileName;
		private System.String outFileName;
		private System.String inputEncoding;
		private System.String outputEncoding;
		private FileCustomization[] customizations;
		
		public FileCustomizer(System.String inFileName, System.String outFileName, System.String inputEncoding, System.String outputEncoding, FileCustomization[] customizations)
		{
			this.inFileName = inFileName;
			this.outFileName = outFileName;
			this.inputEncoding = inputEncoding;
			this.outputEncoding = outputEncoding;
			this.customizations = customizations;
		}
		
        /// <exception cref="java.io.IOException">
        /// </exception>
        public virtual void customize()
        {
            java.io.InputStreamReader reader = null;
            java.io.OutputStreamWriter writer = null;

            try
            {
                java.io.InputStream inStream = new java.io.FileInputStream(inFileName);
                reader = StreamRWFactory.getInputStreamReader(inStream, inputEncoding);

                System.Text.StringBuilder fileContent = new System.Text.StringBuilder();

                int inCharLength;
                // Reads in 32768-character chunks until read returns -1; inCharLength limits each
                // Append because the last chunk is usually shorter than the buffer.
                char[] cbuf = new char[32768];
                while ((inCharLength = reader.read(cbuf)) != - 1)
                {
                    fileContent.Append(cbuf, 0, inCharLength);
                }

                System.String input = fileContent.ToString();
                for (int currentCust = 0; currentCust < customizations.Length; currentCust++)
                {
                    input = customizations[currentCust].performCustomization(input);
                }

                java.io.File f = new java.io.File(outFileName);
                // An existing output file is deleted before a new stream is opened on it, and this
                // happens only after all the input has been read and transformed.
                if (f.exists())
                {
                    f.delete();
                }
                java.io.FileOutputStream outStream = new java.io.FileOutputStream(f);
                writer = StreamRWFactory.getOutputStreamWriter(outStream, outputEncoding);
                writer.write(input, 0, input.Length);
            }
            finally
            {
                // The reader and writer are closed separately, so a failure closing one still lets
                // the other close; close errors are discarded, while earlier read or write errors
                // still propagate.
                try
                {
                    if (reader != null)
                    {
                        reader.close();
                    }
                }
                catch (java.io.IOException)
                {
                }
                try
                {
                    if (writer != null)
                    {
                        writer.close();
                    }
                }
                catch (java.io.IOException)
                {
                }
            }
        }
    }
}
