using com.obrotro.wing;
using com.obrotro.wing.core;
using com.obrotro.wing.core.mpssource;
using com.obrotro.wing.types;

namespace com.obrotro.wing.core.ftaprovider
{

/**
FTAProvider is a transformer used for querying Applications that
can open the given document
**/
public class FTAProvider : Transformer
{
    private const string DESCRIPTION = "File Type Association Transformer";
    private Provider provider;

    public FTAProvider (Provider p) { 
        
        if (p == null) 
            throw new java.lang.IllegalArgumentException("FTAProvider: Argument cannot be null");
        provider = p;
    }

    public virtual QueryResult findResources (Query query, Context env) 
    {
        QueryResult result = provider.findResources(query, env);
        QueryStatus status = result.getStatus();
	for (int i = 0; i < result.getResources().Length; i++) {
	    Resource item = result.getResources()[i];
	    string[] type = item.getAttributeStringValues("Obrotro.ResourceType");
	    if (type != null) {            
		bool docType = false;
		bool appType = false;
		for (int k=0; k<type.Length; k++) {
		    if (type[k].Equals("Obrotro.MPS.Document")) docType=true;
		    else if (type[k].Equals("Obrotro.MPS.Application")) appType=true;
		}
		// Only pure documents are converted; a resource already marked as an application is left
		// alone, which also stops re-converting its own output.
		if (docType && !appType) {
		    QueryStatus convertResult = convertDocument (item, env);
		    // The overall status becomes the most severe of the original query status and every
		    // player lookup.
		    if (convertResult.isHigherPrecedenceThan(status)) status = convertResult;
		}
	    }
	}
        // Resources are converted in place, so the original array is returned with the merged
        // status.
        return new QueryResult(result.getResources(), status);
    }

    /**
       Returns the Provider that is the source of this
       transformer.

       @return the Provider that Wing.findResources() will query when
       invoking this transformer's findResources() method.
    **/
    public virtual Provider getSource()
    {
	return provider;
    }
    
    /**
       Sets the Provider that is the source of this transformer.

       @param value the Provider that Wing.findResources() will query when
       invoking this transformer's findResources() method.
    **/
    public virtual void setSource(Provider value)
    {
	if (value == null) 
	    throw new java.lang.IllegalArgumentException("Source provider must be non-null");
	    
	provider = value;
    }
    
    /**
       @see com.obrotro.wing.Component#getComponentDescription()
    **/
    public virtual string getComponentDescription() 
    { return DESCRIPTION; }
    
    /**
       @see com.obrotro.wing.Component#getComponentVersionMajor()
    **/
    public virtual int getComponentVersionMajor() 
    { return 3; }
    
    /**
       @see com.obrotro.wing.Component#getComponentVersionMinor()
    **/
    public virtual int getComponentVersionMinor() 
    { return 1; }
    
    /**
       @see com.obrotro.wing.Component#getComponentRevision()
    **/
    public virtual long getComponentRevision() 
    { return 0L; }
    
    /**
       @see com.obrotro.wing.Component#getComponentVendor()
    **/
    public virtual string getComponentVendor() 
    { return "Obrotro Systems Inc."; }

    public virtual com.obrotro.wing.Component[] getChildComponents() {
        // The single wrapped source provider is reported as this transformer's only child.
        Provider[] components = new Provider[] { provider };
        return components; 
    }

    public virtual void dispose () { }

    public static string getFileExtension (string filename) {
        if (filename == null) return null;
        if (filename.LastIndexOf(".") == -1 || 
                filename.LastIndexOf(".") == filename.Length-1) return null;
        // The result keeps the leading dot and is upper-cased, e.g. "report.pdf" gives ".PDF"; a
        // trailing dot or no dot gives null.
        return filename.Substring(filename.LastIndexOf(".")).ToUpper();
    }

    public static Query constructPlayerQuery(string extension) {
        Query query = new Query();
        
        // Select only Application types
        query.addRule(new QueryRule("Obrotro.ResourceType", 
		QueryOperator.HAS_VALUE, "Obrotro.MPS.Application"));

        // Which can play back the required document
        query.addRule(new QueryRule("Obrotro.MPS.PlaysFileExtension", 
                QueryOperator.HAS_VALUE, extension));

        return query;
    }

    public static int findBestPlayer(Resource[] players, string extension) {
        int best=-1;
        
        // Returns -1 when there is nothing to choose from, which callers treat as no player.
        if (players==null || extension == null) return -1;

        // Go over each player
        for (int i=0;i<players.Length;i++) {
            object[] filetypes = players[i].getAttributeValues("Obrotro.MPS.PlaysFileType");

            // Aggregate evidence for how good a player this app is
            if (filetypes != null)  {
                for (int j=0; j<filetypes.Length; j++) {
                    FileType type = (FileType)filetypes[j];
                    // If this player can play the given extension
                    if (type.supportsExtension(extension)) {                
                        // A farm-default player overrides any earlier match, while the first match
                        // is kept only until a default appears; if several defaults match, the
                        // last one wins. Players advertising the extension but with no matching
                        // FileType are never chosen.
                        if (type.isFarmDefault() || best == -1) best = i;
                    }
                }
            }
        }
        return best;
    }

    private QueryStatus convertDocument (Resource doc, Context env) 
    {
        string path = doc.getAttributeString("Obrotro.AccessURL");
        // A path with no usable extension yields an empty result, so the document stays
        // unlaunchable.
        QueryResult results = findPlayers (path, env);
        Resource[] resources = results.getResources();
        int bestPlayer = findBestPlayer (resources, getFileExtension(path));
      
        // Proceed only if some player for the document format exists
        if (bestPlayer >= 0) {
            MPSLaunch player = 
                (MPSLaunch)resources[bestPlayer].getBehavior("Obrotro.MPS.Launch");
            FTALaunch brandNew = new FTALaunch(player, path);
            doc.setBehavior("Obrotro.MPS.Launch", brandNew);

            // Marking the document as an application too lets application-only queries return it,
            // and lets findResources skip it on a later pass.
            doc.setAttributeValues("Obrotro.ResourceType", 
                    new string[] { "Obrotro.MPS.Document", "Obrotro.MPS.Application" });
            // Copies the chosen player's access clients so the document reports the same launch
            // clients as that player.
            doc.setAttributeValues("Obrotro.MPS.AccessClient", 
		resources[bestPlayer].getAttributeValues("Obrotro.MPS.AccessClient"));
        }
        // The lookup status is returned even when no player was found.
        return results.getStatus();
    }

    private QueryResult findPlayers(string path, Context env) 
    {
        QueryResult result = null;
        string extension = getFileExtension(path);
        if (extension == null) {
            result = QueryResult.empty();
        } else {
            // Players are searched in the same source provider and context as the original query.
            result = provider.findResources(constructPlayerQuery(extension), env);
        }
	return result;
    }
}
}
