/*
 * Binds three TorsaNex interfaces (processing listener, scan session and search-bar listener) and
 * the Java peers that forward TorsaNex callbacks into managed code. ITorsaNexListenerImplementor
 * turns each Java callback into a call on an optional Action field. The search-bar implementor
 * holds one EventHandler and reports through __IsEmpty whether any handler remains.
 */
using System;
using Android.Runtime;

namespace Evsanix.Interfaces {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.bridetor.torsanex.interfaces']/interface[@name='TorsaNexProcessingListener']"
	[Register ("com/bridetor/torsanex/interfaces/TorsaNexProcessingListener", "", "Evsanix.Interfaces.ITorsaNexProcessingListenerInvoker")]
	public interface ITorsaNexProcessingListener : IJavaObject {
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.bridetor.torsanex.interfaces']/interface[@name='TorsaNexScanSession']"
	[Register ("com/bridetor/torsanex/interfaces/TorsaNexScanSession", "", "Evsanix.Interfaces.ITorsaNexScanSessionInvoker")]
	public interface ITorsaNexScanSession : IJavaObject {
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.bridetor.torsanex.interfaces']/interface[@name='TorsaNexSearchBarListener']"
	[Register ("com/bridetor/torsanex/interfaces/TorsaNexSearchBarListener", "", "Evsanix.Interfaces.ITorsaNexSearchBarListenerInvoker")]
	public interface ITorsaNexSearchBarListener : IJavaObject {
	}

	public partial class TorsaNexSearchBarEventArgs : global::System.EventArgs {
	}

	/// <summary>
	/// Java peer handed to addListener on behalf of a managed sender; each call goes to the
	/// handler of the same name, when one is set.
	/// </summary>
	[global::Android.Runtime.Register ("mono/com/bridetor/torsanex/interfaces/TorsaNexListenerImplementor")]
	internal sealed partial class ITorsaNexListenerImplementor : global::Java.Lang.Object, ITorsaNexListener {

		object sender;

		public ITorsaNexListenerImplementor (object sender)
		{
			this.sender = sender;
		}

#pragma warning disable 0649
		/// <summary>
		/// Warning 0649 (field never assigned) is silenced because these fields are set from
		/// outside this class, and each stays null until a handler is attached.
		/// </summary>
		public Action DidCancelHandler;
		public Action<string> DidManualSearchHandler;
		public Action<string, string> DidScanBarcodeHandler;
#pragma warning restore 0649

		/// <summary>
		/// With no handler set, the callback returns without doing anything, so Java may call it at
		/// any time.
		/// </summary>
		public void DidCancel ()
		{
			DidCancelHandler?.Invoke ();
		}

		public void DidManualSearch (string p0)
		{
			DidManualSearchHandler?.Invoke (p0);
		}

		/// <summary>
		/// Both strings go to the handler unchanged and in the same order.
		/// </summary>
		public void DidScanBarcode (string p0, string p1)
		{
			DidScanBarcodeHandler?.Invoke (p0, p1);
		}
	}

	[global::Android.Runtime.Register ("mono/com/bridetor/torsanex/interfaces/TorsaNexSearchBarListenerImplementor")]
	internal sealed partial class ITorsaNexSearchBarListenerImplementor : global::Java.Lang.Object, ITorsaNexSearchBarListener {

		object sender;

		public ITorsaNexSearchBarListenerImplementor (object sender)
		{
			this.sender = sender;
		}

#pragma warning disable 0649
		/// <summary>
		/// A multicast delegate, which becomes null again once every handler is removed.
		/// </summary>
		public EventHandler<TorsaNexSearchBarEventArgs> Handler;
#pragma warning restore 0649

		/// <summary>
		/// Returns true when nothing is subscribed.
		/// </summary>
		internal static bool __IsEmpty (ITorsaNexSearchBarListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
