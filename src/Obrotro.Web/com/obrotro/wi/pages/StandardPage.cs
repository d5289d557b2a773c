/*
 * Base class for page handlers. The constructor stores the context and applies the response
 * caching policy, which is no caching unless a subclass overrides it. perform runs performGuard
 * and calls the subclass's performImp only when the guard passes.
 */
using com.obrotro.wi.mvc;
using System.Diagnostics.CodeAnalysis;
namespace com.obrotro.wi.pages {
public abstract class StandardPage
{
    /// <summary>
    /// setResponseCaching is virtual and runs here, before any subclass constructor body. An
    /// override may use wiContext, which is assigned just before the call, but not fields the
    /// subclass sets later.
    /// </summary>
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public StandardPage(WIContext wiContext)
    {
        this.wiContext = wiContext;
        setResponseCaching();
    }

    public WIContext wiContext;
    
    /// <summary>
    /// Returns false without calling performImp when the guard rejects the request; otherwise it
    /// returns performImp's result.
    /// </summary>
    public bool perform() {
        bool result = performGuard();
        if (result) {
            result = performImp();
        }
        return result;
    }

    virtual public bool performGuard() {
        return true;
    }

    abstract public bool performImp();

    virtual public void setResponseCaching() {
        wiContext.getWebAbstraction().setNoCaching();
    }

    virtual public WebAbstraction getWebAbstraction() {
        return wiContext.getWebAbstraction();
    }

    virtual public void recordCurrentPageURL() {
        pageutils.PageHistory.recordCurrentPageURL(wiContext.getWebAbstraction());
    }

    virtual public void setInitialPostLoginPage(string pageURL) {
        pageutils.PageHistory.setInitialPostLoginPage(wiContext.getWebAbstraction(), pageURL);
    }
}
}
