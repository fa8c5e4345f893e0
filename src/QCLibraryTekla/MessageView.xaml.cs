using System.Windows;

namespace QCLibraryTekla
{
    /// <summary>
    /// A modal message with a title, closed by its OK button.
    /// </summary>
    public partial class MessageView : Window
    {
        public MessageView(string title, string message)
        {
            InitializeComponent();
            Title = title;
            lblTitle.Content = title;
            txtMessage.Text = message;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
