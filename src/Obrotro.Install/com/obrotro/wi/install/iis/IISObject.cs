using java.lang;
using System;

namespace com.obrotro.wi.install.iis
{
    using Logger = com.obrotro.wi.install.logging.Logger;
    using MessageSeverity = com.obrotro.wi.install.logging.MessageSeverity;
    using Path = com.obrotro.wi.util.path.TokenizedPath;
    using PathAncestry = com.obrotro.wi.util.path.PathAncestry;
    using TokenizedPath = com.obrotro.wi.util.path.TokenizedPath;
    /// <summary>
    /// An instance holds only a path and a lazily bound node, so creating one never touches the
    /// metabase; binding happens on the first property read, write or method call.
    /// </summary>
    public class IISObject
    {
        /// <summary>
        /// Normalized by setADSPath: it starts with the service moniker and has no single trailing
        /// slash. Child paths are built by appending "/" and a name to it. The field is public, so
        /// a direct assignment skips those checks.
        /// </summary>
        public System.String adsPath;
        /// <summary>
        /// The bound metabase node for adsPath, or null until getInternalObject binds it or
        /// createMetabaseEntry stores a newly made one.
        /// </summary>
        public System.Object internalObj;

        /// <summary>
        /// These class names are compared with the node's Class property. makeIISObject, get and
        /// isWebApp compare them ignoring case, while getChildren compares them exactly.
        /// </summary>
        public const System.String CLASS_WEB_SERVER = "IIsWebServer";
        public const System.String CLASS_WEB_VIRTUAL_DIR = "IIsWebVirtualDir";
        public const System.String CLASS_WEB_FILE = "IIsWebFile";
        public const System.String CLASS_WEB_DIR = "IIsWebDirectory";
        public const System.String CLASS_APP_POOL = "IIsApplicationPool";
        /// <summary>
        /// AccessSSLFlags bit that makes the site require SSL.
        /// </summary>
        public const int MD_ACCESS_SSL = 8;
        /// <summary>
        /// COM error code that is treated as "property not set". It is logged as a warning instead
        /// of an error, but it is still rethrown.
        /// </summary>
        private const int HRESULT_PROPERTY_NOT_FOUND = -2147352570;
        /// <summary>
        /// Root of the web service tree. setADSPath requires every path to start with it, and
        /// searchForSite starts its walk here.
        /// </summary>
        public const System.String BASE_MONIKER = "IIS://localhost/W3SVC";
        /// <summary>
        /// Lies under BASE_MONIKER, so it passes the prefix check in setADSPath.
        /// </summary>
        public const System.String APP_POOLS_MONIKER = "IIS://localhost/W3SVC/AppPools";

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public static IISObject get(System.String objType, IISLocation iisLoc)
        {
            //make sure that we have a document location object
            IISObject obj = IISObject.get(iisLoc);
            // The class name is compared ignoring case. A missing entry or any class mismatch
            // sends it to makeIISObject, which creates it or replaces it.
            if (!obj.exists() || !obj.getStringPropertyValue("Class").Equals(objType, StringComparison.OrdinalIgnoreCase))
            {
                // createMetabaseEntry overwrites internalObj with the node that makeIISObject
                // returns, so the returned instance works on the created or replaced entry rather
                // than on the earlier binding.
                obj.createMetabaseEntry(objType);
            }
            // The same instance is returned whether or not anything was created, so callers cannot
            // tell from the result whether the entry already existed.
            return obj;
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public static IISObject get(IISLocation iisLoc)
        {
            if (iisLoc == null)
            {
                // Checked here because getIADSPath would otherwise be called on null.
                throw new IllegalArgumentException("IIS location cannot be null");
            }
            // The location is reduced to its ADS path. Prefix and trailing-slash handling then
            // happen in setADSPath through the constructor.
            return IISObject.get(iisLoc.getIADSPath());
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public static IISObject get(System.String adsPath)
        {
            // No binding happens here. A path outside the service moniker throws
            // IllegalArgumentException from the constructor, but a path to an entry that does not
            // exist still yields an object; use exists() to check.
            return new IISObject(adsPath);
        }

        public IISObject(System.String adsPath)
        {
            setADSPath(adsPath);
        }

        /// <summary>
        /// Wraps the web service root, the node that contains the sites.
        /// </summary>
        public static IISObject getWebServiceObj()
        {
            return IISObject.get(BASE_MONIKER);
        }

        /// <summary>
        /// Wraps the container of application pools under the web service root.
        /// </summary>
        public static IISObject getAppPoolsObj()
        {
            return IISObject.get(APP_POOLS_MONIKER);
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        private System.Object getPropertyValue(System.String propertyName)
        {
            System.Object propVal = null;
            try
            {
                // The first call binds and caches the node. A bind failure lands in the catch
                // below, just like a property failure.
                System.Object obj = this.getInternalObject();
                propVal = IISObject.getProperty(obj, propertyName);
            }
            catch (System.Exception e)
            {
                // Default message and severity for any failure. The two branches below replace
                // both for the two expected cases.
                System.String msg = new StringBuffer().append("getPropertyValue: Error occurred while retrieving property ").append(propertyName).append(" from IIS object at ").append(this.adsPath).append(" : ").append(e.Message).ToString();
                MessageSeverity severity = MessageSeverity.ERROR;
                // A missing object or a missing property is logged with lower severity. In every
                // case handleError still throws, so the return value after a failure is never
                // reached.
                if (e is System.IO.DirectoryNotFoundException)
                {
                    msg = new StringBuffer().append("getPropertyValue: Attempt to get value for property ").append(propertyName).append(" on non-existent IIS object at ").append(this.adsPath).ToString();
                    severity = MessageSeverity.WARNING;
                }
                else if (e is System.Runtime.InteropServices.COMException)
                {
                    System.Runtime.InteropServices.COMException ce = (System.Runtime.InteropServices.COMException)e;
                    if (ce.ErrorCode == IISObject.HRESULT_PROPERTY_NOT_FOUND)
                    {
                        msg = new StringBuffer().append("getPropertyValue: Attempt to get value for non-existent property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).ToString();
                        severity = MessageSeverity.WARNING;
                    }
                }

                Logger.getLogger().log(this, msg, severity);
                // handleError always throws, either the original SiteLibException or a new one
                // that wraps e, so control never reaches the return after a failure.
                this.handleError(e, propertyName);
            }
            // Reached only on success. The value can still be null when the property exists but
            // holds no value, and the typed getters below handle that case.
            return propVal;
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual int getIntegerPropertyValue(System.String propertyName)
        {
            // Stays 0 when the value is null or not an Int32, so a caller cannot tell a real 0
            // from a missing or mistyped value; only the warning in the log shows the difference.
            int result = 0;
            System.Object o = getPropertyValue(propertyName);
            if (o == null)
            {
                Logger.getLogger().log(this, new StringBuffer().append("getIntegerPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has null value").ToString(), MessageSeverity.WARNING);
            }
            else if (!(o is System.Int32))
            {
                Logger.getLogger().log(this, new StringBuffer().append("getIntegerPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has non-integer value").ToString(), MessageSeverity.WARNING);
            }
            else
            {
                result = (System.Int32)o;
                Logger.getLogger().log(this, new StringBuffer().append("getIntegerPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has value ").append(result).ToString(), MessageSeverity.INFO);
            }
            return result;
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual System.String getStringPropertyValue(System.String propertyName)
        {
            // Null is returned when the property value is null. Callers that call methods on the
            // result, such as the Equals in get(objType, location), then throw
            // NullReferenceException.
            System.String result = null;
            System.Object o = getPropertyValue(propertyName);
            if (o == null)
            {
                Logger.getLogger().log(this, new StringBuffer().append("getStringPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has null value").ToString(), MessageSeverity.WARNING);
            }
            else
            {
                // Any non-null value is accepted and converted with ToString. For example, a boxed
                // integer 80 becomes "80", and a boolean becomes "True" or "False".
                result = o.ToString();
                Logger.getLogger().log(this, new StringBuffer().append("getStringPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has value ").append(result).ToString(), MessageSeverity.INFO);
            }
            return result;
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual System.Object[] getArrayPropertyValue(System.String propertyName)
        {
            // Unlike the other getters, a null or non-array value is logged as ERROR, but the
            // method still returns null instead of throwing.
            System.Object[] result = null;
            System.Object o = getPropertyValue(propertyName);
            if (o == null)
            {
                Logger.getLogger().log(this, new StringBuffer().append("getArrayPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has null array value").ToString(), MessageSeverity.ERROR);
            }
            else if (!(o is System.Object[]))
            {

                // Only object[] passes the check. Because of array covariance, a string[] also
                // counts, but a value-type array such as int[] does not and yields null.
                Logger.getLogger().log(this, new StringBuffer().append("getArrayPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has a non-array value").ToString(), MessageSeverity.ERROR);
            }
            else
            {
                // The returned array is the one the node handed back and is not copied here, so
                // changes made to it are only stored through setArrayPropertyValue.
                result = (System.Object[])o;
                Logger.getLogger().log(this, new StringBuffer().append("getArrayPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has array value ").append(this.arrayToString(result)).ToString(), MessageSeverity.INFO);
            }
            return result;
        }


        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual bool getBooleanPropertyValue(System.String propertyName)
        {
            bool result = false;
            System.Object o = getPropertyValue(propertyName);
            if (o == null)
            {
                Logger.getLogger().log(this, new StringBuffer().append("getBooleanPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has null value").ToString(), MessageSeverity.WARNING);
            }
            else if (!(o is System.Boolean))
            {
                Logger.getLogger().log(this, new StringBuffer().append("getBooleanPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has non-boolean value").ToString(), MessageSeverity.WARNING);
            }
            else
            {
                result = (System.Boolean)o;
                Logger.getLogger().log(this, new StringBuffer().append("getBooleanPropertyValue: Property ").append(propertyName).append(" on IIS object at ").append(this.adsPath).append(" has value ").append(result).ToString(), MessageSeverity.INFO);
            }
            return result;
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void setArrayPropertyValue(System.String propertyName, System.Object[] propertyValArr)
        {
            // A null array is only logged differently here. It is passed through unchanged to
            // setObjectPropertyValue.
            if (propertyValArr == null)
            {
                Logger.getLogger().log(this, new StringBuffer().append("Setting array property ").append(propertyName).append(" to null").ToString(), MessageSeverity.INFO);
            }
            else
            {
                Logger.getLogger().log(this, new StringBuffer().append("Setting array property ").append(propertyName).append(" to values ").append(this.arrayToString(propertyValArr)).ToString(), MessageSeverity.INFO);
            }
            // The array is stored as one property value and committed with SetInfo in
            // setObjectPropertyValue.
            setObjectPropertyValue(propertyName, propertyValArr);
        }

        /// <summary>
        /// Formats an array as "[a; b]" for log messages. A null array gives an empty string.
        /// </summary>
        private System.String arrayToString(System.Object[] arr)
        {
            // The result is used only in log messages, and null elements are appended as text by
            // StringBuffer.append.
            java.lang.StringBuffer buf = new StringBuffer();
            if (arr != null)
            {
                buf.append("[");
                // A separator is added only between elements, so [a, b, c] gives "[a; b; c]" and
                // an empty array gives "[]".
                for (int i = 0; i < arr.Length; i++)
                {
                    buf.append(arr[i]);
                    if (i < (arr.Length - 1))
                    {
                        buf.append("; ");
                    }
                }
                buf.append("]");
            }
            return buf.ToString();
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        private void setObjectPropertyValue(System.String propertyName, System.Object propertyVal)
        {
            try
            {
                // Logged before binding, so the attempt appears in the log even when binding
                // fails.
                Logger.getLogger().log(this, new StringBuffer().append("Setting value of property ").append(propertyName).append(" to ").append(propertyVal).ToString(), MessageSeverity.INFO);
                // Binds on first use. If the path does not exist, the failure is handled by the
                // catch below and turned into a SiteLibException.
                System.Object obj = getInternalObject();
                setProperty(obj, propertyName, propertyVal);
                // The property change is written to the store only after SetInfo is called.
                invokeMethod(obj, "SetInfo", null);
            }
            catch (System.Exception e)
            {
                // When propertyVal is null, this ToString call throws inside the handler.
                System.String msg = new StringBuffer().append("setPropertyValue: Error setting property ").append(propertyName).append(" with value ").append(propertyVal.ToString()).append(" on IIS object at ").append(this.adsPath).append(" : ").append(e.Message).ToString();
                Logger.getLogger().log(this, msg, MessageSeverity.ERROR);
                this.handleError(e, new StringBuffer().append(propertyName).append(" => ").append(propertyVal).ToString());
            }
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void setPropertyValue(System.String propertyName, System.String propertyVal)
        {
            // All three overloads funnel into setObjectPropertyValue. The int and bool overloads
            // box their value, so the node receives an Int32 or a Boolean.
            this.setObjectPropertyValue(propertyName, propertyVal);
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void setPropertyValue(System.String propertyName, int propertyVal)
        {
            this.setObjectPropertyValue(propertyName, propertyVal);
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void setPropertyValue(System.String propertyName, bool propertyVal)
        {
            this.setObjectPropertyValue(propertyName, propertyVal);
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void appendArrayPropertyValue(System.String propertyName, System.Object[] additions)
        {
            // The current value comes from getArrayPropertyValue, so a read failure throws before
            // anything is written.
            System.Object[] currentVal = getArrayPropertyValue(propertyName);
            // The new array holds the old elements first, followed by the additions. Duplicates
            // are not removed: with current [a, b] and additions [b, c], the result is [a, b, b,
            // c].
            System.Object[] res = new System.Object[currentVal.Length + additions.Length];

            // The old elements are copied into positions 0 to currentVal.Length - 1.
            System.Array.Copy(currentVal, 0, res, 0, currentVal.Length);
            // The additions start right after the old elements; with 2 old entries, the first
            // addition goes to index 2.
            System.Array.Copy(additions, 0, res, currentVal.Length, additions.Length);

            // The whole combined array replaces the property in one write, which
            // setObjectPropertyValue commits with SetInfo.
            this.setArrayPropertyValue(propertyName, res);
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void createApp()
        {
            try
            {
                Logger.getLogger().log(this, "Creating app", MessageSeverity.INFO);
                // The entry must already exist, because binding a missing path fails and the catch
                // turns that into a SiteLibException.
                System.Object iisObj = getInternalObject();
                // The argument true asks AppCreate to create the application in-process.
                invokeMethod(iisObj, "AppCreate", new System.Object[] { true });
            }
            catch (System.Exception e)
            {
                // Any failure to bind or to run AppCreate ends in handleError, which throws.
                System.String msg = new StringBuffer().append("createApp: Error creating web application at location ").append(this.adsPath).append(": ").append(e.Message).ToString();
                Logger.getLogger().log(this, msg, MessageSeverity.ERROR);
                this.handleError(e, "create");
            }
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void createApp(System.String appPoolName)
        {
            try
            {
                // The pool name is passed as given and is not checked here.
                Logger.getLogger().log(this, new StringBuffer().append("Creating app using app pool ").append(appPoolName).ToString(), MessageSeverity.INFO);
                System.Object iisObj = getInternalObject();
                // Calls AppCreate3 with mode 0, the named pool, and true to create the pool if it
                // does not exist.
                invokeMethod(iisObj, "AppCreate3", new System.Object[] { 0, appPoolName, true });
            }
            catch (System.Exception e)
            {
                // The literal " + " in this message is plain text written to the log; it is not
                // string concatenation.
                System.String msg = new StringBuffer().append("createApp: Error creating web application at location ").append(this.adsPath).append(" within application pool + ").append(appPoolName).append(" : ").append(e.Message).ToString();
                Logger.getLogger().log(this, msg, MessageSeverity.ERROR);
                this.handleError(e, "create3");
            }
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void deleteApp()
        {
            // The application definition is removed recursively and committed first. The entry
            // itself is then deleted. If the first step fails, handleError throws, so delete is
            // not reached.
            try
            {
                Logger.getLogger().log(this, "Deleting app", MessageSeverity.INFO);
                System.Object iisObj = getInternalObject();
                // The application settings are removed from this entry and, because of the
                // recursive call, from the entries below it.
                invokeMethod(iisObj, "AppDeleteRecursive", null);
                // The application removal is committed before the entry itself is deleted by
                // delete() below.
                invokeMethod(iisObj, "SetInfo", null);
            }
            catch (System.Exception e)
            {
                System.String msg = new StringBuffer().append("deleteApp: Error deleting web application at location ").append(this.adsPath).append(" : ").append(e.Message).ToString();
                Logger.getLogger().log(this, msg, MessageSeverity.ERROR);
                this.handleError(e, "deleteApp");
            }
            // Deletes this entry from its parent. A failure there is handled inside delete() and
            // throws as well.
            this.delete();
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void createMetabaseEntry(System.String objType)
        {
            try
            {
                // makeIISObject binds, creates or replaces the entry. Only its result is cached
                // here, and on failure internalObj keeps its previous value.
                this.internalObj = IISObject.makeIISObject(objType, this.adsPath);
            }
            catch (System.Exception e)
            {
                System.String msg = new StringBuffer().append("create: Error creating IIS object of type ").append(objType).append(" at location ").append(this.adsPath).append(" : ").append(e.Message).ToString();
                Logger.getLogger().log(this, msg, MessageSeverity.ERROR);
                this.handleError(e, "create");
            }
        }

        /// <summary>
        /// Any failure to bind the path counts as "does not exist". Once the path is bound, the
        /// object is cached, so later calls do not see an external deletion.
        /// </summary>
        public virtual System.Boolean exists()
        {
            try
            {
                // A cached node makes this true without asking the metabase again. A failed bind
                // leaves internalObj null, so the next call tries to bind again.
                System.Object o = getInternalObject();
                return (o != null);
            }
            catch (System.Exception e)
            {
            }
            return false;
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual void delete()
        {
            try
            {
                // Deletion goes through the parent: the entry's Name and Parent properties
                // identify it there.
                Logger.getLogger().log(this, "Deleting", MessageSeverity.INFO);
                System.Object iisObj = getInternalObject();
                // Name is the last path element of the entry, as the parent knows it.
                System.String name = IISObject.getProperty(iisObj, "Name").ToString();
                // Parent holds the parent's ADS path, which is bound as a fresh node instead of
                // being derived from adsPath.
                System.Object parentObj = IISObject.getObjectFromMoniker(IISObject.getProperty(iisObj, "Parent").ToString());
                // A null class argument is passed with the name, and the deletion goes through the
                // parent's Delete method. internalObj still refers to the removed entry
                // afterwards, so exists() on this instance keeps returning true.
                invokeMethod(parentObj, "Delete", new System.Object[] { null, name });
            }
            catch (System.Exception e)
            {
                System.String msg = new StringBuffer().append("delete: Error deleting IIS object at location ").append(this.adsPath).append(" : ").append(e.Message).ToString();
                Logger.getLogger().log(this, msg, MessageSeverity.ERROR);
                this.handleError(e, "delete");
            }
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual java.util.List getChildren(System.String childClass)
        {
            // Children are collected into a Java list of new IISObject instances, one for each
            // child that matches.
            java.util.List children = new java.util.ArrayList();
            try
            {
                Logger.getLogger().log(this, childClass != null ? new StringBuffer().append("Enumerating children of class ").append(childClass).ToString() : "Enumerating all children", MessageSeverity.INFO);
                System.Object o = getInternalObject();

                // The cast fails for a node that cannot be enumerated. The InvalidCastException is
                // then handled by the catch below and becomes a SiteLibException.
                System.Collections.IEnumerator children2 = ((System.Collections.IEnumerable)o).GetEnumerator();
                while (children2.MoveNext())
                {
                    System.Object child = children2.Current;
                    // A null childClass keeps every child. Otherwise the Class value must equal
                    // childClass exactly, with case counting, unlike the case-insensitive checks
                    // elsewhere.
                    if (childClass == null || (IISObject.getProperty(child, "Class")).Equals(childClass))
                    {
                        // The child path is built from this object's normalized path and the
                        // child's Name. For example, ".../W3SVC/1/Root" with child "app" gives
                        // ".../W3SVC/1/Root/app".
                        System.String childADsPath = new StringBuffer().append(this.adsPath).append("/").append(IISObject.getProperty(child, "Name").ToString()).ToString();
                        // Each child gets its own unbound wrapper, so its node is bound again when
                        // it is first used.
                        IISObject childObj = IISObject.get(childADsPath);
                        children.add(childObj);
                    }
                }
            }
            catch (System.Exception e)
            {
                System.String msg = new StringBuffer().append("getChildren: Error obtaining children of IIS object at location ").append(this.adsPath).append(" : ").append(e.Message).ToString();
                Logger.getLogger().log(this, msg, MessageSeverity.ERROR);
                // childClass is passed as the inputs text of the error, and handleError throws, so
                // the partly filled list is never returned.
                this.handleError(e, childClass);
            }
            return children;
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public static java.util.Set searchForSite(System.String fsPath)
        {
            // A HashSet of IISLocation objects. Repeated additions of equal locations collapse
            // into one entry, according to IISLocation's equality.
            java.util.Set sitePathSet = new java.util.HashSet();

            try
            {
                Logger.getLogger().log(java.lang.Class.FromType(typeof(IISObject)), new StringBuffer().append("Searching for ").append(fsPath).ToString(), MessageSeverity.INFO);

                // The walk always covers every site under the web service root, not just one site.
                System.Object startNode = IISObject.getObjectFromMoniker(IISObject.BASE_MONIKER);
                // The disk path is split on the platform's separator, and the final flag is passed
                // only for the target path.
                searchForSite(sitePathSet, new TokenizedPath(fsPath, System.IO.Path.DirectorySeparatorChar, true), null, startNode);
            }
            catch (System.Exception e)
            {
                System.String msg = new StringBuffer().append("searchForSite: Error while searching for locations in IIS that map to ").append(fsPath).append(" on the file system: ").append(e.Message).ToString();
                Logger.getLogger().log(java.lang.Class.FromType(typeof(IISObject)), msg, MessageSeverity.ERROR);
                // The static handleError is used with "(static)" as the location because there is
                // no instance path; it always throws.
                IISObject.handleError(e, fsPath, "(static)");
            }
            // An empty set means no entry in the tree maps to the folder.
            return sitePathSet;
        }

        /// <exception cref="com.obrotro.wi.install.SiteLibException"></exception>
        public virtual bool isWebApp()
        {
            bool result = false;
            try
            {
                System.Object iisObj = getInternalObject();
                // Only directories and virtual directories can be applications. AppGetStatus2
                // values 0 and 1 count as an application; any other status does not.
                System.String objClass = IISObject.getProperty(iisObj, "class").ToString();
                // The property is read as "class" here, while other methods use "Class". Both are
                // compared ignoring case with the two directory classes.
                if (objClass.Equals(CLASS_WEB_DIR, StringComparison.OrdinalIgnoreCase) || objClass.Equals(CLASS_WEB_VIRTUAL_DIR, StringComparison.OrdinalIgnoreCase))
                {
                    // The result is unboxed directly as int, so a status of any other type throws
                    // InvalidCastException, which the catch turns into a SiteLibException.
                    int status = (int)IISObject.invokeMethod(iisObj, "AppGetStatus2", null);
                    if (status == 0 || status == 1)
                    {
                        result = true;
                    }
                }
            }
            catch (System.Exception e)
            {
                System.String msg = new StringBuffer().append("isWebApp: Error determining whether the IIS object at location ").append(this.adsPath).append(" is a web application : ").append(e.Message).ToString();
                Logger.getLogger().log(this, msg, MessageSeverity.ERROR);
                this.handleError(e, "isWebApp");
            }
            return result;
        }

        /// <exception cref="Exception"></exception>
        private static bool searchForSite(java.util.Set sitePathSet, TokenizedPath targetFSPath, TokenizedPath parentFSPath, System.Object nodeToSearch)
        {
            // Every node must have AdsPath and Name. If either is missing, the exception leaves
            // this method and stops the whole search.
            System.String adsPath = IISObject.getProperty(nodeToSearch, "AdsPath").ToString();
            // The node's name is compared with folder names below and used to extend the parent's
            // disk path when the node has no Path.
            System.String nodeName = IISObject.getProperty(nodeToSearch, "Name").ToString();

            TokenizedPath path = null;
            bool result = false;

            // The root call passes a null parent, so only nested nodes can report that they
            // continue the route toward the target. The comparison is by folder name and ignores
            // case.
            if (parentFSPath != null)
            {
                // The ancestry describes how the target folder relates to the disk path of the
                // node's parent; null means getAncestry found no relation.
                PathAncestry ancestry = targetFSPath.getAncestry(parentFSPath);
                if (ancestry != null)
                {
                    if (ancestry.isDescendant())
                    {
                        // Only the first element of the path between the parent folder and the
                        // target is compared. For example, a separating path app\img has the root
                        // name "app", which matches a child node named "app".
                        System.String rootName = ancestry.getSeparatingPath().getRootName();
                        // A true result tells the caller that this node continues the route to the
                        // target, which stops the caller from recording its own location.
                        if (rootName.Equals(nodeName, StringComparison.OrdinalIgnoreCase))
                        {
                            result = true;
                        }
                    }
                }
            }

            //look for current fs path
            try
            {
                // Nodes without a Path property throw here, and that failure is swallowed on
                // purpose. Such a node then inherits its disk path from its parent in the next
                // step.
                System.String rootPath = IISObject.getProperty(nodeToSearch, "Path").ToString();
                if (rootPath != null)
                {
                    // The node's own Path replaces any inherited path. This is how a virtual
                    // directory that points elsewhere on disk starts a new mapping.
                    path = new TokenizedPath(rootPath, System.IO.Path.DirectorySeparatorChar);
                }
            }
            catch (System.Exception e)
            {
            }
            // Nodes above any site root have neither their own Path nor a parent path. They
            // contribute nothing themselves, but their children are still searched.
            if (path == null && parentFSPath != null)
            {
                // Inherits the disk path: a node named "app" under a parent mapped to C:\web is
                // treated as C:\web\app.
                path = new TokenizedPath(parentFSPath, nodeName);
            }
            if (path == null)
            {
                // A path can be missing only when there is no parent path either, which happens on
                // the root call and for nodes above the site roots.
                Logger.getLogger().log(java.lang.Class.FromType(typeof(IISObject)), new StringBuffer().append("Found no path information for node ").append(adsPath).append("; ignoring and trying children").ToString(), MessageSeverity.INFO);
            }

            //search children
            bool testDirBrowseReset = false;
            // Only enumerable nodes have children to walk. Leaf entries end the recursion here.
            if ((object)nodeToSearch is System.Collections.IEnumerable)
            {
                // Each child receives this node's disk path, which may be null, as its parent
                // path.
                System.Collections.IEnumerator children = ((System.Collections.IEnumerable)nodeToSearch).GetEnumerator();
                while (children.MoveNext())
                {
                    System.Object child = children.Current;
                    // Once any child reports that it lies on the route to the target, this node
                    // adds no location of its own. Only the deepest matching entry is recorded.
                    // Without this, a site root and a virtual directory beneath it would both be
                    // added for the same folder.
                    testDirBrowseReset |= IISObject.searchForSite(sitePathSet, targetFSPath, path, child);
                }
            }
            // This node records a location only when no child claimed the route and it has a disk
            // path.
            if (!testDirBrowseReset && path != null)
            {
                // This time the target is compared with this node's own disk path instead of its
                // parent's.
                PathAncestry ancestry = targetFSPath.getAncestry(path);
                if (ancestry != null)
                {
                    // When the node's folder is below the target folder, the node does not serve
                    // the target, so it is skipped.
                    if (!ancestry.isAncestor())
                    {
                        Path separatingPath = ancestry.getSeparatingPath();
                        if (separatingPath != null)
                        {
                            // The separating disk path is turned into ADS form by replacing the
                            // directory separator with '/'. For example, ".../W3SVC/1/Root" and
                            // app\img give ".../W3SVC/1/Root/app/img".
                            System.String separatingADsPath = new StringBuffer().append(adsPath).append("/").append(separatingPath.ToString().Replace(System.IO.Path.DirectorySeparatorChar, '/')).ToString();
                            try
                            {
                                // A location that IISLocation rejects with SiteLibException is
                                // skipped without logging, and the search goes on.
                                sitePathSet.add(new IISLocation(separatingADsPath));
                                Logger.getLogger().log(java.lang.Class.FromType(typeof(IISObject)), new StringBuffer().append("From ").append(adsPath).append(": Added ").append((object)targetFSPath).append(" at location ").append(separatingADsPath).ToString(), MessageSeverity.INFO);
                            }
                            catch (SiteLibException e)
                            {
                            }
                        }
                    }
                }
            }
            // Reports only whether this node itself continues the route. Locations are passed back
            // through sitePathSet, not through the return value.
            return result;
        }

        /// <summary>
        /// The path must start with the service moniker, compared ignoring case. One trailing slash
        /// is removed so that child paths built with "/" never contain a double slash.
        /// </summary>
        public virtual void setADSPath(System.String adsPath)
        {
            // Null is rejected first because the prefix check below calls ToLower on the value.
            if (adsPath == null)
            {
                throw new IllegalArgumentException("ADS path cannot be null");
            }
            else
            {
                if (!adsPath.ToLower().StartsWith(IISObject.BASE_MONIKER.ToLower(), StringComparison.Ordinal))
                {
                    throw new IllegalArgumentException("Invalid ADS path");
                }
            }
            //remove trailing slash, if any
            if (adsPath.EndsWith("/", StringComparison.Ordinal))
            {
                adsPath = adsPath.Substring(0, adsPath.Length - 1);
            }
            this.adsPath = adsPath;
        }

        /// <summary>
        /// Throws when the path has no '/'. This never happens for paths that setADSPath has
        /// accepted.
        /// </summary>
        private static System.Int32 getLastSeparatorPosition(System.String path)
        {
            // The last '/' separates the parent path from the final element.
            int lastSepPos = path.LastIndexOf('/');

            if (lastSepPos < 0)
            {
                throw new IllegalArgumentException(new StringBuffer().append("path does not contain a '/' : ").append(path).ToString());
            }
            else
            {
                return lastSepPos;
            }
        }

        private static System.String removeLastElement(System.String path)
        {
            return path.Substring(0, IISObject.getLastSeparatorPosition(path));
        }

        private static System.String getLastElement(System.String path)
        {
            return path.Substring((IISObject.getLastSeparatorPosition(path) + 1));
        }

        /// <exception cref="Exception"></exception>
        private static System.Object makeIISObject(System.String objType, System.String adsPath)
        {
            Logger.getLogger().log(java.lang.Class.FromType(typeof(IISObject)), new StringBuffer().append("makeIISObject: Making object of type ").append(objType).append(" at location ").append(adsPath).ToString(), MessageSeverity.INFO);
            System.Object obj = null;
            //get object, creating its parent if it does not exist
            try
            {
                // Binding an existing entry succeeds, and its class is checked below. Only
                // DirectoryNotFoundException leads to creation; any other failure leaves this
                // method.
                obj = IISObject.getObjectFromMoniker(adsPath);
            }
            catch (System.IO.DirectoryNotFoundException e)
            {
                // For example, ".../Root/a/b" has the parent ".../Root/a", and the new entry is
                // named "b".
                System.String parentADsPath = IISObject.removeLastElement(adsPath);

                System.Object parentObj = null;
                try
                {
                    parentObj = IISObject.getObjectFromMoniker(parentADsPath);
                }
                catch (System.IO.DirectoryNotFoundException e2)
                {
                    // A missing parent is created as a plain web directory through a recursive
                    // call, which itself creates missing ancestors one level at a time until it
                    // finds one that exists.
                    parentObj = IISObject.makeIISObject(IISObject.CLASS_WEB_DIR, parentADsPath);
                }

                // A newly created entry is returned at once and skips the class check below,
                // because it was made with the requested class.
                return IISObject.create(objType, parentObj, IISObject.getLastElement(adsPath));
            }

            //object exists; delete it if we expected it to be a web app but it was a static directory
            //we don't care if it was a web app and we expected a static directory, due to
            //the fact that we can promote static directories to web apps
            System.String foundType = IISObject.getProperty(obj, "class").ToString();
            Logger.getLogger().log(java.lang.Class.FromType(typeof(IISObject)), new StringBuffer().append("makeIISObject: Got IIS object of class ").append(foundType).ToString(), MessageSeverity.INFO);
            // The entry is replaced when the classes differ, except when a web directory was
            // requested and a virtual directory was found. For example, requesting
            // IIsWebVirtualDir where an IIsWebDirectory exists replaces it, while the reverse
            // keeps the existing entry.
            if (!objType.Equals(foundType, StringComparison.OrdinalIgnoreCase) &&
                (!objType.Equals(CLASS_WEB_DIR, StringComparison.OrdinalIgnoreCase) || !foundType.Equals(CLASS_WEB_VIRTUAL_DIR, StringComparison.OrdinalIgnoreCase)))
            {
                Logger.getLogger().log(java.lang.Class.FromType(typeof(IISObject)), new StringBuffer().append("makeIISObject: Deleting metabase entry for ").append(adsPath).ToString(), MessageSeverity.INFO);
                // The name and parent are read before deletion, because the node cannot be queried
                // afterwards.
                System.String name = IISObject.getProperty(obj, "Name").ToString();
                System.Object parentObj = IISObject.getObjectFromMoniker((IISObject.getProperty(obj, "Parent").ToString()));
                // Deleting the entry through its parent also removes whatever settings it held.
                // The new entry below starts empty, with only the requested class.
                IISObject.invokeMethod(parentObj, "Delete", new System.Object[] { null, name });
                obj = IISObject.create(objType, parentObj, name);
            }
            return obj;
        }

        /// <exception cref="Exception"></exception>
        private static System.Object create(System.String objType, System.Object parent, System.String name)
        {
            // Create returns the new node, but it is not stored until SetInfo commits it.
            System.Object newObj = IISObject.invokeMethod(parent, "Create", new System.Object[] { objType, name });
            // Committing here lets later binds by path, including a recursive caller that bound
            // this as its parent, find the new entry.
            IISObject.invokeMethod(newObj, "SetInfo", null);
            return newObj;
        }

        /// <exception cref="Exception"></exception>
        public virtual void handleError(System.Exception e, System.String inputs)
        {
            // The instance path is passed as the location, so the exception records which entry
            // failed.
            IISObject.handleError(e, inputs, this.adsPath);
        }

        /* abstracts the metabase object syntax for invoking any object method
		*/
        /// <exception cref="Exception"></exception>
        public static System.Object invokeMethod(System.Object subject, System.String name, System.Object[] args)
        {
            // The method is called by name on the metabase object, so a misspelled name only fails
            // at run time.
            return ((IisStandIn.MetabaseNode)subject).invokeMethod(name, args);
        }

        /// <exception cref="Exception"></exception>
        public static System.Object getProperty(System.Object subject, System.String name)
        {
            // A property name that the node does not know fails here and is reported through the
            // callers' catch blocks.
            return ((IisStandIn.MetabaseNode)subject).getProperty(name);
        }

        /// <exception cref="Exception"></exception>
        public static System.Object setProperty(System.Object subject, System.String name, System.Object value)
        {
            ((IisStandIn.MetabaseNode)subject).setProperty(name, value);
            // Always returns null; the value is only written to the node, and callers must still
            // invoke SetInfo to commit it.
            return null;
        }

        /// <exception cref="Exception"></exception>
        public virtual System.Object getInternalObject()
        {
            // Binding happens at most once per instance unless createMetabaseEntry replaces the
            // cached node.
            if (internalObj == null)
            {
                // A bind failure propagates to the caller, and internalObj stays null so a later
                // call can try again.
                internalObj = (IISObject.getObjectFromMoniker(adsPath));
            }
            return internalObj;
        }

        /* retrieves an object given its dir services path (ADSPath)
		*/

        /// <exception cref="Exception"></exception>
        public static System.Object getObjectFromMoniker(System.String monikerName)
        {
            // Every bind in this class goes through this method, whether it is the instance path,
            // a parent path read from the Parent property, or the service root.
            return IisStandIn.MetabaseStore.bindToMoniker(monikerName);
        }

        /// <exception cref="Exception"></exception>
        public static void handleError(System.Exception e, System.String inputs, System.String location)
        {
            // A SiteLibException from a nested call is rethrown as is after logging, so it is not
            // wrapped a second time as it passes up through several handlers.
            if (e is SiteLibException)
            {
                SiteLibException siteE = (SiteLibException)e;
                Logger.getLogger().log(java.lang.Class.FromType(typeof(IISObject)), new StringBuffer().append("Rethrowing SiteLibException: ").append(siteE.getMessage()).ToString(), MessageSeverity.ERROR);
                Logger.getLogger().logStackTrace(java.lang.Class.FromType(typeof(IISObject)), siteE, MessageSeverity.ERROR);
                throw siteE;
            }
            else
            {
                // Any other exception becomes a SiteLibException with the IIS_SETUP_FAILED code,
                // the original message, the inputs text and the location. The original exception
                // object is not passed along.
                throw new SiteLibException(NTSiteLibException.IIS_SETUP_FAILED, e.Message, inputs, location);
            }
        }
    }
}
