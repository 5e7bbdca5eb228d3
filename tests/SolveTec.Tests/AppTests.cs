/*
 * Each test starts the app with Phone.Run and feeds it typed lines, one per user action. It
 * captures everything written to the console and compares those lines in order. Apart from alerts,
 * pages shown print as `page URL`, links handed to other apps as `open URL`, and the app closing
 * as `closed`.
 */
using System;
using System.IO;
using Android;
using Xunit;

namespace SolveTec.Tests
{
    // One class, so the tests run one at a time: the app keeps static state.
    public class AppTests
    {
        /// <summary>
        /// The first line each run prints, since the app shows this page when it starts.
        /// </summary>
        const string Index = "page https://campus.example/IndexForApp.html";
        const string Site = "https://campus.example/School/";

        // Starts the app on the stand-in phone, types the lines and gives back what it printed.
        static string[] Use(params string[] lines)
        {
            var output = new StringWriter();
            // Redirects all console output, including the `closed` line written when the activity
            // finishes. Later writes in the same test go to this writer until the next Use.
            Console.SetOut(output);
            Phone.Run(typeof(Droid.MainActivity).Assembly, new StringReader(string.Join("\n", lines)));
            // Console.WriteLine ends lines with Environment.NewLine by default, so splitting on it
            // gives one entry per printed line.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        static string PlayerId()
        {
            string playerId = null;
            // The callback runs synchronously, so playerId is already set when this returns. The
            // id is fixed for the run, so it matches the one the app embedded.
            Com.OneSignal.OneSignal.Current.IdsAvailable((id, token) => playerId = id);
            return playerId;
        }

        [Fact]
        public void StartShowsTheCampusIndex()
        {
            Assert.Equal(new[] { Index }, Use());
        }

        [Fact]
        public void DocumentsMeetingsAndPaymentsOpenInOtherAppsAndTheViewStays()
        {
            var pdf = Site + "Files/TimeTable.pdf";
            var meet = "https://meet.google.com/abc-defg-hij";
            var pay = "upi://pay?pa=school@bank&am=100";
            // Every link leaves the view on Index, so its history holds one page and the first
            // `back` closes the app.
            Assert.Equal(new[] { Index, "open " + pdf, "open " + meet, "open " + pay, "closed" }, Use(pdf, meet, pay, "back"));
        }

        [Fact]
        public void StudentLoginSavesThePlayerIdUnlessTheIdIsEmpty()
        {
            Assert.Equal("page " + Site + "Student/PlayerIdSave.aspx?stdregno=123&playerId=" + PlayerId(), Use(Site + "Student/StudentIndex.aspx?Stdregno=123")[1]);
            // With an empty Stdregno value the page is shown as requested, with no redirect to
            // PlayerIdSave.
            Assert.Equal("page " + Site + "Student/StudentIndex.aspx?Stdregno=", Use(Site + "Student/StudentIndex.aspx?Stdregno=")[1]);
        }

        [Fact]
        public void StaffLoginSavesThePlayerId()
        {
            Assert.Equal(new[] { Index, "page " + Site + "PageContent/PlayerIdSave.aspx?Id=45&playerId=" + PlayerId() }, Use(Site + "PageContent/DashBoard.aspx?Id=45"));
        }

        [Fact]
        public void AfterALoginTheLoginPageBecomesThanksOnce()
        {
            var lines = Use(Site + "PageContent/DashBoard.aspx?Id=45", Site + "Login.aspx", Site + "Student/StudentLogin.aspx");
            // lines[1] is the PlayerIdSave redirect from the dashboard, so lines[2] is the first
            // login page, replaced by Thanks. A second login page, lines[3], shows normally.
            Assert.Equal("page " + Site + "Student/Thanks.aspx", lines[2]);
            Assert.Equal("page " + Site + "Student/StudentLogin.aspx", lines[3]);
        }

        [Fact]
        public void BackWalksTheHistoryThenClosesTheApp()
        {
            Assert.Equal(new[] { Index, "page " + Site + "News.aspx", Index, "closed" }, Use(Site + "News.aspx", "back", "back"));
        }

        [Fact]
        public void ALostConnectionWarnsAndItsReturnShowsNothing()
        {
            // Regaining the connection prints nothing beyond the start page.
            Assert.Equal(new[] { Index }, Use("online"));
            Assert.Contains("alert Warning Message: Please check your Internet connection", Use("offline"));
        }

        [Fact]
        public void HomeClosesTheApp()
        {
            // `home` already finishes the app, so the loop stops and the URL typed after it is
            // never read or shown.
            Assert.Equal(new[] { Index, "closed" }, Use("home", Site + "News.aspx"));
        }
    }
}
