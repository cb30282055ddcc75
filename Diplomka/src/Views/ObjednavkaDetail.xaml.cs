using System;
using System.Linq;
using System.Runtime.InteropServices.WindowsRuntime;
using Diplomka.Common;
using Diplomka.DataAccessLayer;
using Diplomka.Model;
using Windows.ApplicationModel.Background;
using Windows.Devices.Geolocation;
using Windows.Devices.Geolocation.Geofencing;
using Windows.Foundation;
using Windows.Storage;
using Windows.System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Popups;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using System.Threading.Tasks;
using System.Globalization;
using LocationBackgroundTask;


namespace Diplomka.Views
{
    public sealed partial class ObjednavkaDetail : Page
    {
        private ObjednavkaDataJson obj = new ObjednavkaDataJson();
        private int id = 0;
        private NavigationHelper navigationHelper;

        public ObjednavkaDetail()
        {
            this.InitializeComponent();

            this.navigationHelper = new NavigationHelper(this);
        }

        /// <summary>
        /// Získá pomocnou třídu, která umožňuje umožňuje aplikaci procházení. Umožňuje 
        /// sdílení modelu aplikace napříč jiných stánek a zařídí registraci kláves myši a Backspace.
        /// </summary>
        public NavigationHelper NavigationHelper => this.navigationHelper;

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            this.navigationHelper.OnNavigatedTo(e);
            // The navigation parameter must be a boxed int, otherwise the cast throws.
            this.id = (int)e.Parameter ;
            
            this.hlavni.Text = "č. " + this.id;
            obj = DatabaseContext.getDataJson(this.id);

            this.DataContext = this.obj;
            int x = 0;



            // Total is the sum of price times count. For example, 2 items at 30 and 1 at 50 give
            // 2*30 + 1*50 = 110.
            foreach (Polozka p in this.obj.polozky_objednavky)
            {
                x += (p.cena * p.pocet);
            }

            this.cena.Text = "" + x;

        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {

            this.navigationHelper.OnNavigatedFrom(e);
          
            
        }


        async Task<Geoposition> dejPolohu()
        {
            var geolocator = new Geolocator();
            geolocator.DesiredAccuracyInMeters = 50;
            Geoposition geoposition = null;

             // Accepts a cached position up to one minute old. Throws if no fix arrives within 10
             // seconds.
             geoposition = await geolocator.GetGeopositionAsync(maximumAge: TimeSpan.FromMinutes(1), timeout: TimeSpan.FromSeconds(10));
            return geoposition;

        }

        /// <summary>
        /// Geofences are checked before background access is requested. If the monitor holds any
        /// fence for another order, this order's fence is added next to it. Otherwise all
        /// background tasks of the app are unregistered first, and then the fence is added.
        /// </summary>
        private async void button_Click(object sender, RoutedEventArgs e)
        {

            //  Inicializace background úkolu, pokud není již aktivován úkol z této aplikace
            //  záměrně je canceltask rozdělený do 2 podmínek, i když v případě že se ty jsou splněny jsou i geofence  zaregistrovány                                                            

            if (GeofenceMonitor.Current.Geofences.Any(jinyGeofence))
            {
                Init_BackgroundGeofence();
            }
            else {
                foreach (var task in BackgroundTaskRegistration.AllTasks)
                {
                    task.Value.Unregister(true);
                }

                Init_BackgroundGeofence();
            }

            var access =await BackgroundExecutionManager.RequestAccessAsync();

            // Any status except Denied registers a task, unless this order's task is registered
            // already. It runs on geofence location events, not on a timer.
            if (access != BackgroundAccessStatus.Denied && !BackgroundTaskRegistration.AllTasks.Values.Any(t => t.Name == "" + this.id))
            {
                var builder = new BackgroundTaskBuilder();
                builder.Name = "" + this.id;
                builder.TaskEntryPoint = typeof(BackgroundTask).FullName;
                builder.SetTrigger(new LocationTrigger(LocationTriggerType.Geofence));          
                builder.Register();




            }
          //  nastavení  potřebné pro předání dat do background tasku                              
            ApplicationDataContainer localSettings = ApplicationData.Current.LocalSettings;            
            // Coordinates are stored as the same strings used for the fence and the navigation
            // URL.
            localSettings.Values["lat"] = this.obj.user.lat;
            localSettings.Values["lng"] = this.obj.user.lng;
            localSettings.Values["id"] = this.obj.id; 
            // nastavení cíle a spuštění navigace v externí aplikací
            string url = "ms-drive-to:?destination.latitude=" + this.obj.user.lat + "&destination.longitude=" + this.obj.user.lng + "&destination.name=" + this.obj.user.prijmeni  + " " + this.obj.user.jmeno;
            
            Uri uri = new Uri(url);

            
            // Hands the route to an external navigation app through the ms-drive-to scheme.
            await Windows.System.Launcher.LaunchUriAsync(uri);

        }

        private void Init_BackgroundGeofence()
        {
          
            var geofence_monitor = GeofenceMonitor.Current;
            string geofenceId = "" + this.id;


            // Parses with "." as the decimal separator, so "50.08" reads as 50.08 whatever the
            // phone's culture is.
            System.Globalization.NumberFormatInfo provider = new NumberFormatInfo();
            provider.NumberDecimalSeparator = ".";

            BasicGeoposition potision = new BasicGeoposition
            {
                Latitude = Convert.ToDouble(this.obj.user.lat, provider),
                Longitude = Convert.ToDouble(this.obj.user.lng, provider)
            };


            // Radius in metres. The fence reports both entering and leaving a 750 m circle around
            // the customer.
            var geocircle = new Geocircle(potision, 750);
            var intrest = MonitoredGeofenceStates.Exited | MonitoredGeofenceStates.Entered;
            // Single use, so the fence is dropped after its first report. A state must hold for 10
            // seconds before it is reported. A fence this order already has is kept.
            var geofence = new Geofence(geofenceId, geocircle, intrest, true, TimeSpan.FromSeconds(10));
            if (geofence_monitor.Geofences.All(jinyGeofence))
                geofence_monitor.Geofences.Add(geofence);
        }


            private void buttonDoruceno_Click(object sender, RoutedEventArgs e)
        {
            foreach (var task in BackgroundTaskRegistration.AllTasks)
            {
                // Only the task registered for this order, named after its id, is unregistered.
                if (task.Value.Name == "" + this.id)
                {
                    task.Value.Unregister(true);
                }
            }
            // The order's fence goes with its task.
            foreach (var fence in GeofenceMonitor.Current.Geofences.Where(x => !jinyGeofence(x)).ToList())
                GeofenceMonitor.Current.Geofences.Remove(fence);
            // Status 5 is written together with the current time as the delivery time.
            Objednavka pomObj = new Objednavka(this.obj.id, this.obj.user.id, 5, this.obj.ridici_id, this.obj.poznamka, this.obj.poradi, this.obj.create_time, DateTime.Now);
            DatabaseContext.UpdateObjednavka(pomObj);
              this.Frame.Navigate(typeof(Objednavky));
        }

        private void zobrazMapuAppButton_click(object sender, RoutedEventArgs e)
        {           
            
              this.Frame.Navigate(typeof(Diplomka.Views.ObjednavkaTrasa),this.id);
           
        }

        /// <summary>
        /// True for any fence whose Id is not this order's id. Fence Ids are the order id as text.
        /// </summary>
        bool jinyGeofence(Geofence x) =>
            x.Id != ("" + id);

    }
}
