/*
 * Holds the visibility flags and current values behind a session settings dialog, and turns them
 * into per-option marker strings for the page. Setters fill in the state. Each get*SelectedStr or
 * get*CheckedStr method reduces a condition over that state to a boolean and passes it to
 * Markup.selectedStr or Markup.checkedStr. The section getters OR groups of show flags together,
 * so a section appears when any option in it is enabled. A non-null bandwidth profile takes
 * precedence over the separate colour, audio and printer values, which only decide their markers
 * while bandwidth is null.
 */
using System;
using com.obrotro.wi.pageutils;
using com.obrotro.wing.types;

namespace com.obrotro.wi.controls
{
    /// <summary>
    /// <code>SessionSettingsPageControl</code> provides the control variables
    /// required to generate a settings dialog.  To enable a particular group of
    /// options, set the appropriate Show* boolean to true.  If the dialog could not
    /// be generated yet due to missing information along the path from launch to
    /// session settings, set the configChanged flag.  The servlet will pass this
    /// flag along with the desired applicationId to the desired command handler,
    /// which will fill in the rest of the variables and forward to the launch
    /// command handler.  This allows control of the display without having to
    /// change the API.
    /// </summary>
    public class SessionSettingsPageControl : PageControl
    {
        /// <summary>
        /// Window type codes stored in selectedWindowType; the custom and percent markers depend on
        /// this value alone, while the standard sizes also need selectedStandardWindowSize.
        /// </summary>
        public const int WINDOWTYPE_STANDARD = 0;
        public const int WINDOWTYPE_CUSTOM = 1;
        public const int WINDOWTYPE_PERCENT = 2;

        /// <summary>
        /// Standard size codes stored in selectedStandardWindowSize; each one is only marked
        /// selected while selectedWindowType is WINDOWTYPE_STANDARD.
        /// </summary>
        public const int STDWINDOWSIZE_DEFAULT = 0;
        public const int STDWINDOWSIZE_640X480 = 1;
        public const int STDWINDOWSIZE_800X600 = 2;
        public const int STDWINDOWSIZE_1024X768 = 3;
        public const int STDWINDOWSIZE_1280X1024 = 4;
        public const int STDWINDOWSIZE_1600X1200 = 5;
        public const int STDWINDOWSIZE_SEAMLESS = 6;
        public const int STDWINDOWSIZE_FULLSCREEN = 7;

        /// <summary>
        /// Each show flag decides whether an option group appears and feeds one of the section
        /// getters; the paired value field holds that option's current setting.
        /// </summary>
        private bool showBandwidthOptions;
        /// <summary>
        /// When non-null, this profile overrides colorDepth, audioQuality and printerMapping in the
        /// marker methods below.
        /// </summary>
        private BandwidthProfile bandwidth;
        private bool showBandwidthCustom;
        private bool showColorSettings;
        private ColorDepth colorDepth;
        private bool showAudioSettings;
        private AudioQuality audioQuality;
        private bool showWindowSizeSettings;
        private int selectedWindowType;
        private int selectedStandardWindowSize;
        /// <summary>
        /// Custom resolution and screen percentage are kept as strings and are passed through
        /// unchanged by their accessors, without parsing or range checks.
        /// </summary>
        private System.String windowHRes;
        private System.String windowVRes;
        private System.String screenPercent;
        private bool showPrinterMapping;
        private bool printerMapping;
        private bool showKeyPassthroughSettings;
        private KeyPassthroughOption keyPassthroughOption;
        private bool showVirtualCOMPortSetting;
        /// <summary>
        /// Boxed java.lang.Boolean that must stay non-null, because getVirtualCOMPortCheckedStr
        /// calls booleanValue on it.
        /// </summary>
        private java.lang.Boolean virtualCOMPortEnabled;
        private bool showSpecialFolderRedirection;
        private bool specialFolderRedirection;

        /// <summary>
        /// The default constructor.
        /// </summary>
        public SessionSettingsPageControl()
        {
            // Every option group starts hidden, so all three section getters return false until a
            // setShow call turns one on.
            showBandwidthOptions = false;
            // With bandwidth, colorDepth, audioQuality and keyPassthroughOption all null, no
            // colour, audio or passthrough marker holds until one of them is set.
            bandwidth = null;
            showBandwidthCustom = false;
            showColorSettings = false;
            colorDepth = null;
            showAudioSettings = false;
            audioQuality = null;
            showWindowSizeSettings = false;
            // These defaults make getSizeDefaultSelectedStr the only window marker whose condition
            // holds.
            selectedWindowType = WINDOWTYPE_STANDARD;
            selectedStandardWindowSize = STDWINDOWSIZE_DEFAULT;
            windowHRes = "0";
            windowVRes = "0";
            screenPercent = "80";
            showPrinterMapping = false;
            // Printer mapping, virtual COM port and special folder redirection start enabled; the
            // printer marker also needs bandwidth to be null, while the other two ignore
            // bandwidth.
            printerMapping = true;
            showKeyPassthroughSettings = false;
            keyPassthroughOption = null;
            showVirtualCOMPortSetting = false;
            virtualCOMPortEnabled = java.lang.Boolean.TRUE;
            showSpecialFolderRedirection = false;
            specialFolderRedirection = true;
        }

        /// <summary>
        /// True when any of the bandwidth, colour, audio or printer mapping options is shown;
        /// showBandwidthCustom does not take part.
        /// </summary>
        public virtual bool getShowPerformanceSection()
        {
            bool showSection = showBandwidthOptions ||
                               showColorSettings ||
                               showAudioSettings ||
                               showPrinterMapping;

            return showSection;
        }

        /// <summary>
        /// Depends only on the window size flag, so it always matches getShowWindowSizeSettings.
        /// </summary>
        public virtual bool getShowDisplaySection()
        {
            bool showSection = showWindowSizeSettings;
            return showSection;
        }

        /// <summary>
        /// True when any of key passthrough, virtual COM port or special folder redirection is
        /// shown.
        /// </summary>
        public virtual bool getShowLocalResourcesSection()
        {
            bool showSection = showKeyPassthroughSettings ||
                               showVirtualCOMPortSetting ||
                               showSpecialFolderRedirection;

            return showSection;
        }

        public virtual bool getShowWindowSizeSettings()
        {
            bool showOption = showWindowSizeSettings;
            return showOption;
        }

        /// <summary>
        /// Drives both this option and the whole display section.
        /// </summary>
        public virtual void setShowWindowSizeSettings(bool value)
        {
            showWindowSizeSettings = value;
        }

        public virtual bool getShowKeyPassthroughSettings()
        {
            bool showOption = showKeyPassthroughSettings;
            return showOption;
        }

        public virtual void setShowKeyPassthroughSettings(bool value)
        {
            showKeyPassthroughSettings = value;
        }

        public virtual bool getShowColorSettings()
        {
            bool showOption = showColorSettings;
            return showOption;
        }

        public virtual void setShowColorSettings(bool value)
        {
            showColorSettings = value;
        }

        public virtual bool getShowAudioSettings()
        {
            bool showOption = showAudioSettings;
            return showOption;
        }

        public virtual void setShowAudioSettings(bool value)
        {
            showAudioSettings = value;
        }

        /// <summary>
        /// Only updates the flag; the marker methods read bandwidth whether or not its options are
        /// shown.
        /// </summary>
        public virtual void setShowBandwidthOptions(bool value)
        {
            showBandwidthOptions = value;
        }

        /// <summary>
        /// Setting a profile changes the colour, audio and printer markers, and passing null hands
        /// them back to the individual values.
        /// </summary>
        public virtual void setBandwidth(BandwidthProfile value)
        {
            bandwidth = value;
        }

        public virtual bool getShowBandwidthOptions()
        {
            bool showOption = showBandwidthOptions;
            return showOption;
        }

        public virtual bool getShowBandwidthCustom()
        {
            bool showOption = showBandwidthCustom;
            return showOption;
        }

        public virtual void setShowBandwidthCustom(bool value)
        {
            showBandwidthCustom = value;
        }

        public virtual bool getShowPrinterMapping()
        {
            bool showOption = showPrinterMapping;
            return showOption;
        }

        public virtual void setShowPrinterMapping(bool value)
        {
            showPrinterMapping = value;
        }

        public virtual bool getPrinterMapping()
        {
            bool value = printerMapping;
            return value;
        }

        /// <summary>
        /// Only affects getPrinterMappingCheckedStr while bandwidth is null.
        /// </summary>
        public virtual void setPrinterMapping(bool value)
        {
            printerMapping = value;
        }

        public virtual bool getShowSpecialFolderRedirection()
        {
            bool showOption = showSpecialFolderRedirection;
            return showOption;
        }

        public virtual void setShowSpecialFolderRedirection(bool value)
        {
            showSpecialFolderRedirection = value;
        }

        public virtual bool getSpecialFolderRedirection()
        {
            bool value = specialFolderRedirection;
            return value;
        }

        public virtual void setSpecialFolderRedirection(bool value)
        {
            specialFolderRedirection = value;
        }

        /// <summary>
        /// This get/set pair reads and writes showVirtualCOMPortSetting.
        /// </summary>
        public virtual bool getShowVirtualCOMPort()
        {
            bool showOption = showVirtualCOMPortSetting;
            return showOption;
        }

        public virtual void setShowVirtualCOMPort(bool value)
        {
            showVirtualCOMPortSetting = value;
        }

        public virtual java.lang.Boolean getVirtualCOMPort()
        {
            java.lang.Boolean value = virtualCOMPortEnabled;
            return value;
        }

        public virtual void setVirtualCOMPort(java.lang.Boolean value)
        {
            virtualCOMPortEnabled = value;
        }

        public virtual int getSelectedWindowType()
        {
            int value = selectedWindowType;
            return value;
        }

        /// <summary>
        /// There is no range check: a value outside the three WINDOWTYPE codes makes every window
        /// marker false.
        /// </summary>
        public virtual void setSelectedWindowType(int value)
        {
            selectedWindowType = value;
        }

        public virtual int getSelectedStandardWindowSize()
        {
            int value = selectedStandardWindowSize;
            return value;
        }

        /// <summary>
        /// There is no range check: a value outside 0 to 7 leaves every standard size marker false.
        /// </summary>
        public virtual void setSelectedStandardWindowSize(int value)
        {
            selectedStandardWindowSize = value;
        }

        public virtual System.String getWindowHRes()
        {
            System.String value = windowHRes;
            return value;
        }

        public virtual void setWindowHRes(System.String value)
        {
            windowHRes = value;
        }

        public virtual System.String getWindowVRes()
        {
            System.String value = windowVRes;
            return value;
        }

        public virtual void setWindowVRes(System.String value)
        {
            windowVRes = value;
        }

        public virtual System.String getScreenPercent()
        {
            System.String value = screenPercent;
            return value;
        }

        public virtual void setScreenPercent(System.String value)
        {
            screenPercent = value;
        }

        public virtual KeyPassthroughOption getKeyPassthroughOption()
        {
            KeyPassthroughOption value = keyPassthroughOption;
            return value;
        }

        /// <summary>
        /// With null, none of the three passthrough markers holds.
        /// </summary>
        public virtual void setKeyPassthroughOption(KeyPassthroughOption value)
        {
            keyPassthroughOption = value;
        }

        public virtual ColorDepth getColorDepth()
        {
            ColorDepth value = colorDepth;
            return value;
        }

        /// <summary>
        /// Only visible in the colour markers while bandwidth is null.
        /// </summary>
        public virtual void setColorDepth(ColorDepth value)
        {
            colorDepth = value;
        }

        public virtual AudioQuality getAudioQuality()
        {
            AudioQuality value = audioQuality;
            return value;
        }

        public virtual void setAudioQuality(AudioQuality value)
        {
            audioQuality = value;
        }

        /// <summary>
        /// Both conditions must hold; for example, window type CUSTOM with size DEFAULT marks
        /// nothing here, and only getCustomSelectedStr holds.
        /// </summary>
        public virtual System.String getSizeDefaultSelectedStr()
        {
            System.String selected = Markup.selectedStr((selectedWindowType == WINDOWTYPE_STANDARD) &&
                                                        (selectedStandardWindowSize == STDWINDOWSIZE_DEFAULT));
            return selected;
        }

        public virtual System.String getSize640x480SelectedStr()
        {
            System.String selected = Markup.selectedStr((selectedWindowType == WINDOWTYPE_STANDARD) &&
                                                        (selectedStandardWindowSize == STDWINDOWSIZE_640X480));
            return selected;
        }

        public virtual System.String getSize800x600SelectedStr()
        {
            System.String selected = Markup.selectedStr((selectedWindowType == WINDOWTYPE_STANDARD) &&
                                                        (selectedStandardWindowSize == STDWINDOWSIZE_800X600));
            return selected;
        }

        public virtual System.String getSize1024x768SelectedStr()
        {
            System.String selected = Markup.selectedStr((selectedWindowType == WINDOWTYPE_STANDARD) &&
                                                        (selectedStandardWindowSize == STDWINDOWSIZE_1024X768));
            return selected;
        }

        public virtual System.String getSize1280x1024SelectedStr()
        {
            System.String selected = Markup.selectedStr((selectedWindowType == WINDOWTYPE_STANDARD) &&
                                                        (selectedStandardWindowSize == STDWINDOWSIZE_1280X1024));
            return selected;
        }

        public virtual System.String getSize1600x1200SelectedStr()
        {
            System.String selected = Markup.selectedStr((selectedWindowType == WINDOWTYPE_STANDARD) &&
                                                        (selectedStandardWindowSize == STDWINDOWSIZE_1600X1200));
            return selected;
        }

        /// <summary>
        /// Seamless and fullscreen are standard sizes, so they share the WINDOWTYPE_STANDARD
        /// requirement.
        /// </summary>
        public virtual System.String getSeamlessSelectedStr()
        {
            System.String selected = Markup.selectedStr((selectedWindowType == WINDOWTYPE_STANDARD) &&
                                                        (selectedStandardWindowSize == STDWINDOWSIZE_SEAMLESS));
            return selected;
        }

        public virtual System.String getFullscreenSelectedStr()
        {
            System.String selected = Markup.selectedStr((selectedWindowType == WINDOWTYPE_STANDARD) &&
                                                        (selectedStandardWindowSize == STDWINDOWSIZE_FULLSCREEN));
            return selected;
        }

        /// <summary>
        /// Ignores selectedStandardWindowSize, so a leftover standard size does not compete with
        /// the custom choice; getScreenPercentSelectedStr works the same way.
        /// </summary>
        public virtual System.String getCustomSelectedStr()
        {
            System.String selected = Markup.selectedStr(selectedWindowType == WINDOWTYPE_CUSTOM);
            return selected;
        }

        public virtual System.String getScreenPercentSelectedStr()
        {
            System.String selected = Markup.selectedStr(selectedWindowType == WINDOWTYPE_PERCENT);
            return selected;
        }

        /// <summary>
        /// Each passthrough marker compares the option by reference against one constant, so at
        /// most one of the three holds.
        /// </summary>
        public virtual System.String getKeyPassthroughLocalSelectedStr()
        {
            System.String selected = Markup.selectedStr(keyPassthroughOption == KeyPassthroughOption.LOCAL);
            return selected;
        }

        public virtual System.String getKeyPassthroughRemoteSelectedStr()
        {
            System.String selected = Markup.selectedStr(keyPassthroughOption == KeyPassthroughOption.REMOTE);
            return selected;
        }

        public virtual System.String getKeyPassthroughFullscreenOnlySelectedStr()
        {
            System.String selected =
                Markup.selectedStr(keyPassthroughOption == KeyPassthroughOption.FULL_SCREEN_ONLY);
            return selected;
        }

        /// <summary>
        /// For example, bandwidth MEDIUM marks high colour whatever colorDepth is, HIGH marks true
        /// colour instead, and null falls back to colorDepth, where a null colorDepth marks
        /// neither.
        /// </summary>
        public virtual System.String getColorHighSelectedStr()
        {
            System.String selected = Markup.selectedStr(((bandwidth != null) && (bandwidth != BandwidthProfile.HIGH)) ||
                                                        ((bandwidth == null) && (colorDepth == ColorDepth.COLOR_HIGH)));
            return selected;
        }

        /// <summary>
        /// Only the HIGH profile picks true colour, so for any non-null profile exactly one of the
        /// two colour markers holds.
        /// </summary>
        public virtual System.String getColorTrueSelectedStr()
        {
            System.String selected = Markup.selectedStr((bandwidth == BandwidthProfile.HIGH) ||
                                                        ((bandwidth == null) && (colorDepth == ColorDepth.COLOR_TRUE)));
            return selected;
        }

        /// <summary>
        /// Any profile other than HIGH forces audio off; for example, MED_HIGH marks off even when
        /// audioQuality is HIGH.
        /// </summary>
        public virtual System.String getAudioOffSelectedStr()
        {
            System.String selected = Markup.selectedStr(((bandwidth != null) && (bandwidth != BandwidthProfile.HIGH)) ||
                                                        ((bandwidth == null) && (audioQuality == AudioQuality.OFF)));
            return selected;
        }

        /// <summary>
        /// Low and medium audio can only be marked with no profile set, because every profile maps
        /// to either off or high.
        /// </summary>
        public virtual System.String getAudioLowSelectedStr()
        {
            System.String selected = Markup.selectedStr((bandwidth == null) && (audioQuality == AudioQuality.LOW));
            return selected;
        }

        public virtual System.String getAudioMediumSelectedStr()
        {
            System.String selected = Markup.selectedStr((bandwidth == null) && (audioQuality == AudioQuality.MEDIUM));
            return selected;
        }

        /// <summary>
        /// The HIGH profile forces high audio; with no profile, audioQuality decides.
        /// </summary>
        public virtual System.String getAudioHighSelectedStr()
        {
            System.String selected = Markup.selectedStr((bandwidth == BandwidthProfile.HIGH) ||
                                                        ((bandwidth == null) && (audioQuality == AudioQuality.HIGH)));
            return selected;
        }

        /// <summary>
        /// For example, MED_HIGH checks printer mapping while LOW or MEDIUM leave it unchecked even
        /// when printerMapping is true; only a null bandwidth lets printerMapping decide.
        /// </summary>
        public virtual System.String getPrinterMappingCheckedStr()
        {
            System.String selected = Markup.checkedStr((bandwidth == BandwidthProfile.HIGH) ||
                                                       (bandwidth == BandwidthProfile.MED_HIGH) ||
                                                       ((bandwidth == null) && (printerMapping == true)));
            return selected;
        }

        /// <summary>
        /// Independent of the bandwidth profile.
        /// </summary>
        public virtual System.String getSpecialFolderRedirectionCheckedStr()
        {
            System.String selected = Markup.checkedStr((specialFolderRedirection == true));
            return selected;
        }

        /// <summary>
        /// The four bandwidth markers compare the profile directly, so with a null bandwidth none
        /// of them is selected.
        /// </summary>
        public virtual System.String getHighBandwidthSelectedStr()
        {
            System.String selected = Markup.selectedStr((bandwidth == BandwidthProfile.HIGH));
            return selected;
        }

        public virtual System.String getMediumHighBandwidthSelectedStr()
        {
            System.String selected = Markup.selectedStr((bandwidth == BandwidthProfile.MED_HIGH));
            return selected;
        }

        public virtual System.String getMediumBandwidthSelectedStr()
        {
            System.String selected = Markup.selectedStr((bandwidth == BandwidthProfile.MEDIUM));
            return selected;
        }

        public virtual System.String getLowBandwidthSelectedStr()
        {
            System.String selected = Markup.selectedStr((bandwidth == BandwidthProfile.LOW));
            return selected;
        }

        /// <summary>
        /// Unboxes virtualCOMPortEnabled, which relies on the non-null rule on that field.
        /// </summary>
        public virtual System.String getVirtualCOMPortCheckedStr()
        {
            System.String selected = Markup.checkedStr(virtualCOMPortEnabled.booleanValue());
            return selected;
        }
    }
}
