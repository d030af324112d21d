using System;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;

using WCFAddDataToList.WCFUpdateList;

namespace WCFAddDataToList
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Overwritten from the text boxes on every Add click; values persist after Clear empties
        /// the boxes.
        /// </summary>
        string strSPURL = "";

        string strBlogTitle = "";
        string strBlogContent = "";
        string strBlogAuthor = "";

        public MainWindow()
        {
            InitializeComponent();
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            strSPURL = txtbxURL.Text;

            strBlogTitle = txtbxBlogTitle.Text;

            strBlogContent = txtbxBlogContent.Text;

            strBlogAuthor = txtbxBlogAuthor.Text;

            // The client takes its endpoint from the app's configuration; the call blocks the UI
            // thread until the service replies. A failed call aborts the channel and is shown.
            SPListServiceClient client = new SPListServiceClient();

            try
            {
                //update Blog posting
                client.updateBlog(strSPURL, strBlogTitle, strBlogContent, strBlogAuthor);

                client.Close();
            }
            catch (Exception ex) when (ex is CommunicationException || ex is TimeoutException)
            {
                client.Abort();
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        { 
            // Empties only the inputs; nothing is sent to the service.
            txtbxURL.Text = "";

            txtbxBlogTitle.Text = "";

            txtbxBlogContent.Text = "";

            txtbxBlogAuthor.Text = "";
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
    }
}
