/*
 * Roots navigation at SchoolPage, stores the OneSignal player id in SchoolPage.PlayerId once it is
 * available, and closes the app through a platform service whenever the app sleeps.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation (XamlCompilationOptions.Compile)]
namespace SolveTec
{
    public partial class App : Application
    {

        public App()
        {
            InitializeComponent();
            MainPage = new NavigationPage(new SchoolPage());
            Com.OneSignal.OneSignal.Current.IdsAvailable(getID);
        }
        void getID(string playerID, string pushToken)
        {
            SchoolPage.PlayerId = playerID;
        }
        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
             
                    // If no ICloseApplication implementation is registered, Get returns null and
                    // the call is skipped.
                    DependencyService.Get<ICloseApplication>()?.closeApplication();
          
            });
        }

        protected override void OnResume()
        {
        }
    }
}
