using System;

namespace com.obrotro.wi.install.cli
{
    /// <summary>
    /// A subclass of HashMap that is case insenstive as far as the 
    /// keys are concerned (values are still case sensitive). Since it 
    /// isn't possible to extend HashMap again in Java (no multiple-inheritance), 
    /// this is a subclass of HashMap, and overrides all methods that refer
    /// to keys. A convenient way to locate the methods that need to be changed, 
    /// was to scan the JavaDoc on java.util.HashMap to look for references to 
    /// key, or Object key. Three methods in Map/AbstractMap don't reference
    /// keys in a manner that need to be changed for case insensitivity, 
    /// those are putAll(), values(), and entrySet().
    /// </summary>
    public class CaseInsensitiveHashMap : java.util.HashMap
    {        
        public override Object get(Object key)
        {
            // Only String keys are lowered, so other key types keep their normal equality.
            if (key is String)
            {
                key = ((String)key).ToLower();
            }
            return base.get(key);
        }
        

        public override Object put(Object key, Object value)
        {
            if (key is String)
            {
                key = ((String)key).ToLower();
            }
            return base.put(key, value);
        }        


        public override bool containsKey(Object key)
        {
            // This is based on get, so a key that maps to a null value reports false.
            return get(key) != null ? true : false;
        }                
    }
}
