// Stand-in for the Android runtime (Mono.Android): dialogs (Dialog, AlertDialog and its Builder, ProgressDialog); the shown ones are listed for the host's screen.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public enum DialogButtonType
	{
		Positive = -1,
		Negative = -2,
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	public class Dialog : Java.Lang.Object
	{
		static readonly List<Dialog> showing = new List<Dialog> ();

		public Dialog (Context context) { Context = context; }

		public Context Context { get; }
		public bool Cancelable { get; private set; } = true;

		/// <summary>The dialogs on screen, the newest last.</summary>
		public static IReadOnlyList<Dialog> Showing {
			get {
				lock (showing)
					return showing.ToList ();
			}
		}

		public void SetCancelable (bool flag) => Cancelable = flag;

		public virtual void Show ()
		{
			lock (showing)
				if (!showing.Contains (this))
					showing.Add (this);
		}

		public void Dismiss ()
		{
			lock (showing)
				showing.Remove (this);
		}

		internal static void DismissAll (Context owner)
		{
			lock (showing)
				showing.RemoveAll (d => d.Context == owner);
		}
	}

	public class AlertDialog : Dialog
	{
		readonly Dictionary<DialogButtonType, Button> buttons = new Dictionary<DialogButtonType, Button> ();

		protected AlertDialog (Context context) : base (context) { }

		public string Title { get; private set; }
		public string Message { get; private set; }
		public View View { get; private set; }

		/// <summary>The dialog's button (DialogButtonType as int), or null; clicking it runs its handler and closes the dialog.</summary>
		public Button GetButton (int whichButton) => buttons.TryGetValue ((DialogButtonType) whichButton, out var b) ? b : null;

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder (Context context) { dialog = new AlertDialog (context); }

			public Builder SetTitle (string title) { dialog.Title = title; return this; }
			public Builder SetView (View view) { dialog.View = view; return this; }
			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => SetButton (DialogButtonType.Positive, text, handler);
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => SetButton (DialogButtonType.Negative, text, handler);

			Builder SetButton (DialogButtonType which, string text, EventHandler<DialogClickEventArgs> handler)
			{
				var button = new Button (dialog.Context) { Text = text };
				button.Click += (s, e) => {
					dialog.Dismiss ();
					handler?.Invoke (dialog, new DialogClickEventArgs ((int) which));
				};
				dialog.buttons [which] = button;
				return this;
			}

			/// <summary>
			/// Every call returns the one dialog the builder fills, so later setter calls still
			/// change it, whereas Android's Create makes a new dialog on each call.
			/// </summary>
			public AlertDialog Create () => dialog;

			public AlertDialog Show ()
			{
				dialog.Show ();
				return dialog;
			}
		}
	}

	public enum ProgressDialogStyle
	{
		Spinner = 0,
		Horizontal = 1,
	}

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog (Context context) : base (context) { }

		public ProgressDialogStyle Style { get; private set; }

		public void SetProgressStyle (ProgressDialogStyle style) => Style = style;
	}
}
