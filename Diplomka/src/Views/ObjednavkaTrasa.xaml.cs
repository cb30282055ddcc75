namespace Diplomka.Views
{
    using Diplomka.Common;
    using Diplomka.DataAccessLayer;
    using Diplomka.Model;
    using System;
    using System.Globalization;
    using Windows.Devices.Geolocation;
    using Windows.Foundation;
    using Windows.Services.Maps;
    using Windows.UI.Popups;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Controls.Maps;
    using Windows.UI.Xaml.Navigation;

    /// <summary>
    /// Stránka, která se načítá do navigačního rámu a dokáže se zobrazit.
    /// </summary>
    public sealed partial class ObjednavkaTrasa : Page
    {
        private NavigationHelper navigationHelper;
        private Objednavka obj;
        private Zakaznik zak;
        public ObjednavkaTrasa()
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
        ///  Invokováno, když je tato stránka předm vykreslením v rámu.
        /// </summary>
        /// <param name="e"></param>
        /// <remarks>
        /// Parametr navigační události je hodnota předaná
        /// <see cref="Frame.Navigate(Type, Object)"/> při zahájení této stránky.
        /// </remarks>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            this.navigationHelper.OnNavigatedTo(e);
            // The navigation parameter must be a boxed int order id; the cast below fails for any
            // other type.
            hlavni.Text = "č. " + e.Parameter;
            //Najiti informaci o objednavce a zakaznikovi
            obj = DatabaseContext.getObjednavka((int)e.Parameter);
            // The customer is looked up by the order's user_id, so the order must be loaded first.
            zak = DatabaseContext.getZakaznik(obj.user_id);
          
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

        private async void map1_Loaded(object sender, RoutedEventArgs e)
        {
            //Ziskani aktualni pozice
            Geolocator geoloc = new Geolocator();
            geoloc.DesiredAccuracyInMeters = 50;
            Geoposition geoposition = null;

            //Ziskani bodu souradnic
            try
            {
                geoposition = await geoloc.GetGeopositionAsync(
                            maximumAge: TimeSpan.FromMinutes(1),
                            timeout: TimeSpan.FromSeconds(10)
                            );
            }
            // Location off, refused or without a fix in time: no route, and the dialog below.
            catch (Exception) { }
            // GetGeopositionAsync accepts a fix up to one minute old and waits at most ten
            // seconds, so the driver's point may lag behind the real position by up to a minute of
            // driving.
            Geopoint ridic = geoposition?.Coordinate.Point;

            //Parsovani ziskaneho formatu desetinneho udaje z .lng a .lat na cislo.
            NumberFormatInfo en = new NumberFormatInfo();
            // The customer's lat and lng are parsed with a dot as the decimal separator whatever
            // the phone's culture, so "50.03" reads as fifty point zero three and not as 5003.
            en.NumberDecimalSeparator = ".";
            
            //Ziskani zakaznikovych souradnic
            BasicGeoposition stopa2 = new BasicGeoposition {
                Latitude = Convert.ToDouble(zak.lat, en),
                Longitude = Convert.ToDouble(zak.lng, en)
            };

            // The route ends at the customer's stored coordinates, not at an address, so wrong
            // coordinates in the database give a wrong destination without any error.
            Geopoint zakaznik = new Geopoint(stopa2);

            //trasa
            MapRouteFinderResult routeResult = ridic == null ? null :
                                    await MapRouteFinder.GetDrivingRouteAsync(
                                    ridic,
                                    zakaznik );
            // Any status other than Success, including no route between the points or no position,
            // goes to the dialog branch and draws nothing on the map.
            if (routeResult?.Status == MapRouteFinderStatus.Success)
            {
                // nakresleni trasy
                MapRouteView viewOfRoute = new Windows.UI.Xaml.Controls.Maps.MapRouteView(routeResult.Route);
                viewOfRoute.RouteColor = Windows.UI.Colors.Blue;
                viewOfRoute.OutlineColor = Windows.UI.Colors.Blue;

                map1.Routes.Add(viewOfRoute);

                // zobrazí danou trasu na mape
                await this.map1.TrySetViewBoundsAsync(
                      routeResult.Route.BoundingBox,
                      null,
                      Windows.UI.Xaml.Controls.Maps.MapAnimationKind.Bow
                  );
            }
            else
            {
                var messageDialog = new MessageDialog("Trasa nenalezena");
                messageDialog.Title = "Chyba";

                messageDialog.Commands.Add(new UICommand { Label = "Ok", Id = 0 });
                var res = await messageDialog.ShowAsync();

                // The OK command has Id 0, so confirming the dialog returns to the detail of the
                // same order, using the id loaded in OnNavigatedTo.
                if ((int)res.Id == 0) this.Frame.Navigate(typeof(ObjednavkaDetail), obj.id);
            }
        }
    }
}
