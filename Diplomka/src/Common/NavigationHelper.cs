using Windows.UI.Core;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Navigation;

namespace Diplomka.Common
{
    /// <summary>
    /// Gives a page back navigation: while the page is shown, the system's back button (the phone's
    /// key or the window's button) returns to the previous page of its frame.
    /// </summary>
    public class NavigationHelper
    {
        private Page page;

        public NavigationHelper(Page page)
        {
            this.page = page;
        }

        public void OnNavigatedTo(NavigationEventArgs e)
        {
            SystemNavigationManager navigation = SystemNavigationManager.GetForCurrentView();
            navigation.BackRequested += BackRequested;
            navigation.AppViewBackButtonVisibility = page.Frame.CanGoBack ? AppViewBackButtonVisibility.Visible : AppViewBackButtonVisibility.Collapsed;
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
            SystemNavigationManager.GetForCurrentView().BackRequested -= BackRequested;
        }

        private void BackRequested(object sender, BackRequestedEventArgs e)
        {
            if (!e.Handled && page.Frame.CanGoBack)
            {
                e.Handled = true;
                page.Frame.GoBack();
            }
        }
    }
}
