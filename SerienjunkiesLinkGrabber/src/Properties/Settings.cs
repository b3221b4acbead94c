/*
 * Keeps the main window's options per user through ApplicationSettingsBase. Each property reads
 * and writes the entry of the same name through the base indexer, and its attribute default
 * applies until Save stores a value.
 */
using System.Configuration;

namespace Serienjunkies_LinkGrabber.Properties
{
    /// <summary>
    /// User settings of the main window: send targets, downloader hosts and the last chosen series.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// One synchronized instance is shared by every form. frm_Options writes through it and
        /// calls Save, and ProgramTest calls Reset on it before each test.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Both flags default to true, so a fresh user profile starts with them set. ProgramTest
        /// clears them before starting the program.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool UpgradeRequired { get { return (bool)this["UpgradeRequired"]; } set { this["UpgradeRequired"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool CopyOldDbReqired { get { return (bool)this["CopyOldDbReqired"]; } set { this["CopyOldDbReqired"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int cb_Serie { get { return (int)this["cb_Serie"]; } set { this["cb_Serie"] = value; } }

        /// <summary>
        /// The three send targets all default to off. SendTests checks the matching main-window
        /// boxes before clicking, and with none checked the main window reports that no action was
        /// chosen.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool cbo_Browser { get { return (bool)this["cbo_Browser"]; } set { this["cbo_Browser"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool cbo_Pyload { get { return (bool)this["cbo_Pyload"]; } set { this["cbo_Pyload"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool cbo_JDonwloader { get { return (bool)this["cbo_JDonwloader"]; } set { this["cbo_JDonwloader"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string tb_PyloadUrl { get { return (string)this["tb_PyloadUrl"]; } set { this["tb_PyloadUrl"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string tb_User { get { return (string)this["tb_User"]; } set { this["tb_User"] = value; } }

        /// <summary>
        /// Holds the Base64 text from Security.CurrentUserEncrypt, not the plain password, so it
        /// can be read back only under the same Windows user.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string tb_Password { get { return (string)this["tb_Password"]; } set { this["tb_Password"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string tb_JDownloaderHost { get { return (string)this["tb_JDownloaderHost"]; } set { this["tb_JDownloaderHost"] = value; } }
    }
}
