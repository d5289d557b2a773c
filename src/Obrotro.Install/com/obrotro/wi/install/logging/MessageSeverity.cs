using System;
namespace com.obrotro.wi.install.logging
{
	
    /// <summary>*
    /// The MessageSeverity class enumerates the possible severity
    /// levels of the Logger class.
    /// </summary>
    public sealed class MessageSeverity : System.IComparable
    {
        /// <summary>*
        /// The integer value of this severity level.
        /// </summary>
		private int level = - 1;
		
        /// <summary>*
        /// This is the string that will be printed for this severity
        /// setting.
        /// </summary>
		private System.String name;
		
		/// <summary>
		/// A higher number means more severe. The logger keeps a message only when its number is at
		/// or above the limit.
		/// </summary>
		public static readonly MessageSeverity ERROR = new MessageSeverity(3, "ERROR");
		public static readonly MessageSeverity WARNING = new MessageSeverity(2, "WARNING");
		public static readonly MessageSeverity INFO = new MessageSeverity(1, "INFO");
		
		private MessageSeverity(int level, System.String name)
		{
			this.level = level;
			this.name = name;
		}
		
        /// <summary>*
        /// Return the integer value associated with this
        /// severity level.
        /// </summary>
        public int toInteger()
        {
            return this.level;
        }

        public int compareTo(System.Object o)
        {
			if (this == o)
				return 0;
			
			// Passing a non-MessageSeverity value throws InvalidCastException, and passing null
			// throws NullReferenceException.
			MessageSeverity other = (MessageSeverity) o;
			
			if (level < other.level)
				return - 1;
			else if (level > other.level)
				return 1;
			else
				return 0;
		}
		
		int System.IComparable.CompareTo(System.Object o)
		{
			return compareTo(o);
		}
		
		/// <summary>
		/// Equality is by reference. Only the three static instances exist, because the constructor
		/// is private.
		/// </summary>
		public  override bool Equals(System.Object o)
		{
			return (this == o) ? true : false;
		}
		
		public  override System.String ToString()
		{
			return name;
		}
	}
}
