/*
 * Writes text into fields of an installer record chosen by position. The inherited map's keys are
 * zero-based Integer column indexes and its values are the texts.
 */
using System;
using System.Xml.Schema;
using java.lang;
using WindowsInstaller;
using com.obrotro.wi.install.logging;
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.install.msi
{
	[JavaFlags(32)]
    public class NumberedColumnUpdate:ColumnUpdate
    {
		[JavaFlags(0)]
        [JavaThrownExceptions("1;System/Exception;")]
        public override void updateRecord(Record columnNames, Record record)
        {
            // Once this is cleared, ColumnUpdate.insertRecord skips inserting for this object.
            isNewRow = false;

            java.util.Iterator it = updates.keySet().iterator();

            while (it.hasNext())
            {
                java.lang.Integer col = (java.lang.Integer)it.next();
                System.String text = (System.String)updates.get(col);

                // For example, key 0 sets field 1 and key 4 sets field 5.
                Logger.getLogger().log(this, "Updating column " + col + " with text " + text, MessageSeverity.INFO);

                // apparently, the indices are one-indexed
                record.set_StringData(col.intValue() + 1, text);
            }
        }
    }

}
