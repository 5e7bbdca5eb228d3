// The stand-in phone: no device is rebuilt. It starts the app's launcher activity, then takes
// what the user does one typed line at a time: a URL is a link followed in the web view, `back`
// the back key, `home` the app sent to the background, `offline` / `online` the connection.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Android.App;
using Plugin.Connectivity;
using Xamarin.Forms.Platform.Android;

namespace Android
{
    public static class Phone
    {
        public static void Run(Assembly app, TextReader input)
        {
            var launcher = app.GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(launcher);
            activity.OnCreate(null);
            string line;
            while (!activity.IsFinishing && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                switch (line)
                {
                    case "back":
                        activity.OnBackPressed();
                        break;
                    case "home":
                        activity.OnPause();
                        break;
                    case "offline":
                    case "online":
                        CrossConnectivity.Current.Raise(line == "online");
                        break;
                    default:
                        if (Uri.TryCreate(line, UriKind.Absolute, out _))
                        {
                            ((FormsAppCompatActivity)activity).Browser.LoadUrl(line);
                        }
                        break;
                }
            }
        }
    }
}
