// Stand-in for Xamarin.Forms' Android platform (Xamarin.Forms.Platform.Android), which needs
// Xamarin.Android and a device. It renders nothing: it joins Xamarin.Forms to the stand-in phone,
// prints what the user would be shown and attaches the web view stand-in (WebViewStandIn.cs).
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static bool initialized;

        public static void Init(Activity activity, Bundle bundle)
        {
            if (initialized)
            {
                return;
            }
            initialized = true;
            // Unlike Xamarin.Forms' Android services, these run BeginInvokeOnMainThread
            // synchronously on the caller's thread instead of posting to the UI thread, and
            // StartTimer, GetNamedSize and GetNamedColor throw instead of working.
            Device.PlatformServices = new PhoneServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            // No dialog is shown here, unlike Android, where DisplayAlert opens one: the alert is
            // printed and answered as if cancelled at once.
            MessagingCenter.Subscribe<Page, AlertArguments>(Device.PlatformServices, Page.AlertSignalName, (page, alert) =>
            {
                Console.WriteLine("alert " + alert.Title + ": " + alert.Message);
                alert.SetResult(false);
            });
        }

        class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class PhoneServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public string RuntimePlatform => Device.Android;
            public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;
            public void BeginInvokeOnMainThread(Action action) => action();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public void OpenUriAction(Uri uri) => Console.WriteLine("open " + uri.OriginalString);

            public Ticker CreateTicker() => throw new NotSupportedException();
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => throw new NotSupportedException();
            public Color GetNamedColor(string name) => throw new NotSupportedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
            public void QuitApplication() => throw new NotSupportedException();
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : Activity
    {
        Application application;
        internal WebViewStandIn Browser;

        protected void LoadApplication(Application app)
        {
            application = app;
            app.MainPage.IsPlatformEnabled = true;
            foreach (var element in app.MainPage.Descendants())
            {
                if (element is VisualElement visual)
                {
                    visual.IsPlatformEnabled = true;
                }
                if (element is WebView web)
                {
                    Browser = new WebViewStandIn(web);
                }
            }
            app.SendStart();
        }

        public override void OnBackPressed()
        {
            if (!application.MainPage.SendBackButtonPressed())
            {
                base.OnBackPressed();
            }
        }

        protected internal override void OnPause()
        {
            base.OnPause();
            application.SendSleep();
        }
    }
}
