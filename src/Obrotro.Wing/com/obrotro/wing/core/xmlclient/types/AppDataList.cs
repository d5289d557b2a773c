/*
 * Holds a vector of App objects. Callers can append the App entries of another list, check by
 * name, ignoring case, whether an app is present, and get an AppEnumerator. That enumerator reads
 * the held apps once to build its sorted folder tree.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.obrotro.wing.core.xmlclient.types {
    
    
    public class AppDataList {
        
        private java.util.Vector appList;
        
        public AppDataList() : 
                this(null, true) {
        }
        
        public AppDataList(java.util.Vector apps, bool rethrow) {
            this.appList = apps;
            // A null vector becomes an empty one, so the other methods never see a null appList.
            if ((this.appList == null)) {
                this.appList = new java.util.Vector();
            }
        }
        
        [MethodImpl(MethodImplOptions.Synchronized)]
        public virtual AppEnumerator getAppEnumerator() {
            return new AppEnumerator(this.appList, true);
        }
        
        public virtual void addAppList(AppDataList apps) {
            java.util.Vector list;
            java.util.Enumeration appEnum;
            object o;
            // Locks the source list rather than this one and walks a copy of its vector. Only App
            // elements are appended, and duplicates are kept.
            lock(apps) {
                list = apps.getAppList();
                appEnum = new java.util.Vector(list).elements();
                for (; appEnum.hasMoreElements(); ) {
                    o = appEnum.nextElement();
                    if ((o is App)) {
                        this.appList.addElement(((App)(o)));
                    }
                }
            }
        }
        
        private java.util.Vector getAppList() {
            return this.appList;
        }
        
        public virtual bool contains(string uniqueName) {
            int i;
            App app;
            // Every element is cast to App; names compare ordinally ignoring case, so "Mail"
            // matches "MAIL".
            for (i = 0; (i < this.appList.size()); i = (i + 1)) {
                app = ((App)(this.appList.elementAt(i)));
                if (string.Equals(app.getAppName(), uniqueName, StringComparison.OrdinalIgnoreCase)) {
                    return true;
                }
            }
            return false;
        }
    }
}
