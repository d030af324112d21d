/*
 * Exposes a WCF operation that adds one item to a SharePoint site's "Blog" list, filling its
 * Title, Content and Writer fields from the caller's arguments under elevated privileges.
 */
using System.ServiceModel;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Security;

namespace UpdateSPList
{
    public class SPListService : ISPListService
    {
        public void updateBlog(string SPSite, string blogTitle, string blogContent, string blogAuthor)
        {
            string strSPURL = SPSite;

            SPSecurity.RunWithElevatedPrivileges(delegate ()
            {
                // The site is opened inside the elevated delegate so that its objects carry the
                // elevated identity.
                using (SPSite site = new SPSite(strSPURL))
                {
                    using (SPWeb webTo = site.OpenWeb())
                    {
                        webTo.AllowUnsafeUpdates = true;
                        SPList list = webTo.Lists["Blog"];
                        SPListItem newItem = list.Items.Add();
                        newItem["Title"] = blogTitle;
                        newItem["Content"] = blogContent;
                        newItem["Writer"] = blogAuthor;
                        // Nothing is stored until Update commits the new item.
                        newItem.Update();
                        webTo.AllowUnsafeUpdates = false;
                    }
                }
            });

        }
    }
}
