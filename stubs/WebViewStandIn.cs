// Stand-in for the Android web view behind Xamarin.Forms' WebView: it fetches and draws nothing.
// It keeps the history of shown URLs and prints each page that it shows as `page URL`.
using System;
using System.Collections.Generic;

namespace Xamarin.Forms.Platform.Android
{
    class WebViewStandIn : IWebViewDelegate
    {
        readonly IWebViewController controller;
        readonly List<string> history = new List<string>();
        string next;
        int depth;

        public WebViewStandIn(WebView web)
        {
            controller = web;
            web.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == WebView.SourceProperty.PropertyName)
                {
                    web.Source.Load(this);
                }
            };
            controller.GoBackRequested += (sender, e) =>
            {
                history.RemoveAt(history.Count - 1);
                Show();
            };
            web.Source.Load(this);
        }

        public void LoadHtml(string html, string baseUrl) => throw new NotSupportedException();

        // Each load asks the page first (Navigating). A cancelled load is not shown, and a load
        // started while the page is asked takes the place of the one before it.
        public void LoadUrl(string url)
        {
            var before = next;
            next = url;
            depth++;
            var args = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url);
            controller.SendNavigating(args);
            depth--;
            if (args.Cancel && next == url)
            {
                next = before;
            }
            if (depth == 0 && next != null)
            {
                history.Add(next);
                next = null;
                Show();
            }
        }

        void Show()
        {
            controller.CanGoBack = history.Count > 1;
            Console.WriteLine("page " + history[history.Count - 1]);
        }
    }
}
