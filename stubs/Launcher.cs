// Starts the app on the stand-in phone (Phone.cs), which reads what the user does from standard
// input. The Android head compiles this file in; on a phone, Android starts the activity itself.
static class Launcher
{
    static void Main()
    {
        Android.Phone.Run(typeof(Launcher).Assembly, System.Console.In);
    }
}
