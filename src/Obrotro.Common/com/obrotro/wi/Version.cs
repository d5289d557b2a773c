namespace com.obrotro.wi {
    public class Version {
        public const string VERSION = "5.1.1.0";
        public const string AMCVERSION = "5.0";
        /// <summary>
        /// Both version strings are parsed once, when the class is first initialized; every later
        /// call to the getters returns these same shared instances rather than a fresh parse.
        /// </summary>
        private static com.obrotro.wi.util.VersionNumber versionNumber = new com.obrotro.wi.util.VersionNumber(VERSION);
        private static com.obrotro.wi.util.VersionNumber amcVersionNumber = new com.obrotro.wi.util.VersionNumber(AMCVERSION);
    
        public static com.obrotro.wi.util.VersionNumber getVersionNumber() {
            return versionNumber;
        }

        public static com.obrotro.wi.util.VersionNumber getAMCVersionNumber() {
            return amcVersionNumber;
        }

        /// <summary>
        /// The private constructor keeps the class from being instantiated, so it is used only
        /// through its constants and static getters.
        /// </summary>
        private Version () {
        }
        [com.ms.vjsharp.cor.JavaFlags(4227077)]
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            // The result of this call is discarded; the returned copy comes from
            // base.MemberwiseClone, which is shallow.
            com.ms.vjsharp.lang.ObjectImpl.clone((System.Object)this);
            return base.MemberwiseClone();
        }
        
        [com.ms.vjsharp.cor.JavaFlags(4227073)]
        public override System.String ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString((System.Object)this);
        }
    }
}
