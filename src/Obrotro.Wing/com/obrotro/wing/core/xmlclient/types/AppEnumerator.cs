/*
 * Builds a tree of FolderNode objects once, from apps keyed by backslash-separated folder paths,
 * then answers queries about any folder in it. Folder segments match ignoring case, while sibling
 * folders and each folder's apps are kept in ordinal order. Three independent cursors walk the
 * tree: one over a folder's direct apps, one over its direct subfolders, and one depth-first over
 * every app below it. Each cursor remembers the last folder name it was given, and a call with a
 * different name restarts it there, so interleaving two folders resets progress.
 */
using System;

namespace com.obrotro.wing.core.xmlclient.types {
    
    
    public class AppEnumerator {
        
        /// <summary>
        /// Unnamed node with isRoot set. Apps with a null or empty folder path are stored directly
        /// in it, and findFolder resolves an empty path to it.
        /// </summary>
        private FolderNode rootFolder;
        
        /// <summary>
        /// Direct-app cursor: the index of the next app in currentFolderNodeForAppEnum, valid while
        /// the requested name matches currentFolderNameForAppEnum.
        /// </summary>
        private int currentAppIndexForAppEnum;
        
        private string currentFolderNameForAppEnum;
        
        private FolderNode currentFolderNodeForAppEnum;
        
        /// <summary>
        /// Flat cursor state: the lookahead app the next same-folder nextAppFlat call returns, the
        /// folder name the walk was started for, and the node the walk currently stands on.
        /// </summary>
        private App currentAppForFlatAppEnum;
        
        private string currentFolderNameForFlatAppEnum;
        
        private FolderNode currentFolderNodeForFlatAppEnum;
        
        /// <summary>
        /// Subfolder cursor, working like the direct-app cursor but over a node's folders vector.
        /// </summary>
        private int currentSubfolderIndexForFolderEnum;
        
        private string currentFolderNameForFolderEnum;
        
        private FolderNode currentFolderNodeForFolderEnum;
        
        public AppEnumerator(java.util.Vector apps) : 
                this(apps, false) {
        }
        
        public AppEnumerator(java.util.Vector apps, bool rethrow) {
            java.util.Enumeration appEnum;
            App app;
            string folder;
            int len;
            string seg;
            FolderNode node;
            java.util.Enumeration subFolderEnum;
            FolderNode subF;
            int i;
            int j;
            bool found;
            this.rootFolder = new FolderNode();
            this.rootFolder.isRoot = true;
            appEnum = apps.elements();
            for (; appEnum.hasMoreElements(); ) {
                app = ((App)(appEnum.nextElement()));
                // A null folder is treated as empty, which files the app in the root.
                folder = app.getFolder();
                if ((folder == null)) {
                    folder = "";
                }
                len = folder.Length;
                node = this.rootFolder;
                i = 0;
                // A leading backslash is skipped, so "\Tools\Net" and "Tools\Net" name the same
                // node.
                if (((len > 0) 
                            && (folder[0] == '\\'))) {
                    i = 1;
                }
                for (; (i < len); ) {
                    // Each node passed on the way counts the app, and the final node counts it
                    // after the loop, so numContainedApps covers a node's whole subtree. For
                    // "\A\B", the root, A and B each end at 1.
                    node.numContainedApps = (node.numContainedApps + 1);
                    // Scans to the next backslash or the end, then i steps past the separator. A
                    // trailing backslash adds no segment, but two backslashes in a row give an
                    // empty-named one.
                    for (j = i; ((j < len) 
                                && (folder[j] != '\\')); j = (j + 1)) {
                    }
                    seg = folder.Substring(i, (j - i));
                    i = j;
                    if ((i < len)) {
                        i = (i + 1);
                    }
                    found = false;
                    // A node's first child creates the vector. Otherwise existing children are
                    // searched ignoring case, so "net" reuses an existing "Net".
                    if ((node.folders == null)) {
                        node.folders = new java.util.Vector();
                    }
                    else {
                        subFolderEnum = node.folders.elements();
                        for (; subFolderEnum.hasMoreElements(); ) {
                            subF = ((FolderNode)(subFolderEnum.nextElement()));
                            if (string.Equals(seg, subF.folderName, StringComparison.OrdinalIgnoreCase)) {
                                node = subF;
                                found = true;
                                break;
                            }
                        }
                    }
                    if (!found) {
                        subF = new FolderNode();
                        subF.folderName = seg;
                        subF.parentFolder = node;
                        node.folders.addElement(subF);
                        // Siblings are re-sorted by ordinal name after each insertion, so folder
                        // order is already final when the constructor ends.
                        this.sortFoldersVector(node.folders);
                        node = subF;
                    }
                }
                node.numContainedApps = (node.numContainedApps + 1);
                if ((node.apps == null)) {
                    node.apps = new java.util.Vector();
                }
                node.apps.addElement(app);
            }
            // Folders are already ordered, so this pass matters only for sorting each node's apps.
            this.sortFolders(this.rootFolder);
        }
        
        /// <summary>
        /// Recurses through every subfolder and sorts each node's app vector by display name.
        /// Folder vectors are not reordered here.
        /// </summary>
        private void sortFolders(FolderNode aFolder) {
            int i;
            if ((aFolder.folders != null)) {
                for (i = 0; (i < aFolder.folders.size()); i = (i + 1)) {
                    this.sortFolders(((FolderNode)(aFolder.folders.elementAt(i))));
                }
            }
            if ((aFolder.apps != null)) {
                this.sortAppsVector(aFolder.apps);
            }
        }
        
        /// <summary>
        /// Walks down from the root one segment at a time, splitting paths the way the constructor
        /// does and matching names ignoring case. Returns null as soon as a segment has no matching
        /// child, returns the root for an empty path, and never creates nodes.
        /// </summary>
        private FolderNode findFolder(string folderName) {
            FolderNode curF;
            int len;
            int i;
            int j;
            string seg;
            java.util.Enumeration folderEnum;
            FolderNode node;
            bool found;
            curF = this.rootFolder;
            len = folderName.Length;
            i = 0;
            if (((len > 0) 
                        && (folderName[0] == '\\'))) {
                i = 1;
            }
            for (; (i < len); ) {
                for (j = i; ((j < len) 
                            && (folderName[j] != '\\')); j = (j + 1)) {
                }
                seg = folderName.Substring(i, (j - i));
                i = j;
                if ((i < len)) {
                    i = (i + 1);
                }
                if ((curF.folders == null)) {
                    return null;
                }
                found = false;
                folderEnum = curF.folders.elements();
                for (; folderEnum.hasMoreElements(); ) {
                    node = ((FolderNode)(folderEnum.nextElement()));
                    if (string.Equals(seg, node.folderName, StringComparison.OrdinalIgnoreCase)) {
                        curF = node;
                        found = true;
                        break;
                    }
                }
                if (!found) {
                    return null;
                }
            }
            return curF;
        }
        
        /// <summary>
        /// Serves nextApp (advance true) and hasMoreApps (advance false). For the remembered folder
        /// it returns the app at the current index, or null past the end, and moves the index only
        /// when advancing. For any other folder it looks the node up and restarts at the first app,
        /// setting the index to 1 if that app is consumed, else 0.
        /// </summary>
        private App searchNextApp(string folder, bool advance) {
            App app;
            if (((this.currentFolderNameForAppEnum != null) 
                        && string.Equals(this.currentFolderNameForAppEnum, folder, StringComparison.OrdinalIgnoreCase))) {
                if (((this.currentFolderNodeForAppEnum.apps == null) 
                            || (this.currentFolderNodeForAppEnum.apps.size() <= this.currentAppIndexForAppEnum))) {
                    return null;
                }
                app = ((App)(this.currentFolderNodeForAppEnum.apps.elementAt(this.currentAppIndexForAppEnum)));
                if (advance) {
                    this.currentAppIndexForAppEnum = (this.currentAppIndexForAppEnum + 1);
                }
                return app;
            }
            this.currentFolderNodeForAppEnum = this.findFolder(folder);
            // An unknown folder clears the remembered name, so the next call searches again.
            if ((this.currentFolderNodeForAppEnum == null)) {
                this.currentFolderNameForAppEnum = null;
                return null;
            }
            this.currentFolderNameForAppEnum = folder;
            if (((this.currentFolderNodeForAppEnum.apps == null) 
                        || (this.currentFolderNodeForAppEnum.apps.size() < 1))) {
                return null;
            }
            if (advance) {
                this.currentAppIndexForAppEnum = 1;
            }
            else {
                this.currentAppIndexForAppEnum = 0;
            }
            return ((App)(this.currentFolderNodeForAppEnum.apps.elementAt(0)));
        }
        
        /// <summary>
        /// With apps a and b in folder X: nextApp("X") gives a, hasMoreApps("X") is true without
        /// moving, nextApp gives b, and then nextApp gives null.
        /// </summary>
        public virtual App nextApp(string folder) {
            return this.searchNextApp(folder, true);
        }
        
        public virtual bool hasMoreApps(string folder) {
            App app;
            app = this.searchNextApp(folder, false);
            return (app != null);
        }
        
        /// <summary>
        /// Counts only apps directly in the folder, and 0 for an unknown one. The cursor is not
        /// touched.
        /// </summary>
        public virtual int getNumApps(string folder) {
            int numApps;
            FolderNode folderNode;
            numApps = 0;
            folderNode = this.findFolder(folder);
            if (((folderNode != null) 
                        && (folderNode.apps != null))) {
                numApps = folderNode.apps.size();
            }
            return numApps;
        }
        
        /// <summary>
        /// Same cursor logic as searchNextApp, applied to the subfolder vector and returning names
        /// rather than nodes.
        /// </summary>
        private string searchNextFolder(string folder, bool advance) {
            string retString;
            if (((this.currentFolderNameForFolderEnum != null) 
                        && string.Equals(this.currentFolderNameForFolderEnum, folder, StringComparison.OrdinalIgnoreCase))) {
                if (((this.currentFolderNodeForFolderEnum.folders == null) 
                            || (this.currentFolderNodeForFolderEnum.folders.size() <= this.currentSubfolderIndexForFolderEnum))) {
                    return null;
                }
                retString = ((FolderNode)(this.currentFolderNodeForFolderEnum.folders.elementAt(this.currentSubfolderIndexForFolderEnum))).folderName;
                if (advance) {
                    this.currentSubfolderIndexForFolderEnum = (this.currentSubfolderIndexForFolderEnum + 1);
                }
                return retString;
            }
            this.currentFolderNodeForFolderEnum = this.findFolder(folder);
            if ((this.currentFolderNodeForFolderEnum == null)) {
                this.currentFolderNameForFolderEnum = null;
                return null;
            }
            this.currentFolderNameForFolderEnum = folder;
            if (((this.currentFolderNodeForFolderEnum.folders == null) 
                        || (this.currentFolderNodeForFolderEnum.folders.size() < 1))) {
                return null;
            }
            if (advance) {
                this.currentSubfolderIndexForFolderEnum = 1;
            }
            else {
                this.currentSubfolderIndexForFolderEnum = 0;
            }
            return ((FolderNode)(this.currentFolderNodeForFolderEnum.folders.elementAt(0))).folderName;
        }
        
        public virtual string nextFolder(string folder) {
            return this.searchNextFolder(folder, true);
        }
        
        public virtual bool hasMoreFolders(string folder) {
            string subFolder;
            subFolder = this.searchNextFolder(folder, false);
            return (subFolder != null);
        }
        
        /// <summary>
        /// Counts direct subfolders only; 0 when the folder is unknown or has none.
        /// </summary>
        public virtual int getNumFolders(string folder) {
            int numFolders;
            FolderNode folderNode;
            numFolders = 0;
            folderNode = this.findFolder(folder);
            if (((folderNode != null) 
                        && (folderNode.folders != null))) {
                numFolders = folderNode.folders.size();
            }
            return numFolders;
        }
        
        /// <summary>
        /// Moves the flat walk to the next app, stores it in currentAppForFlatAppEnum and reports
        /// whether one was found. Progress is kept on each node in currentApp and currentFolder. A
        /// node first yields its own apps, then descends into each subfolder in order, and climbs
        /// to its parent once exhausted. The climb stops at the node flagged isFlatEnumStart, or at
        /// the root.
        /// </summary>
        private bool advanceAppFlat() {
            for (; true; ) {
                if (((this.currentFolderNodeForFlatAppEnum.apps != null) 
                            && (this.currentFolderNodeForFlatAppEnum.currentApp < this.currentFolderNodeForFlatAppEnum.apps.size()))) {
                    this.currentAppForFlatAppEnum = ((App)(this.currentFolderNodeForFlatAppEnum.apps.elementAt(this.currentFolderNodeForFlatAppEnum.currentApp)));
                    this.currentFolderNodeForFlatAppEnum.currentApp = (this.currentFolderNodeForFlatAppEnum.currentApp + 1);
                    return true;
                }
                if (((this.currentFolderNodeForFlatAppEnum.folders != null) 
                            && (this.currentFolderNodeForFlatAppEnum.currentFolder < this.currentFolderNodeForFlatAppEnum.folders.size()))) {
                    // The parent's counter is bumped before descending, so after climbing back the
                    // walk moves on to the next sibling instead of re-entering this child.
                    this.currentFolderNodeForFlatAppEnum.currentFolder = (this.currentFolderNodeForFlatAppEnum.currentFolder + 1);
                    this.currentFolderNodeForFlatAppEnum = ((FolderNode)(this.currentFolderNodeForFlatAppEnum.folders.elementAt((this.currentFolderNodeForFlatAppEnum.currentFolder - 1))));
                    this.currentFolderNodeForFlatAppEnum.currentApp = 0;
                    this.currentFolderNodeForFlatAppEnum.currentFolder = 0;
                    // Only the start node keeps the flag, so descendants can climb back out.
                    this.currentFolderNodeForFlatAppEnum.isFlatEnumStart = false;
                    continue;
                }
                if (this.currentFolderNodeForFlatAppEnum.isFlatEnumStart) {
                    this.currentAppForFlatAppEnum = null;
                    this.currentFolderNodeForFlatAppEnum.isFlatEnumStart = false;
                    return false;
                }
                if (this.currentFolderNodeForFlatAppEnum.isRoot) {
                    this.currentAppForFlatAppEnum = null;
                    return false;
                }
                this.currentFolderNodeForFlatAppEnum = this.currentFolderNodeForFlatAppEnum.parentFolder;
            }
        }
        
        /// <summary>
        /// The flat cursor keeps one app of lookahead. On a new folder it resets the start node,
        /// advances once to load the first app, takes it, and advances again to load the next. On
        /// the same folder it returns the lookahead and advances only if that was non-null.
        /// Example: X holds a, and its subfolder Y holds b and c; successive calls with "X" return
        /// a, b, c, then null.
        /// </summary>
        public virtual App nextAppFlat(string folder) {
            App app;
            if (((this.currentFolderNameForFlatAppEnum != null) 
                        && string.Equals(this.currentFolderNameForFlatAppEnum, folder, StringComparison.OrdinalIgnoreCase))) {
                app = this.currentAppForFlatAppEnum;
                if ((app != null)) {
                    this.advanceAppFlat();
                }
                return app;
            }
            this.currentFolderNodeForFlatAppEnum = this.findFolder(folder);
            if ((this.currentFolderNodeForFlatAppEnum == null)) {
                this.currentFolderNameForFlatAppEnum = null;
                return null;
            }
            this.currentFolderNameForFlatAppEnum = folder;
            this.currentFolderNodeForFlatAppEnum.currentApp = 0;
            this.currentFolderNodeForFlatAppEnum.currentFolder = 0;
            this.currentFolderNodeForFlatAppEnum.isFlatEnumStart = true;
            this.advanceAppFlat();
            app = this.currentAppForFlatAppEnum;
            this.advanceAppFlat();
            return app;
        }
        
        /// <summary>
        /// For the remembered folder it only reports whether the lookahead is set. Otherwise it
        /// restarts the walk and loads the first app without consuming it, so the next nextAppFlat
        /// for that folder returns it.
        /// </summary>
        public virtual bool hasMoreAppsFlat(string folder) {
            if (((this.currentFolderNameForFlatAppEnum != null) 
                        && string.Equals(this.currentFolderNameForFlatAppEnum, folder, StringComparison.OrdinalIgnoreCase))) {
                return (this.currentAppForFlatAppEnum != null);
            }
            this.currentFolderNodeForFlatAppEnum = this.findFolder(folder);
            if ((this.currentFolderNodeForFlatAppEnum == null)) {
                this.currentFolderNameForFlatAppEnum = null;
                return false;
            }
            this.currentFolderNodeForFlatAppEnum.currentApp = 0;
            this.currentFolderNodeForFlatAppEnum.currentFolder = 0;
            this.currentFolderNameForFlatAppEnum = folder;
            this.currentFolderNodeForFlatAppEnum.isFlatEnumStart = true;
            return this.advanceAppFlat();
        }
        
        /// <summary>
        /// Returns the subtree count built by the constructor: the apps in this folder plus those
        /// in every folder below it.
        /// </summary>
        public virtual int getNumAppsFlat(string folder) {
            FolderNode f;
            f = this.findFolder(folder);
            if ((f == null)) {
                return 0;
            }
            return f.numContainedApps;
        }
        
        /// <summary>
        /// Selection sort by display name using ordinal comparison, so uppercase comes first: "Zip"
        /// sorts before "archive". The outer loop ends when start reaches size minus one, and both
        /// callers pass only vectors that already hold an element.
        /// </summary>
        private void sortAppsVector(java.util.Vector v) {
            int start;
            int end;
            int min;
            int i;
            object temp;
            end = v.size();
            for (start = 0; (start != (end - 1)); start = (start + 1)) {
                min = start;
                for (i = (start + 1); (i < v.size()); i = (i + 1)) {
                    if (string.CompareOrdinal(((App)(v.elementAt(i))).getDisplayName(), ((App)(v.elementAt(min))).getDisplayName()) < 0) {
                        min = i;
                    }
                }
                if ((min != start)) {
                    temp = v.elementAt(min);
                    v.setElementAt(v.elementAt(start), min);
                    v.setElementAt(temp, start);
                }
            }
        }
        
        /// <summary>
        /// Same selection sort over folder names, also ordinal, so ordering is case-sensitive even
        /// though lookups ignore case.
        /// </summary>
        private void sortFoldersVector(java.util.Vector v) {
            int start;
            int end;
            int min;
            int i;
            object temp;
            end = v.size();
            for (start = 0; (start != (end - 1)); start = (start + 1)) {
                min = start;
                for (i = (start + 1); (i < v.size()); i = (i + 1)) {
                    if (string.CompareOrdinal(((FolderNode)(v.elementAt(i))).folderName, ((FolderNode)(v.elementAt(min))).folderName) < 0) {
                        min = i;
                    }
                }
                if ((min != start)) {
                    temp = v.elementAt(min);
                    v.setElementAt(v.elementAt(start), min);
                    v.setElementAt(temp, start);
                }
            }
        }
    }
}
