// Stand-in for the Android system that runs the app (the host): starts the MainLauncher activity, drives the lifecycle, runs the UI thread, starts the activities and services the app asks for, delivers push messages and links, and is the screen.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Activity = Android.App.Activity;
using Application = Xamarin.Forms.Application;
using Button = Android.Widget.Button;
using Intent = Android.Content.Intent;
using View = Android.Views.View;

namespace AndroidHost
{
    /// <summary>
    /// The host's public face: Start(args) starts the app and returns the first screen; Send(command)
    /// runs one command, lets the app settle and returns the screen; Screen() prints the screen now.
    /// The thread that calls Start is the app's UI thread; call Send and Screen from it too.
    /// </summary>
    public class Host
    {
        /// <summary>The app's Android assembly (002), whose manifest attributes name its activities and services.</summary>
        public const string AppAssembly = "DorsaTraAlexMobileAndroid";

        /// <summary>The fixed hosts the app names; ALEX_ORG_URL points them at this machine.</summary>
        public const string Help = "commands: tap N|TEXT, type N TEXT, pick N ITEM, toggle N, row N, date N YYYY-MM-DD, back, menu, answer TEXT, "
            + "scan CODE..., sign, push key=value... | push FIELD..., link URI, notification N, photo PATH, network on|off, sleep, resume, screen, quit";

        /// <summary>An implicit intent that no activity of the app takes (dialer, mail, browser, PDF viewer): shown as a line until Back.</summary>
        class ShownIntent
        {
            public Intent Intent;
        }

        readonly FormsScreen forms = new FormsScreen();
        readonly List<object> stack = new List<object>();
        readonly List<Tuple<object, string>> native = new List<Tuple<object, string>>();
        readonly UiThreadSynchronizationContext uiContext = new UiThreadSynchronizationContext();
        Assembly appAssembly;
        Type mainType;
        Activity main;
        readonly HashSet<Activity> paused = new HashSet<Activity>();
        int hostWork;
        TaskCompletionSource<string> photo;
        readonly StringBuilder errors = new StringBuilder();
        long quietSince;

        /// <summary>True once the app has ended (its main activity finished) or quit was sent.</summary>
        public bool Finished { get; private set; }

        /// <summary>The activity on top, or null when an intent or nothing is.</summary>
        public Activity TopActivity => stack.LastOrDefault() as Activity;

        /// <summary>
        /// The address a web view with this URL loads from, when ALEX_ORG_URL sends it to this machine: a fixed host of the org
        /// goes there, the org's own address stays; null for any other page (it is not loaded).
        /// </summary>
        public static string EffectiveUrl(string url)
        {
            string org = Environment.GetEnvironmentVariable("ALEX_ORG_URL");
            if (string.IsNullOrEmpty(org) || !Uri.TryCreate(url, UriKind.Absolute, out Uri u))
                return null;
            if (ModernHttpClient.NativeMessageHandler.FixedHosts.Contains(u.Host, StringComparer.OrdinalIgnoreCase))
                return org.TrimEnd('/') + u.PathAndQuery + u.Fragment;
            return u.GetLeftPart(UriPartial.Authority) == new Uri(org).GetLeftPart(UriPartial.Authority) ? url : null;
        }

        /// <summary>
        /// Starts the app: args are --extra key=value (a string extra), --extra key[]=value (appends to a
        /// string-array extra), --data URI, --action ACTION, --files DIR (the app's files folder; default
        /// HostRuntime's). Returns the first screen.
        /// </summary>
        public string Start(params string[] args)
        {
            string action = "android.intent.action.MAIN", data = null;
            var extras = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < args.Length; i++)
            {
                string value = i + 1 < args.Length ? args[i + 1] : throw new ArgumentException(args[i] + " needs a value");
                switch (args[i++])
                {
                    case "--extra":
                        int eq = value.IndexOf('=');
                        if (eq <= 0)
                            throw new ArgumentException("--extra key=value");
                        extras.Add(new KeyValuePair<string, string>(value.Substring(0, eq), value.Substring(eq + 1)));
                        break;
                    case "--data": data = value; break;
                    case "--action": action = value; break;
                    case "--files": HostRuntime.FilesDir = Path.GetFullPath(value); break;
                    default: throw new ArgumentException("unknown option " + args[i - 1] + "; options: --extra key=value, --extra key[]=value, --data URI, --action A, --files DIR");
                }
            }

            HostRuntime.UiThreadId = Environment.CurrentManagedThreadId;
            HostRuntime.ActivityStarter = (context, intent) => HostRuntime.Post(() => StartActivity(intent));
            HostRuntime.ServiceStarter = (context, intent) => HostRuntime.Post(() => StartService(intent));
            HostRuntime.ActivityFinished = activity => HostRuntime.Post(() => ActivityFinished(activity));
            // The options the app passes are ignored. The app's photo task gets back the path
            // given by the photo command, or null after back. Plugin.Media instead takes the
            // picture with the camera and stores it as its StoreCameraMediaOptions say.
            Plugin.Media.CrossMedia.PhotoProvider = options =>
            {
                var asked = new TaskCompletionSource<string>(TaskCreationOptions.RunContinuationsAsynchronously);
                photo = asked;
                return asked.Task;
            };
            forms.Enable = HeadlessPlatform.Enable;
            Evsanix.Device.EvsanixDevice.Install();
            forms.WebUrl = EffectiveUrl;

            appAssembly = Assembly.Load(new AssemblyName(AppAssembly));
            mainType = appAssembly.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                ?? throw new InvalidOperationException("No activity with MainLauncher = true in " + AppAssembly);

            var launch = new Intent(action) { ComponentType = mainType };
            if (data != null)
                launch.Data = global::Android.Net.Uri.Parse(data);
            foreach (var group in extras.GroupBy(kv => kv.Key))
            {
                if (group.Key.EndsWith("[]", StringComparison.Ordinal))
                    launch.PutExtra(group.Key.Substring(0, group.Key.Length - 2), group.Select(kv => kv.Value).ToArray());
                else
                    launch.PutExtra(group.Key, group.Last().Value);
            }
            return OnUi(() =>
            {
                main = Launch(mainType, launch);
                return null;
            });
        }

        /// <summary>Runs one command (see Help), lets the app settle and returns the screen (an error line first if the command failed).</summary>
        public string Send(string command) => OnUi(() => Run(command));

        /// <summary>The screen now, its elements numbered anew (the numbers that the next command refers to).</summary>
        public string Screen()
        {
            var sb = new StringBuilder();
            lock (errors)
            {
                sb.Append(errors);
                errors.Clear();
            }
            native.Clear();
            object top = stack.LastOrDefault();
            if (Finished)
                sb.Append("(the app has ended)\n");
            else if (photo != null)
                sb.Append("[camera] the app takes a photo: photo PATH, or back to cancel\n");
            else if (top is ShownIntent shown)
                sb.Append(IntentLine(shown.Intent)).Append("   (back returns to the app)\n");
            else if (top is Activity activity)
            {
                global::Android.App.Dialog dialog = global::Android.App.Dialog.Showing.LastOrDefault(d => d.Context == activity);
                if (dialog != null)
                    RenderDialog(dialog, sb);
                else if (activity is FormsApplicationActivity)
                    sb.Append(forms.Render(FormsApplicationActivity.CurrentApplication));
                else
                {
                    sb.Append("=== ").Append(activity.GetType().Name).Append(" ===\n");
                    RenderView(activity.ContentView, sb, 0);
                }
            }
            else
                sb.Append("(nothing is running)\n");
            int shownTray = 0;
            foreach (var n in Tray.GetActiveNotifications())
                sb.Append("   [notification ").Append(++shownTray).Append("] ").Append(n.Notification.Extras.GetString(Notification.ExtraTitle)).Append(": ").Append(n.Notification.Extras.GetString(Notification.ExtraText)).Append('\n');
            return sb.ToString();
        }

        /// <summary>Runs what is queued to the UI thread for about the given time (the console loop calls it between commands).</summary>
        public void Idle(int ms) => OnUi(() =>
        {
            Pump(ms);
            return null;
        }, settle: false);

        /// <summary>True when nothing has run on the UI thread for the settle time and no work of the app is under way.</summary>
        public bool Settled => Environment.TickCount64 - Interlocked.Read(ref quietSince) >= SettleMs && Volatile.Read(ref hostWork) == 0;

        const int SettleMs = 300;

        /// <summary>When the UI thread last ran something (Environment.TickCount64).</summary>
        public long LastActivity => Interlocked.Read(ref quietSince);

        // ---- the UI thread

        /// <summary>Runs f on the UI thread's context (this thread), then settles; returns f's text or else the screen.</summary>
        string OnUi(Func<string> f, bool settle = true)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(uiContext);
            try
            {
                string error = null;
                try
                {
                    error = f();
                }
                catch (Exception e)
                {
                    Report(e);
                }
                if (!settle)
                    return error;
                Settle();
                return (error == null ? "" : "!! " + error + "\n") + Screen();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// Settles: runs the UI thread's queue until nothing has been queued for SettleMs, the host's own
        /// background work (services, push) is done and the process is nearly idle (the app's tasks use no
        /// processor while they wait), or 10 s have passed.
        /// </summary>
        void Settle()
        {
            var clock = Stopwatch.StartNew();
            TimeSpan cpu = Process.GetCurrentProcess().TotalProcessorTime;
            long lastBusy = 0;
            while (clock.ElapsedMilliseconds < 10000)
            {
                Pump(SettleMs / 3);
                TimeSpan now = Process.GetCurrentProcess().TotalProcessorTime;
                // More than a tenth of a processor since the last look: something is still working.
                if ((now - cpu).TotalMilliseconds > SettleMs / 30.0 || Volatile.Read(ref hostWork) > 0)
                    lastBusy = clock.ElapsedMilliseconds;
                cpu = now;
                if (Settled && clock.ElapsedMilliseconds - lastBusy >= SettleMs)
                    return;
            }
        }

        void Pump(int ms)
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                bool ran = false;
                while (true)
                {
                    try
                    {
                        if (HostRuntime.RunPending() == 0)
                            break;
                        ran = true;
                    }
                    catch (Exception e)
                    {
                        ran = true;
                        Report(e);
                    }
                }
                if (ran)
                    Interlocked.Exchange(ref quietSince, Environment.TickCount64);
                if (PopupNavigation.PopupStack.Count > 0)
                    HeadlessPlatform.Enable(PopupNavigation.PopupStack[PopupNavigation.PopupStack.Count - 1]);
                long left = ms - clock.ElapsedMilliseconds;
                if (left <= 0)
                    return;
                HostRuntime.WaitPending((int)left);
            }
        }

        /// <summary>An exception that reached the host (Android would log it; the app's handlers keep it running): shown before the next screen.</summary>
        void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            Console.Error.WriteLine("[host] unhandled: " + e);
            lock (errors)
                errors.Append("!! ").Append(e.GetType().Name).Append(": ").Append(e.Message).Append('\n');
            Interlocked.Exchange(ref quietSince, Environment.TickCount64);
        }

        /// <summary>Runs work off the UI thread (an IntentService's worker, a push delivery), counted until done.</summary>
        void Background(Action work)
        {
            Interlocked.Increment(ref hostWork);
            var thread = new Thread(() =>
            {
                try
                {
                    work();
                }
                catch (Exception e)
                {
                    Report(e);
                }
                finally
                {
                    Interlocked.Decrement(ref hostWork);
                }
            }) { IsBackground = true };
            thread.Start();
        }

        // ---- activities and services

        Activity Launch(Type type, Intent intent)
        {
            Cover();
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            stack.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing)
                return activity;
            activity.PerformResume();
            return activity;
        }

        /// <summary>Something comes on top: the activity on top pauses.</summary>
        void Cover()
        {
            if (stack.LastOrDefault() is Activity top && paused.Add(top))
                top.PerformPause();
        }

        /// <summary>The top comes back: the activity now on top resumes.</summary>
        void Uncover()
        {
            if (stack.LastOrDefault() is Activity top && !Finished && paused.Remove(top))
                top.PerformResume();
        }

        void StartActivity(Intent intent)
        {
            // This compares only the action, checks only the app's own activities and takes the
            // first match. Android also matches the intent's categories and data, looks at every
            // installed app and lets the user choose when several activities qualify.
            Type type = intent.ComponentType ?? appAssembly.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t)
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(intent.Action)));
            if (type == null)
            {
                // An intent that none of the app's activities takes is treated as handled
                // elsewhere and shown as a line. Android throws ActivityNotFoundException when no
                // installed activity matches.
                Cover();
                stack.Add(new ShownIntent { Intent = intent });
                return;
            }
            if (type == mainType && main != null && stack.Contains(main))
            {
                // The app's task already holds the main (singleTop) activity: a new task replaces it; else
                // what is above it closes (ClearTop) and it gets the intent.
                if ((intent.Flags & ActivityFlags.ClearTask) != 0)
                {
                    Cover();
                    stack.Clear();
                    paused.Clear();
                    main = Launch(mainType, intent);
                    return;
                }
                if ((intent.Flags & ActivityFlags.ClearTop) != 0)
                    while (stack.Last() != main)
                    {
                        (stack.Last() as Activity)?.Finish();
                        stack.RemoveAt(stack.Count - 1);
                    }
                if (stack.Last() == main)
                {
                    DeliverNewIntent(intent);
                    return;
                }
            }
            Launch(type, intent);
        }

        /// <summary>The main activity on top pauses, gets the intent and resumes (a sleeping app comes to the front).</summary>
        void DeliverNewIntent(Intent intent)
        {
            bool top = stack.Last() == main;
            if (top)
                Cover();
            main.PerformNewIntent(intent);
            if (top)
                Uncover();
        }

        void ActivityFinished(Activity activity)
        {
            int at = stack.IndexOf(activity);
            if (at < 0)
                return;
            bool wasTop = at == stack.Count - 1;
            stack.RemoveAt(at);
            paused.Remove(activity);
            if (activity == main)
            {
                // Finishing the main activity ends the whole run here, even when it is not on top:
                // whatever is above it stays on the stack and nothing resumes. On Android, Finish
                // removes only that one activity, and the task goes on with the others.
                Finished = true;
                return;
            }
            if (wasTop)
                Uncover();
        }

        void StartService(Intent intent)
        {
            if (intent.ComponentType == null)
                return;
            // Each start builds a fresh service. For an IntentService, each start also gets a
            // thread of its own, so several intents can be handled at once. Android keeps one
            // running instance and passes later starts to it, and an IntentService handles its
            // intents one after another on a single worker thread.
            var service = (Service)Activator.CreateInstance(intent.ComponentType);
            service.PerformCreate();
            if (service is IntentService worker)
                Background(() => worker.PerformHandleIntent(intent));
        }

        static string IntentLine(Intent intent)
        {
            var sb = new StringBuilder("[intent] ").Append(intent.Action);
            if (intent.Data != null)
                sb.Append(' ').Append(intent.Data);
            Bundle extras = intent.Extras;
            if (extras != null)
                foreach (string key in extras.KeySet())
                {
                    object v = extras.Get(key);
                    sb.Append(' ').Append(key).Append('=').Append(v is string[] a ? string.Join(",", a) : v?.ToString());
                }
            return sb.Append('\n').ToString();
        }

        // ---- native views (the scanner and signature activities, Android dialogs)

        void RenderView(View view, StringBuilder sb, int depth)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
                return;
            string pad = new string(' ', depth * 2);
            switch (view)
            {
                case EditText edit:
                    NativeItem(edit, edit.Hint, sb, pad + "edit: \"" + edit.Text + "\"" + (string.IsNullOrEmpty(edit.Hint) ? "" : " (" + edit.Hint + ")"));
                    return;
                case Button button:
                    NativeItem(button, button.Text, sb, pad + "[" + button.Text + "]");
                    return;
                case TextView text:
                    if (!string.IsNullOrWhiteSpace(text.Text))
                        NativeItem(text, text.Text, sb, pad + text.Text);
                    return;
                case ViewGroup group:
                    if (group is SignaturePad.SignaturePadView signature)
                        sb.Append("   signature pad: ").Append(signature.IsBlank ? "blank" : "signed").Append(" (sign draws on it and presses the button)\n");
                    for (int i = 0; i < group.ChildCount; i++)
                        RenderView(group.GetChildAt(i), sb, depth);
                    return;
            }
        }

        void NativeItem(object target, string text, StringBuilder sb, string line)
        {
            native.Add(Tuple.Create(target, text));
            sb.Append(native.Count.ToString().PadLeft(2)).Append(' ').Append(line).Append('\n');
        }

        void RenderDialog(global::Android.App.Dialog dialog, StringBuilder sb)
        {
            var alert = dialog as AlertDialog;
            sb.Append("[dialog] ").Append(alert?.Title).Append('\n');
            if (dialog is ProgressDialog)
                sb.Append("   (busy)\n");
            if (!string.IsNullOrEmpty(alert?.Message))
                sb.Append("   ").Append(alert.Message).Append('\n');
            if (alert?.View != null)
                RenderView(alert.View, sb, 0);
            foreach (DialogButtonType which in new[] { DialogButtonType.Positive, DialogButtonType.Negative })
            {
                Button b = alert?.GetButton((int)which);
                if (b != null)
                    NativeItem(b, b.Text, sb, "[" + b.Text + "]");
            }
        }

        object FindNative(string key)
        {
            if (int.TryParse(key, out int n))
                return n >= 1 && n <= native.Count ? native[n - 1].Item1 : null;
            return native.FirstOrDefault(t => t.Item1 is Button && string.Equals(t.Item2, key, StringComparison.OrdinalIgnoreCase))?.Item1
                ?? native.FirstOrDefault(t => t.Item2 != null && t.Item2.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0)?.Item1;
        }

        bool OnForms => TopActivity is FormsApplicationActivity && photo == null && !global::Android.App.Dialog.Showing.Any(d => d.Context == TopActivity);

        // ---- commands

        string Run(string command)
        {
            string line = command.Trim();
            int sp = line.IndexOf(' ');
            string verb = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant();
            string rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            string[] words = Words(rest);
            // After the element's number: the rest of the line (a text may hold spaces).
            int space = rest.IndexOf(' ');
            string arg = space < 0 ? null : Unquote(rest.Substring(space + 1).Trim());
            if (Finished && verb != "quit" && verb != "screen")
                return "the app has ended";
            switch (verb)
            {
                case "":
                case "screen":
                    return null;
                case "tap":
                case "row":
                    return rest == "" ? "tap N|TEXT" : Tap(Unquote(rest));
                case "type":
                    return arg == null ? "type N TEXT" : TypeText(words[0], arg);
                case "pick":
                    return arg == null ? "pick N ITEM" : OnFormsItem(words[0], item => forms.Pick(item, arg));
                case "toggle":
                    return words.Length == 0 ? "toggle N" : OnFormsItem(words[0], forms.Toggle);
                case "date":
                    return arg == null ? "date N YYYY-MM-DD" : OnFormsItem(words[0], item => forms.Date(item, arg));
                case "answer":
                    return rest == "" ? "answer TEXT" : Answer(Unquote(rest));
                case "back":
                    return Back();
                case "menu":
                    return Menu();
                case "scan":
                    return words.Length == 0 ? "scan CODE..." : Scan(words);
                case "sign":
                    return Sign();
                case "push":
                    return words.Length == 0 ? "push key=value... or push FIELD..." : Push(words);
                case "link":
                    return words.Length != 1 ? "link URI" : Link(words[0]);
                case "notification":
                    return words.Length != 1 || !int.TryParse(words[0], out int shown) ? "notification N" : TapNotification(shown);
                case "network":
                    if (rest != "on" && rest != "off")
                        return "network on|off";
                    HostRuntime.NetworkConnected = rest == "on";
                    return null;
                case "photo":
                    return words.Length == 0 ? "photo PATH" : Photo(Unquote(rest));
                case "sleep":
                    if (!(stack.LastOrDefault() is Activity) || paused.Contains(stack.Last()))
                        return "the app is asleep already";
                    Cover();
                    return null;
                case "resume":
                    if (!(stack.LastOrDefault() is Activity sleeping) || !paused.Contains(sleeping))
                        return "the app is not asleep";
                    Uncover();
                    return null;
                case "quit":
                    Finished = true;
                    return null;
                default:
                    return Help;
            }
        }

        /// <summary>Splits on spaces, keeping "quoted text" together (without its quotes).</summary>
        public static string[] Words(string s)
        {
            var words = new List<string>();
            var word = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in s)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    any = true;
                }
                else if (c == ' ' && !quoted)
                {
                    if (any)
                        words.Add(word.ToString());
                    word.Clear();
                    any = false;
                }
                else
                {
                    word.Append(c);
                    any = true;
                }
            }
            if (any)
                words.Add(word.ToString());
            return words.ToArray();
        }

        static string Unquote(string s) => s.Length >= 2 && s[0] == '"' && s[s.Length - 1] == '"' ? s.Substring(1, s.Length - 2) : s;

        string OnFormsItem(string key, Func<FormsScreen.Item, string> act)
        {
            if (!OnForms)
                return "no such element on this screen";
            FormsScreen.Item item = forms.Find(key);
            return item == null ? "no element " + key : act(item);
        }

        string Tap(string key)
        {
            if (key.StartsWith("notification ", StringComparison.OrdinalIgnoreCase))
                return Run(key);
            if (OnForms)
                return OnFormsItem(key, forms.Tap);
            if (!(FindNative(key) is View view))
                return "no element " + key;
            view.PerformClick();
            return null;
        }

        string TypeText(string key, string text)
        {
            if (OnForms)
                return OnFormsItem(key, item => forms.Type(item, text));
            if (!(FindNative(key) is EditText edit))
                return "not a text field";
            edit.Text = text;
            return null;
        }

        string Answer(string answer)
        {
            if (OnForms)
                return forms.Answer(answer) ? null : forms.TopDialog == null ? "no alert is shown" : "no such answer";
            if (global::Android.App.Dialog.Showing.LastOrDefault(d => d.Context == TopActivity) is AlertDialog alert)
            {
                foreach (DialogButtonType which in new[] { DialogButtonType.Positive, DialogButtonType.Negative })
                {
                    Button b = alert.GetButton((int)which);
                    if (b != null && string.Equals(b.Text, answer, StringComparison.OrdinalIgnoreCase))
                    {
                        b.PerformClick();
                        return null;
                    }
                }
                return "no such answer";
            }
            return "no alert is shown";
        }

        string Back()
        {
            if (photo != null)
            {
                TaskCompletionSource<string> asked = photo;
                photo = null;
                asked.SetResult(null);
                return null;
            }
            object top = stack.LastOrDefault();
            if (top is ShownIntent)
            {
                stack.RemoveAt(stack.Count - 1);
                Uncover();
                return null;
            }
            if (!(top is Activity activity))
                return "nothing to go back from";
            global::Android.App.Dialog dialog = global::Android.App.Dialog.Showing.LastOrDefault(d => d.Context == activity);
            if (dialog != null)
            {
                // Android's Back calls Cancel on a cancelable dialog, which runs its cancel
                // listener before dismissing it. Here Dismiss is called directly, and on Android
                // Dismiss alone does not run the cancel listener.
                if (dialog.Cancelable)
                    dialog.Dismiss();
                return null;
            }
            if (activity is FormsApplicationActivity)
            {
                if (forms.DismissDialog())
                    return null;
                if (PopupNavigation.PopupStack.Count > 0)
                {
                    var popup = PopupNavigation.PopupStack[PopupNavigation.PopupStack.Count - 1];
                    if (!popup.SendBackButtonPressed())
                        PopupNavigation.RemovePageAsync(popup);
                    return null;
                }
                if (FormsScreen.IsMenuOpen(FormsApplicationActivity.CurrentApplication))
                {
                    FormsScreen.ShowMenu(FormsApplicationActivity.CurrentApplication, false);
                    return null;
                }
            }
            activity.PerformBackPressed();
            return null;
        }

        string Menu()
        {
            if (!OnForms)
                return "the menu is in the app's pages";
            return FormsScreen.ShowMenu(FormsApplicationActivity.CurrentApplication, true) ? null : "this app has no menu";
        }

        string Scan(string[] codes)
        {
            if (TopActivity?.GetType().Name != "EvsanixActivity")
                return "the scanner is not open";
            foreach (string code in codes)
            {
                if (TopActivity?.GetType().Name != "EvsanixActivity")
                    return "the scanner closed before " + code;
                if (!Evsanix.Device.EvsanixDevice.Scan(code))
                    return "the scanner is not scanning";
                Pump(50);
            }
            return null;
        }

        string Sign()
        {
            Activity top = TopActivity;
            if (top?.GetType().Name != "SignatureCapture")
                return "the signature screen is not open";
            var pads = new List<View>();
            var buttons = new List<Button>();
            Collect(top.ContentView, pads, buttons);
            SignaturePad.SignaturePadView pad = pads.OfType<SignaturePad.SignaturePadView>().FirstOrDefault();
            if (pad == null)
                return "no signature pad on the screen";
            // A hand-written stroke across the pad, in its pixels.
            float w = pad.Width > 0 ? pad.Width : 1000, h = pad.Height > 0 ? pad.Height : 400;
            pad.AddStroke(Enumerable.Range(0, 12).Select(i => new System.Drawing.PointF(w * (0.1f + 0.07f * i), h * (i % 2 == 0 ? 0.6f : 0.35f))).ToArray());
            Button submit = buttons.FirstOrDefault(b => b.Visibility == ViewStates.Visible && !IsInside(b, pad));
            if (submit == null)
                return "no button to press";
            submit.PerformClick();
            return null;
        }

        static void Collect(View view, List<View> pads, List<Button> buttons)
        {
            if (view is SignaturePad.SignaturePadView)
                pads.Add(view);
            if (view is Button b)
                buttons.Add(b);
            if (view is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    Collect(group.GetChildAt(i), pads, buttons);
        }

        static bool IsInside(View view, View container)
        {
            for (View v = view; v != null; v = v.Parent)
                if (v == container)
                    return true;
            return false;
        }

        /// <summary>
        /// A push message for the app's GcmListenerService, as Google Play services hands it over (on a
        /// worker thread): "push key=value..." gives the data bundle (from=X sets the sender), "push
        /// FIELD..." gives the bundle's "fields", joined by "###,###" (site, product, delivery date, language).
        /// </summary>
        string Push(string[] words)
        {
            Type listenerType = appAssembly.GetTypes().FirstOrDefault(t => typeof(global::Android.Gms.Gcm.GcmListenerService).IsAssignableFrom(t) && !t.IsAbstract);
            if (listenerType == null)
                return "the app has no GcmListenerService";
            var data = new Bundle();
            string from = "/topics/global";
            if (words.All(w => w.Contains('=')))
            {
                foreach (string w in words)
                {
                    int eq = w.IndexOf('=');
                    if (w.Substring(0, eq) == "from")
                        from = w.Substring(eq + 1);
                    else
                        data.PutString(w.Substring(0, eq), w.Substring(eq + 1));
                }
            }
            else
                data.PutString("fields", string.Join("###,###", words));
            var listener = (global::Android.Gms.Gcm.GcmListenerService)Activator.CreateInstance(listenerType);
            listener.PerformCreate();
            Background(() => listener.OnMessageReceived(from, data));
            return null;
        }

        /// <summary>A link opened on the device (VIEW with the URI) reaches the running singleTop main activity as a new intent.</summary>
        string Link(string uri)
        {
            if (main == null || !stack.Contains(main))
                return "the app is not running";
            // The intent goes straight to the main activity even when other activities cover it,
            // and those stay where they are. Android hands a link to an activity through its
            // intent filters. It reuses a singleTop activity only when that activity is on top of
            // its task, and otherwise it starts a new instance.
            DeliverNewIntent(new Intent("android.intent.action.VIEW", global::Android.Net.Uri.Parse(uri)));
            return null;
        }

        static NotificationManager Tray => (NotificationManager)global::Android.App.Application.Instance.GetSystemService(Context.NotificationService);

        /// <summary>A tap on the tray's notification N (as the screen numbers them): its content intent is sent, and an AutoCancel one leaves the tray.</summary>
        string TapNotification(int n)
        {
            var all = Tray.GetActiveNotifications();
            if (n < 1 || n > all.Length)
                return "no notification " + n;
            Notification notification = all[n - 1].Notification;
            notification.ContentIntent?.Send();
            if ((notification.Flags & NotificationFlags.AutoCancel) != 0)
                Tray.Cancel(all[n - 1].Tag, all[n - 1].Id);
            return null;
        }

        string Photo(string path)
        {
            if (photo == null)
                return "the app is not taking a photo";
            if (!File.Exists(path))
                return "no file " + path;
            TaskCompletionSource<string> asked = photo;
            photo = null;
            asked.SetResult(Path.GetFullPath(path));
            return null;
        }
    }
}
