/*
 * Declares a WCF service contract with one operation that posts a blog entry.
 */
using System.ServiceModel;

namespace UpdateSPList
{
    [ServiceContract]
    public interface ISPListService
    {
        [OperationContract]
        void updateBlog(string SPSite, string blogTitle, string blogContent, string blogAuthor);
    }
}
