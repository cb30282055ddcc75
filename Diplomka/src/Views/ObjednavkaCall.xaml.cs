/*
 * Shows one order and lets the driver call its customer. On navigation the page takes the order id
 * passed as the parameter and loads the order, its customer and its items from the local store
 * through DatabaseContext.getDataJson. That object becomes the page's DataContext for the XAML
 * bindings. The call button opens the system phone-call UI with the customer's telefon number,
 * shown under prijmeni followed by jmeno.
 */
using Diplomka.Common;
using Diplomka.DataAccessLayer;
using Diplomka.Model;
using System.Net.NetworkInformation;
using Windows.ApplicationModel.Calls;
using Windows.Devices.Geolocation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;

// Dokumentaci k šabloně položky Základní stránka najdete na adrese http://go.microsoft.com/fwlink/?LinkID=390556

namespace Diplomka.Views
{
    public sealed partial class ObjednavkaCall : Page
    {
        private NavigationHelper navigationHelper;

        private Diplomka.Model.ObjednavkaDataJson obj;
        public ObjednavkaCall()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
        }
        /// <summary>
        /// Získá instanci <see cref="NavigationHelper"/> přidruženou k této {@link Page}
        /// lze ji použít pro navigační procesy.
        /// </summary>
        public NavigationHelper NavigationHelper
        {
            get { return navigationHelper; }
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // The navigation parameter must be a boxed int; any other type makes this cast throw.
            int id = (int)e.Parameter;
            obj = DatabaseContext.getDataJson(id);
            DataContext = obj;        
        }
        private void volejZakaznika_click(object sender, RoutedEventArgs e)
        {
            PhoneCallManager.ShowPhoneCallUI(obj.user.telefon, obj.user.prijmeni+" "+obj.user.jmeno);
        }
    }
}
