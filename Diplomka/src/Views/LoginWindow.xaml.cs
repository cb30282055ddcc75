/*
 * Login dialog that only collects credentials. The primary button copies the typed email and
 * password into user and heslo for the code that showed the dialog, and the secondary button ends
 * the whole application. setBodyText lets that code change the message in the dialog. nalezen is
 * never set by this class.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

// Dokumentaci k šabloně položky Dialogové okno s obsahem najdete na adrese http://go.microsoft.com/fwlink/?LinkId=234238

namespace Diplomka.Views
{
    public sealed partial class LoginWindow : ContentDialog
    {
        public string user { get; set; }
        public string heslo { get; set; }
        public bool nalezen { get; set; }
        public LoginWindow()
        {
            this.InitializeComponent();
        }

        private void ContentDialog_PrimaryButtonClick(ContentDialog sender, ContentDialogButtonClickEventArgs args)
        {
            this.user = this.email.Text;
            this.heslo = this.password.Password;
        }
        /// <summary>
        /// Closes the whole application, not only the dialog.
        /// </summary>
        private void ContentDialog_SecondaryButtonClick(ContentDialog sender, ContentDialogButtonClickEventArgs args)
        {
            Windows.UI.Xaml.Application.Current.Exit();
        }
        public void setBodyText(string text)
        {
            this.body.Text = text;
        }
   }
}
