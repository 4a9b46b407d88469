using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace id.go.torlator.fenlerio.adminduk.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx (images of the program).
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new ResourceManager("id.go.torlator.fenlerio.adminduk.Properties.Resources", typeof(Resources).Assembly));

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static Bitmap user => (Bitmap) ResourceManager.GetObject("user", resourceCulture);

        internal static Bitmap user2 => (Bitmap) ResourceManager.GetObject("user2", resourceCulture);

        internal static Bitmap map_marker_n_72 => (Bitmap) ResourceManager.GetObject("map_marker_n_72", resourceCulture);

        internal static Bitmap map_marker_p_72 => (Bitmap) ResourceManager.GetObject("map_marker_p_72", resourceCulture);

        internal static Bitmap map_marker_s_72 => (Bitmap) ResourceManager.GetObject("map_marker_s_72", resourceCulture);

        internal static Bitmap map_marker_b_72 => (Bitmap) ResourceManager.GetObject("map_marker_b_72", resourceCulture);

        internal static Bitmap file_pdf => (Bitmap) ResourceManager.GetObject("file_pdf", resourceCulture);

        internal static Bitmap file_xls => (Bitmap) ResourceManager.GetObject("file_xls", resourceCulture);

        internal static Bitmap file_doc => (Bitmap) ResourceManager.GetObject("file_doc", resourceCulture);

        internal static Bitmap file_img => (Bitmap) ResourceManager.GetObject("file_img", resourceCulture);
    }
}
