/*
 * Launches EvsanixActivity from a background task and blocks until that activity reports
 * completion or cancellation through its static events. It then filters the returned barcodes with
 * a weighted check over a 28-character table. ScanAsync passes the license key, a multiple-scan
 * flag and any barcodes set earlier through SetPreexistingBarcodes as intent extras. Both event
 * handlers write this instance's single result field and release its wait handle. Session flags
 * are updated once the wait ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.App;
using Java.Interop;
using Android.Graphics;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace DorsaTra.AlexMobile.Android
{
	public class BarcodeEvsanix
	{
		/// <summary>
		/// Maps each allowed character to a value from 0 to 27; a barcode with any character
		/// missing from this table goes straight into the kept list.
		/// </summary>
		public static Dictionary<string, int> constants = new Dictionary<string, int>
		{
			{ "0",  0 },
			{ "1",  1 },
			{ "2",  2 },
			{ "3",  3 },
			{ "4",  4 },
			{ "5",  5 },
			{ "6",  6 },
			{ "7",  7 },
			{ "8",  8 },
			{ "9",  9 },
			{ "A", 10 },
			{ "C", 11 },
			{ "D", 12 },
			{ "E", 13 },
			{ "F", 14 },
			{ "G", 15 },
			{ "H", 16 },
			{ "K", 17 },
			{ "L", 18 },
			{ "M", 19 },
			{ "N", 20 },
			{ "P", 21 },
			{ "R", 22 },
			{ "T", 23 },
			{ "U", 24 },
			{ "W", 25 },
			{ "X", 26 },
			{ "Y", 27 }
		};

		static string evsanixKey = "YOUR_EVSANIX_LICENSE_KEY";
		private ScanResult scanResult;
		private ManualResetEvent waitScanResetEvent;
		private List<string> _preexistingBarcodes;

		public void SetPreexistingBarcodes(List<string> preexistingBarcodes)
		{
			_preexistingBarcodes = preexistingBarcodes;
		}

		/// <summary>
		/// Blocks a pool thread until EvsanixActivity raises cancel or completion. pg is stored
		/// statically before the task starts, so overlapping scans share it.
		/// </summary>
		public Task<ScanResult> ScanAsync(Activity mainActivity, bool isMultiple, Type pg = null)
		{
			EvsanixActivity.pg = pg;
			return Task.Run(() =>
			{
				App.Session.scannedCodesCount = 0;
				// A fresh unsignaled event for each scan means a Set from an earlier scan cannot
				// release this wait.
				waitScanResetEvent = new ManualResetEvent(false);

				Intent intent = new Intent(mainActivity, typeof(EvsanixActivity));
				intent.PutExtra("evsanixKey", evsanixKey);
				intent.PutExtra("isMultiple", isMultiple ? "true" : "false");
				// Preexisting barcodes travel as one comma-joined string, so a list of "ABC" and
				// "DEF" becomes "ABC,DEF"; a null or empty list sends null.
				intent.PutExtra("preexistingBarcodes", _preexistingBarcodes == null || _preexistingBarcodes.Count == 0 ? null : string.Join(",", _preexistingBarcodes));

				// Subscribing before StartActivity attaches the handlers before the activity can
				// raise either event.
				EvsanixActivity.OnCanceled += OnCanceled;
				EvsanixActivity.OnScanCompleted += OnScanCompleted;

				mainActivity.StartActivity(intent);
				// Blocks this pool thread until OnCanceled or OnScanCompleted calls Set.
				waitScanResetEvent.WaitOne();

				EvsanixActivity.OnCanceled -= OnCanceled;
				EvsanixActivity.OnScanCompleted -= OnScanCompleted;

				if (scanResult.Barcodes.Count > 0)
				{
					scanResult.Barcodes = ClearNonServitraxBarcodes();
				}
				else if (pg == typeof(PG_Update))
				{
					App.Session.allBarcodesRetrieved = true;
				}
				App.Session.doneScannig = true;
				return scanResult;
			});
		}

		private List<string> ClearNonServitraxBarcodes()
		{
			List<string> nonServitrax = new List<string>();

			foreach (var barcode in scanResult.Barcodes)
			{
				int counter = 0;
				// Upper-casing only affects the lookups; the original string is what gets kept.
				var bc = barcode.ToUpper();

				if (bc.Length != 7)
				{
					nonServitrax.Add(barcode);
					continue;
				}

				// All seven characters must be in the table before any weights are applied.
				if (!constants.ContainsKey(bc.Substring(0, 1)) ||
						!constants.ContainsKey(bc.Substring(1, 1)) ||
						!constants.ContainsKey(bc.Substring(2, 1)) ||
						!constants.ContainsKey(bc.Substring(3, 1)) ||
						!constants.ContainsKey(bc.Substring(4, 1)) ||
						!constants.ContainsKey(bc.Substring(5, 1)) ||
						!constants.ContainsKey(bc.Substring(6, 1)))
				{
					nonServitrax.Add(barcode);
					continue;
				}

				// Weights are 1 to 6 for the first six characters and 22 for the last, and the sum
				// must be divisible by 23: "0000000" sums to 0 and is kept, while "1000000" sums
				// to 1 and is dropped.
				counter += constants[bc.Substring(0, 1)];
				counter += constants[bc.Substring(1, 1)] * 2;
				counter += constants[bc.Substring(2, 1)] * 3;
				counter += constants[bc.Substring(3, 1)] * 4;
				counter += constants[bc.Substring(4, 1)] * 5;
				counter += constants[bc.Substring(5, 1)] * 6;
				counter += constants[bc.Substring(6, 1)] * 22;

				if (counter % 23 != 0)
				{
					continue;
				}

				nonServitrax.Add(barcode);
			}

			return nonServitrax;
		}

		private void OnCanceled()
		{
			// A cancel yields a result with Success false and no other fields set here.
			scanResult = new ScanResult
			{
				Success = false
			};

			waitScanResetEvent.Set();
		}

		private void OnScanCompleted(ScanResult result)
		{
			scanResult = result;
			waitScanResetEvent.Set();
		}
	}
}
