// Stand-in for DevExpress.Utils (not the real library): ImageCollection, its image list and streamer, image options and SvgImage, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;

namespace DevExpress.Utils.Svg
{
    /// <summary>An SVG document kept as its text; it can be saved back and its declared size read.</summary>
    [Serializable]
    public partial class SvgImage : ISerializable
    {
        private readonly byte[] data;

        public SvgImage(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                data = copy.ToArray();
            }
        }

        public SvgImage(byte[] data)
        {
            this.data = data ?? new byte[0];
        }

        protected SvgImage(SerializationInfo info, StreamingContext context)
        {
            data = (byte[])info.GetValue("Data", typeof(byte[]));
        }

        public static SvgImage FromFile(string path) { return new SvgImage(File.ReadAllBytes(path)); }
        public static SvgImage FromStream(Stream stream) { return new SvgImage(stream); }

        public string Text { get { return System.Text.Encoding.UTF8.GetString(data); } }

        public double Width { get { return ReadLength("width"); } }
        public double Height { get { return ReadLength("height"); } }

        public void Save(Stream stream) { stream.Write(data, 0, data.Length); }
        public void Save(string path) { File.WriteAllBytes(path, data); }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Data", data);
        }

        private double ReadLength(string attribute)
        {
            try
            {
                var doc = new System.Xml.XmlDocument();
                doc.LoadXml(Text);
                string value = doc.DocumentElement?.GetAttribute(attribute) ?? "";
                value = value.Replace("px", "").Trim();
                double result;
                return double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result) ? result : 0;
            }
            catch (System.Xml.XmlException)
            {
                return 0;
            }
        }
    }
}

namespace DevExpress.Utils
{
    using DevExpress.Utils.Svg;

    /// <summary>Image of an element: a plain image, an SVG image, or an index into an image list.</summary>
    public partial class ImageOptions
    {
        public event EventHandler Changed;

        private Image image;
        private SvgImage svgImage;

        public Image Image { get { return image; } set { image = value; OnChanged(); } }
        public SvgImage SvgImage { get { return svgImage; } set { svgImage = value; OnChanged(); } }
        public Size SvgImageSize { get; set; }
        public bool AllowGlyphSkinning { get; set; }

        public virtual bool HasImage { get { return image != null; } }

        /// <summary>The image to draw: the plain one if set, else the one an image list gives for the index.</summary>
        public virtual Image GetImage() { return image; }

        public virtual void Assign(ImageOptions source)
        {
            if (source == null) return;
            image = source.image; svgImage = source.svgImage; SvgImageSize = source.SvgImageSize;
            OnChanged();
        }

        public virtual void Reset()
        {
            image = null; svgImage = null;
            OnChanged();
        }

        protected void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal static Image ImageFromList(object images, int index)
        {
            if (index < 0 || images == null) return null;
            var collection = images as ImageCollection;
            if (collection != null) return index < collection.Images.Count ? collection.Images[index] : null;
            var list = images as System.Windows.Forms.ImageList;
            if (list != null) return index < list.Images.Count ? list.Images[index] : null;
            var plain = images as IList;
            if (plain != null) return index < plain.Count ? plain[index] as Image : null;
            return null;
        }
    }

    public partial class ImageCollectionImageOptions : ImageOptions
    {
        private int imageIndex = -1;
        private object imageList;

        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; OnChanged(); } }
        public string ImageKey { get; set; }
        public object ImageList { get { return imageList; } set { imageList = value; OnChanged(); } }
        public object Images { get { return imageList; } set { ImageList = value; } }

        public override bool HasImage { get { return GetImage() != null; } }

        public override Image GetImage()
        {
            return Image ?? ImageFromList(imageList, imageIndex);
        }
    }

    /// <summary>The images of an ImageCollection, with optional key names.</summary>
    public partial class Images : IEnumerable<Image>
    {
        private readonly List<Image> items = new List<Image>();
        private readonly List<string> keys = new List<string>();

        public event EventHandler Changed;

        public int Count { get { return items.Count; } }

        public Image this[int index] { get { return items[index]; } set { items[index] = value; OnChanged(); } }

        public Image this[string key]
        {
            get { int i = keys.IndexOf(key); return i >= 0 ? items[i] : null; }
        }

        public IList<string> Keys { get { return keys; } }

        public int Add(Image image) { return Add(image, ""); }

        public int Add(Image image, string key)
        {
            items.Add(image);
            keys.Add(key ?? "");
            OnChanged();
            return items.Count - 1;
        }

        public void AddRange(Image[] images)
        {
            foreach (Image image in images) Add(image);
        }

        public void Insert(int index, Image image, string key)
        {
            index = Math.Max(0, Math.Min(index, items.Count));
            items.Insert(index, image);
            keys.Insert(index, key ?? "");
            OnChanged();
        }

        public void Remove(Image image)
        {
            RemoveAt(items.IndexOf(image));
        }

        public void RemoveAt(int index)
        {
            if (index < 0 || index >= items.Count) return;
            items.RemoveAt(index);
            keys.RemoveAt(index);
            OnChanged();
        }

        public void Clear()
        {
            items.Clear();
            keys.Clear();
            OnChanged();
        }

        public bool Contains(Image image) { return items.Contains(image); }
        public int IndexOf(Image image) { return items.IndexOf(image); }
        public int IndexOfKey(string key) { return keys.IndexOf(key); }

        /// <summary>Names the image at the index; an image not loaded (its resource stream is not in the tree) is kept as a blank image, as InsertGalleryImage keeps a missing one, so the indices stay in place.</summary>
        public void SetKeyName(int index, string name)
        {
            while (index >= keys.Count) Add(new Bitmap(16, 16));
            if (index >= 0) keys[index] = name ?? "";
        }

        public IEnumerator<Image> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }

        private void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>Serialized form of an ImageCollection's images (a list of PNG images).</summary>
    [Serializable]
    public partial class ImageCollectionStreamer : ISerializable
    {
        private readonly List<Image> images = new List<Image>();

        public ImageCollectionStreamer() { }

        public ImageCollectionStreamer(ImageCollection collection)
        {
            if (collection != null) images.AddRange(collection.Images);
        }

        protected ImageCollectionStreamer(SerializationInfo info, StreamingContext context)
        {
            int count = info.GetInt32("Count");
            for (int i = 0; i < count; i++)
            {
                var bytes = (byte[])info.GetValue("Image" + i, typeof(byte[]));
                images.Add(Image.FromStream(new MemoryStream(bytes)));
            }
        }

        public IList<Image> Images { get { return images; } }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Count", images.Count);
            for (int i = 0; i < images.Count; i++)
            {
                using (var stream = new MemoryStream())
                {
                    images[i].Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                    info.AddValue("Image" + i, stream.ToArray());
                }
            }
        }
    }

    /// <summary>A list of images shared by controls through an index.</summary>
    public partial class ImageCollection : Component, ISupportInitialize
    {
        private Size imageSize = new Size(16, 16);

        public ImageCollection() { Images = new Images(); }

        public ImageCollection(IContainer container) : this()
        {
            container?.Add(this);
        }

        public Images Images { get; private set; }

        public Size ImageSize { get { return imageSize; } set { imageSize = value; } }

        public System.Windows.Forms.ColorDepth ColorDepth { get; set; }
        public Color TransparentColor { get; set; }

        public ImageCollectionStreamer ImageStream
        {
            get { return new ImageCollectionStreamer(this); }
            set
            {
                Images.Clear();
                if (value == null) return;
                foreach (Image image in value.Images) Images.Add(image);
            }
        }

        public int Count { get { return Images.Count; } }

        public void AddImage(Image image) { Images.Add(image); }
        public void AddImage(Image image, string key) { Images.Add(image, key); }

        /// <summary>Puts an image at the index; when the image is missing, a blank image of ImageSize keeps the indices in place.</summary>
        public void InsertGalleryImage(string name, string galleryName, Image image, int index)
        {
            if (image == null) image = new Bitmap(Math.Max(1, imageSize.Width), Math.Max(1, imageSize.Height));
            Images.Insert(index, image, name);
        }

        public void InsertImage(Image image, string name, Type resourceType, string resourceName, int index)
        {
            Images.Insert(index, image, name);
        }

        public void Clear() { Images.Clear(); }

        /// <summary>A WinForms ImageList holding the same images, for WinForms controls.</summary>
        public System.Windows.Forms.ImageList ToImageList()
        {
            var list = new System.Windows.Forms.ImageList { ImageSize = imageSize, ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit };
            for (int i = 0; i < Images.Count; i++) list.Images.Add(Images.Keys[i], Images[i]);
            return list;
        }

        public static Image GetImageListImage(object images, int index) { return ImageOptions.ImageFromList(images, index); }
        public static bool IsImageListImageExists(object images, int index) { return ImageOptions.ImageFromList(images, index) != null; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.Images
{
    /// <summary>Images registered by path; the suite's built-in icon library is not part of this stand-in.</summary>
    public partial class ImageResourceCache
    {
        private static readonly ImageResourceCache defaultCache = new ImageResourceCache();
        private readonly Dictionary<string, Image> images = new Dictionary<string, Image>(StringComparer.OrdinalIgnoreCase);

        public static ImageResourceCache Default { get { return defaultCache; } }

        public void Register(string path, Image image) { images[path] = image; }

        /// <summary>The image registered under the path, or an image file of that path relative to the application folder; null if neither exists.</summary>
        public Image GetImage(string path)
        {
            if (string.IsNullOrEmpty(path)) return null;
            Image image;
            if (images.TryGetValue(path, out image)) return image;
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Replace('/', Path.DirectorySeparatorChar));
            if (File.Exists(file))
            {
                image = Image.FromStream(new MemoryStream(File.ReadAllBytes(file)));
                images[path] = image;
                return image;
            }
            return null;
        }

        public string[] GetAllResourceKeys()
        {
            var keys = new string[images.Count];
            // Only keys passed to Register or loaded earlier from a file are listed here, while
            // the suite's own cache lists the keys of its whole built-in image library.
            images.Keys.CopyTo(keys, 0);
            return keys;
        }
    }
}
