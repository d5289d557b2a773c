using System;
using System.Collections;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.xml.PNAgentProtocol;

namespace com.obrotro.wing.core.xmlclient.util {
    
	/// <summary>
	/// Provides a simple way to create and populate the Obrotro credential
	/// protocol element structure used when contacting the Obrotro Metaframe
	/// XPs server.
	/// </summary>
	public class CredentialsAdaptor {
		/// <summary>
		/// Fields are copied between protocol element types; a null field means the matching
		/// element or attribute is left out on output.
		/// </summary>
		private string anonymousUser;
		private string username;
		private string domain;
		private string domainType;
		private string linkAuthenticated;
		private string password;
		private string passwordEncoding;
		private IList idList;
		
		/// <summary>
		/// Constructs a new CredentialsAdaptor
		/// </summary>
		public CredentialsAdaptor() {
			anonymousUser = null;
			username = null;
			domain = null;
			domainType = null;
			linkAuthenticated = null;
			password = null;
			passwordEncoding = null;
			// Stays empty until addId is called or a source element supplies ID entries.
			idList = new ArrayList(20);
		}
		
		/// <summary>
		/// Constructs a new CredentialsAdaptor with the contents taken from
		/// the specified Obrotro Metaframe XPs NFuse Protocol Credentials element.
		/// </summary>
		public CredentialsAdaptor(com.obrotro.xml.NFuseProtocol.Credentials creds) {
			anonymousUser = null;
			username = null;
			domain = null;
			domainType = null;
			linkAuthenticated = null;
			password = null;
			passwordEncoding = null;
			idList = new ArrayList(20);
			anonymousUser = creds.AnonymousUser;
			username = creds.UserName;
			// domainType is read only when a Domain element is present, so a missing Domain leaves
			// both fields null.
			if (creds.Domain != null) {
				domain = creds.Domain.w;
				domainType = creds.Domain.type;
			}
			linkAuthenticated = creds.LinkAuthenticated;
			if (creds.Password != null) {
				password = creds.Password.PasswordText;
				passwordEncoding = creds.Password.encoding;
			}
			if (creds.ID != null) {
				for (int i = 0; i < creds.ID.Length; ++i) {
					string[] a = new string[2];
					a[0] = creds.ID[i].type;
					a[1] = creds.ID[i].Value;
					idList.Add(a);
				}
			}
		}
		
		/// <summary>
		/// Constructs a new CredentialsAdaptor with the contents taken from
		/// the specified Obrotro Metaframe XPs PNAgent Protocol Credentials element.
		/// </summary>
		public CredentialsAdaptor(com.obrotro.xml.PNAgentProtocol.Credentials creds) {
			// The PNAgent element is read without LinkAuthenticated or ID, so both stay unset
			// here.
			anonymousUser = null;
			username = null;
			domain = null;
			domainType = null;
			linkAuthenticated = null;
			password = null;
			passwordEncoding = null;
			idList = new ArrayList(20);
			anonymousUser = creds.AnonymousUser;
			username = creds.UserName;
			if (creds.Domain != null) {
				domain = creds.Domain.Name;
				domainType = creds.Domain.type;
			}
			if (creds.Password != null) {
				password = creds.Password.Text;
				passwordEncoding = creds.Password.encoding;
			}
		}
		
		/// <summary>
		/// Constructs a new CredentialsAdaptor with the contents taken from
		/// the specified Obrotro Metaframe XPs Machine Control Protocol Credentials element.
		/// </summary>
		public CredentialsAdaptor(com.obrotro.xml.MachineControlProtocol.Credentials creds) {
			anonymousUser = null;
			username = null;
			domain = null;
			domainType = null;
			linkAuthenticated = null;
			password = null;
			passwordEncoding = null;
			idList = new ArrayList(20);
			anonymousUser = creds.AnonymousUser;
			username = creds.UserName;
			if (creds.Domain != null) {
				domain = creds.Domain.domain;
				domainType = creds.Domain.type;
			}
			linkAuthenticated = creds.LinkAuthenticated;
			if (creds.Password != null) {
				password = creds.Password.password;
				passwordEncoding = creds.Password.encoding;
			}
			if (creds.ID != null) {
				for (int i = 0; i < creds.ID.Length; ++i) {
					string[] a = new string[2];
					a[0] = creds.ID[i].type;
					a[1] = creds.ID[i].id;
					idList.Add(a);
				}
			}
		}
		
		/// <summary>
		/// Gets the value of the AnonymousUser property associated with this CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The value of the AnonymousUser property.
		/// </returns>
		public string getAnonymousUser() {
			return anonymousUser;
		}

		/// <summary>
		/// Sets the value of the AnonymousUser property associated with this CredentialsAdaptor.
		/// </summary>
		/// <param name="s">The value of the AnonymousUser property.</param>
		public void setAnonymousUser(string s) {
			anonymousUser = s;
		}

		/// <summary>
		/// Gets the value of the UserName property associated with this CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The value of the UserName property.
		/// </returns>
		public string getUsername() {
			return username;
		}
		
		/// <summary>
		/// Sets the value of the UserName property associated with this CredentialsAdaptor.
		/// </summary>
		public void setUsername(string s) {
			username = s;
		}
		
		/// <summary>
		/// Gets the value of the Domain property associated with this CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The value of the Domain property.
		/// </returns>
		public string getDomain() {
			return domain;
		}

		/// <summary>
		/// Sets the value of the Domain property associated with this CredentialsAdaptor.
		/// </summary>
		/// <param name="s">The value of the Domain property.</param>
		public void setDomain(string s) {
			domain = s;
		}
		
		/// <summary>
		/// Gets the value of the Domain Type property associated with this CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The value of the Domain Type property.
		/// </returns>
		public string getDomainType() {
			return domainType;
		}
		
		/// <summary>
		/// Sets the value of the Domain Type property associated with this CredentialsAdaptor.
		/// </summary>
		/// <param name="s">The value of the Domain Type property.</param>
		public void setDomainType(string s) {
			domainType = s;
		}
		
		/// <summary>
		/// Gets the value of the LinkAuthenticated property associated with this CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The value of the LinkAuthenticated property.
		/// </returns>
		public string getLinkAuthenticated() {
			return linkAuthenticated;
		}

		/// <summary>
		/// Sets the value of the LinkAuthenticated property associated with this CredentialsAdaptor.
		/// </summary>
		/// <param name="s">The value of the LinkAuthenticated property.</param>
		public void setLinkAuthenticated(string s) {
			linkAuthenticated = s;
		}
		
		/// <summary>
		/// Gets the value of the Password property associated with this CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The value of the Password property.
		/// </returns>
		public string getPassword() {
			return password;
		}
		
		/// <summary>
		/// Sets the value of the Password property associated with this CredentialsAdaptor.
		/// </summary>
		/// <param name="s">The value of the Password property.</param>
		public void setPassword(string s) {
			password = s;
		}
		
		/// <summary>
		/// Gets the value of the Password Encoding property associated with this CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The value of the Password Encoding property.
		/// </returns>
		public string getPasswordEncoding() {
			return passwordEncoding;
		}
		
		/// <summary>
		/// Sets the value of the Password Encoding property associated with this CredentialsAdaptor.
		/// </summary>
		/// <param name="s">The value of the Password Encoding property.</param>
		public void setPasswordEncoding(string s) {
			passwordEncoding = s;
		}
		
		/// <summary>
		/// Adds an Id element to the internal list of id elements associated with the Credentials
		/// element.
		/// </summary>
		/// <param name="type">The id type.</param>
		/// <param name="value">The id value.</param>
		public void addId(string type, string value) {
			string[] a = new string[2];
			a[0] = type;
			a[1] = value;
			idList.Add(a);
		}
		
		/// <summary>
		/// Get the Obrotro Metaframe XPs NFuse Protocol Credentials element described by this
		/// CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The Obrotro Metaframe XPs NFuse Protocol Credentials element described by this CredentialsAdaptor.
		/// </returns>
		public com.obrotro.xml.NFuseProtocol.Credentials getNFuseCredentials() {
			com.obrotro.xml.NFuseProtocol.Credentials result = new com.obrotro.xml.NFuseProtocol.Credentials();
			result.AnonymousUser = anonymousUser;
			// The Domain element is written only when domain is not null; a domainType set on its
			// own is dropped.
			if (domain != null) {
				result.Domain = new com.obrotro.xml.NFuseProtocol.Domain();
				result.Domain.w = domain;
				result.Domain.type = domainType;
			}
			result.LinkAuthenticated = linkAuthenticated;
			// Likewise, passwordEncoding is written only together with a password.
			if (password != null) {
				result.Password = new com.obrotro.xml.NFuseProtocol.Password();
				result.Password.PasswordText = password;
				result.Password.encoding = passwordEncoding;
			}
			result.UserName = username;
			// With no ids the ID array stays unset rather than being an empty array.
			if (idList.Count > 0) {
				com.obrotro.xml.NFuseProtocol.ID[] idArray = new com.obrotro.xml.NFuseProtocol.ID[idList.Count];
				for (int i = 0; i < idList.Count; ++i) {
					string[] t = (string[]) idList[i];
					com.obrotro.xml.NFuseProtocol.ID id = new com.obrotro.xml.NFuseProtocol.ID();
					id.type = t[0];
					id.Value = t[1];
					idArray[i] = id;
				}
				result.ID = idArray;
			}
			return result;
		}
		
		/// <summary>
		/// Get the Obrotro Metaframe XPs PNAgent Protocol Credentials element described by this
		/// CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The Obrotro Metaframe XPs PNAgent Protocol Credentials element described by this CredentialsAdaptor.
		/// </returns>
		public com.obrotro.xml.PNAgentProtocol.Credentials getPNAgentCredentials() {
			com.obrotro.xml.PNAgentProtocol.Credentials result = new com.obrotro.xml.PNAgentProtocol.Credentials();
			result.AnonymousUser = anonymousUser;
			if (domain != null) {
				result.Domain = new com.obrotro.xml.PNAgentProtocol.Domain();
				result.Domain.Name = domain;
				result.Domain.type = domainType;
			}
			if (password != null) {
				result.Password = new com.obrotro.xml.PNAgentProtocol.Password();
				result.Password.Text = password;
				result.Password.encoding = passwordEncoding;
			}
			result.UserName = username;
			return result;
		}
		
		/// <summary>
		/// Get the Obrotro Metaframe XPs Machine Control Protocol Credentials element 
		/// described by this CredentialsAdaptor.
		/// </summary>
		/// <returns>
		/// The Obrotro Metaframe XPs Machine Control Protocol Credentials element 
		/// described by this CredentialsAdaptor.
		/// </returns>
		public com.obrotro.xml.MachineControlProtocol.Credentials getMachineControlCredentials() {
			com.obrotro.xml.MachineControlProtocol.Credentials result = new com.obrotro.xml.MachineControlProtocol.Credentials();
			result.AnonymousUser = anonymousUser;
			if (domain != null) {
				result.Domain = new com.obrotro.xml.MachineControlProtocol.Domain();
				result.Domain.domain = domain;
				result.Domain.type = domainType;
			}
			result.LinkAuthenticated = linkAuthenticated;
			if (password != null) {
				result.Password = new com.obrotro.xml.MachineControlProtocol.Password();
				result.Password.password = password;
				result.Password.encoding = passwordEncoding;
			}
			result.UserName = username;
			if (idList.Count > 0) {
				com.obrotro.xml.MachineControlProtocol.ID[] idArray = new com.obrotro.xml.MachineControlProtocol.ID[idList.Count];
				for (int i = 0; i < idList.Count; ++i) {
					string[] t = (string[]) idList[i];
					com.obrotro.xml.MachineControlProtocol.ID id = new com.obrotro.xml.MachineControlProtocol.ID();
					id.type = t[0];
					id.id = t[1];
					idArray[i] = id;
				}
				result.ID = idArray;
			}
			return result;
		}
	}
}
