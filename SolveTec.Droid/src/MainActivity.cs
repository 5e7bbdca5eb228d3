/*
 * Android entry activity that initializes Xamarin.Forms and registers itself as the shared close
 * service before loading App. Shared code can then close the app through closeApplication, which
 * finishes the activity's task.
 */
using Android.App;
using Android.OS;
using Xamarin.Forms;

namespace SolveTec.Droid
{
    [Activity(Label = "SolveTec", MainLauncher = true)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity, ICloseApplication
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            // Registered before LoadApplication, so App can already resolve ICloseApplication
            // while it is constructed and started.
            DependencyService.RegisterSingleton<ICloseApplication>(this);
            LoadApplication(new App());
        }

        public void closeApplication()
        {
            FinishAffinity();
        }
    }
}
