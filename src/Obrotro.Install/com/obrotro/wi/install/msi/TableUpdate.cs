/*
 * Applies nested updates to the rows of an installer table, chosen by the value in one key column.
 * The inherited map's keys are key-column strings, and each value is either an Update or a
 * java.util.List of Updates. updateRecord sends an existing row to the entry matching its key.
 * insertRecord writes each key into the record in turn and lets the nested updates insert it.
 */
using System;
using java.lang;
using WindowsInstaller;
using System.Collections.Generic;
using java.util;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.util;
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.install.msi
{
	 
	[JavaFlags(32)]
    public class TableUpdate:Update
    {
    	/// <summary>
    	/// Zero-based; the default 0 means record field 1, and keyCol 2 reads field 3.
    	/// </summary>
    	public int keyCol;
        /// <summary>
        /// Sets the key column that TableUpdate will key off of in determining which updates to perform.
        /// </summary>
        /// <param name="keyCol">which column to set as the key, using zero-indexing</param>
        /// 
    	[JavaFlags(0)]
        public virtual void  setKeyCol(int keyCol)
        {
            this.keyCol = keyCol;
        }

		[JavaFlags(0)]
        [JavaThrownExceptions("1;System/Exception;")]
        public override void updateRecord(Record columnNames, Record record)
        {
            Logger.getLogger().log(this, "Updating table with key column " + keyCol, MessageSeverity.INFO);

            System.String key = record.get_StringData(keyCol + 1);
            System.Object update = updates.get(key);

            // Rows whose key has no entry in the map are left unchanged.
            if (update != null)
            {
                Logger.getLogger().log(this, "Found update matching key " + key, MessageSeverity.INFO);
                // Values that are neither an Update nor a List are ignored.
                if (update is Update)
                {
                    ((Update)update).updateRecord(columnNames, record);
                }
                else if (update is java.util.List)
                {
                    java.util.Iterator it = ((java.util.List)update).iterator();
                    while (it.hasNext())
                    {
                        ((Update)it.next()).updateRecord(columnNames, record);
                    }
                }
            }
        }

		[JavaFlags(0)]
        [JavaThrownExceptions("1;System/Exception;")]
        public override void insertRecord(Record columnNames, Record record, View view)
        {
            java.util.Iterator it = updates.keySet().iterator();

            // Keys come in sorted order because the map is a TreeMap. The same record object is
            // reused for each key, so fields set for an earlier key stay unless a nested update
            // overwrites them.
            while (it.hasNext())
            {
                System.String key = (System.String)it.next();
                System.Object update = updates.get(key);
                Logger.getLogger().log(this, "Next insert would have key column " + keyCol + " set to " + key, MessageSeverity.INFO);
                record.set_StringData(keyCol + 1, key);
                if (update is Update)
                {
                	((Update)update).insertRecord(columnNames, record, view);
                }
                else if (update is java.util.List)
                {
                    java.util.Iterator listIt = ((java.util.List)update).iterator();
                    while (listIt.hasNext())
                    {
                        ((Update)listIt.next()).insertRecord(columnNames, record, view);
                    }
                }
            }
        }
    }
}
