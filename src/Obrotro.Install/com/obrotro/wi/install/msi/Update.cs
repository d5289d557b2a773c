using com.ms.vjsharp.cor;
using java.util;
using WindowsInstaller;
using com.obrotro.wi.install.logging;
using java.lang;

namespace com.obrotro.wi.install.msi
{
	[JavaFlags(1056)]
    public abstract class Update
    {
        /// <summary>
        /// Maps a target to either a nested Update or a java.util.List of Updates; in column
        /// updates it maps a column to text or a file name. It is a TreeMap, so keys must be
        /// mutually comparable and are visited in sorted order.
        /// </summary>
        public Map updates;

        /// <summary>
        /// Updates a record that is located already in the target table.
        /// </summary>
        /// <param name="columnNames">the original column names of the view, in case we key off of that to
        /// determine which updates to perform</param>
        /// <param name="record">the current table row that we're updating.</param>
        /// 
        [JavaThrownExceptions("1;System/Exception;")]
        [JavaFlags(1024)]
        public abstract void updateRecord(Record columnNames, Record record);

        /// <summary>
        /// Inserts a new row with a particular record.
        /// </summary>
        /// <param name="columnNames">original column names of view, in case we key off of that to determine which updates to perform</param>
        /// <param name="record">the record to go into the table</param>
        /// <param name="view">the View to which the new record would be added</param>
        /// <exception cref="System.Exception">if something goes wrong</exception>
        /// 
        [JavaThrownExceptions("1;System/Exception;")]
        [JavaFlags(1024)]
        public abstract void insertRecord(Record columnNames, Record record, View view);

        /// <summary>
        /// Makes a named update corresponding to TARGET-UPDATE.
        /// </summary>
        /// <param name="target">the target to update</param>
        /// <param name="update">the update to apply, which may be another Update instance, which will create
        /// a hierarchical update across the likes of Directory or Component.
        /// </param>
        /// 
        [JavaFlags(0)]
        public virtual void put(System.Object target, System.Object update)
        {
            // Replaces any earlier update for the same target.
            updates.put(target, update);
        }

        /// <summary>
        /// Gets the value of named target <code>target</code>
        /// </summary>
        /// <param name="target">the target of the Update to find</param>
        /// <returns>
        ///  the update mapped from name <code>target</code>
        /// </returns>
        /// 
        [JavaFlags(0)]
        public virtual System.Object get(System.Object target)
        {
            return updates.get(target);
        }

        [JavaFlags(0)]
        public Update()
        {
            // TreeMap rejects null keys and mixing key types, which keeps a row key or column
            // number unique per update.
            updates = new java.util.TreeMap();
        }

        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        public virtual System.Object MemberwiseClone()
        {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }


        [JavaFlags(4227073)]
        public override System.String ToString()
        {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }
    }
}
