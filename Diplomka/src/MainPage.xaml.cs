using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Devices.Geolocation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.Security.Cryptography;
using Windows.Security.Cryptography.Core;
using Windows.Storage.Streams;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

using Diplomka.DataAccessLayer;
using Diplomka.Model;
using Diplomka.Common;
using System.Threading.Tasks;
using Diplomka.Views;
using Diplomka.Helpers;
using Windows.UI.Core;
using Windows.Networking.Connectivity;

// Dokumentaci k šabloně položky Prázdná stránka najdete na adrese http://go.microsoft.com/fwlink/?LinkId=234238

namespace Diplomka
{
    /// <summary>
    /// Prázdná stránka, na které lze použít samostatně nebo do níž může být přejito z rámce.
    /// </summary>
    public sealed partial class MainPage : Page
    {

        private NavigationHelper navigationHelper;
        private LoginWindow login = new LoginWindow();
        bool net = false;

        /// <summary>
        /// Inicializuje nový objekt <see cref="MainPage"/>.
        /// </summary>
        public MainPage()
        {
            this.InitializeComponent();
          
            this.NavigationCacheMode = NavigationCacheMode.Required;
            this.navigationHelper = new NavigationHelper(this);
        }
        /// <summary>
        /// Získá efektivní mechanismus zpracování na stránce.
        /// </summary>
        public NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }

        /// <summary>
        /// Vyplní stránku informacemi za účelem jejího zobrazení v době, kdy je do ní přecházeno z rámce.
        /// </summary>
        /// <param name="e">Data události popisující způsob, kterým byla stránka zpřístupněna. K tomuto parametru
        /// se obvykle dostane, když se stránka spouští.</param>
        protected async override void OnNavigatedTo(NavigationEventArgs e)
        {
            navigationHelper.OnNavigatedTo(e);
          
            GetCoordinates();
            
            bool result = await loginWindow();

            while (!result)
            {
                login.setBodyText("Přihlášení se nezdařilo prosím opakujte zadání");
                result = await loginWindow();
            }
        
            ProgressRing.Visibility = Visibility.Collapsed;
         
          ProgressRing.IsActive = false;
         
          this.Frame.Navigate(typeof(Objednavky));
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {


            navigationHelper.OnNavigatedFrom(e);
        }


        private async void GetCoordinates()
        {
            // Request permission to access location
            var geolocator = new Geolocator();

          
            // Set the desired accuracy in meters for position requests.
            // GPS has the best accuracy. Actual accuracy is based on data
            // available at the time of the request.
            geolocator.DesiredAccuracyInMeters = 50;

          
            Geoposition pos = null;
            try
            {
                // Determine the device's current location
                pos = await geolocator.GetGeopositionAsync();
            }
            catch (UnauthorizedAccessException) { }
            catch { errorMessageBox("Lokalizace je zakázaná prosím povolte ji. Požadován restart aplikace");  }
        }

        private async Task<bool> loginWindow()
        {
          
           ContentDialogResult result = await login.ShowAsync();
           
           if (result == ContentDialogResult.Primary)
           {
               var password = login.heslo;

               IBuffer buffPass = CryptographicBuffer.ConvertStringToBinary(password, BinaryStringEncoding.Utf8);
               HashAlgorithmProvider sha = HashAlgorithmProvider.OpenAlgorithm(HashAlgorithmNames.Sha1);

               IBuffer buffHash_sha = sha.HashData(buffPass);

               String password2 = CryptographicBuffer.EncodeToHexString(buffHash_sha);

               if (App.checkNetworkConnection())
               {


                   var result2 = await DataExchange.verifyUser(login.user, password2);

                   if (result2 && DataExchange.id > 0)
                   {
                       var ridic = new Ridic(DataExchange.id, login.user, password2);
                       DatabaseContext.InsertifNotExistRidic(ridic);
                       App.ridic = ridic;
                       return true;
                   }
                   else if (!result2 && DataExchange.id < 0)
                   { 
                       await errorMessageBox("Omlouváme se ale server není k dispozici, prosím zkuste to později");
                       return false;
                   }
                   return false;

               }
               else
               {
                   if (DatabaseContext.verifyRidic(login.user, password2))
                   {
                       App.ridic = DatabaseContext.getRidic(login.user, password2);
                       return true;
                   }

                   return false;
               }



           }
           else return false;

        }

        public async static Task errorMessageBox(string hlaska)
        {
            var messageDialog = new MessageDialog(hlaska);
            messageDialog.Title = "Chyba";
            messageDialog.Commands.Add(new UICommand("Ok") { Id = 0 });
            var result = await messageDialog.ShowAsync();

            if ((int)result.Id == 0)
                App.Current.Exit();
        }


        
    }
}
