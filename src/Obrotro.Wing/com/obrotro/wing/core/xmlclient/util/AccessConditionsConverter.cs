/*
 * Converts an AccessConditions object into the session context element of either the NFuse or the
 * Machine Control XML protocol. Each public entry point returns null for null input; otherwise
 * accessConditionsToSessionContext collects name/value pairs into a private adaptor, which copies
 * them in insertion order into the requested protocol's entry array. Both protocols therefore
 * receive identical names and values.
 */
using System.Collections;
using com.obrotro.xml.NFuseProtocol;
using com.obrotro.wing.types;

namespace com.obrotro.wing.core.xmlclient.util {
	public class AccessConditionsConverter {
		public const string KEY_SESSION_PROD_TYPE = "Obrotro.SessionProductType";	// literal value not externalized
		public const string KEY_SESSION_PROD_VERSION = "Obrotro.SessionProductVersion";	// literal value not externalized
		public const string KEY_FARM_NAME = "Obrotro.FarmName";	// literal value not externalized
		public const string KEY_FARM_ID = "Obrotro.FarmID";// literal value not externalized
		public const string KEY_SESSION_ID = "Obrotro.SessionID";	// literal value not externalized
		public const string KEY_CONDITION = "Obrotro.Condition";	// literal value not externalized
		public const string VAL_PROD_TYPE = "MSAM";	// literal value not externalized
		public const string VAL_PROD_VERSION = "1";	// literal value not externalized
		
		/// <summary>
		/// Stores each entry as a two-element string array of name then value. Rendering does not
		/// clear the list, so one adaptor can produce both protocol forms.
		/// </summary>
		private sealed class SessionContextAdaptor {
			
			private IList entries;
			
			public SessionContextAdaptor() {
				// Capacity 20 is only preallocation; the list grows past it when there are many
				// conditions.
				entries = new ArrayList(20);
			}

			public void addEntry(string name, string value) {
				string[] a = new string[2];
				a[0] = name;
				a[1] = value;
				entries.Add(a);
			}
			
			public SessionContext getNFuseSessionContext() {
				SessionContext result = new SessionContext();
				// The array is sized to the entry count: five fixed entries plus one per
				// condition, so two conditions give seven entries.
				SessionContextEntry[] entryList = new SessionContextEntry[entries.Count];
				for (int i = 0; i < entries.Count; ++i) {
		 			string[] a = (string[]) entries[i];
					entryList[i] = new SessionContextEntry();
					entryList[i].name = a[0];
					entryList[i].Value = a[1];
				}
				result.SessionContextEntry = entryList;
				return result;
			}

			public com.obrotro.xml.MachineControlProtocol.SessionContext getMachineControlSessionContext() {
				com.obrotro.xml.MachineControlProtocol.SessionContext result = new com.obrotro.xml.MachineControlProtocol.SessionContext();
				com.obrotro.xml.MachineControlProtocol.SessionContextEntry[] entryList = new com.obrotro.xml.MachineControlProtocol.SessionContextEntry[entries.Count];
				for (int i = 0; i < entries.Count; ++i) {
		 			string[] a = (string[]) entries[i];
					entryList[i] = new com.obrotro.xml.MachineControlProtocol.SessionContextEntry();
					entryList[i].name = a[0];
					// The Machine Control entry carries its value in content, where the NFuse
					// entry uses Value.
					entryList[i].content = a[1];
				}
				result.SessionContextEntry = entryList;
				return result;
			}
		}
		
		/// <summary>
		/// Private so the class is used only through its static members.
		/// </summary>
		private AccessConditionsConverter() {
		}
		
		public static SessionContext accessConditionsToNFuseSessionContext(AccessConditions ac) {
			// Null in gives null out, so callers must handle a missing session context.
			if (ac == null) return null;
			SessionContextAdaptor a = accessConditionsToSessionContext(ac);
			return a.getNFuseSessionContext();
		}

		public static com.obrotro.xml.MachineControlProtocol.SessionContext accessConditionsToMachineControlSessionContext(
			AccessConditions ac) {
			if (ac == null) return null;
			SessionContextAdaptor a = accessConditionsToSessionContext(ac);
			return a.getMachineControlSessionContext();
		}

		/// <summary>
		/// Order is fixed: product type, product version, farm name, farm ID, session ID, then one
		/// Obrotro.Condition entry per condition. Null getter values are added as they are.
		/// </summary>
		static SessionContextAdaptor accessConditionsToSessionContext(AccessConditions ac) {
			SessionContextAdaptor a = new SessionContextAdaptor();
			a.addEntry(KEY_SESSION_PROD_TYPE, VAL_PROD_TYPE);
			a.addEntry(KEY_SESSION_PROD_VERSION, VAL_PROD_VERSION);
			a.addEntry(KEY_FARM_NAME, ac.getFarmName());
			a.addEntry(KEY_FARM_ID, ac.getFarmId());
			a.addEntry(KEY_SESSION_ID, ac.getSessionId());
			string[] conditions = ac.getConditions();
			// A null conditions array adds no Condition entries. Several conditions share the same
			// key, so entry names are not unique.
			if (conditions != null) {
				for (int i = 0; i < conditions.Length; ++i) {
					a.addEntry(KEY_CONDITION, conditions[i]);
				}
			}
			return a;
		}
		
	}
}
