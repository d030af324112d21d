using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Hosting;
using System.Xml.Linq;
using UpdateSPList;
using Xunit;

public class BlogTests
{
    static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

    static string Site()
    {
        return "http://localhost/sites/" + Guid.NewGuid().ToString("N");
    }

    // Item n of the site's Blog list in the stand-in's store, as "Field=value|…", or null.
    static string Item(string site, int n)
    {
        string store = Environment.GetEnvironmentVariable("SPSTUB_STORE")
            ?? Path.Combine(Path.GetTempPath(), "spstub-store");
        // Matches SPSite's folder name because Site() gives a URL with no trailing slash that
        // equals its own AbsoluteUri.
        string file = Path.Combine(store, Uri.EscapeDataString(site), "Blog", n + ".xml");
        return File.Exists(file)
            ? string.Join("|", XElement.Load(file).Elements().Select(f => f.Attribute("Name").Value + "=" + f.Value))
            : null;
    }

    [Fact]
    public void UpdateBlogAddsItemsToTheBlogListOfEachSite()
    {
        string site = Site(), other = Site();
        ISPListService service = new SPListService();
        service.updateBlog(site, "First", "Hello", "Ann");
        service.updateBlog(site, "Second", "Again", "Bob");
        service.updateBlog(other, "Other", "Elsewhere", "Cy");
        Assert.Equal("Title=First|Content=Hello|Writer=Ann", Item(site, 1));
        Assert.Equal("Title=Second|Content=Again|Writer=Bob", Item(site, 2));
        Assert.Equal("Title=Other|Content=Elsewhere|Writer=Cy", Item(other, 1));
        Assert.Null(Item(other, 2));
    }

    [Fact]
    public void ModuleRegistersOneProviderThatStripsTildeFromSvcPaths()
    {
        Probe probe = (Probe)ApplicationHost.CreateApplicationHost(typeof(Probe), "/", Path.GetDirectoryName(Bin.TrimEnd('/')));
        // The module's provider is on top with the recorder still its Previous after two Init
        // calls, so only one was registered; only the tilde .svc path reached the recorder
        // changed, without its tilde.
        Assert.Equal("WCFVirtualPathProvider True /x/a.svc ~/x/a.txt /x/a.svc", probe.InitModuleTwice());
    }

    [Fact]
    public void ClientAddPostsEntriesThroughTheSite()
    {
        string config = Path.Combine(Bin, "../../WCFAddDataToList/bin/WCFAddDataToList.exe.config");
        // The generated client reads its endpoint from this configuration file.
        AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Bin, ConfigurationFile = Path.GetFullPath(config) };
        AppDomain domain = AppDomain.CreateDomain("client", null, setup);
        Probe probe = (Probe)domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName);
        string site = Site();
        probe.Add(site, "Hello", "Line one\nLine two", "Ann");
        probe.Add(site, "Again", "More", "Bob");
        AppDomain.Unload(domain);
        Assert.Equal("Title=Hello|Content=Line one\nLine two|Writer=Ann", Item(site, 1));
        Assert.Equal("Title=Again|Content=More|Writer=Bob", Item(site, 2));
    }
}

// Runs inside another application domain: the ASP.NET one, or the client's with its configuration.
public class Probe : MarshalByRefObject
{
    public string InitModuleTwice()
    {
        Recorder recorder = new Recorder();
        HostingEnvironment.RegisterVirtualPathProvider(recorder);
        new WCFVPPRegModule.WCFVPPRegModule().Init(null);
        new WCFVPPRegModule.WCFVPPRegModule().Init(null);
        VirtualPathProvider provider = HostingEnvironment.VirtualPathProvider;
        // Previous is non-public, so reflection reads it; the recorder was registered first to
        // become the module provider's Previous.
        object previous = typeof(VirtualPathProvider)
            .GetProperty("Previous", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(provider, null);
        foreach (string path in new[] { "~/x/a.svc", "~/x/a.txt", "/x/a.svc" })
            provider.FileExists(path);
        return provider.GetType().Name + " " + (previous == recorder) + " " + string.Join(" ", recorder.Asked);
    }

    public void Add(string site, string title, string content, string author)
    {
        var client = new WCFAddDataToList.WCFUpdateList.SPListServiceClient();
        client.updateBlog(site, title, content, author);
        client.Close();
    }
}

// Stands as the previous provider and notes each path it is asked about.
public class Recorder : VirtualPathProvider
{
    public readonly List<string> Asked = new List<string>();

    public override bool FileExists(string virtualPath)
    {
        Asked.Add(virtualPath);
        return true;
    }
}
