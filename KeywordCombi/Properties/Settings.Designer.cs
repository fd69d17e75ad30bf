namespace KeywordCombi.Properties
{
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;

    [GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0"), CompilerGenerated]
    sealed partial class Settings : System.Configuration.ApplicationSettingsBase
    {
        public Settings()
        {
        }

        static Settings defaultInstance = ((Settings)(System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }
    }
}
