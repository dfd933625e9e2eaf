namespace IxsaRio.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("IxsaRio.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap defaultIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("defaultIcon", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_app
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_app", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_assetsDownload
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_assetsDownload", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_assetsDownload_d
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_assetsDownload_d", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_back
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_back", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_default
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_default", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_folder
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_folder", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_mySoft
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_mySoft", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_mySoft_d
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_mySoft_d", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_noData
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_noData", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_search_png
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_search_png", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_searchBg
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_searchBg", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_searchBtn
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_searchBtn", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_setting
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_setting", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_setting_d
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_setting_d", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_softDownload
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_softDownload", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_softDownload_d
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_softDownload_d", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_Tools
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_Tools", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_Tools_d
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_Tools_d", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_type_doc
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_type_doc", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_type_file
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_type_file", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_type_pdf
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_type_pdf", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_type_software
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_type_software", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_uninstall
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_uninstall", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_uninstall_d
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_uninstall_d", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_upgrade
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_upgrade", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_upgrade_d
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_upgrade_d", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap icon_version
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("icon_version", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap menu_mysoft
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("menu_mysoft", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap sidebar
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("sidebar", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Splash
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Splash", resourceCulture); }
        }
    }
}
