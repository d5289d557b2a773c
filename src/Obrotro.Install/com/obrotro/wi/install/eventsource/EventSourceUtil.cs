using System;
using System.Diagnostics;

using com.obrotro.wi.install.logging;
using com.obrotro.wi.install;

namespace com.obrotro.wi.install.eventsource
{
    public class EventSourceUtil
    {
        // **
        //     * Event source type. aka EventLog value
        //     */
        private const System.String EVENT_LOG = "Application";

        // **
        //     * Installs all event sources required by the WI system.
        //     * @throws NTSiteLibException
        // */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/NTSiteLibException;")]
        public static void createEventSources()
        {
            // create WI's event source
            createEventSource("Obrotro Web Interface");
            // create the same thing for XenApp Services sites.
            createEventSource("XenApp Services");
        }

        // **
        //     * Deletes all event sources for the WI system.
        // */
        public static void deleteEventSources()
        {
            // delete WI's event source
            deleteEventSource("Obrotro Web Interface");
            // delete the same thing for XenApp Services sites.
            deleteEventSource("XenApp Services");
        }

        // **
        //     * Creates the given event source
        //     * with event log of type "Application"
        //     * @param eventSourceName String name of source
        //     * @throws NTSiteLibException Event source creation failed
        // */
        [com.ms.vjsharp.cor.JavaThrownExceptions("1;com/obrotro/wi/install/NTSiteLibException;")]
        private static void createEventSource(System.String eventSourceName)
        {
            Logger.getLogger().log(java.lang.Class.FromType(typeof(EventSourceUtil)), "Creating event source: " + eventSourceName, MessageSeverity.INFO);
            try
            {
                try
                {
                    // Sources are registered in the Application log.
                    System.Diagnostics.EventLog.CreateEventSource(eventSourceName, EVENT_LOG);
                }
                catch (System.ArgumentException e)
                {
                    // An ArgumentException can mean the source already exists, so it is deleted
                    // and created once more; a second failure escapes to the outer catch.
                    Logger.getLogger().log(java.lang.Class.FromType(typeof(EventSourceUtil)), "Event source creation failed with: " + e.Message + " ; deleting and retrying", MessageSeverity.WARNING);
                    // Source may already exist.  Try removing it first.
                    try { System.Diagnostics.EventLog.DeleteEventSource(eventSourceName); }
                    catch (System.Exception ex) { };
                    // and retry
                    System.Diagnostics.EventLog.CreateEventSource(eventSourceName, EVENT_LOG);
                }
            }
            catch (System.Exception e)
            {
                // Every failure, including a failed retry, is reported as
                // EVENT_SOURCE_CREATE_FAILED with the message of the last exception.
                throw new NTSiteLibException(NTSiteLibException.EVENT_SOURCE_CREATE_FAILED, e.Message);
            }
        }

        private static void deleteEventSource(System.String eventSourceName)
        {
            Logger.getLogger().log(java.lang.Class.FromType(typeof(EventSourceUtil)), "Deleting event source: " + eventSourceName, MessageSeverity.INFO);
            {
                // Delete errors, such as a source that does not exist, are logged and ignored, so
                // uninstall carries on.
                try { System.Diagnostics.EventLog.DeleteEventSource(eventSourceName); }
                catch (System.Exception e) { Logger.getLogger().log(java.lang.Class.FromType(typeof(EventSourceUtil)), "Warning: error deleting event source: " + e.Message + " ; continuing", MessageSeverity.WARNING); };
            }
        }
    }
}
