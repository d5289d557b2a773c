using System;
using System.Web;
using java;
using Spring.Objects.Factory.Xml;
using Spring.Core.IO;

namespace com.obrotro.wi.mvc.asp
{
    /// <summary>
    /// Defines the ASP.NET specific functionality to the MVCController.
    /// </summary>
    public class AspMVCController : MVCController
    {
        /// <summary>
        /// Initializes the controller at the start of the application.
        /// </summary>
        /// <param name="context">
        /// The application context
        /// </param>
        /// <param name="configFileLocation">
        /// The path to the file defining the settings for the MVCController.
        /// This should take the ASP form e.g. "/Configuration/default.config"
        /// </param>
        public static void Initialize(HttpContext context, String configFileLocation)
        {
            // A null location is rejected before MapPath, so the caller gets a Java-style
            // IllegalArgumentException instead of a server error.
            if (configFileLocation == null)
            {
                throw new java.lang.IllegalArgumentException("Configuration file location must be non-null");
            }            
            // MapPath turns the application form such as "/Configuration/default.config" into a
            // physical path; the XML is read from disk once, when the application starts.
            FileSystemResource resource =
                new FileSystemResource(context.Server.MapPath(configFileLocation));

            // A resource factory for resolving the backing sources
            // of object definitions
            XmlObjectFactory factory = new XmlObjectFactory(resource);
            // The key "MVCControllerConfig" is the application-wide slot for the controller
            // settings, so the object defined as "controllerConfig" must exist in the XML file or
            // GetObject throws here at startup.
            context.Application["MVCControllerConfig"] = 
                factory.GetObject("controllerConfig");
        }

        /// <summary>
        /// Create / obtain the controller for this ASP.NET app
        /// </summary>
        /// <param name="context">http context</param>
        /// <returns>initialized controller</returns>
        public static MVCController getController(HttpContext context)
        {
            AspWebAbstraction webAbs = AspWebAbstraction.getInstance(context);
            // One controller is cached per web abstraction, and the abstraction itself is cached
            // per request, so repeated calls within one request return the same controller.
            MVCController controller = getCachedController(webAbs);
            if (controller == null)
            {
                // Construction goes only through this method because the constructor is private.
                controller = new AspMVCController(webAbs);
                setCachedController(webAbs, controller);
            }
            return controller;
        }

        /// <summary>
        /// Private constructor preserved to ensure
        /// getController method is called.
        /// </summary>
        private AspMVCController(AspWebAbstraction web)
            : base(web, new AspPopulator()) {}
    }
}
