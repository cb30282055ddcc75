using Windows.ApplicationModel.Background;
using Windows.Data.Xml.Dom;
using Windows.Devices.Geolocation.Geofencing;
using Windows.Storage;
using Windows.UI.Notifications;

namespace LocationBackgroundTask
{
    /// <summary>
    /// Runs on the geofence trigger that ObjednavkaDetail registers. It reads the monitor's reports
    /// and tells the driver, with a toast, when the area of the order's customer (the fence named
    /// after the order id in LocalSettings) is entered or left.
    /// </summary>
    public sealed class BackgroundTask : IBackgroundTask
    {
        public void Run(IBackgroundTaskInstance taskInstance)
        {
            string id = "" + ApplicationData.Current.LocalSettings.Values["id"];

            foreach (GeofenceStateChangeReport report in GeofenceMonitor.Current.ReadReports())
            {
                if (report.Geofence.Id != id)
                {
                    continue;
                }
                if (report.NewState == GeofenceState.Entered)
                {
                    showToast("Objednávka č. " + id, "Vjíždíte do oblasti zákazníka.");
                }
                else if (report.NewState == GeofenceState.Exited)
                {
                    showToast("Objednávka č. " + id, "Opouštíte oblast zákazníka.");
                }
            }
        }

        private static void showToast(string title, string text)
        {
            XmlDocument toast = ToastNotificationManager.GetTemplateContent(ToastTemplateType.ToastText02);
            XmlNodeList texts = toast.GetElementsByTagName("text");
            texts[0].AppendChild(toast.CreateTextNode(title));
            texts[1].AppendChild(toast.CreateTextNode(text));
            ToastNotificationManager.CreateToastNotifier().Show(new ToastNotification(toast));
        }
    }
}
