// Part of the Android host stand-in: what a web view shows of an HTML page, its form only (inputs, submit, paragraphs); no general browser.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace AndroidHost
{
    /// <summary>
    /// The page a web view has loaded: its form's inputs (text and password shown with their labels, hidden
    /// ones kept), its submit button and its paragraphs (an error). Submitting posts the form and follows the
    /// redirects; a redirect to a scheme that is not http(s) (the app's sfdc://success/#...) is handed to the
    /// web view's Navigating and Navigated events, as Android's web view does.
    /// </summary>
    public class WebForm
    {
        /// <summary>An input of the form; Type is text, password, hidden or submit.</summary>
        public class Field
        {
            public WebForm Form;
            public string Name, Type, Label, Value;
        }

        static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { Timeout = TimeSpan.FromSeconds(15) };
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<WebView, WebForm> Loaded = new System.Runtime.CompilerServices.ConditionalWeakTable<WebView, WebForm>();

        readonly WebView view;
        string source, url, action, method = "get";
        public readonly List<Field> Fields = new List<Field>();
        public readonly List<string> Texts = new List<string>();

        WebForm(WebView view) => this.view = view;

        /// <summary>The page that the web view's URL (mapped by webUrl; null: not loaded) serves, loaded once per URL; null when it is no HTML page.</summary>
        public static WebForm For(WebView view, Func<string, string> webUrl)
        {
            string source = (view.Source as UrlWebViewSource)?.Url;
            if (Loaded.TryGetValue(view, out WebForm form) && form.source == source)
                return form.url == null ? null : form;
            form = new WebForm(view) { source = source };
            Loaded.AddOrUpdate(view, form);
            if (source != null && Uri.TryCreate(webUrl(source), UriKind.Absolute, out Uri u) && (u.Scheme == "http" || u.Scheme == "https"))
                form.Open(new HttpRequestMessage(HttpMethod.Get, u));
            return form.url == null ? null : form;
        }

        /// <summary>Sends the request, follows http(s) redirects and keeps the HTML page at the end (or nothing).</summary>
        void Open(HttpRequestMessage request)
        {
            for (int hops = 0; hops < 10; hops++)
            {
                HttpResponseMessage reply;
                try
                {
                    reply = System.Threading.Tasks.Task.Run(() => Http.SendAsync(request)).Result;
                }
                catch (Exception)
                {
                    return;
                }
                Uri location = reply.Headers.Location;
                if ((int)reply.StatusCode >= 300 && (int)reply.StatusCode < 400 && location != null)
                {
                    location = location.IsAbsoluteUri ? location : new Uri(request.RequestUri, location);
                    var navigating = new WebNavigatingEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = location.OriginalString }, location.OriginalString);
                    view.SendNavigating(navigating);
                    if (navigating.Cancel)
                        return;
                    if (location.Scheme != "http" && location.Scheme != "https")
                    {
                        // No page to load there: the app has read the URL.
                        Fields.Clear();
                        Texts.Clear();
                        url = location.OriginalString;
                        view.SendNavigated(new WebNavigatedEventArgs(WebNavigationEvent.NewPage, new UrlWebViewSource { Url = url }, url, WebNavigationResult.Success));
                        return;
                    }
                    request = new HttpRequestMessage(HttpMethod.Get, location);
                    continue;
                }
                string type = reply.Content.Headers.ContentType?.MediaType;
                if (type != "text/html")
                    return;
                Parse(request.RequestUri, reply.Content.ReadAsStringAsync().Result);
                return;
            }
        }

        void Parse(Uri at, string html)
        {
            url = at.AbsoluteUri;
            action = url;
            Fields.Clear();
            Texts.Clear();
            Match form = Regex.Match(html, @"<form\b([^>]*)>", RegexOptions.IgnoreCase);
            if (form.Success)
            {
                string a = Attribute(form.Groups[1].Value, "action");
                if (!string.IsNullOrEmpty(a))
                    action = new Uri(at, a).AbsoluteUri;
                method = (Attribute(form.Groups[1].Value, "method") ?? "get").ToLowerInvariant();
            }
            foreach (Match p in Regex.Matches(html, @"<p\b[^>]*>(.*?)</p>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
                Texts.Add(Plain(p.Groups[1].Value));
            // An input with the text of the label around it (or its placeholder, or its name).
            foreach (Match m in Regex.Matches(html, @"(?:<label\b[^>]*>([^<]*))?<input\b([^>]*)>", RegexOptions.IgnoreCase))
            {
                string attributes = m.Groups[2].Value;
                string name = Attribute(attributes, "name"), type = (Attribute(attributes, "type") ?? "text").ToLowerInvariant();
                string label = type == "submit" ? Attribute(attributes, "value") ?? "Submit" : Plain(m.Groups[1].Value);
                Fields.Add(new Field
                {
                    Form = this, Name = name, Type = type, Value = Attribute(attributes, "value") ?? "",
                    Label = label != "" ? label : Attribute(attributes, "placeholder") ?? name ?? type,
                });
            }
        }

        static string Attribute(string attributes, string name)
        {
            Match m = Regex.Match(attributes, @"\b" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value) : null;
        }

        static string Plain(string html) => WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", "")).Trim();

        /// <summary>The submit button pressed: the form's named inputs go to its action, form-encoded.</summary>
        public void Submit(Field button)
        {
            var values = Fields.Where(f => f.Name != null && (f.Type != "submit" || f == button))
                .Select(f => Uri.EscapeDataString(f.Name) + "=" + Uri.EscapeDataString(f.Value ?? ""));
            string body = string.Join("&", values);
            var target = new Uri(action);
            HttpRequestMessage request;
            if (method == "post")
                request = new HttpRequestMessage(HttpMethod.Post, target) { Content = new StringContent(body, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded") };
            else
                request = new HttpRequestMessage(HttpMethod.Get, new UriBuilder(target) { Query = body }.Uri);
            Open(request);
        }
    }
}
