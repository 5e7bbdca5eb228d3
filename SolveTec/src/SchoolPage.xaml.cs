/*
 * Hosts the school site in the Browser WebView and steers where it navigates. WebOnNavigating
 * checks each URL by substring: file, report, receipt, meeting and payment links open outside the
 * app, login pages are redirected while IsLoggedIn is 1, and student or dashboard landing URLs
 * load a page that saves the push player id against the id taken from the URL. App fills PlayerId
 * once OneSignal reports it. The page also warns when connectivity is lost and routes the back
 * button through WebView history.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;

namespace SolveTec
{
    /// <summary>
    /// Platform-specific shutdown, resolved through DependencyService by App.OnSleep.
    /// </summary>
    public interface ICloseApplication
    {
        void closeApplication();

    }
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SchoolPage : ContentPage
    {
        public static string PlayerId = "";
        /// <summary>
        /// Set to 1 after a student or dashboard landing URL and reset to 0 on Thanks.aspx; being
        /// static, it is shared by every SchoolPage instance.
        /// </summary>
        public static int IsLoggedIn = 0;
        public static string FilePath = "";
        public static Action BackPressed;

        public SchoolPage()
        {
            InitializeComponent();
            CrossConnectivity.Current.ConnectivityChanged += Current_ConnectivityChanged;
        }
        async void Current_ConnectivityChanged(object sender, Plugin.Connectivity.Abstractions.ConnectivityChangedEventArgs e)
        {
            // Only losing the connection shows an alert; regaining it shows nothing.
            if (!e.IsConnected)
            {
                await DisplayAlert("Warning Message", "Please check your Internet connection", "OK");
            }

        }
        protected void WebOnNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Checked before the logged-in test, so a navigation to Thanks.aspx clears the flag
            // before the login redirect is considered.
            if (e.Url.Contains("Thanks.aspx"))
            {
                IsLoggedIn = 0;
            }
            if (IsLoggedIn == 1)
            {
                // While logged in, a visit to either login page is cancelled and the view is sent
                // to Thanks.aspx instead.
                if (e.Url.Contains("Login.aspx") || e.Url.Contains("StudentLogin.aspx"))
                {
                    var source1 = new UrlWebViewSource();
                    source1.Url = "https://campus.example/School/Student/Thanks.aspx";
                    Browser.Source = source1;
                    e.Cancel = true;
                }
            }
            // The match can fall anywhere in the URL, so file.aspx?name=a.pdf also matches. Each
            // matching branch opens the URL outside the app and cancels the WebView load.
            if (e.Url.Contains(".pdf") || e.Url.Contains(".xls") || e.Url.Contains(".xlsx") || e.Url.Contains(".doc") || e.Url.Contains(".docx") || e.Url.Contains(".jpg") || e.Url.Contains(".jpeg") || e.Url.Contains(".png") || e.Url.Contains(".gif") || e.Url.Contains(".ppt") || e.Url.Contains(".pptx"))
            {
                Device.OpenUri(new Uri(e.Url));
                e.Cancel = true;
            }
            else if (e.Url.Contains("Report_ViewerStd.aspx"))
            {
                Device.OpenUri(new Uri(e.Url));
                e.Cancel = true;
            }
            else if (e.Url.Contains("meet.google.com/"))
            {
                Device.OpenUri(new Uri(e.Url));
                e.Cancel = true;
            }else if (e.Url.Contains("us02web.zoom.us/j/"))
            {
                Device.OpenUri(new Uri(e.Url));
                e.Cancel = true;
            }
            else if (e.Url.Contains("FeeReceipt.aspx"))
            {
                Device.OpenUri(new Uri(e.Url));
                e.Cancel = true;
            }
            else if (e.Url.Contains("ReceiptGenerate.aspx"))
            {
                Device.OpenUri(new Uri(e.Url));
                e.Cancel = true;
            }
            else if (e.Url.Contains("upi://pay?pa"))
            {
                // If building or opening the Uri throws, the load is still cancelled, so the
                // WebView never tries to load the upi link itself.
                try {
                    Device.OpenUri(new Uri(e.Url));
                    e.Cancel = true;
                }
                catch (Exception) { 
                    e.Cancel = true; 
                }
            }
            else if (e.Url.Contains("StudentIndex.aspx?Stdregno="))
            {
                IsLoggedIn = 1;
                // Strips the page address and query key to leave the registration number:
                // .../StudentIndex.aspx?Stdregno=123 becomes 123.
                string v_Stdid = e.Url.Replace("https://campus.example/School/Student/StudentIndex.aspx", "").Replace("https://campus.example/School/Student/StudentIndex.aspx", "").Replace("?Stdregno=", "");
                if (v_Stdid != "")
                {
                    try
                    {
                        string v_playerId = "";
                        if (v_playerId == "")
                        {
                            // Loads the save page with the registration number and the OneSignal
                            // player id. The id is empty if OneSignal has not reported one yet.
                            v_playerId = PlayerId;
                            var source1 = new UrlWebViewSource();
                            source1.Url = "https://campus.example/School/Student/PlayerIdSave.aspx?stdregno=" + v_Stdid + "&playerId=" + v_playerId;
                            Browser.Source = source1;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            else if (e.Url.Contains("DashBoard.aspx?Id="))
            {
                IsLoggedIn = 1;
                // Same extraction for dashboard URLs: .../DashBoard.aspx?Id=45 yields 45.
                string v_Stdid = e.Url.Replace("https://campus.example/School/PageContent/DashBoard.aspx", "").Replace("https://campus.example/School/PageContent/DashBoard.aspx", "").Replace("https://campus.example/School/PageContent/DashBoard.aspx", "").Replace("https://campus.example/School/PageContent/DashBoard.aspx", "").Replace("?Id=", "");
                if (v_Stdid != "")
                {
                    try
                    {
                        string v_playerId = "";
                        var source1 = new UrlWebViewSource();
                        source1.Url = "https://campus.example/School/PageContent/PlayerIdSave.aspx?Id=" + v_Stdid + "&playerId=" + v_playerId;
                        Browser.Source = source1;
                        if (v_playerId == "")
                        {
                            // The save request uses the PageContent path rather than the Student
                            // path.
                            v_playerId = PlayerId;
                            var source2 = new UrlWebViewSource();
                            source2.Url = "https://campus.example/School/PageContent/PlayerIdSave.aspx?Id=" + v_Stdid + "&playerId=" + v_playerId;
                            Browser.Source = source2;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }

        }
        protected override bool OnBackButtonPressed()
        {
                // Back walks the WebView history first; returning true consumes the press.
                if (Browser.CanGoBack)
                {
                    Browser.GoBack();
                    return true;
                }
                else
                {
                    base.OnBackButtonPressed();
                    // With no history, returning false lets the platform perform its default back
                    // action.
                    return false;
                }
        }
    }
}
