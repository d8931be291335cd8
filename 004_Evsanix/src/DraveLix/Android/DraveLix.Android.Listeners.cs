/*
 * Binds three picker listener interfaces (scan, frame processing and property change) and supplies
 * managed Java peers that implement them, each with its own EventArgs type. Each interface's
 * Register attribute names the Java interface and the invoker type that wraps Java objects
 * implementing it. Each implementor's Register gives the Java class generated for it, so an
 * instance can be passed to Java as a listener.
 */
using System;
using Android.Runtime;

namespace DraveLix.Android {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.evsanix.barcodepicker']/interface[@name='OnScanListener']"
	[Register ("com/evsanix/barcodepicker/OnScanListener", "", "DraveLix.Android.IOnScanListenerInvoker")]
	public interface IOnScanListener : IJavaObject {
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.evsanix.barcodepicker']/interface[@name='ProcessFrameListener']"
	[Register ("com/evsanix/barcodepicker/ProcessFrameListener", "", "DraveLix.Android.IProcessFrameListenerInvoker")]
	public interface IProcessFrameListener : IJavaObject {
	}

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.evsanix.barcodepicker']/interface[@name='PropertyChangeListener']"
	[Register ("com/evsanix/barcodepicker/PropertyChangeListener", "", "DraveLix.Android.IPropertyChangeListenerInvoker")]
	public interface IPropertyChangeListener : IJavaObject {
	}

	public partial class ScanEventArgs : EventArgs {
	}

	public partial class ProcessFrameEventArgs : EventArgs {
	}

	public partial class PropertyChangeEventArgs : EventArgs {
	}

	/// <summary>
	/// Java peers handed to the picker's set...Listener methods; each keeps the managed handlers
	/// of one event and the picker that raises it.
	/// </summary>
	[Register ("mono/com/evsanix/barcodepicker/OnScanListenerImplementor")]
	internal sealed partial class IOnScanListenerImplementor : Java.Lang.Object, IOnScanListener {

		object sender;

		/// <summary>
		/// The sender is fixed at construction and is not changed afterwards.
		/// </summary>
		public IOnScanListenerImplementor (object sender)
		{
			this.sender = sender;
		}

		/// <summary>
		/// A multicast delegate: += and -= add or remove managed handlers, and it returns to null
		/// when the last one is removed.
		/// </summary>
		public EventHandler<ScanEventArgs> Handler;

		/// <summary>
		/// Returns true once no handler is attached, meaning the peer no longer forwards to
		/// anything.
		/// </summary>
		internal static bool __IsEmpty (IOnScanListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

	[Register ("mono/com/evsanix/barcodepicker/ProcessFrameListenerImplementor")]
	internal sealed partial class IProcessFrameListenerImplementor : Java.Lang.Object, IProcessFrameListener {

		object sender;

		public IProcessFrameListenerImplementor (object sender)
		{
			this.sender = sender;
		}

		/// <summary>
		/// Frame-processing handlers follow the same null-when-empty rule as the scan peer.
		/// </summary>
		public EventHandler<ProcessFrameEventArgs> Handler;

		internal static bool __IsEmpty (IProcessFrameListenerImplementor value)
		{
			return value.Handler == null;
		}
	}

	[Register ("mono/com/evsanix/barcodepicker/PropertyChangeListenerImplementor")]
	internal sealed partial class IPropertyChangeListenerImplementor : Java.Lang.Object, IPropertyChangeListener {

		object sender;

		public IPropertyChangeListenerImplementor (object sender)
		{
			this.sender = sender;
		}

		/// <summary>
		/// Property-change handlers follow the same null-when-empty rule as the other two
		/// implementors.
		/// </summary>
		public EventHandler<PropertyChangeEventArgs> Handler;

		internal static bool __IsEmpty (IPropertyChangeListenerImplementor value)
		{
			return value.Handler == null;
		}
	}
}
