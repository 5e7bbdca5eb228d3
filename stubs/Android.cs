// Stand-in for the parts of Android (Mono.Android) that the Android head calls. Android and
// Xamarin.Android don't run here, so no device is rebuilt: the activity only keeps whether it is
// finishing, and the stand-in phone (Phone.cs) drives it.
using System;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        // No resource libraries are linked, so there are no ids to update.
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        public bool IsFinishing { get; private set; }

        protected internal virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        protected internal virtual void OnPause()
        {
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        public void Finish()
        {
            IsFinishing = true;
            Console.WriteLine("closed");
        }

        public void FinishAffinity()
        {
            Finish();
        }
    }
}
