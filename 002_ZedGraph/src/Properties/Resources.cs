using System.Drawing;
using System.IO;

namespace ZedGraph.Properties
{
    /// <summary>
    /// The library's images, embedded from src/Properties/*.png (blank placeholders for the images
    /// that are not in the tree). Add an image: put the PNG there and add a property here.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// A new bitmap of the embedded image src/Properties/name.png.
        /// </summary>
        private static Bitmap Get(string name)
        {
            using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("ZedGraph.Properties." + name + ".png"))
            using (Bitmap image = new Bitmap(stream))
                return new Bitmap(image);
        }

        // Toolbar images of the tool box and the properties window.
        public static Bitmap Cursor { get { return Get("Cursor"); } }
        public static Bitmap Zoom { get { return Get("Zoom"); } }
        public static Bitmap Pan { get { return Get("Pan"); } }
        public static Bitmap Pencil { get { return Get("Pencil"); } }
        public static Bitmap Line { get { return Get("Line"); } }
        public static Bitmap Marker { get { return Get("Marker"); } }
        public static Bitmap MarkerRemove { get { return Get("MarkerRemove"); } }
        public static Bitmap Pane { get { return Get("Pane"); } }
        public static Bitmap PaneRemove { get { return Get("PaneRemove"); } }

        /// <summary>
        /// The heat-map palette (HeatMapObj): one colour per column, 256 columns.
        /// </summary>
        public static Bitmap image3 { get { return Get("image3"); } }
    }
}
