// Stand-in for the mirabyte.Mobile.TouchControls library: looks up the images that the controls
// are given by name, such as "Mitetia.Properties.Resources.arrow".
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace mirabyte.Mobile.TouchControls
{
    internal static class ResourceImages
    {
        private static Dictionary<string, ResourceManager> managers = new Dictionary<string, ResourceManager>();
        private static Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>
        /// The name is the resource set and the key joined by the last dot. Returns null when the
        /// name, the set or the key is missing or the entry is no image.
        /// </summary>
        public static Image Get(Assembly assembly, string name)
        {
            if (assembly == null || string.IsNullOrEmpty(name)) return null;
            int dot = name.LastIndexOf('.');
            if (dot <= 0 || dot == name.Length - 1) return null;
            string baseName = name.Substring(0, dot);
            string id = assembly.FullName + "|" + name;
            Image image;
            if (images.TryGetValue(id, out image)) return image;
            try
            {
                ResourceManager manager;
                string managerId = assembly.FullName + "|" + baseName;
                if (!managers.TryGetValue(managerId, out manager))
                {
                    manager = new ResourceManager(baseName, assembly);
                    managers[managerId] = manager;
                }
                object entry = manager.GetObject(name.Substring(dot + 1));
                byte[] bytes = entry as byte[];
                image = bytes != null ? Image.FromStream(new System.IO.MemoryStream(bytes)) : entry as Image;
            }
            catch (Exception)
            {
                image = null;
            }
            images[id] = image;
            return image;
        }

        /// <summary>
        /// Draws image centered in area, shrunk to fit but never enlarged.
        /// </summary>
        public static void DrawFitted(Graphics g, Image image, Rectangle area)
        {
            if (image == null || area.Width <= 0 || area.Height <= 0) return;
            float scale = Math.Min(1f, Math.Min((float)area.Width / image.Width, (float)area.Height / image.Height));
            int w = (int)(image.Width * scale);
            int h = (int)(image.Height * scale);
            g.DrawImage(image, new Rectangle(area.X + (area.Width - w) / 2, area.Y + (area.Height - h) / 2, w, h));
        }

        public static Size FittedSize(Image image, int maxHeight)
        {
            if (image == null) return Size.Empty;
            if (image.Height <= maxHeight || maxHeight <= 0) return image.Size;
            return new Size(image.Width * maxHeight / image.Height, maxHeight);
        }
    }
}
