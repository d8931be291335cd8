/*
 * Shows a signature pad activity, styles its caption, prompt, clear label, colors and background
 * image layout in OnCreate, and wires the layout's clearButton. A press hands any drawn signature
 * image to MainApp.getInstance().SignatureCaptured and closes the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using SignaturePad;
using DorsaTra.AlexMobile;

namespace DorsaTra.AlexMobile.Android
{
	/// <summary>
	/// Registers the class as an Android activity so it can be started by intent.
	/// </summary>
	[Activity]
	public class SignatureCapture : Activity
	{
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			// The layout must supply the signature, border and clearButton ids looked up below.
			SetContentView(Resource.Layout.signature_capture);

			SignaturePadView signature = FindViewById<SignaturePadView>(Resource.Id.signature);
			View border = FindViewById<View>(Resource.Id.border);
			border.SetBackgroundColor(Color.White);

			signature.Caption.Text = "Authorization Signature";
			signature.Caption.SetTypeface(Typeface.Serif, TypefaceStyle.BoldItalic);
			signature.Caption.SetTextSize(global::Android.Util.ComplexUnitType.Sp, 16f);
			signature.Caption.SetTextColor(Color.Gray);

			signature.SignaturePrompt.Text = ">>";
			signature.SignaturePrompt.SetTypeface(Typeface.SansSerif, TypefaceStyle.Normal);
			signature.SignaturePrompt.SetTextSize(global::Android.Util.ComplexUnitType.Sp, 32f);
			signature.SignaturePrompt.SetTextColor(Color.Gray);

			signature.ClearLabel.Text = "Clear";
			signature.ClearLabel.SetTypeface(Typeface.Serif, TypefaceStyle.BoldItalic);
			signature.ClearLabel.SetTextSize(global::Android.Util.ComplexUnitType.Sp, 16f);
			signature.ClearLabel.SetTextColor(Color.Gray);

			signature.BackgroundColor = Color.Rgb(255, 255, 200); // Yellow
			signature.StrokeColor = Color.Black;

			// The pad's background image fills its parent, centered and inset by 20 pixels on each
			// side.
			var backgroundImageViewLayout = new RelativeLayout.LayoutParams(
				RelativeLayout.LayoutParams.MatchParent,
				RelativeLayout.LayoutParams.MatchParent
			);
			backgroundImageViewLayout.AddRule(LayoutRules.CenterInParent);
			backgroundImageViewLayout.SetMargins(20, 20, 20, 20);
			signature.BackgroundImageView.LayoutParameters = backgroundImageViewLayout;

			TextView caption = signature.Caption;
			// Keeps the caption's side padding while setting 1 above and 25 below.
			caption.SetPadding(caption.PaddingLeft, 1, caption.PaddingRight, 25);

			Button clearButton = FindViewById<Button>(Resource.Id.clearButton);
			clearButton.SetTextColor(Color.White);
			clearButton.SetBackgroundColor(Color.Black);

			// Clear button
			clearButton.Click += (sender, e) =>
			{
				// A blank pad passes nothing on; either way the activity finishes.
				if (!signature.IsBlank)
				{
					MainApp.getInstance().SignatureCaptured(signature.GetImage(true, true));
				}

				points = signature.Points;
				if (points == null)
				{
					System.Console.WriteLine("points is Null.");
				}
				Finish();
			};
			clearButton.Dispose();
		}
		/// <summary>
		/// Receives the pad's stroke points when the button is pressed.
		/// </summary>
		private System.Drawing.PointF[] points;
	}
}
