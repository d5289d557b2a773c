/*
 * Adds a row to an installer table view only if this object has not already updated an existing
 * row. The subclass's updateRecord both fills the record and clears isNewRow.
 */
using WindowsInstaller;
using com.obrotro.wi.install.logging;
using com.ms.vjsharp.cor;

namespace com.obrotro.wi.install.msi
{
	[JavaFlags(1056)]
    public abstract class ColumnUpdate:Update
    {
        /// <summary>
        /// Starts true. Each shown subclass sets it false in updateRecord, so with those subclasses
        /// at most one insert happens per object.
        /// </summary>
        public bool isNewRow;

		[JavaFlags(0)]
        [JavaThrownExceptions("1;System/Exception;")]
        public override void insertRecord(Record columnNames, Record record, View view)
        {
            if (isNewRow)
            {
                Logger.getLogger().log(this, "Inserting this record", MessageSeverity.INFO);
                updateRecord(columnNames, record);
                view.Modify(MsiViewModify.msiViewModifyInsert, record);
            }
            else
            {
                Logger.getLogger().log(this, "Record already existed; skipping", MessageSeverity.INFO);
            }
        }

        [JavaFlags(0)]
        public ColumnUpdate()
        {
            isNewRow = true;
        }
    }
}
