// Stand-in for XNA 3.1's content managers, written for this screensaver; it is not the XNA
// framework. An asset must exist, as a .xnb file below RootDirectory or as a byte[] resource, or
// Load throws ContentLoadException as XNA does; its bytes are not read, and Load returns the
// placeholder that the asset type's own constructor makes.
using System;
using System.IO;
using System.Resources;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message)
            : base(message)
        {
        }
    }

    public class ContentManager
    {
        public ContentManager(IServiceProvider serviceProvider)
        {
            RootDirectory = string.Empty;
        }

        public string RootDirectory { get; set; }

        public virtual T Load<T>(string assetName)
        {
            using (OpenStream(assetName))
            {
                return (T)Activator.CreateInstance(typeof(T), true);
            }
        }

        /// <summary>Nothing is cached, so there is nothing to release.</summary>
        public virtual void Unload() { }

        protected virtual Stream OpenStream(string assetName)
        {
            string path = Path.Combine(RootDirectory, assetName + ".xnb");
            if (!File.Exists(path)) throw new ContentLoadException("Error loading \"" + assetName + "\". File not found.");
            return File.OpenRead(path);
        }
    }

    public class ResourceContentManager : ContentManager
    {
        private readonly ResourceManager resourceManager;

        public ResourceContentManager(IServiceProvider servicesProvider, ResourceManager resourceManager)
            : base(servicesProvider)
        {
            this.resourceManager = resourceManager;
        }

        protected override Stream OpenStream(string assetName)
        {
            byte[] bytes = resourceManager.GetObject(assetName) as byte[];
            if (bytes == null) throw new ContentLoadException("Error loading \"" + assetName + "\". Resource not found.");
            return new MemoryStream(bytes);
        }
    }
}
