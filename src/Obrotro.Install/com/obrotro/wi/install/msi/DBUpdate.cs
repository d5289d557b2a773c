using System;
using WindowsInstaller;
using Microsoft.Win32;
using com.obrotro.wi.install.logging;
using com.obrotro.wi.install.remote;

namespace com.obrotro.wi.install.msi
{
   /// <summary> Utility for updating the MSI Database during installation.  The primary
   /// uses are adding text values to newly created rows in the database and
   /// moving already existing files.
   /// </summary>
   public class DBUpdate
   {
       public DBUpdate(Installer installerObj, Database db)
       {
           this.installerObj = installerObj;
           this.db = db;
       }

       /// <summary> Tokenize <code>locator</code>, which is enclosed in angle brackets.
       /// For example: <code>tokenizeLocator("&lt;table,keycol,keyval,column&gt;") </code>would return a <code>StringTokenizer</code> containing the same values as would resulting from the invocation of <code>new StringTokenizer("table,keycol,keyval,column",",")
       /// </code>
       /// </summary>
	   /// <exception cref="com.obrotro.wi.install.SiteLibException">
	   /// </exception>
       private java.util.StringTokenizer tokenizeLocator(System.String locator)
       {
           int start = locator.IndexOf((Char) '<');
           int end = locator.LastIndexOf((Char) '>');
           
           // if this string is not formatted correctly, throw an exception
           if (start == - 1 || end == - 1 || end < start)
           {
               throw new SiteLibException(com.obrotro.wi.install.SiteLibException.INVALID_LANGUAGE_PACK_FORMAT, locator);
           }
           
           // Only the text between the first '<' and the last '>' is split, on commas; anything
           // outside the brackets is ignored here.
           return new java.util.StringTokenizer(locator.Substring(start + 1, (end) - (start + 1)), ",");
       }
       
       /// <summary> Adds a text value to an update.
       /// <p>
       /// Future updates on the same table that have the same order of
       /// <code>keyValues</code> will make use of these table/key column/
       /// key value entries. Care should be taken to ensure that <code>keyValues</code> is properly ordered at all times - inadvertently
       /// placing the same value of <code>keyValues</code> in two entries can lead to unpredictable results.
       /// </summary>
       public virtual void  addTextUpdate(System.String table, System.String[] keyValues, int columnNumber, System.String text)
       {
           Update finalUpdate = new NumberedColumnUpdate();
           
           addTableUpdates(table, keyValues, finalUpdate);

           com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Have column " + columnNumber + " and text \"" + text + "\"", com.obrotro.wi.install.logging.MessageSeverity.INFO);
           finalUpdate.put(new java.lang.Integer(columnNumber), text);
       }

       /// <summary> Adds a bunch of text values to an update.
       /// <p>
       /// Future updates on the same table that have the same order of
       /// <code>keyValues</code> will make use of these table/key column/
       /// key value entries. Care should be taken to ensure that <code>keyValues</code> is properly ordered at all times - inadvertently
       /// placing the same value of <code>keyValues</code> in two entries can lead to unpredictable results.
       /// </summary>
       public virtual void  addTextUpdate(System.String table, System.String[] keyValues, int columnNumber, System.String[] text)
       {
           Update finalUpdate = new NumberedColumnUpdate();
           
           addTableUpdates(table, keyValues, finalUpdate);
           
           // Texts go into consecutive columns starting at columnNumber, so a two-element array
           // with columnNumber 1 fills columns 1 and 2.
           for (int i = 0; i < text.Length; i++)
           {
               com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Have column " + (columnNumber + i) + " and text \"" + text[i] + "\"", com.obrotro.wi.install.logging.MessageSeverity.INFO);
               finalUpdate.put(new java.lang.Integer(columnNumber + i), text[i]);
           }
       }

       /// <summary> Adds a text value given by a locator "&lt;table,keyval,...,column&gt;", as the
       /// msi text file of a language pack gives it: the key values of the row, then the name of
       /// the column that takes the text.
       /// </summary>
	   /// <exception cref="com.obrotro.wi.install.SiteLibException">
	   /// </exception>
       public virtual void  addTextUpdate(System.String locator, System.String text)
       {
           java.util.StringTokenizer tokens = this.tokenizeLocator(locator);
           System.String table = tokens.nextToken();
           System.String[] keyValues = new System.String[tokens.countTokens() - 1];
           for (int i = 0; i < keyValues.Length; i++)
           {
               keyValues[i] = tokens.nextToken();
           }
           Update finalUpdate = new NamedColumnUpdate();
           addTableUpdates(table, keyValues, finalUpdate);
           finalUpdate.put(tokens.nextToken(), text);
       }

       /// <summary> Adds a positional update.  A string in the format
       /// "&lt;table,keycol,keyval&gt;X Y Width Height" will add that value into the
       /// referenced table.
       /// <p>
       /// Future updates on the same table that have the same order of
       /// <code>keyValues</code> will make use of these table/key column/
       /// key value entries. Care should be taken to ensure that <code>keyValues</code> is properly ordered at all times - inadvertently
       /// placing the same value of <code>keyValues</code> in two entries can lead to unpredictable results.
       /// </summary>
	   /// <exception cref="com.obrotro.wi.install.SiteLibException">
	   /// </exception>
       public virtual void  addPositionalUpdate(System.String positionStr)
       {
           com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Parsing position string \"" + positionStr + "\"", com.obrotro.wi.install.logging.MessageSeverity.INFO);
           java.util.StringTokenizer firstPiece = this.tokenizeLocator(positionStr);
           System.String table = firstPiece.nextToken();
           // The tokens after the table name are the key values, in key column order, so the array
           // is sized from the tokens left after the table has been read.
           System.String[] additionalValues = new System.String[firstPiece.countTokens()];
           for (int i = 0; firstPiece.hasMoreTokens(); i++)
           {
               additionalValues[i] = firstPiece.nextToken();
           }
           // Everything after the last '>' is the position part, split on spaces and tabs;
           // "<ControlTbl,Dlg,Btn>10 20 56 17" gives X=10, Y=20, Width=56, Height=17. Fewer than
           // four numbers makes nextToken throw.
           java.util.StringTokenizer secondPiece = new java.util.StringTokenizer(positionStr.Substring(1 + positionStr.LastIndexOf((Char) '>')), " \t");
           Update finalUpdate = new NamedColumnUpdate();
           
           addTableUpdates(table, additionalValues, finalUpdate);
           
           System.String x = secondPiece.nextToken();
           com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Have X position " + x, com.obrotro.wi.install.logging.MessageSeverity.INFO);
           finalUpdate.put("X", x);
           
           System.String y = secondPiece.nextToken();
           com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Have Y position " + y, com.obrotro.wi.install.logging.MessageSeverity.INFO);
           finalUpdate.put("Y", y);
           
           System.String width = secondPiece.nextToken();
           com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Have width " + width, com.obrotro.wi.install.logging.MessageSeverity.INFO);
           finalUpdate.put("Width", width);
           
           System.String height = secondPiece.nextToken();
           com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Have height " + height, com.obrotro.wi.install.logging.MessageSeverity.INFO);
           finalUpdate.put("Height", height);
       }
       
       /// <summary> Adds a update entry. Will create table and key column update entries as necessary.
       /// Order of <code>keyValues</code> is important - only Update entries will be created, that is, the last key value given will be matched
       /// against updateReference.
       /// </summary>
       public virtual void  addTableUpdates(System.String table, System.String[] keyValues, Update finalUpdate)
       {
           com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Have table " + table, com.obrotro.wi.install.logging.MessageSeverity.INFO);
           
           // Each table maps to a tree of Update nodes, one level per key value; the first key is
           // matched against column 0, the next against column 1, and so on.
           System.Object upd = dbUpdates.get(table);
           // no table update yet, so that makes everything below already existing
           if (upd == null)
           {
               upd = new TableUpdate();
               ((TableUpdate) upd).setKeyCol(0);
               dbUpdates.put(table, upd);
           }
           
           for (int i = 0; i < keyValues.Length; i++)
           {
               com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Have key value " + keyValues[i], com.obrotro.wi.install.logging.MessageSeverity.INFO);
               System.Object tempUpd = ((Update) upd).get(keyValues[i]);
               if (tempUpd == null)
               {
                   // empty key column update entry, also meaning that nothing below exists yet and
                   // need to make it
                   if (i < keyValues.Length - 1)
                   {
                       // create a new TableUpdate
                       tempUpd = new TableUpdate();
                       ((TableUpdate) tempUpd).setKeyCol(i + 1);
                   }
                   else if (i == keyValues.Length - 1)
                   {
                       // if it is the last keyValue, point to the specified updater
                       tempUpd = finalUpdate;
                   }
                   ((Update) upd).put(keyValues[i], tempUpd);
               }
               // already a key column update here
               else
               {
                   // When a key path already ends in a leaf, the leaf is turned into a list, so
                   // several final updates can share one key path and none is overwritten.
                   java.util.List addingPoint;
                   // we're at the end, we have to take care that we're not overlaying an existing
                   // updater.  DOing so would break the configuration
                   if (i == keyValues.Length - 1)
                   {
                       // check to see if we have a table update already
                       if (tempUpd is Update)
                       {
                           // make a list containing it
                           addingPoint = new java.util.ArrayList();
                           addingPoint.add(tempUpd);
                           // reinsert it
                           ((Update) upd).put(keyValues[i], addingPoint);
                       }
                       // otherwise make the addingpoint correct
                       else
                       {
                           addingPoint = (java.util.List) tempUpd;
                       }
                       // not there already, add it
                       addingPoint.add(finalUpdate);
                   }
               }

               // On an existing path this steps down into the node already stored, so the new key
               // values continue under it; at the last key this still holds the old leaf or list,
               // which is not used after the loop.
               upd = tempUpd;
           }
       }

       /// <summary> Has contents of location copied into directory at <code>parentProp/filePropPrefix</code> with Id attribute prefixed
       /// by filePropPrefix.
	   /// </summary>
	   /// <param name="filePropPrefix">
	   /// The propname to prepend the prop value with.
	   /// </param>
	   /// <param name="parentProp">
	   /// Parent prop.
	   /// </param>
	   /// <exception cref="com.obrotro.wi.install.SiteLibException">
	   /// </exception>
       public virtual void  addContents(java.io.File location, System.String parentProp, System.String filePropPrefix, System.String component)
       {
           try
           {
               System.String curName = location.getName();
               System.String curLocation = location.getCanonicalPath();
               // The property name joins the optional prefix, the parent property and the file
               // name; prefix "P", parent "INSTALLDIR" and name "bin" give "P_INSTALLDIR_bin".
               // Children are added with a null prefix, so only the top level gets one.
               System.String thisProp = (filePropPrefix == null?"":filePropPrefix + "_") + parentProp + "_" + curName;
               
               com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Adding contents of " + curLocation, com.obrotro.wi.install.logging.MessageSeverity.INFO);
               if (location.isDirectory())
               {
                   // we are in a data dump style rather than installShield style, so
                   // we need to move each child in the directory rather than the thing
                   // itself
                   this.addTextUpdate("Directory", new System.String[]{thisProp}, 1, new System.String[]{parentProp, curName});
                   this.addTextUpdate("Property", new System.String[]{"SRC_" + thisProp}, 1, curLocation);
                   
                   System.String[] children = location.list();
                   // list() can return null when the directory cannot be read; the children are
                   // then skipped.
                   if (children != null)
                   {
                       for (int i = 0; i < children.Length; i++)
                       {
                           this.addContents(new java.io.File(location, children[i]), thisProp, null, component);
                       }
                   }
               }
               else
               {
                   // Each file gets a MoveFile row from the SRC_ folder of its parent into the
                   // parent directory, plus a RemoveFile row for the same name and component.
                   this.addTextUpdate("MoveFile", new System.String[]{thisProp}, 1, new System.String[]{component, curName, "", "SRC_" + parentProp, parentProp, "0"});
                   this.addTextUpdate("RemoveFile", new System.String[]{thisProp}, 1, new System.String[]{component, curName, parentProp, "2"});
               }
           }
           catch (java.io.IOException ex)
           {
               // I/O failures, such as the canonical path failing, come back as a SiteLibException
               // so callers only need to handle that one type.
               throw new NTSiteLibException(SiteLibException.IO_ERROR, ex.getMessage());
           }
       }
       
       /// <summary> Update the MSI Database with the recorded operations. </summary>
       ///
	   /// <exception cref="com.obrotro.wi.install.SiteLibException">
	   /// </exception>
       public virtual void  updateDB()
       {
           java.util.Iterator tables = dbUpdates.keySet().iterator();

           while (tables.hasNext())
           {
               System.String table = (System.String) tables.next();
               updateTable(table, (Update) dbUpdates.get(table));
           }
           
           // updateTable keeps going after a failure and records it, so every table is tried first
           // and only the last error is then raised.
           if (lastException != null)
           {
               throw new NTSiteLibException(com.obrotro.wi.install.NTSiteLibException.MSI_INSTALLATION_FAILED, lastException.Message, lastException.StackTrace, "");
           }
       }
       
       private void  updateTable(System.String table, Update update)
       {
           com.obrotro.wi.install.logging.Logger.getLogger().log(this, "Updating table " + table, com.obrotro.wi.install.logging.MessageSeverity.INFO);
           View view = null;
           try
           {
               // Backticks are stripped from the table name so that it cannot close the quoted
               // identifier in the query.
               view = db.OpenView("SELECT * FROM `" + table.Replace("`", "") + "`");
               view.Execute(null);
               Record curColumn = view.get_ColumnInfo(MsiColumnInfo.msiColumnInfoNames);
               Record curVal = view.Fetch();
               // Every existing row gets a chance to be changed and is written back with Replace;
               // afterwards one empty record sized to the table's columns is handed over for
               // inserting new rows.
               while (curVal != null)
               {
                   update.updateRecord(curColumn, curVal);
                   view.Modify(MsiViewModify.msiViewModifyReplace, curVal);
                   curVal = view.Fetch();
               }
               Record finalInsert = installerObj.CreateRecord((System.Int32) curColumn.FieldCount);
               update.insertRecord(curColumn, finalInsert, view);
           }
           catch (System.Exception ex)
           {
               // Any error is kept rather than thrown, so the other tables are still updated;
               // updateDB reports it at the end.
               lastException = ex;
               Logger.getLogger().log(this, "Continuing after error: " + ex.Message, MessageSeverity.WARNING);
           }
           finally
           {
               if (view != null)
               {
                   try
                   {
                       view.Close();
                   }
                   catch (System.Exception)
                   {
                       // can't do anything if an error occurs while closing the view
                   }
               }
           }
       }
       
       private Installer installerObj;
       private Database db;
       
       /// <summary> Map of tables to Entries (string to Update). </summary>
       private java.util.Map dbUpdates = new java.util.TreeMap();
       
       /// <summary> Set from <code>updateTable</code> if an exception occurs
       /// while the update is running so a higher level
       /// exception can be generated.
       /// </summary>
       private System.Exception lastException = null;
   }
}
