using System;

namespace com.obrotro.wi.install {
	
	/// <summary>
	/// Title: OutputWriter
	/// Description: The Outputwriter provides the base mechanism for writing
	///          progress messages to standard out.  Subclasses may alter
	///          behaviour to suite particular environments.
	/// </summary>
	public class OutputWriter {

        /// <summary>
        /// This stays null until setOutputWriter is called, and getOutputWriter does not create
        /// one.
        /// </summary>
        private static OutputWriter outputWriter;

        /// <summary> Sets the OutputWriter singleton value.</summary>
        public static void setOutputWriter(OutputWriter newOutputWriter) {
            outputWriter = newOutputWriter;
        }

        /// <summary> Reads the OutputWriter singleton value.</summary>
        public static OutputWriter getOutputWriter() {
            return outputWriter;
        }

        public OutputWriter() {
        }
        
        /// <summary> Puts the specified strint into an output buffer.</summary>
        public virtual void write(String output) {
            Console.Out.Write(output);
        }

        /// <summary> Puts a line separator into an output buffer.</summary>
        public virtual void writeLine() {
            Console.Out.WriteLine();
        }

        /// <summary> Puts the specified strint into an output buffer, followed by
        /// a line separator.</summary>
        public virtual void writeLine(String output) {
            Console.Out.WriteLine(output);
        }
    }
}
