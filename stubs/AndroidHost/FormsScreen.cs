// Part of the Android host stand-in: the screen of a Xamarin.Forms app as text (the page on top, its elements numbered) and the user's acts on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AndroidHost
{
    /// <summary>
    /// Prints the page on top (alert, popup, modal page, open menu, or the detail's current page), each
    /// element numbered in a depth-first walk of the visual tree, invisible ones skipped; the numbers
    /// of the last print are what tap, type, pick, toggle, row and date act on.
    /// </summary>
    public class FormsScreen
    {
        /// <summary>A numbered thing on the screen: an element, a list row, a toolbar item or a dialog button.</summary>
        public class Item
        {
            public object Target;
            public string Text;
            public ListView List;
            public TableView Table;
            public int Index;
        }

        /// <summary>An alert or action sheet that a page is waiting on.</summary>
        public class Dialog
        {
            public string Kind, Title, Message, Cancel;
            public List<string> Buttons = new List<string>();
            public Action<string> Complete;
        }

        readonly List<Item> items = new List<Item>();
        readonly List<Dialog> dialogs = new List<Dialog>();
        StringBuilder text;

        /// <summary>Called on each page about to be shown that the platform doesn't know yet (a popup).</summary>
        public Action<Element> Enable = e => { };

        /// <summary>Maps a web view's URL to the address it is loaded from (the host's ALEX_ORG_URL); null: no page is loaded, the address is shown.</summary>
        public Func<string, string> WebUrl = u => u;

        public FormsScreen()
        {
            // Forms 5 sends the page's dialog requests through MessagingCenter once the page is platform-enabled.
            MessagingCenter.Subscribe<Page, AlertArguments>(this, "Xamarin.SendAlert", (p, a) => Add(new Dialog
            {
                Kind = "alert", Title = a.Title, Message = a.Message, Cancel = a.Cancel,
                Buttons = new[] { a.Accept, a.Cancel }.Where(b => b != null).ToList(),
                Complete = r => a.SetResult(r != null && r == a.Accept),
            }));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(this, "Xamarin.ShowActionSheet", (p, a) => Add(new Dialog
            {
                Kind = "choose", Title = a.Title, Cancel = a.Cancel,
                Buttons = new[] { a.Destruction }.Concat(a.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { a.Cancel }).Where(b => b != null).ToList(),
                Complete = a.SetResult,
            }));
        }

        void Add(Dialog d)
        {
            lock (dialogs)
                dialogs.Add(d);
        }

        public Dialog TopDialog
        {
            get { lock (dialogs) return dialogs.LastOrDefault(); }
        }

        /// <summary>Completes the dialog on top with a button's text; false if no such button.</summary>
        public bool Answer(string answer)
        {
            Dialog d = TopDialog;
            string button = d?.Buttons.FirstOrDefault(b => string.Equals(b, answer, StringComparison.OrdinalIgnoreCase));
            if (button == null)
                return false;
            lock (dialogs)
                dialogs.Remove(d);
            d.Complete(button);
            return true;
        }

        /// <summary>Back on a dialog: an alert answers its cancel, an action sheet nothing.</summary>
        public bool DismissDialog()
        {
            Dialog d = TopDialog;
            if (d == null)
                return false;
            lock (dialogs)
                dialogs.Remove(d);
            d.Complete(d.Cancel);
            return true;
        }

        /// <summary>The page on top of the application: popup, modal page, the menu when open, or the current page.</summary>
        public static Page TopPage(Application app)
        {
            if (PopupNavigation.PopupStack.Count > 0)
                return PopupNavigation.PopupStack[PopupNavigation.PopupStack.Count - 1];
            Page main = app?.MainPage;
            if (main == null)
                return null;
            Page modal = main.Navigation.ModalStack.LastOrDefault();
            return Current(modal ?? main);
        }

        /// <summary>Whether the main page's side menu (master) is open.</summary>
        public static bool IsMenuOpen(Application app) => app?.MainPage is MasterDetailPage md && md.IsPresented;

        /// <summary>Opens or closes the main page's side menu; false when it has none.</summary>
        public static bool ShowMenu(Application app, bool open)
        {
            if (!(app?.MainPage is MasterDetailPage md))
                return false;
            md.IsPresented = open;
            return true;
        }

        static Page Current(Page page)
        {
            switch (page)
            {
                case MasterDetailPage md:
                    return md.IsPresented && md.Master != null ? md.Master : Current(md.Detail);
                case NavigationPage nav:
                    return nav.CurrentPage == null ? nav : Current(nav.CurrentPage);
                default:
                    return page;
            }
        }

        /// <summary>The screen as text, numbering its elements anew.</summary>
        public string Render(Application app)
        {
            items.Clear();
            text = new StringBuilder();
            Dialog d = TopDialog;
            if (d != null)
            {
                Line(null, "[" + d.Kind + "] " + d.Title);
                if (!string.IsNullOrEmpty(d.Message))
                    Line(null, "  " + d.Message);
                foreach (string b in d.Buttons)
                    Number(new Item { Target = d, Text = b }, "[" + b + "]");
                return text.ToString();
            }
            Page page = TopPage(app);
            if (page == null)
                return "(no application loaded)\n";
            Enable(page);
            Line(null, "=== " + (string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title + " (" + page.GetType().Name + ")") + " ===");
            foreach (ToolbarItem t in page.ToolbarItems)
                Number(new Item { Target = t, Text = t.Text }, "[toolbar: " + (t.Text ?? t.IconImageSource?.ToString()) + "]");
            if (page is ContentPage cp && cp.Content != null)
                Walk(cp.Content, 0);
            return text.ToString();
        }

        void Line(Item item, string s)
        {
            text.Append(item == null ? "   " : (items.Count).ToString().PadLeft(2) + " ").Append(s).Append('\n');
        }

        void Number(Item item, string s)
        {
            items.Add(item);
            Line(item, s);
        }

        void Walk(Element e, int depth)
        {
            if (e is VisualElement ve && !ve.IsVisible)
                return;
            string pad = new string(' ', depth * 2);
            switch (e)
            {
                case Label label:
                    string s = LabelText(label);
                    if (!string.IsNullOrWhiteSpace(s))
                        Number(new Item { Target = label, Text = s }, pad + s + (FindTap(label) != null ? "  (tap)" : ""));
                    return;
                case Button button:
                    Number(new Item { Target = button, Text = button.Text }, pad + "[" + button.Text + "]" + (button.IsEnabled ? "" : " (disabled)"));
                    return;
                case Entry entry:
                    Number(new Item { Target = entry, Text = entry.Placeholder }, pad + "entry: \"" + (entry.IsPassword && !string.IsNullOrEmpty(entry.Text) ? "***" : entry.Text) + "\"" + Hint(entry.Placeholder));
                    return;
                case Editor editor:
                    Number(new Item { Target = editor, Text = editor.Placeholder }, pad + "editor: \"" + editor.Text + "\"" + Hint(editor.Placeholder));
                    return;
                case Picker picker:
                    Number(new Item { Target = picker, Text = picker.Title }, pad + "picker" + (string.IsNullOrEmpty(picker.Title) ? "" : " (" + picker.Title + ")") + ": " + (picker.SelectedIndex >= 0 && picker.SelectedIndex < picker.Items.Count ? picker.Items[picker.SelectedIndex] : "-"));
                    return;
                case DatePicker dp:
                    Number(new Item { Target = dp }, pad + "date: " + dp.Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                    return;
                case Switch sw:
                    Number(new Item { Target = sw }, pad + "switch: " + (sw.IsToggled ? "on" : "off") + (sw.IsEnabled ? "" : " (disabled)"));
                    return;
                case Slider slider:
                    Number(new Item { Target = slider }, pad + "slider: " + slider.Value.ToString(CultureInfo.InvariantCulture));
                    return;
                case ActivityIndicator ai:
                    if (ai.IsRunning)
                        Line(null, pad + "(busy)");
                    return;
                case WebView web:
                    string url = (web.Source as UrlWebViewSource)?.Url;
                    Number(new Item { Target = web, Text = url }, pad + "web: " + (url == null ? "(html)" : WebUrl(url) ?? url));
                    WebForm page = WebForm.For(web, WebUrl);
                    foreach (string p in page?.Texts ?? new List<string>())
                        Line(null, pad + "  " + p);
                    foreach (WebForm.Field f in page?.Fields.Where(f => f.Type != "hidden") ?? Enumerable.Empty<WebForm.Field>())
                        Number(new Item { Target = f, Text = f.Label }, pad + "  " + (f.Type == "submit" ? "[" + f.Label + "]"
                            : f.Label + ": \"" + (f.Type == "password" && f.Value != "" ? "***" : f.Value) + "\""));
                    return;
                case XamForms.Controls.Calendar cal:
                    Number(new Item { Target = cal }, pad + "calendar: " + (cal.SelectedDate?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) ?? "-")
                        + (cal.MinDate.HasValue ? " (from " + cal.MinDate.Value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ")" : ""));
                    return;
                case ZXing.Net.Mobile.Forms.ZXingBarcodeImageView code:
                    Line(null, pad + "barcode image (" + code.BarcodeFormat + "): " + code.BarcodeValue);
                    return;
                case Image image:
                    if (OwnTap(image) != null)
                        Number(new Item { Target = image, Text = SourceName(image.Source) }, pad + "[image: " + SourceName(image.Source) + "]");
                    return;
                case ListView list:
                    WalkList(list, depth);
                    return;
                case TableView table:
                    WalkTable(table, depth);
                    return;
            }
            // A layout or content view: its children; one with its own tap and nothing numbered inside is numbered itself.
            int before = items.Count, at = text.Length;
            foreach (Element child in ((IElementController)e).LogicalChildren.ToArray())
                Walk(child, depth);
            if (items.Count == before && e is View v && OwnTap(v) != null)
                Number(new Item { Target = v, Text = v.GetType().Name }, pad + "[tap area: " + v.GetType().Name + "]");
        }

        void WalkList(ListView list, int depth)
        {
            string pad = new string(' ', depth * 2);
            if (list.Header is View header)
                Walk(header, depth);
            var all = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            Line(null, pad + "list (" + all.Count + " rows):");
            for (int i = 0; i < all.Count; i++)
                Row(list, i, all[i], depth);
            if (list.Footer is View footer)
                Walk(footer, depth);
        }

        void Row(ListView list, int index, Cell cell, int depth)
        {
            string pad = new string(' ', depth * 2 + 2);
            string s = CellText(cell);
            Number(new Item { Target = cell, Text = s, List = list, Index = index }, pad + "row: " + s);
            if (cell is ViewCell vc && vc.View != null)
                WalkControls(vc.View, depth + 2);
        }

        // Inside a row: the controls, not the labels (they are the row's text).
        void WalkControls(Element e, int depth)
        {
            if (e is VisualElement ve && !ve.IsVisible)
                return;
            if (e is Label)
                return;
            if (e is Layout || e is ContentView || e is ScrollView)
            {
                foreach (Element child in ((IElementController)e).LogicalChildren.ToArray())
                    WalkControls(child, depth);
                return;
            }
            Walk(e, depth);
        }

        void WalkTable(TableView table, int depth)
        {
            string pad = new string(' ', depth * 2);
            if (table.Root == null)
                return;
            foreach (TableSection section in table.Root)
            {
                if (!string.IsNullOrEmpty(section.Title))
                    Line(null, pad + "-- " + section.Title + " --");
                foreach (Cell cell in section)
                {
                    switch (cell)
                    {
                        case EntryCell ec:
                            Number(new Item { Target = ec, Text = ec.Label }, pad + (ec.Label ?? "entry") + ": \"" + ec.Text + "\"" + Hint(ec.Placeholder));
                            break;
                        case ViewCell vc:
                            if (vc.View != null)
                                Walk(vc.View, depth);
                            break;
                        default:
                            string s = CellText(cell);
                            Number(new Item { Target = cell, Text = s, Table = table }, pad + "row: " + s);
                            break;
                    }
                }
            }
        }

        static string Hint(string placeholder) => string.IsNullOrEmpty(placeholder) ? "" : " (" + placeholder + ")";

        static string LabelText(Label label)
        {
            if (label.FormattedText != null)
                return string.Concat(label.FormattedText.Spans.Select(sp => sp.Text));
            return label.Text;
        }

        static string SourceName(ImageSource source)
        {
            switch (source)
            {
                case FileImageSource f: return f.File;
                case UriImageSource u: return u.Uri?.ToString();
                case StreamImageSource r: return ResourceName(r.Stream?.Target) ?? r.GetType().Name;
                case null: return "";
                default: return source.GetType().Name;
            }
        }

        /// <summary>The embedded resource's name of ImageSource.FromResource, kept in the closures it wraps; null for other streams.</summary>
        static string ResourceName(object closure, int depth = 0)
        {
            if (closure == null || depth > 3) return null;
            foreach (var field in closure.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
            {
                object value = field.GetValue(closure);
                string name = value as string ?? (value is Delegate d ? ResourceName(d.Target, depth + 1) : null);
                if (name != null) return name;
            }
            return null;
        }

        /// <summary>A row's text: a text cell's text and detail, or the labels of a view cell.</summary>
        public static string CellText(Cell cell)
        {
            switch (cell)
            {
                case null:
                    return "";
                case TextCell tc:
                    return string.Join(" | ", new[] { tc.Text, tc.Detail }.Where(x => !string.IsNullOrEmpty(x)));
                case EntryCell ec:
                    return ec.Label + ": " + ec.Text;
                case ViewCell vc:
                    var labels = new List<string>();
                    CollectLabels(vc.View, labels);
                    return string.Join(" | ", labels);
                default:
                    return cell.GetType().Name;
            }
        }

        static void CollectLabels(Element e, List<string> labels)
        {
            if (e == null || e is VisualElement ve && !ve.IsVisible)
                return;
            if (e is Label l)
            {
                string s = LabelText(l);
                if (!string.IsNullOrWhiteSpace(s))
                    labels.Add(s.Trim());
                return;
            }
            foreach (Element child in ((IElementController)e).LogicalChildren.ToArray())
                CollectLabels(child, labels);
        }

        static TapGestureRecognizer OwnTap(View v) => v.GestureRecognizers.OfType<TapGestureRecognizer>().FirstOrDefault();

        /// <summary>The view's tap, or else the nearest enclosing view's (a tap reaches the parent when the child has none).</summary>
        static Tuple<View, TapGestureRecognizer> FindTap(Element e)
        {
            for (; e != null; e = e.Parent)
            {
                if (e is Cell || e is Page)
                    return null;
                if (e is View v && !v.InputTransparent && OwnTap(v) != null)
                    return Tuple.Create(v, OwnTap(v));
            }
            return null;
        }

        /// <summary>The item with this number, or the first whose text is this text (buttons first), or null.</summary>
        public Item Find(string key)
        {
            if (int.TryParse(key, out int n))
                return n >= 1 && n <= items.Count ? items[n - 1] : null;
            Func<Item, bool> same = i => string.Equals(i.Text?.Trim(), key, StringComparison.OrdinalIgnoreCase);
            return items.FirstOrDefault(i => same(i) && (i.Target is Button || i.Target is Dialog || i.Target is ToolbarItem))
                ?? items.FirstOrDefault(same)
                ?? items.FirstOrDefault(i => i.Text != null && i.Text.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>A tap on the item; returns an error text, or null when done.</summary>
        public string Tap(Item item)
        {
            switch (item.Target)
            {
                case Dialog d:
                    Answer(item.Text);
                    return null;
                case WebForm.Field f:
                    if (f.Type != "submit")
                        return "type into a text field";
                    f.Form.Submit(f);
                    return null;
                case ToolbarItem t:
                    ((IMenuItemController)t).Activate();
                    return null;
                case Button b:
                    // On a device a tap on a disabled button does nothing and reports nothing;
                    // here it is turned into an error text.
                    if (!b.IsEnabled)
                        return "the button is disabled";
                    // Only Clicked and the button's command run here; Pressed and Released, which
                    // a real touch also raises, are not sent.
                    b.SendClicked();
                    return null;
                case InputView input:
                    // A tap focuses the field as on a phone: the field that had focus loses it first (its Unfocused event), then
                    // this one gets it (its Focused event, again if it had it); the headless platform has no focus of its own.
                    foreach (InputView had in items.Select(i => i.Target).OfType<InputView>().Where(v => v.IsFocused))
                        ((IElementController)had).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, false);
                    ((IElementController)input).SetValueFromRenderer(VisualElement.IsFocusedPropertyKey, true);
                    return null;
                case Switch _:
                    return Toggle(item);
                case Cell cell when item.List != null:
                    item.List.NotifyRowTapped(item.Index, cell);
                    return null;
                case Cell cell when item.Table != null:
                    ((ITableViewController)item.Table).Model.RowSelected(cell);
                    return null;
            }
            var tap = FindTap(item.Target as Element);
            if (tap != null)
            {
                // SendTapped fires the recognizer after one tap whatever its NumberOfTapsRequired,
                // where a device waits for that many taps.
                tap.Item2.SendTapped(tap.Item1);
                return null;
            }
            // A label or image in a list row without its own tap: the row's tap.
            Item row = RowOf(item.Target as Element);
            if (row != null && row != item)
                return Tap(row);
            return "nothing to tap there";
        }

        Item RowOf(Element e)
        {
            for (; e != null; e = e.Parent)
                if (e is Cell)
                    return items.FirstOrDefault(i => i.Target == e);
            return null;
        }

        public string Type(Item item, string value)
        {
            switch (item.Target)
            {
                case InputView input:
                    // The whole value is set at once, so TextChanged fires once, where typing on a
                    // keyboard fires it per keystroke; the field's focus is not changed.
                    input.Text = value;
                    return null;
                case EntryCell ec:
                    ec.Text = value;
                    return null;
                case WebForm.Field f when f.Type != "submit":
                    f.Value = value;
                    return null;
                case Slider slider when double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out double d):
                    slider.Value = d;
                    return null;
                default:
                    return "not a text field";
            }
        }

        public string Pick(Item item, string value)
        {
            if (!(item.Target is Picker picker))
                return "not a picker";
            int index = picker.Items.ToList().FindIndex(s => string.Equals(s, value, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
                index = picker.Items.ToList().FindIndex(s => s != null && s.IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0);
            if (index < 0)
                return "no such item; the picker has: " + string.Join(", ", picker.Items);
            picker.SelectedIndex = index;
            return null;
        }

        public string Toggle(Item item)
        {
            if (!(item.Target is Switch sw))
                return "not a switch";
            if (!sw.IsEnabled)
                return "the switch is disabled";
            sw.IsToggled = !sw.IsToggled;
            return null;
        }

        public string Date(Item item, string value)
        {
            if (!DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date))
                return "the date is YYYY-MM-DD";
            switch (item.Target)
            {
                case XamForms.Controls.Calendar cal:
                    cal.ClickDate(date);
                    return null;
                case DatePicker dp:
                    dp.Date = date;
                    return null;
                default:
                    return "not a calendar or date";
            }
        }
    }
}
