using System;
using System.IO;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Navigation;
using Windows.Networking.Connectivity;
using Diplomka.Model;
using SQLite;

namespace Diplomka
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    sealed partial class App : Application
    {

        public static string DB_NAME = "DiplomkyDB.db";
        /// <summary>
        /// The database file lives in the app's local folder, so every DatabaseContext method opens
        /// the same file by this path.
        /// </summary>
        public static string DB_PATH = Path.Combine(Windows.Storage.ApplicationData.Current.LocalFolder.Path, DB_NAME);

        /// <summary>
        /// Initializes the singleton application object. This is the first line of authored code
        /// executed, and as such is the logical equivalent of main() or WinMain().
        /// </summary>
        public App()
        {
            this.InitializeComponent();
            this.Suspending += OnSuspending;

            // The local store's tables are created on the first start; later starts keep them.
            using (var dbConn = new SQLiteConnection(DB_PATH))
            {
                dbConn.CreateTable<Ridic>();
                dbConn.CreateTable<Polozka>();
                dbConn.CreateTable<Zakaznik>();
                dbConn.CreateTable<ObjednavkaPolozky>();
                dbConn.CreateTable<Objednavka>();
            }
        }

        /// <summary>
        /// The signed-in driver, set by the login on MainPage.
        /// </summary>
        public static Ridic ridic;

        /// <summary>
        /// True when the device has internet access, so the server is used instead of the local store.
        /// </summary>
        public static bool checkNetworkConnection()
        {
            ConnectionProfile profile = NetworkInformation.GetInternetConnectionProfile();
            return profile != null && profile.GetNetworkConnectivityLevel() == NetworkConnectivityLevel.InternetAccess;
        }

        /// <summary>
        /// Invoked when the application is launched normally by the end user.  Other entry points
        /// will be used such as when the application is launched to open a specific file.
        /// </summary>
        /// <param name="e">Details about the launch request and process.</param>
        protected override void OnLaunched(LaunchActivatedEventArgs e)
        {
            // On a repeated launch the window already holds the app's frame, which is kept.
            Frame rootFrame = Window.Current.Content as Frame;

            // Do not repeat app initialization when the Window already has content,
            // just ensure that the window is active
            if (rootFrame == null)
            {
                // Create a Frame to act as the navigation context and navigate to the first page
                rootFrame = new Frame();

                // Set the default language
                rootFrame.Language = Windows.Globalization.ApplicationLanguages.Languages[0];

                // Any failed navigation becomes an unhandled exception carrying the page type
                // name.
                rootFrame.NavigationFailed += OnNavigationFailed;

                // Place the frame in the current Window
                Window.Current.Content = rootFrame;
            }

            // On a fresh frame Content is null, so the first page is MainPage.
            if (rootFrame.Content == null)
            {
                // When the navigation stack isn't restored navigate to the first page
                rootFrame.Navigate(typeof(MainPage));

            }
            // Ensure the current window is active
            Window.Current.Activate();

        }

        /// <summary>
        /// Invoked when Navigation to a certain page fails
        /// </summary>
        /// <param name="sender">The Frame which failed navigation</param>
        /// <param name="e">Details about the navigation failure</param>
        void OnNavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Throwing here ends the app rather than leaving a blank frame.
            throw new Exception("Failed to load Page " + e.SourcePageType.FullName);
        }

        /// <summary>
        /// Invoked when application execution is being suspended.  Application state is saved
        /// without knowing whether the application will be terminated or resumed with the contents
        /// of memory still intact.
        /// </summary>
        /// <param name="sender">The source of the suspend request.</param>
        /// <param name="e">Details about the suspend request.</param>
        private void OnSuspending(object sender, SuspendingEventArgs e)
        {
            // Nothing is saved between taking and completing the deferral, so suspension proceeds
            // at once.
            var deferral = e.SuspendingOperation.GetDeferral();
            deferral.Complete();
        }
    }
}
