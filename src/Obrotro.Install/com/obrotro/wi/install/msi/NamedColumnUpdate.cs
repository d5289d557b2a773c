/*
 * Writes text into the fields of an installer record chosen by column name. Each key of the
 * inherited update map is a column name and its value is the text; the field position comes from
 * searching the columnNames record.
 */
using System;
using java.lang;
using java.util;
using WindowsInstaller;
using com.obrotro.wi.install.logging;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.obrotro.wi.install.msi
{
    [JavaFlags(32)]
    public class NamedColumnUpdate : ColumnUpdate
    {
        [JavaFlags(0)]
        [JavaThrownExceptions("1;System/Exception;")]
        public override void updateRecord(Record columnNames, Record record)
        {
            // Marking the row as existing makes any later insertRecord call on this object skip
            // the insert.
            isNewRow = false;

            Iterator it = updates.keySet().iterator();

            while (it.hasNext())
            {
                System.String col = (System.String)it.next();
                System.String text = (System.String)updates.get(col);

                // we have to search through the column names to find out the indices for each column.
                for (int i = 1; i <= columnNames.FieldCount; i++ )
                {
                    System.String name = (System.String)columnNames.get_StringData(i);
                    // A key with no matching column changes nothing, and break keeps only the
                    // first matching position.
                    if (StringImpl.equals(name, col))
                    {
                        Logger.getLogger().log(this, "Updating named column " + col + " (column " + i + ") with text " + text, MessageSeverity.INFO);
                        record.set_StringData(i, text);
                        break;
                    }
                }
            }
        }
    }
}
