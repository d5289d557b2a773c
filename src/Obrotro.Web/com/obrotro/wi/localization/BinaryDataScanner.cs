using System;
using System.IO;

using com.obrotro.wing;
using com.obrotro.wing.util;

using com.obrotro.wi;
using com.obrotro.wi.config;
using com.obrotro.wi.config.client;
using com.obrotro.wi.types;
using com.obrotro.wi.util;
using com.obrotro.wi.util.path;

namespace com.obrotro.wi.localization {
	/// <summary>
	/// This is a relaxed binary scanner that is used to find client file versions.
	/// it will extract a version number that is split into 4 fields --
	/// digits separated by dots.
	/// 
	/// This parser is intentially loosely coupled. Eg. it doesnt
	/// deal with unicode (since windows versions information is
	/// encoded in ASCII)
	/// </summary>
	public class BinaryDataScanner {
		/// <summary>
		/// searching for an exact prefix match
		/// </summary>
		private const int SCAN_PREFIX = 1;
		
		/// <summary>
		/// searching for a sequence of digits seperated by . (eg 1.2.3.4)
		/// </summary>
		private const int SCAN_VERSION = 2;
		
		/// <summary>
		/// The state fields are shared by every scan on this instance and are reset at the start of
		/// scanInternal, so one scanner must not run two scans at once.
		/// </summary>
		private int scanState;
		private int prefixMatchIndex;
		private int numDots;
		private System.Text.StringBuilder output;
		
		public BinaryDataScanner() {
			this.scanState = SCAN_PREFIX;
			this.prefixMatchIndex = 0;
			this.numDots = 0;
		}
		
		/// <summary>
		/// Extracts a version number of type 1.2.3.4 using a prefix
		/// to limit the scan for a faster match.
		/// </summary>
		/// <param name="is">The input stream to scan</param>
		/// <param name="prefixString">The prefix string to identiify a possible start of a match</param>
		/// <returns>the string representing the match that is found, or null if none was found</returns>
		public virtual System.String extractVersion(java.io.InputStream @is, System.String prefixString) {
			FastBufferedInputStream fbis = null;
			// The buffer wraps the caller's stream, and closing it below closes that stream too.
			fbis = new FastBufferedInputStream(@is);
			System.String result = this.scanInternal(fbis, prefixString);
			if (fbis != null) {
				try {
					fbis.close();
				}
				catch (java.io.IOException) {
				}
			}
			return result;
		}

		/// <summary>
		/// Tries to find the first client executable in a zip file, and read the contents of
		/// the executable for the version number.
		/// </summary>
		/// <param name="is">The input stream to scan</param>
		/// <param name="prefixString">The prefix string to identiify a possible start of a match</param>
		/// <returns>the string representing the match that is found, or null if none was found</returns>
		public virtual System.String extractZipVersion(java.io.InputStream @is, System.String prefixString) {
			java.util.zip.ZipInputStream zis = null;
			try {
				zis = new java.util.zip.ZipInputStream(@is);
				FastBufferedInputStream fbis = new FastBufferedInputStream(zis);
				java.util.zip.ZipEntry entry = null;

				// Every entry is read through the one buffered reader. Only the first entry that
				// holds a match gives the result.
				while ((entry = zis.getNextEntry()) != null) {
					try {
						// Any read failure inside an entry is caught by scanInternal and reported
						// as null, so the loop goes on to the next entry.
						System.String result = this.scanInternal(fbis, prefixString);
						if (result != null) {
							return result;
						}
					}
					finally {
						zis.closeEntry();
					}
				}
			}
			catch (java.io.IOException) {}
			finally {
				if (zis != null) {
					try {
						zis.close();
					}
					catch (java.io.IOException) {}
				}
			}
			return null;
		}

		/// <summary>
		/// extract a version number of type 1.2.3.4 using a prefix
		/// </summary>
		/// <param name="fbis"></param>
		/// <param name="prefixString">The prefix string to identiify a possible start of a match</param>
		/// <returns>the string representing the match that is found, or null if none was found</returns>
		private System.String scanInternal(FastBufferedInputStream fbis, System.String prefixString) {
			// Runs a two-state machine over the bytes: state 1 matches the prefix, state 2
			// collects digits and dots after it. A prefix of "v" and input "xv1.2.3 " yields
			// "1.2.3", ending on the space.
		   // An empty prefix throws on the first byte, because prefixChars[0] does not exist.
		   char[] prefixChars = prefixString.ToCharArray();
		   bool found = false;
		   int c;
	      
		   try {
				// Resetting first discards anything left over from an earlier scan, including a
				// zip entry that ended part way through a match.
				this.reset();
	              
				do {
					c = fbis.read();
	          	    
				  switch (scanState) {
					  case 1 :
						  if (c == prefixChars[prefixMatchIndex]) {          
							  if ((prefixMatchIndex = prefixMatchIndex + 1) == prefixChars.Length) {
								  scanState = 2;
							  }
						  } else {
							  // On a mismatch, a byte equal to the first prefix character starts a
							  // new match at once, so "vv1.2" is still found. Longer overlaps,
							  // such as "aab" against a prefix of "ab", are matched only through
							  // this first-character check.
							  prefixMatchIndex = (c==prefixChars[0] ? 1 : 0);
						  }
						  break;
					  case 2 :       
						  if (System.Char.IsDigit((char) c)) {
							  output.Append((char) c);
						  } else if (c == '.') {
							   // A dot is accepted only straight after a digit, so ".1" and "1..2"
							   // restart the search.
							   if (output.Length == 0 || !System.Char.IsDigit(output[output.Length-1])) {
								   this.reset();
							   } else if (numDots > 3) {
								   this.reset();
							   } else {
								   output.Append((char) c);
								   numDots = numDots + 1;
							   }
						  } else if ((numDots == 2 || numDots == 3) && System.Char.IsDigit(output[output.Length-1])) {
							   found = true;
						  } else {
							   this.reset();
							   // After a failed candidate, the byte that ended it may itself begin
							   // a new prefix.
							   prefixMatchIndex = (c==prefixChars[0] ? 1 : 0);
							   if (prefixMatchIndex == prefixChars.Length) {
								   scanState = 2;
							   }
						  }
						  break;
					  default :
						  throw new java.lang.IllegalStateException("invalid scanState");
				  }
				} while (!found && c != -1);
		   }
		   catch (java.io.FileNotFoundException) {
			   return null;
		   }
		   catch (java.io.IOException) {
			   return null;
		   }

			// Only the digits and dots are returned. The prefix is never part of the result.
			return !found ? null : output.ToString();
		}

		private void  reset() {
			scanState = SCAN_PREFIX;
			prefixMatchIndex = 0;
			numDots = 0;
			this.output = new System.Text.StringBuilder();
	    }
	}
}
