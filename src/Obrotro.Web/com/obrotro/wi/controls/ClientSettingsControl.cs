/*
 * Model for the client settings section, with public flags saying which choices appear and which
 * values are selected. getShowClientSettings decides whether the section shows at all. The *Str
 * methods pass the selected client and the Java client package flags through Markup to produce
 * selected or checked attribute strings.
 */
using System;
using pageutils = com.obrotro.wi.pageutils;
using com.obrotro.wi.types;

namespace com.obrotro.wi.controls
{
    public class ClientSettingsControl
    {
        public bool showClientType;

        public bool showICALocal;
        public bool showICAJava;
        public bool showRDPEmbedded;

        /// <summary>
        /// Null by default, so none of the three client options renders as selected until a type is
        /// assigned.
        /// </summary>
        public MPSClientType selectedClient;
        public String clientTypeInlineHelp;

        public bool showJicaPackages;
        public bool jicaAudioSelected;
        public bool jicaCDMSelected;
        public bool jicaClipboardSelected;
        public bool jicaConfigUISelected;
        public bool jicaPrinterSelected;
        public bool jicaZeroSelected;
        public bool showAdvancedModeWizardLink;
        public bool showAutoModeWizardLink;

        public ClientSettingsControl()
        {
            showClientType = false;

            showICALocal = false;
            showICAJava = false;
            showRDPEmbedded = false;

            selectedClient = null;
            clientTypeInlineHelp = "";

            showJicaPackages = false;
            jicaAudioSelected = false;
            jicaCDMSelected = false;
            jicaClipboardSelected = false;
            jicaConfigUISelected = false;
            jicaPrinterSelected = false;
            jicaZeroSelected = false;

            showAdvancedModeWizardLink = false;
            showAutoModeWizardLink = false;
        }

        /// <summary>
        /// The section shows if any of these four flags is set. The individual showICALocal,
        /// showICAJava and showRDPEmbedded flags do not count on their own.
        /// </summary>
        public virtual bool getShowClientSettings()
        {
            return showClientType || showJicaPackages || showAdvancedModeWizardLink || showAutoModeWizardLink;
        }

        public virtual String getClientICALocalSelectedStr()
        {
            // Each of the three client option methods compares against one MPSClientType value, so
            // at most one of them reports selected for a given selectedClient.
            return pageutils.Markup.selectedStr(selectedClient == MPSClientType.LOCAL_ICA);
        }

        public virtual String getClientICAJavaSelectedStr()
        {
            return pageutils.Markup.selectedStr(selectedClient == MPSClientType.JAVA);
        }

        public virtual String getClientRDPEmbeddedSelectedStr()
        {
            return pageutils.Markup.selectedStr(selectedClient == MPSClientType.EMBEDDED_RDP);
        }

        public virtual String getJICAAudioCheckedStr()
        {
            // The six checkbox methods each map one package flag directly to a checked string, and
            // they do not depend on showJicaPackages.
            return pageutils.Markup.checkedStr(jicaAudioSelected);
        }

        public virtual String getJICACDMCheckedStr()
        {
            return pageutils.Markup.checkedStr(jicaCDMSelected);
        }

        public virtual String getJICAClipboardCheckedStr()
        {
            return pageutils.Markup.checkedStr(jicaClipboardSelected);
        }

        public virtual String getJICAConfigUICheckedStr()
        {
            return pageutils.Markup.checkedStr(jicaConfigUISelected);
        }

        public virtual String getJICAPrinterCheckedStr()
        {
            return pageutils.Markup.checkedStr(jicaPrinterSelected);
        }

        public virtual String getJICAZeroCheckedStr()
        {
            return pageutils.Markup.checkedStr(jicaZeroSelected);
        }
    }
}
