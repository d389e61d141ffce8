/*
 * Builds two parallel image lists, one of 16-pixel and one of 48-pixel icons, from resource files
 * in the icon pack folder under the startup path. The first read of Reference creates the one
 * shared instance. Its constructor sizes both lists and then loads the packs, so callers only ever
 * see filled lists. Each image pair in a pack adds one icon to each list, so the same index names
 * the same icon at both sizes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;

namespace Paloma
{
    /// <summary>
    /// A singleton class that manages the icon pack.
    /// </summary>
    class IconPack
    {
        /// <summary>
        /// The last reserved icon (all indices of less than or equal value are reserved)
        /// </summary>
        public const int LAST_RESERVED_ICON = 3;

        /// <summary>
        /// The select icon index
        /// </summary>
        public const int ICON_SELECT = 0;

        /// <summary>
        /// The closed folder icon index
        /// </summary>
        public const int ICON_FOLDER_CLOSED = 1;

        /// <summary>
        /// The opened folder icon index
        /// </summary>
        public const int ICON_FOLDER_OPENED = 2;

        /// <summary>
        /// The document icon index
        /// </summary>
        public const int ICON_DOCUMENT = 3;

        /// <summary>
        /// A static instance of the singleton class
        /// </summary>
        static IconPack iconPackInstance;

        ImageList currentImageList16;
        ImageList currentImageList48;

        IconPack()
        {
            currentImageList16 = new ImageList();
            currentImageList16.ColorDepth = ColorDepth.Depth16Bit;
            currentImageList16.ImageSize = new Size(16, 16);

            currentImageList48 = new ImageList();
            currentImageList48.ColorDepth = ColorDepth.Depth16Bit;
            currentImageList48.ImageSize = new Size(48, 48);
            // Loading comes last so images go into lists whose size and color depth are already
            // set.
            LoadIconPacks();
        }

        public static IconPack Reference
        {
            get
            {
                // Created on first use; every later read returns this same instance.
                if (iconPackInstance == null)
                {
                    iconPackInstance = new IconPack();
                }

                return iconPackInstance;
            }
        }

        public int Count
        {
            // Only the 16-pixel list is counted, since loading adds to both lists in step.
            get { return currentImageList16.Images.Count; }
        }

        public ImageList Images16
        {
            get { return currentImageList16; }
        }

        public ImageList Images48
        {
            get { return currentImageList48; }
        }

        public bool IsUsable
        {
            get
            {
                // An empty folder, or one with no matching packs, leaves both lists empty and
                // gives false.
                if (currentImageList16.Images.Count > 0 && currentImageList48.Images.Count > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Initializes the image list
        /// </summary>
        void LoadIconPacks()
        {
            DirectoryInfo dir = new DirectoryInfo(Path.Combine(Application.StartupPath, Config.IMAGEPACK_DIR));

            // Packs load in the order GetFiles returns them, so the first pack's images take the
            // lowest indices, including the reserved indices 0 to 3.
            foreach (FileInfo f in dir.GetFiles())
            {
                if (f.Name.StartsWith("IconPack"))
                {
                    LoadIconPack(f.FullName);
                }
            }
        }

        void LoadIconPack(string iconPackFile)
        {
            List<Bitmap> images = new List<Bitmap>();

            ResXResourceReader imageReader = new ResXResourceReader(iconPackFile);
            foreach (System.Collections.DictionaryEntry entry in imageReader)
            {
                // Matching entries are kept in the reader's order; a value that is not a Bitmap is
                // added as null.
                if (entry.Key.ToString().StartsWith("Image"))
                {
                    images.Add(entry.Value as Bitmap);
                }
            }

            imageReader.Close();

            // Pairs are read in order: with six images, i takes 0, 2 and 4, so images 1, 3 and 5
            // go to the 16-pixel list and images 0, 2 and 4 go to the 48-pixel list.
            for (int i = 0; i < images.Count; i += 2)
            {
                currentImageList16.Images.Add(images[i + 1]);
                currentImageList48.Images.Add(images[i]);
            }
        }
    }
}
