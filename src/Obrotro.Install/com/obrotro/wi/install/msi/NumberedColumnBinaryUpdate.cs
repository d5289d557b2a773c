/*
 * Loads file contents into stream fields of an installer record. The inherited map's keys are
 * zero-based Integer column indexes and its values are file paths.
 */
using System;
using com.obrotro.wi.install.logging;
using java.lang;
using WindowsInstaller;
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.install.msi
{
	[JavaFlags(32)]
    public class NumberedColumnBinaryUpdate:ColumnUpdate
    {
		[JavaFlags(0)]
        [JavaThrownExceptions("1;System/Exception;")]
        public override void updateRecord(Record columnNames, Record record)
        {
            // Clearing the flag stops ColumnUpdate.insertRecord from inserting after this update.
            isNewRow = false;

            java.util.Iterator it = updates.keySet().iterator();

            while (it.hasNext())
            {
                java.lang.Integer col = (java.lang.Integer)it.next();
                System.String fileName = (System.String)updates.get(col);

                // Key 0 thus writes field 1, and key 2 writes field 3.
                Logger.getLogger().log(this, "Updating column " + col + " with data from file " + fileName, MessageSeverity.INFO);

                // apparently, the indices are one-indexed
                record.SetStream(col.intValue() + 1, fileName);
            }
        }
    }
}
