// Stand-in for the SharePoint server object model (a host program that can't be had here), with only
// the members that SPListService calls. Each site's lists are kept on disk under the folder that the
// environment variable SPSTUB_STORE names (default: spstub-store in the temp folder):
// <store>/<escaped site URL>/<list>/<n>.xml holds item n with its fields.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Security
{
    /// <summary>
    /// Calls the delegate as the caller; SharePoint runs it as the application pool account.
    /// </summary>
    public static class SPSecurity
    {
        public static void RunWithElevatedPrivileges(Action code)
        {
            code();
        }
    }
}

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        readonly string folder;

        public SPSite(string url)
        {
            Uri uri;
            // Any absolute URL with a scheme starting "http" passes as an existing site;
            // SharePoint throws this for a URL with no site.
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.Scheme.StartsWith("http"))
                throw new FileNotFoundException("The site " + url + " could not be found.");
            string store = Environment.GetEnvironmentVariable("SPSTUB_STORE")
                ?? Path.Combine(Path.GetTempPath(), "spstub-store");
            folder = Path.Combine(store, Uri.EscapeDataString(uri.AbsoluteUri.TrimEnd('/')));
        }

        public SPWeb OpenWeb()
        {
            return new SPWeb(folder);
        }

        public void Dispose()
        {
        }
    }

    public class SPWeb : IDisposable
    {
        public SPWeb(string folder)
        {
            Lists = new SPListCollection(folder);
        }

        public bool AllowUnsafeUpdates { get; set; }

        public SPListCollection Lists { get; private set; }

        public void Dispose()
        {
        }
    }

    public class SPListCollection
    {
        readonly string folder;

        public SPListCollection(string folder)
        {
            this.folder = folder;
        }

        public SPList this[string name]
        {
            // Any name gives a list here; SharePoint throws ArgumentException for a list the web
            // lacks.
            get { return new SPList(Path.Combine(folder, name)); }
        }
    }

    public class SPList
    {
        public SPList(string folder)
        {
            Items = new SPListItemCollection(folder);
        }

        public SPListItemCollection Items { get; private set; }
    }

    public class SPListItemCollection
    {
        readonly string folder;

        public SPListItemCollection(string folder)
        {
            this.folder = folder;
        }

        public SPListItem Add()
        {
            return new SPListItem(folder);
        }
    }

    public class SPListItem
    {
        readonly string folder;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();
        string file;

        public SPListItem(string folder)
        {
            this.folder = folder;
        }

        public object this[string field]
        {
            set { fields[field] = value; }
        }

        public void Update()
        {
            Directory.CreateDirectory(folder);
            if (file == null)
                file = Path.Combine(folder, (Directory.GetFiles(folder).Length + 1) + ".xml");
            XElement item = new XElement("Item");
            foreach (KeyValuePair<string, object> field in fields)
                item.Add(new XElement("Field", new XAttribute("Name", field.Key), field.Value));
            item.Save(file);
        }
    }
}
