/*
 * Each setter stores its value and ORs a bit into validSettingsMask through setValid. A few
 * setters skip both the value and the bit when given null, a negative depth or an out-of-range
 * size. overlaySettings reads another instance's mask with getValidMask and replays each flagged
 * field through this instance's own setters, so the two masks end up merged. The static validate
 * methods check values against fixed names or ranges, but no setter calls them, so stored values
 * are never checked against those lists.
 */
using System;

namespace com.obrotro.wing.core.xmlclient.types {
    
    
    /// <summary>
    /// Launch settings whose setters record in validSettingsMask which fields were set, so
    /// overlaySettings copies only those.
    /// </summary>
    public class AppSettings {
        
        /// <summary>
        /// Color depth values are held in colorDepth, not in validSettingsMask, so they never mix
        /// with the VALID_ bits even though both sets are powers of two.
        /// </summary>
        public const int COLOR_DEPTH_16_COLORS = 1;
        
        public const int COLOR_DEPTH_256_COLORS = 2;
        
        public const int COLOR_DEPTH_HIGH_COLOR = 4;
        
        public const int COLOR_DEPTH_TRUE_COLOR = 8;
        
        /// <summary>
        /// Starts at 0, so overlaying a fresh instance copies nothing; setValid only ORs bits in
        /// and no code here clears one, so a field stays flagged once set.
        /// </summary>
        private int validSettingsMask;
        
        /// <summary>
        /// Every VALID_ flag is a distinct power of two, from 1 up to 2097152, so each field owns
        /// one bit of the mask and flags can be tested with a single AND.
        /// </summary>
        public const int VALID_WINDOW_TYPE = 1;
        
        public const int VALID_COLOR_DEPTH = 2;
        
        public const int VALID_SOUND = 4;
        
        public const int VALID_VIDEO = 8;
        
        public const int VALID_ENCRYPTION = 16;
        
        public const int VALID_DESKTOP = 32;
        
        public const int VALID_STARTMENU = 64;
        
        /// <summary>
        /// Has its own bit, separate from VALID_DESKTOP, so folder and desktop are marked valid apart.
        /// </summary>
        public const int VALID_FOLDER = 1048576;
        
        /// <summary>
        /// Has its own bit, separate from VALID_STARTMENU, so description and start-menu flags are
        /// marked valid apart.
        /// </summary>
        public const int VALID_DESCRIPTION = 2097152;
        
        public const int VALID_ICONFILE = 128;
        
        public const int VALID_PERCENT = 256;
        
        public const int VALID_PIXELS = 512;
        
        public const int VALID_PUBLISHER = 1024;
        
        public const int VALID_SSLENABLED = 2048;
        
        public const int VALID_STARTMENUPATH = 4096;
        
        public const int VALID_STARTMENUROOT = 8192;
        
        public const int VALID_ICON = 16384;
        
        public const int VALID_REMOTEACCESSENABLED = 32768;
        
        public const int VALID_RADEINITIALAPP = 65536;
        
        public const int VALID_RADEEXTRACMDLINE = 131072;
        
        public const int VALID_RADERUNSAFERLEVEL = 262144;
        
        public const int VALID_ICON_DATA = 524288;
        
        /// <summary>
        /// All bits set, so a mask test against it is true for every flag.
        /// </summary>
        public const int VALID_ALL = -1;
        
        /// <summary>
        /// Stored exactly as given, with no check against validateWindowType; getWindowPercent
        /// compares it to "percent" case-sensitively, so "Percent" passes validateWindowType but
        /// makes getWindowPercent return 0.
        /// </summary>
        private string windowType;
        
        /// <summary>
        /// windowHeight and windowWidth stay 0 until setWindowPixels accepts a pair, and they are
        /// only ever assigned together.
        /// </summary>
        private int windowHeight;
        
        private int windowWidth;
        
        /// <summary>
        /// Read only through getWindowPercent, which hides it unless windowType is "percent".
        /// </summary>
        private int windowScale;
        
        /// <summary>
        /// Defaults to 0, which validateColorDepth rejects, so an unset depth reads as 0 rather
        /// than as a known depth.
        /// </summary>
        private int colorDepth;
        
        private string soundType;
        
        private string videoType;
        
        private string encryptionLevel;
        
        private string folder;

        private string publisherName;
        
        private string sslEnabled;
        
        private bool remoteAccessEnabled;
        
        private string description;
        
        private bool placeOnDesktop;
        
        private bool placeInStartMenu;
        
        private string startMenuPath;
        
        private string startMenuRoot;
        
        private Icon icon;
        
        /// <summary>
        /// setIconData keeps the caller's vector reference, so later changes to that vector show
        /// here, and overlaySettings leaves both instances holding the same vector.
        /// </summary>
        private java.util.Vector iconData;
        
        private string radeInitialApp;
        
        private string radeExtraCmdLine;
        
        private string radeRunSaferLevel;
        
        public AppSettings() : 
                this(false) {
        }
        
        public AppSettings(bool rethrow) {
        }
        
        /// <summary>
        /// Null and empty strings are stored and still set VALID_WINDOW_TYPE.
        /// </summary>
        public virtual void setWindowType(string windowType) {
            this.windowType = windowType;
            this.setValid(VALID_WINDOW_TYPE);
        }
        
        public virtual string getWindowType() {
            return this.windowType;
        }
        
        public virtual int getWindowHeight() {
            return this.windowHeight;
        }
        
        public virtual int getWindowWidth() {
            return this.windowWidth;
        }
        
        /// <summary>
        /// Values outside 1 to int.MaxValue-1 are ignored and the pixels flag is left unset.
        /// </summary>
        public virtual void setWindowPixels(int windowWidth, int windowHeight) {
            // Both sizes must pass before anything is stored: (800, 600) is kept and flagged,
            // while (1024, 0) leaves the old width, the old height and the flag untouched.
            if (((((windowWidth > 0) 
                        && (windowWidth < int.MaxValue)) 
                        && (windowHeight > 0)) 
                        && (windowHeight < int.MaxValue))) {
                this.windowHeight = windowHeight;
                this.windowWidth = windowWidth;
                this.setValid(VALID_PIXELS);
            }
        }
        
        /// <summary>
        /// Returns the scale only while the window type is exactly "percent" in lower case;
        /// otherwise 0.
        /// </summary>
        public virtual int getWindowPercent() {
            // With windowType "pixels" and a scale of 50 this returns 0, while "percent" with 50
            // returns 50.
            int retVal;
            if (((this.windowType != null) 
                        && this.windowType.Equals("percent"))) {
                retVal = this.windowScale;
            }
            else {
                retVal = 0;
            }
            return retVal;
        }
        
        public virtual void setWindowPercentage(int windowScale) {
            // No range check is made here; 0, negative values or values over 100 are stored and
            // flagged, even though validateWindowScale accepts only 1 to 100.
            this.windowScale = windowScale;
            this.setValid(VALID_PERCENT);
        }
        
        public virtual int getColorDepth() {
            return this.colorDepth;
        }
        
        /// <summary>
        /// Negative depths are ignored; other values are stored without checking they are a known
        /// depth.
        /// </summary>
        public virtual void setColorDepth(int colorDepth) {
            // 0 passes this test and is flagged valid, although validateColorDepth rejects it; 3
            // is also stored as given.
            if ((colorDepth >= 0)) {
                this.colorDepth = colorDepth;
                this.setValid(VALID_COLOR_DEPTH);
            }
        }
        
        public virtual string getPublisherName() {
            return this.publisherName;
        }
        
        /// <summary>
        /// The flag is set before the value, which is harmless because setValid touches only the
        /// mask; null is accepted and still flagged.
        /// </summary>
        public virtual void setPublisherName(string pub) {
            this.setValid(VALID_PUBLISHER);
            this.publisherName = pub;
        }
        
        public virtual string getSSLEnabled() {
            return this.sslEnabled;
        }
        
        public virtual void setSSLEnabled(string enabled) {
            this.setValid(VALID_SSLENABLED);
            this.sslEnabled = enabled;
        }
        
        public virtual bool getRemoteAccessEnabled() {
            return this.remoteAccessEnabled;
        }
        
        /// <summary>
        /// false is a real setting here: passing it still sets VALID_REMOTEACCESSENABLED, so an
        /// overlay copies the false value over a true one.
        /// </summary>
        public virtual void setRemoteAccessEnabled(bool enabled) {
            this.setValid(VALID_REMOTEACCESSENABLED);
            this.remoteAccessEnabled = enabled;
        }
        
        /// <summary>
        /// Callers can pass several flags ORed together; setting a bit that is already set changes
        /// nothing.
        /// </summary>
        private void setValid(int validFlags) {
            this.validSettingsMask = (this.validSettingsMask | validFlags);
        }
        
        /// <summary>
        /// A null value is ignored and leaves the flag as it was; the same applies to encryption
        /// and video.
        /// </summary>
        public virtual void setSoundType(string soundType) {
            // Only null is refused; an empty string is stored and flagged as a set value.
            if ((soundType != null)) {
                this.setValid(VALID_SOUND);
                this.soundType = soundType;
            }
        }
        
        public virtual string getSoundType() {
            return this.soundType;
        }
        
        public virtual void setEncryptionLevel(string encryptionLevel) {
            if ((encryptionLevel != null)) {
                this.setValid(VALID_ENCRYPTION);
                this.encryptionLevel = encryptionLevel;
            }
        }
        
        public virtual string getEncryptionLevel() {
            return this.encryptionLevel;
        }
        
        public virtual void setVideoType(string videoType) {
            if ((videoType != null)) {
                this.setValid(VALID_VIDEO);
                this.videoType = videoType;
            }
        }
        
        public virtual string getVideoType() {
            return this.videoType;
        }
        
        /// <summary>
        /// Like setDesktop, passing false still marks the field valid, so an overlay can turn
        /// placement off.
        /// </summary>
        public virtual void setStartmenu(bool place) {
            this.setValid(VALID_STARTMENU);
            this.placeInStartMenu = place;
        }
        
        public virtual bool getStartmenu() {
            return this.placeInStartMenu;
        }
        
        public virtual void setStartmenuPath(string path) {
            this.setValid(VALID_STARTMENUPATH);
            this.startMenuPath = path;
        }
        
        public virtual string getStartmenuPath() {
            return this.startMenuPath;
        }
        
        public virtual void setStartmenuRoot(string root) {
            this.setValid(VALID_STARTMENUROOT);
            this.startMenuRoot = root;
        }
        
        public virtual string getStartmenuRoot() {
            return this.startMenuRoot;
        }
        
        public virtual void setRadeInitialApp(string app) {
            this.setValid(VALID_RADEINITIALAPP);
            this.radeInitialApp = app;
        }
        
        public virtual string getRadeInitialApp() {
            return this.radeInitialApp;
        }
        
        public virtual void setRadeExtraCmdLine(string val) {
            this.setValid(VALID_RADEEXTRACMDLINE);
            this.radeExtraCmdLine = val;
        }
        
        public virtual string getRadeExtraCmdLine() {
            return this.radeExtraCmdLine;
        }
        
        public virtual void setRadeRunSaferLevel(string val) {
            this.setValid(VALID_RADERUNSAFERLEVEL);
            this.radeRunSaferLevel = val;
        }
        
        public virtual string getRadeRunSaferLevel() {
            return this.radeRunSaferLevel;
        }
        
        public virtual void setDesktop(bool place) {
            this.setValid(VALID_DESKTOP);
            this.placeOnDesktop = place;
        }
        
        public virtual bool getDesktop() {
            return this.placeOnDesktop;
        }
        
        public virtual void setFolder(string folder) {
            this.setValid(VALID_FOLDER);
            this.folder = folder;
        }
        
        public virtual string getFolder() {
            return this.folder;
        }
        
        public virtual void setDescription(string description) {
            this.setValid(VALID_DESCRIPTION);
            this.description = description;
        }
        
        /// <summary>
        /// Never returns null, so an overlaid description becomes "" rather than null.
        /// </summary>
        public virtual string getDescription() {
            // Null and empty both map to "", so callers cannot tell an unset description from an
            // empty one by this value alone; getValidMask tells them apart.
            if (((this.description == null) 
                        || (this.description.Length == 0))) {
                return "";
            }
            return this.description;
        }
        
        public virtual Icon getIcon() {
            return this.icon;
        }
        
        public virtual void setIcon(Icon value) {
            this.setValid(VALID_ICON);
            this.icon = value;
        }
        
        public virtual java.util.Vector getIconData() {
            return this.iconData;
        }
        
        public virtual void setIconData(java.util.Vector iconData) {
            this.setValid(VALID_ICON_DATA);
            this.iconData = iconData;
        }
        
        public virtual int getValidMask() {
            return this.validSettingsMask;
        }
        
        /// <summary>
        /// Copies only fields flagged in the new mask, through the setters, so their range and null
        /// checks still apply and the flags are merged into this mask.
        /// </summary>
        public virtual void overlaySettings(AppSettings newSettings) {
            int newMask;
            // The source mask is read once up front, and each block below tests one bit of it
            // independently, so the order of the blocks only matters where one getter depends on
            // another field.
            newMask = newSettings.getValidMask();
            if (((newMask & VALID_WINDOW_TYPE) != 0)) {
                // Copying the type first does not change the percent copy below, because
                // getWindowPercent is called on the source and reads the source's own window type.
                this.setWindowType(newSettings.getWindowType());
            }
            if (((newMask & VALID_PERCENT) != 0)) {
                // Goes through getWindowPercent, so a percentage copies as 0 unless the new window
                // type is "percent".
                this.setWindowPercentage(newSettings.getWindowPercent());
            }
            if (((newMask & VALID_PIXELS) != 0)) {
                // The source sets VALID_PIXELS only after the same range check, so a flagged pair
                // always passes again and overwrites both sizes here.
                this.setWindowPixels(newSettings.getWindowWidth(), newSettings.getWindowHeight());
            }
            if (((newMask & VALID_COLOR_DEPTH) != 0)) {
                // The source flags a depth only when it is not negative, so a flagged value is
                // always accepted here.
                this.setColorDepth(newSettings.getColorDepth());
            }
            if (((newMask & VALID_SOUND) != 0)) {
                // The source flags sound, video and encryption only for non-null values, so these
                // three copies always store a value.
                this.setSoundType(newSettings.getSoundType());
            }
            if (((newMask & VALID_VIDEO) != 0)) {
                this.setVideoType(newSettings.getVideoType());
            }
            if (((newMask & VALID_ENCRYPTION) != 0)) {
                this.setEncryptionLevel(newSettings.getEncryptionLevel());
            }
            // Folder has its own bit, so folder and desktop are copied apart.
            if (((newMask & VALID_FOLDER) != 0)) {
                this.setFolder(newSettings.getFolder());
            }
            if (((newMask & VALID_SSLENABLED) != 0)) {
                this.setSSLEnabled(newSettings.getSSLEnabled());
            }
            if (((newMask & VALID_REMOTEACCESSENABLED) != 0)) {
                this.setRemoteAccessEnabled(newSettings.getRemoteAccessEnabled());
            }
            if (((newMask & VALID_PUBLISHER) != 0)) {
                this.setPublisherName(newSettings.getPublisherName());
            }
            // Description has its own bit, so description and start-menu placement are copied
            // apart.
            if (((newMask & VALID_DESCRIPTION) != 0)) {
                // A source description set to null arrives as "", because getDescription never
                // returns null.
                this.setDescription(newSettings.getDescription());
            }
            if (((newMask & VALID_ICON) != 0)) {
                this.setIcon(newSettings.getIcon());
            }
            if (((newMask & VALID_ICON_DATA) != 0)) {
                // The vector reference is passed on, so the source and this instance share one
                // icon data vector after the overlay.
                this.setIconData(newSettings.getIconData());
            }
            if (((newMask & VALID_STARTMENU) != 0)) {
                this.setStartmenu(newSettings.getStartmenu());
            }
            if (((newMask & VALID_STARTMENUPATH) != 0)) {
                this.setStartmenuPath(newSettings.getStartmenuPath());
            }
            if (((newMask & VALID_STARTMENUROOT) != 0)) {
                this.setStartmenuRoot(newSettings.getStartmenuRoot());
            }
            // Desktop placement is a plain bool, so a flagged false overwrites a true here.
            if (((newMask & VALID_DESKTOP) != 0)) {
                this.setDesktop(newSettings.getDesktop());
            }
            // The last three fields are copied as given, null included, since their setters make
            // no checks.
            if (((newMask & VALID_RADEINITIALAPP) != 0)) {
                this.setRadeInitialApp(newSettings.getRadeInitialApp());
            }
            if (((newMask & VALID_RADEEXTRACMDLINE) != 0)) {
                this.setRadeExtraCmdLine(newSettings.getRadeExtraCmdLine());
            }
            if (((newMask & VALID_RADERUNSAFERLEVEL) != 0)) {
                this.setRadeRunSaferLevel(newSettings.getRadeRunSaferLevel());
            }
        }

        /// <summary>
        /// Accepts the four window types ignoring case; null or empty is invalid.
        /// </summary>
        public static bool validateWindowType(string windowType) {
            bool retVal;
            retVal = false;
            if (((windowType != null) 
                        && (windowType.Length > 0))) {
                // Compared ignoring case, so "FullScreen" and "PIXELS" pass; any other name, or a
                // name with spaces around it, returns false.
                if (string.Equals(windowType, "fullscreen", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
                else if (string.Equals(windowType, "pixels", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
                else if (string.Equals(windowType, "seamless", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
                else if (string.Equals(windowType, "percent", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }

            }
            return retVal;
        }

        /// <summary>
        /// Accepts the listed encryption names ignoring case; null or empty is invalid.
        /// </summary>
        public static bool validateEncryptionLevel(string encryptionLevel) {
            bool retVal;
            retVal = false;
            if (((encryptionLevel != null) 
                        && (encryptionLevel.Length > 0))) {
                // Compared ignoring case, so "RC5-128" passes; names are matched whole, so "rc5"
                // alone returns false.
                if (string.Equals(encryptionLevel, "basic", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
                else if (string.Equals(encryptionLevel, "rc5-login", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
                else if (string.Equals(encryptionLevel, "rc5-40", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
                else if (string.Equals(encryptionLevel, "rc5-56", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
                else if (string.Equals(encryptionLevel, "rc5-128", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Only "none" and "basic" pass, in any case; null and "" fail at the first test.
        /// </summary>
        public static bool validateSoundType(string soundType) {
            bool retVal;
            retVal = false;
            if (((soundType != null) 
                        && (soundType.Length > 0))) {
                if (string.Equals(soundType, "none", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
                else if (string.Equals(soundType, "basic", StringComparison.OrdinalIgnoreCase)) {
                    retVal = true;
                }
            }
            return retVal;
        }
        
        /// <summary>
        /// Only the four depth constants 1, 2, 4 and 8 are valid, not combinations of them.
        /// </summary>
        public static bool validateColorDepth(int colorDepth) {
            bool retVal;
            retVal = false;
            // Values that match no case leave retVal false; for example 3, which is 16 colors ORed
            // with 256 colors, returns false.
            switch (colorDepth) {
                case COLOR_DEPTH_16_COLORS:
                    retVal = true;
                    break;
                case COLOR_DEPTH_256_COLORS:
                    retVal = true;
                    break;
                case COLOR_DEPTH_HIGH_COLOR:
                    retVal = true;
                    break;
                case COLOR_DEPTH_TRUE_COLOR:
                    retVal = true;
                    break;
            }
            return retVal;
        }
        
        public static bool validateWindowHeight(int windowHeight) {
            bool retVal;
            retVal = false;
            // Any positive height passes, including int.MaxValue, which setWindowPixels still
            // refuses to store.
            if ((windowHeight >= 1)) {
                retVal = true;
            }
            return retVal;
        }
        
        public static bool validateWindowWidth(int windowWidth) {
            bool retVal;
            retVal = false;
            // Any positive width passes, including int.MaxValue, which setWindowPixels still
            // refuses to store.
            if ((windowWidth >= 1)) {
                retVal = true;
            }
            return retVal;
        }
        
        /// <summary>
        /// A percentage is valid from 1 to 100 inclusive.
        /// </summary>
        public static bool validateWindowScale(int windowScale) {
            bool retVal;
            retVal = false;
            // For example 0 and 101 return false, while 1, 50 and 100 return true.
            if (((windowScale >= 1) 
                        && (windowScale <= 100))) {
                retVal = true;
            }
            return retVal;
        }
    }
}
