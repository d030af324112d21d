using System;
using System.Web;
using System.Web.Hosting;
using System.Web.Caching;

namespace WCFVPPRegModule
{
    public class WCFVPPRegModule : IHttpModule
    {
        /// <summary>
        /// Shared by every module instance in the app domain; with locker, the check is repeated
        /// inside the lock so only the first Init call registers a provider, even when several
        /// HttpApplication instances initialize at once.
        /// </summary>
        static bool wcfProviderInitialized = false;
        static object locker = new object();

        public void Dispose()
        {
        }

        public void Init(HttpApplication context)
        {
            if (!wcfProviderInitialized)
            {
                lock (locker)
                {
                    if (!wcfProviderInitialized)
                    {
                        WCFVirtualPathProvider provider = new WCFVirtualPathProvider();
                        HostingEnvironment.RegisterVirtualPathProvider(provider);
                        wcfProviderInitialized = true;
                    }
                }
            }
        }
    }

    public class WCFVirtualPathProvider : VirtualPathProvider
    {
        public override string CombineVirtualPaths(string basePath, string relativePath)
        {
            // Delegates to the provider registered before this one.
            return Previous.CombineVirtualPaths(basePath, relativePath);
        }

        public override bool FileExists(string virtualPath)
        {
            string path = virtualPath;
            // Only app-relative .svc paths lose their leading "~", so "~/Service.svc" is looked up
            // as "/Service.svc"; every other path goes to the previous provider unchanged.
            if(virtualPath.StartsWith("~") && virtualPath.EndsWith(".svc"))
            {
                path = virtualPath.Remove(0,1);
            }
            return Previous.FileExists(path);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }
    }
}
