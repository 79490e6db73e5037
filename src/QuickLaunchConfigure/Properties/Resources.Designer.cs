namespace QuickLaunchConfigure.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("QuickLaunchConfigure.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string AdvancedSettings
        {
            get { return ResourceManager.GetString("AdvancedSettings", resourceCulture); }
        }

        public static string AllFunctions
        {
            get { return ResourceManager.GetString("AllFunctions", resourceCulture); }
        }

        public static string Blacklist
        {
            get { return ResourceManager.GetString("Blacklist", resourceCulture); }
        }

        public static string BlacklistSettings
        {
            get { return ResourceManager.GetString("BlacklistSettings", resourceCulture); }
        }

        public static string Cancel
        {
            get { return ResourceManager.GetString("Cancel", resourceCulture); }
        }

        public static string ChooseAnApp
        {
            get { return ResourceManager.GetString("ChooseAnApp", resourceCulture); }
        }

        public static string EnterTheAlphabet
        {
            get { return ResourceManager.GetString("EnterTheAlphabet", resourceCulture); }
        }

        public static string Introduction
        {
            get { return ResourceManager.GetString("Introduction", resourceCulture); }
        }

        public static string LaunchByC
        {
            get { return ResourceManager.GetString("LaunchByC", resourceCulture); }
        }

        public static string LaunchByE
        {
            get { return ResourceManager.GetString("LaunchByE", resourceCulture); }
        }

        public static string LaunchByS
        {
            get { return ResourceManager.GetString("LaunchByS", resourceCulture); }
        }

        public static string LaunchByV
        {
            get { return ResourceManager.GetString("LaunchByV", resourceCulture); }
        }

        public static string LaunchByW
        {
            get { return ResourceManager.GetString("LaunchByW", resourceCulture); }
        }

        public static string Next
        {
            get { return ResourceManager.GetString("Next", resourceCulture); }
        }

        public static string Ok
        {
            get { return ResourceManager.GetString("Ok", resourceCulture); }
        }

        public static string SuspendGestureMessageContent
        {
            get { return ResourceManager.GetString("SuspendGestureMessageContent", resourceCulture); }
        }

        public static string SuspendGestureMessageSetting1
        {
            get { return ResourceManager.GetString("SuspendGestureMessageSetting1", resourceCulture); }
        }

        public static string SuspendGestureSetting1
        {
            get { return ResourceManager.GetString("SuspendGestureSetting1", resourceCulture); }
        }

        public static string SuspendGestureSettings
        {
            get { return ResourceManager.GetString("SuspendGestureSettings", resourceCulture); }
        }

        public static string WakeUpGestureSetting1
        {
            get { return ResourceManager.GetString("WakeUpGestureSetting1", resourceCulture); }
        }

        public static string WakeUpGestureSetting2
        {
            get { return ResourceManager.GetString("WakeUpGestureSetting2", resourceCulture); }
        }

        public static string WakeUpGestureSettings
        {
            get { return ResourceManager.GetString("WakeUpGestureSettings", resourceCulture); }
        }
    }
}
