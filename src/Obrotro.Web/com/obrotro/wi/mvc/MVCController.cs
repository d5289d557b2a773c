using System;

namespace com.obrotro.wi.mvc
{
    /// <summary>
    /// The per-request controller of a web abstraction, made with the platform's populator.
    /// One controller is kept per web abstraction, as a request attribute.
    /// </summary>
    public abstract class MVCController
    {
        private const String CONTROLLER_KEY = "com.obrotro.wi.mvc.MVCController";

        protected MVCController(WebAbstraction web, Populator populator)
        {
            if (web == null || populator == null)
            {
                throw new java.lang.IllegalArgumentException("A controller needs a web abstraction and a populator");
            }
        }

        protected static MVCController getCachedController(WebAbstraction web)
        {
            return (MVCController)web.getRequestContextAttribute(CONTROLLER_KEY);
        }

        protected static void setCachedController(WebAbstraction web, MVCController controller)
        {
            web.setRequestContextAttribute(CONTROLLER_KEY, controller);
        }
    }
}
