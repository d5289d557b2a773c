using System;

namespace com.obrotro.wi.install.iis
{
    
    /// <summary>
    /// Comparable to the IIS Binding (ServerBinding or SecureBinding) object.
    /// </summary>
    [com.ms.vjsharp.cor.JavaFlags(32)]
    public class Binding
    {
        private System.String address;
        private System.String port;
        private System.String host;        

        /// <summary>
        /// Creates a new binding object given the string from the ServerBindings or SecureBindings
        /// array from IIS.
        /// </summary>
        /// <param name="bindingStr">a single element from the IIS ServerBindings or SecuredBindings list</param>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public Binding(System.String bindingStr)
        {
            System.Int32 firstColon = bindingStr.IndexOf(":"); //$NON-NLS-1$
            System.Int32 secondColon = bindingStr.LastIndexOf(":"); //$NON-NLS-1$
            this.address = bindingStr.Substring(0, firstColon);
            // Using LastIndexOf for the second colon means an IPv6-style address with extra colons
            // is not split correctly into address and port.
            this.port = bindingStr.Substring(firstColon + 1, secondColon - (firstColon + 1));
            this.host = bindingStr.Substring(secondColon + 1);
        }

        /// <summary>
        /// Sets the host of this binding.
        /// </summary>
        /// <param name="host">new host</param>

        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual void setHost(System.String host)
        {
            this.host = host;
        }
        
        /// <summary>
        /// Gets the address of this binding.
        /// </summary>
        /// <returns>address, e.g. 1.2.3.4</returns>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual System.String getAddress()
        {
            return this.address;
        }
        
        /// <summary>
        /// Gets the port of this binding.  If empty, it is the default port for the site.
        /// </summary>
        /// <returns>port number, e.g. 80, or empty</returns>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual System.String getPort()
        {
            return this.port;
        }
        
        /// <summary>
        /// Gets the host of this binding.
        /// </summary>
        /// <returns>host header name, or empty</returns>
        [com.ms.vjsharp.cor.JavaFlags(0)]
        public virtual System.String getHost()
        {
            return this.host;
        }

        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
