using System;
using com.obrotro.wi.install;
using com.obrotro.wi.install.logging;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace com.obrotro.wi.install.iis
{
    public class WebServerCert
    {
        private const System.String COMMON_NAME_PF = "CN=";
        
        private WebServerCert()
        {
        }

        /// <summary>
        /// Returns the CN of the certificate bound to the given site, or null when the site has no
        /// certificate, it is not in the local-machine store, or the subject has no CN.
        /// </summary>
        public static System.String getWebServerCertCommonName(System.String webServerNumber)
        {
            try
            {
                IISWebServer webServer = IISWebServer.getWebServerObj(webServerNumber);

                // first, see if the Web server has a cert.  Do this by checking the hash and store name
                System.Object[] hashArr = webServer.getArrayPropertyValue("SSLCertHash");
                System.String storeName = webServer.getStringPropertyValue("SSLStoreName");

                if (storeName != null && hashArr != null)
                {
                    System.Byte[] certHash = new byte[hashArr.Length];

                    for (System.Int32 i = 0; i < hashArr.Length; i++)
                    {
                        // SSLCertHash comes back from the metabase as one hex string per byte;
                        // each is parsed to rebuild the thumbprint bytes for comparison.
                        certHash[i] = System.Byte.Parse((System.String)hashArr[i], System.Globalization.NumberStyles.HexNumber);
                    }

                    X509Certificate2 theCert = findCert(storeName, certHash);

                    if (theCert != null)
                    {
                        return getCommonNameFromX500Name((theCert.SubjectName).Name);
                    }
                }
            }
            catch (SiteLibException sle)
            {
                Logger.getLogger().log(null, "Cannot get web server object: " + sle, MessageSeverity.WARNING);
            }
            
            Logger.getLogger().log(null, "Cannot find web server certificate in certificate store; returning null", MessageSeverity.INFO);
            return null;
        }
        
        /// <summary>
        /// Helper function to find the cert in the given cert store.
        /// </summary>
        /// <param name="storeName"> the store to search </param>
        /// <param name="certHash"> the cert thumbprint to search </param>
        /// <returns> the X509Certificate2 object or null if not found </returns>
        private static X509Certificate2 findCert(System.String storeName, System.Byte[] certHash)
        {
            // Opened read-only on the local machine store because that is where IIS keeps server
            // certificates; the finally closes it on every path.
            X509Store store = new X509Store(storeName, StoreLocation.LocalMachine);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                X509Certificate2Collection certCollection = store.Certificates;

                // find cert with given hash
                // iterate thru the collection, calling GetCertHash() on each member and comparing results with 
                // the certHash param.
                for (System.Int32 i = 0; i < certCollection.Count; i++)
                {
                    X509Certificate2 cert = (X509Certificate2) certCollection[i];

                    // compare hash arrays
                    System.Byte[] thisHashByteArr = cert.GetCertHash();

                    // Lengths are checked first so arrays of different size never match.
                    if (thisHashByteArr.Length == certHash.Length)
                    {
                        System.Boolean certIsMatch = true;
                        for (System.Int32 j = 0; j < certHash.Length; j++)
                        {
                            if (certHash[j] != thisHashByteArr[j])
                            {
                                certIsMatch = false;
                            }
                        }
                        if (certIsMatch)
                        {
                            return cert;
                        }
                    }
                }

            }
            finally
            {
                store.Close();
            }

            return null;
        }

        /// <summary>
        /// Retrieves the CN=NNN part of a string, commonly an SSL cert x.500 name
        /// </summary>
        private static System.String getCommonNameFromX500Name(System.String x500Name)
        {
            System.String cn = null;
            // Finds the first "CN=" anywhere in the name; the value ends at the next comma, so a
            // CN containing an escaped or quoted comma comes back cut short.
            System.Int32 ind = x500Name.IndexOf(COMMON_NAME_PF);


            if (ind != -1)
            {
                System.Int32 start = ind + COMMON_NAME_PF.Length;
                System.Int32 end = x500Name.IndexOf(",", start);
                if (end == -1)
                {
                    cn = x500Name.Substring(start);
                }
                else
                {
                    cn = x500Name.Substring(start, end - start);
                }
            }

            return cn;
        }

        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
