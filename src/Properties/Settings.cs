/*
 * Each property reads and writes the base class indexer under its own name, so the string key must
 * match the property name. The two path settings default to empty and MoveFiles defaults to true.
 */
namespace CancerCDAValidationTool.Properties
{
    /// <summary>
    /// User settings: the folders the dialogs open in, and whether validated documents are moved
    /// (not only copied) into the report folders.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so it can be used from more than one
        /// thread; Default always returns that same instance.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string btnFolderPath
        {
            get { return (string)this["btnFolderPath"]; }
            set { this["btnFolderPath"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string btnFilePath
        {
            get { return (string)this["btnFilePath"]; }
            set { this["btnFilePath"] = value; }
        }

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("True")]
        public bool MoveFiles
        {
            get { return (bool)this["MoveFiles"]; }
            set { this["MoveFiles"] = value; }
        }
    }
}
