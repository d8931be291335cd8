/*
 * Full-screen portrait barcode-scanning activity that hosts a TorsaNexBarcodePicker and overlays a
 * Done button, a manual-entry button and a last-code label. Each camera scan or manual entry is
 * recorded in scannedBatch and, if new to this activity, in scannedBarcodes. Both paths also
 * update shared App.Session state: unique codes, a running count and, when pg is PG_Update,
 * per-code lookup results gathered on a background task. FinishScanning appends the batch to the
 * session, finishes the activity and raises OnScanCompleted. Done, Back and cancel all end there,
 * and in single-scan mode so does the first scan.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Evsanix.Interfaces;
using Evsanix;
using System.Threading.Tasks;

namespace DorsaTra.AlexMobile.Android
{
    /// <summary>
    /// The listed configuration changes are handled by the activity instead of recreating it, so
    /// the picker and the collected lists survive keyboard and orientation changes.
    /// </summary>
    [Activity(Label = "EvsanixActivity",
                 ConfigurationChanges = global::Android.Content.PM.ConfigChanges.KeyboardHidden | global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenLayout)]
    public class EvsanixActivity : global::Android.Support.V4.App.FragmentActivity, ITorsaNexListener
    {
        /// <summary>
        /// Codes that failed IsValidBarcode or for which the PG_Update lookup returned nothing;
        /// used only in the completion check in AddBarcode.
        /// </summary>
        private List<string> _notFoundBarcodes;

        public static event Action OnCanceled;
        /// <summary>
        /// Static, so handlers stay attached to the type across activity instances; raised at the
        /// end of FinishScanning with all codes collected here.
        /// </summary>
        public static event Action<ScanResult> OnScanCompleted;

        /// <summary>
        /// Character-to-value table with 28 entries, the ten digits plus 18 letters, used by
        /// IsValidBarcode; a character missing from it makes IsValidBarcode return true at once.
        /// </summary>
        public static Dictionary<string, int> constants = new Dictionary<string, int>()
        {
            { "0", 0 }, { "1", 1 }, { "2", 2 }, { "3", 3 }, { "4", 4 }, { "5", 5 }, { "6", 6 }, { "7", 7 }, { "8", 8 }, { "9", 9 }, { "A", 10 },
            { "C", 11 }, { "D", 12 }, { "E", 13 }, { "F", 14 }, { "G", 15 }, { "H", 16 }, { "K", 17 }, { "L", 18 }, { "M", 19 }, { "N", 20 },
            { "P", 21 }, { "R", 22 }, { "T", 23 }, { "U", 24 }, { "W", 25 }, { "X", 26 }, { "Y", 27 }
        };

        private List<string> notFoundBarcodes
        {
            get
            {
                if (_notFoundBarcodes == null)
                {
                    _notFoundBarcodes = new List<string>();
                }
                return _notFoundBarcodes;
            }
        }
        private List<string> _scannedBarcodes;

        /// <summary>
        /// Distinct codes for this activity, compared case-sensitively and seeded from the
        /// preexistingBarcodes extra; GetBarcodes hands out this same list.
        /// </summary>
        private List<string> scannedBarcodes
        {
            get
            {
                if (_scannedBarcodes == null)
                {
                    _scannedBarcodes = new List<string>();
                }
                return _scannedBarcodes;
            }
        }

        /// <summary>
        /// When false, DidScanBarcode finishes the activity after the first scan.
        /// </summary>
        private bool _isMultiple;

        public List<string> GetBarcodes()
        {
            return scannedBarcodes;
        }

        public void SetMultiple(bool state)
        {
            _isMultiple = state;
        }

        private TorsaNexBarcodePicker picker;
        /// <summary>
        /// Every entry of this scan session in order. A code not yet in the session's unique set is
        /// keyed by itself, and a repeat is keyed by the batch count at that moment. For example,
        /// scanning "X" twice gives keys "X" and "1".
        /// </summary>
        public Dictionary<string, string> scannedBatch = new Dictionary<string, string>();
        /// <summary>
        /// Set from outside before launch; when it equals PG_Update, AddBarcode starts a background
        /// lookup for each new code.
        /// </summary>
        public static System.Type pg;

        Button btnDone;
        public TextView lastBarcode;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Orientation is fixed before base.OnCreate so the activity starts in portrait.
            RequestedOrientation = global::Android.Content.PM.ScreenOrientation.Portrait;
            base.OnCreate(savedInstanceState);

            // Window features must be requested before SetContentView, which is why this comes
            // before the picker is installed below.
            RequestWindowFeature(WindowFeatures.NoTitle);
            Window.SetFlags(WindowManagerFlags.Fullscreen, WindowManagerFlags.Fullscreen);

            string key = this.Intent.GetStringExtra("evsanixKey");
            // Only the exact string "true" enables multiple scans; a missing or different extra
            // means single-scan mode.
            _isMultiple = this.Intent.GetStringExtra("isMultiple") == "true" ? true : false;
            var preexistingBarcodes = this.Intent.GetStringExtra("preexistingBarcodes");

            // A comma-separated list such as "A1,B2" replaces scannedBarcodes with 2 entries, so
            // those codes are not counted again and Done shows "(2)".
            if (!String.IsNullOrEmpty(preexistingBarcodes))
            {
                var tt = preexistingBarcodes.Split(',');
                _scannedBarcodes = tt.ToList<string>();
            }

            picker = new TorsaNexBarcodePicker(this, key, 0);
            // Registers this activity so the picker calls the ITorsaNexListener methods below.
            picker.OverlayView.AddListener(this);

            picker.StartScanning();

            var overlayView = (RelativeLayout)picker.OverlayView;

            var metrics = this.WindowManager.DefaultDisplay;
            var displayMetrics = new DisplayMetrics();
            metrics.GetMetrics(displayMetrics);
            var height = displayMetrics.HeightPixels;
            var width = displayMetrics.WidthPixels;
            btnDone = new Button(ApplicationContext);
            btnDone.Text = Definitions.Translation("TR-00206");
            if (scannedBarcodes.Count > 0)
            {
                btnDone.Text = btnDone.Text + " (" + scannedBarcodes.Count + ")";
            }
            // For a 1080 px wide display, (1080 / 3) * 0.9 gives a 324 px button at left margin
            // 1080 - 360 = 720 and 250 px above the bottom; manual entry mirrors it at a 54 px
            // left margin.
            var btnDoneLayout = new RelativeLayout.LayoutParams((int)((width / 3) * 0.9), 200);
            btnDoneLayout.SetMargins(width - (width / 3), height - 250, 0, 0);
            // Hides the overlay, shows a spinner that cannot be dismissed, and runs FinishScanning
            // on a new thread so the click handler returns at once.
            btnDone.Click += (o, e) => 
            {
                overlayView.SystemUiVisibility = StatusBarVisibility.Hidden;
                overlayView.Visibility=ViewStates.Gone;
                var progress = new ProgressDialog(this);
                progress.SetCancelable(false);
                progress.Show();
                progress.SetProgressStyle(ProgressDialogStyle.Spinner);
                new System.Threading.Thread(new System.Threading.ThreadStart(()=>{
                    this.FinishScanning();
                })).Start();
            };

            overlayView.AddView(btnDone, btnDoneLayout);

            var btnManualEntry = new Button(ApplicationContext);
            btnManualEntry.Text = Definitions.Translation("TR-00087");
            var btnManualEntryLayout = new RelativeLayout.LayoutParams((int)((width / 3) * 0.9), 200);
            btnManualEntryLayout.SetMargins((int)(width*0.05), height - 250, 0, 0);
            btnManualEntry.Click += (o, e) => {ManualEntry();};

            overlayView.AddView(btnManualEntry, btnManualEntryLayout);

            lastBarcode = new TextView(ApplicationContext);
            lastBarcode.Text = "";
            lastBarcode.TextAlignment = TextAlignment.Center;
            lastBarcode.TextSize = 20;
            lastBarcode.SetWidth(width);
            lastBarcode.Gravity = GravityFlags.Center;
            var lastBarcodeLayout = new RelativeLayout.LayoutParams(width, 200);
            // The label sits 450 px above the bottom, above the two buttons that start 250 px
            // above it.
            lastBarcodeLayout.SetMargins(0, height - 450, 0, 0);


            overlayView.AddView(lastBarcode, lastBarcodeLayout);

            SetContentView(picker);

        }

        /// <summary>
        /// Each call appends scannedBatch to the session list again. Results are reported with
        /// Success true whether the user pressed Done, Back or cancelled.
        /// </summary>
        private void FinishScanning()
        {            
            Console.WriteLine("Finishing Scanning...");           

            App.Session.allScannedBarcodes.Add(scannedBatch);

            this.Finish();

            if (OnScanCompleted != null)
            {
                OnScanCompleted(new ScanResult { Success = true, Barcodes = GetBarcodes() });
            }
        }

        public void DidCancel()
        {
            Console.WriteLine("DidCancel was used");
            this.FinishScanning();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // Runs after base.OnBackPressed has started finishing, so the codes collected so far
            // are still reported as completed.
            DidCancel();
        }

        protected override void OnResume()
        {
            base.OnResume();

            picker.StartScanning();
            // Uses the session-wide count, which AddBarcode raises for every new code, while
            // AddBarcode itself labels Done with this activity's own count.
            if(App.Session.scannedCodesCount > 0)
            {
                btnDone.Text = Definitions.Translation("TR-00206") + " (" + App.Session.scannedCodesCount + ")";
            }
        }

        protected override void OnPause()
        {
            // Scanning stops while the activity is not in the foreground and restarts in OnResume.
            picker.StopScanning();
            base.OnPause();
        }
        /// <summary>
        /// Same recording path as DidScanBarcode but on the upper-cased text, and it never finishes
        /// the activity even in single-scan mode.
        /// </summary>
        public void DidManualSearch(string text)
        {
            Console.WriteLine("Search was used.");
            lastBarcode.Text = text.ToUpper();

            // The session-wide unique set, not this activity's list, decides whether the batch key
            // is the code itself or the running count.
            if (App.Session.scannedUniqueBarcodes.ContainsKey(text.ToUpper()))
            {
                scannedBatch.Add(scannedBatch.Count.ToString(), text.ToUpper());
                AddBarcode(text.ToUpper());
            }
            else
            {
                scannedBatch.Add(text.ToUpper(), text.ToUpper());
                App.Session.scannedUniqueBarcodes.Add(text.ToUpper(), "");
                AddBarcode(text.ToUpper());
            }
        }

        public void DidScanBarcode(string barcode, string type)
        {
            Console.WriteLine("barcode scanned: " + type + ", '" + barcode + "'");
            lastBarcode.Text = barcode;

            if (App.Session.scannedUniqueBarcodes.ContainsKey(barcode))
            {
                scannedBatch.Add(scannedBatch.Count.ToString(), barcode);
                AddBarcode(barcode);
            }
            else
            {
                scannedBatch.Add(barcode, barcode);
                App.Session.scannedUniqueBarcodes.Add(barcode, "");
                AddBarcode(barcode);
            }

            // Single-scan mode ends after the first code, whether or not it was new.
            if (!_isMultiple)
            {
                Console.WriteLine("[DidScanBarcode] Stopping Scanner");
                this.FinishScanning();
            }
        }

        /// <summary>
        /// Only a code not already in scannedBarcodes raises the session count and, for PG_Update,
        /// starts a lookup. Done is relabelled with the local count every time.
        /// </summary>
        private void AddBarcode(string barcode)
        {
            if (!scannedBarcodes.Contains(barcode))
            {
                App.Session.scannedCodesCount++;
                scannedBarcodes.Add(barcode);

                if(pg == typeof(PG_Update))
                {
                    // The validation and SFGetBarcodesInfo call run on a pool thread. Each outcome
                    // adds to either barcodesForUpdate or notFoundBarcodes, and
                    // allBarcodesRetrieved is set once both counts add up to the scanned total.
                    // For example, 3 scanned, 2 found and 1 not found gives 3 == 2 + 1.
                    Task.Run(() =>
                    {
                        if (IsValidBarcode(barcode)) {
                            var tempBarcodes = new List<string>();
                            tempBarcodes.Add(barcode);
                            var barcodesInfo = App.Session.SFGetBarcodesInfo(tempBarcodes, typeof(PG_Update));

                            if (barcodesInfo.Count > 0)
                            {
                                foreach (ALCBarcode bc in barcodesInfo)
                                {
                                    App.Session.barcodesForUpdate.Add(bc);
                                }

                                if (scannedBarcodes.Count == App.Session.barcodesForUpdate.Count + notFoundBarcodes.Count)
                                {
                                    App.Session.allBarcodesRetrieved = true;
                                }
                            }
                            else
                            {
                                notFoundBarcodes.Add(barcode);
                                if (scannedBarcodes.Count == App.Session.barcodesForUpdate.Count + notFoundBarcodes.Count)
                                {
                                    App.Session.allBarcodesRetrieved = true;
                                }
                            }
                        }
                        else
                        {
                            notFoundBarcodes.Add(barcode);
                            if (scannedBarcodes.Count == App.Session.barcodesForUpdate.Count + notFoundBarcodes.Count)
                            {
                                App.Session.allBarcodesRetrieved = true;
                            }
                        }
                    });
                }                  
            }

            if (scannedBarcodes.Count > 0)
            {
                Console.WriteLine("[AddBarcode] scannedBarcodes [" + scannedBarcodes.Count + "]");
            }
            btnDone.Text = Definitions.Translation("TR-00206") + " (" + scannedBarcodes.Count + ")";
        }

        /// <summary>
        /// Only 7-character codes can pass. Character values are weighted 1 to 6 and the last by
        /// 22, and the code passes when the sum is a multiple of 23. For example, "1000001" gives 1
        /// + 22 = 23 and passes, while "1000000" gives 1 and fails.
        /// </summary>
        private bool IsValidBarcode(string bc)
        {
            string bcParsed = bc.ToUpper();
            bool valid = false;
            int sum = 0;
            //Control if the scanned barcode is a Cylinder Barcode
            if (bcParsed.Length == 7)
            {
                // Any character outside the table makes the code count as valid without the
                // checksum, so it goes on to the lookup.
                if (!constants.ContainsKey(bcParsed.Substring(0, 1)) || !constants.ContainsKey(bcParsed.Substring(1, 1))
                    || !constants.ContainsKey(bcParsed.Substring(2, 1)) || !constants.ContainsKey(bcParsed.Substring(3, 1))
                    || !constants.ContainsKey(bcParsed.Substring(4, 1)) || !constants.ContainsKey(bcParsed.Substring(5, 1))
                    || !constants.ContainsKey(bcParsed.Substring(6, 1)))
                {
                    return true;
                }

                sum += constants[bcParsed.Substring(0, 1)];
                sum += constants[bcParsed.Substring(1, 1)] * 2;
                sum += constants[bcParsed.Substring(2, 1)] * 3;
                sum += constants[bcParsed.Substring(3, 1)] * 4;
                sum += constants[bcParsed.Substring(4, 1)] * 5;
                sum += constants[bcParsed.Substring(5, 1)] * 6;
                sum += constants[bcParsed.Substring(6, 1)] * 22;

                if (sum % 23 == 0)
                {
                    valid = true;
                }
            }
            return valid;
        }

        /// <summary>
        /// Shows an untitled dialog with a text box and pauses scanning before it opens. Ok records
        /// the text as a manual entry, and both buttons resume scanning and hide the keyboard.
        /// </summary>
        public void ManualEntry()
        {
            var alert = new AlertDialog.Builder(this);

            var userInput = new EditText(this);

            var title = string.Empty;

            userInput.Text = "";


            alert.SetTitle(title);
            alert.SetView(userInput);

            alert.SetPositiveButton("Ok", 
                (sender, args) =>
                {
                    DidManualSearch(userInput.Text);
                    ToggleScannerOnOff();
                    HideKeyboard(userInput);
                });

            alert.SetNegativeButton("Cancel", (sender, args) =>
            {
                ToggleScannerOnOff();
                HideKeyboard(userInput);
            });

            // Scanning pauses while the dialog is open; both Ok and Cancel toggle it back.
            ToggleScannerOnOff();

            alert.Show();

            ShowKeyboard(userInput);
        }

        private void ShowKeyboard(EditText userInput)
        {
            userInput.RequestFocus();
            var inputMethodManager = (global::Android.Views.InputMethods.InputMethodManager)GetSystemService(global::Android.Content.Context.InputMethodService);
            // Forced display shows the soft keyboard at once, without waiting for the user to tap
            // the field.
            inputMethodManager.ToggleSoftInput(global::Android.Views.InputMethods.ShowFlags.Forced, global::Android.Views.InputMethods.HideSoftInputFlags.None);
        }

        private void HideKeyboard(EditText userInput)
        {
            var inputMethodManager = (global::Android.Views.InputMethods.InputMethodManager)GetSystemService(global::Android.Content.Context.InputMethodService);
            inputMethodManager.HideSoftInputFromWindow(userInput.WindowToken, global::Android.Views.InputMethods.HideSoftInputFlags.None);
        }

        /// <summary>
        /// Flips the picker between paused and running based on its current state, so each pause in
        /// ManualEntry must be matched by exactly one button callback.
        /// </summary>
        private void ToggleScannerOnOff()
        {
            if (picker.IsScanning)
            {

                picker.PauseScanning();
            }
            else
            {
                picker.ResumeScanning();
            }
        }
    }

    /// <summary>
    /// Payload of OnScanCompleted; Barcodes is the activity's own scannedBarcodes list.
    /// </summary>
    public class ScanResult
    {
        public List<string> Barcodes { get; set; }
        public bool Success { get; set; }
    }
}
