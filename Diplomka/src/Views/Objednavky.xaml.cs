namespace Diplomka.Views
{
    using Diplomka.Common;
    using Diplomka.DataAccessLayer;
    using Diplomka.Helpers;
    using Diplomka.Model;
    using Diplomka.ViewModel;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Navigation;


    /// <summary>
    /// Stránka, která se načítá do navigačního rámu a dokáže se zobrazit.
    /// </summary>
    public sealed partial class Objednavky : Page
    {
        private ObservableCollection<ObjednavkaDataJson> DB_kontakty;
        private NavigationHelper navigationHelper;

        public Objednavky()
        {
            this.InitializeComponent();
            this.navigationHelper = new NavigationHelper(this);
        }

        /// <summary>
        /// Získá NavigationHelper této stránky.
        /// </summary>
        public NavigationHelper NavigationHelper
        {
            get { return this.navigationHelper; }
        }

        /// <summary>
        /// Invokováno, když je tato stránka předm vykreslením v rámu.
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>
        /// Parametr navigační události je hodnota předaná
        /// <see cref="Frame.Navigate(Type, Object)"/> při zahájení této stránky.
        /// </remarks>
        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            this.navigationHelper.OnNavigatedTo(e);

            //Načítání dat ( pokud existuje internet a je databáze prázdná)
            if (App.checkNetworkConnection() == true)
            {
                // With a connection and no local orders for this driver, the list is downloaded
                // from the server and stored locally.
                if (DatabaseContext.getObjednavky(App.ridic.id).Count == 0)
                {
                    await importData();
                }
                else if (DatabaseContext.getNedoruceneObjednavky(App.ridic.id).Count == 0)
                {
                    // Once every local order is delivered, they are exported to the server, and
                    // the local table is cleared only if the export reports success, so a failed
                    // export keeps the data for a later try.
                    bool export = await DataExchange.exportObjednavky();
                    if (export)
                        DatabaseContext.DeleteAllObjednavka();
                }
            }
            else 
            {

                // Offline with an empty database there is nothing to show, so the driver is told
                // to connect, and the list below stays empty.
                if (DatabaseContext.getObjednavky(App.ridic.id).Count == 0)
                {
                    MainPage.errorMessageBox(
                     "Databáze je prázdná, prosím připojte se k internetu");
                }

            }

            //Nacteni do listboxu
            ObjednavkyViewModel ovm = new ObjednavkyViewModel();
            DB_kontakty = ovm.getObjednavky(App.ridic.id);
            // The list is shown ordered by poradi from the highest value down.
            listBoxobj.ItemsSource = DB_kontakty.OrderByDescending(i => i.poradi).ToList();
            // The ring is hidden only after loading and any import or export have finished, so it
            // stays visible during the network calls.
            ProgressRing.Visibility = Visibility.Collapsed;
            ProgressRing.IsActive = false;

        }
        /// <summary>
        /// Invokováno, když je stránka volána niž.
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>
        /// Parametr událostí navigace je hodnota předaná
        /// <see cref="Frame.Navigate(Type, Object)"/> Při zahájení této stránky.
        /// </remarks>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            this.navigationHelper.OnNavigatedFrom(e);
        }

        private void listBoxobj_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared, and no navigation happens in that
            // case.
            if (listBoxobj.SelectedIndex != -1)
            {
                ObjednavkaDataJson obj = (listBoxobj.SelectedItem as ObjednavkaDataJson);
                this.Frame.Navigate(typeof(ObjednavkaDetail), obj.id);
            }

        }

        /// <summary>
        /// Metóda vrací pomocí asynchronního requestu na server data o objednávkách ridiče. 
        /// Když jsou jde vstup přeposílán metode pro parsovaní objektu z JSON a ukládání dat do lokální databaze
        /// </summary>
        /// <returns>True - data nalezena False - data nenalezena</returns>
        private async Task<bool> importData()
        {
            List<ObjednavkaDataJson> list = await DataExchange.getObjednavky(App.ridic.id);
            // An empty or missing server list saves nothing and returns false, leaving the local
            // database unchanged.
            if (list != null && list.Count > 0)
            {
                JsonParser.parseAndSaveImport(list);
                return true;
            }
            else return false;
        }

        private async void homeAppbuton_click(object sender, RoutedEventArgs e)
        {
            // The ms-drive-to URI hands a fixed destination to the system's navigation app; the
            // coordinates use a dot as decimal separator.
            string sURL = "ms-drive-to:?destination.latitude=50.033948&" +
                   "destination.longitude=15.767531&destination.name=Univerzita Pardubice FEI";
            Uri path = new Uri(sURL);
            await Windows.System.Launcher.LaunchUriAsync(path);
        }


    }
}
