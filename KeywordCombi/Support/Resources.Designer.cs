namespace KeywordCombi.Support
{
    using System.CodeDom.Compiler;
    using System.Drawing;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using KeywordCombi;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0"), DebuggerNonUserCode, CompilerGenerated]
    class Resources
    {
        static ResourceManager resourceMan;
        static CultureInfo resourceCulture;

        internal Resources()
        {
        }
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager(StringTable.GetString(2120), typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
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

        internal static Bitmap btn_close_down
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2191), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Bitmap btn_close_hover
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2220), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Bitmap btn_close_leave
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2251), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Bitmap btn_close_normal
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2282), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Bitmap btn_close_up
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2315), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Bitmap btn_min_down
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2340), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Bitmap btn_min_hover
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2365), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Bitmap btn_min_leave
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2392), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Bitmap btn_min_normal
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2419), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Bitmap btn_min_up
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2448), resourceCulture);
                return (System.Drawing.Bitmap)obj;
            }
        }

        internal static Icon calderen
        {
            get
            {
                object obj = ResourceManager.GetObject(StringTable.GetString(2469), resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
