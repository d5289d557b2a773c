/*
 * Mutable node of the tree AppEnumerator builds. currentApp, currentFolder and isFlatEnumStart
 * hold the flat walk's per-node progress.
 */
namespace com.obrotro.wing.core.xmlclient.types {
    public class FolderNode {
        
        public string folderName;
        
        public int numContainedApps;
        
        public java.util.Vector apps;
        
        public java.util.Vector folders;
        
        public FolderNode parentFolder;
        
        public bool isRoot;
        
        public int currentApp;
        
        public int currentFolder;
        
        public bool isFlatEnumStart;
    }
}
