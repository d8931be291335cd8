// Stands in for Xamarin.Forms' Android Platform (the renderer tree): elements become platform-enabled, each gets a plain native view.
using System.Linq;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// A page holds DisplayAlert, DisplayActionSheet and its other platform requests until it is
    /// platform-enabled, which a renderer normally does; here Attach does it for the whole tree of
    /// an application, now and for every page or view added later (pushed, modal, new content).
    /// </summary>
    public static class HeadlessPlatform
    {
        static readonly ConditionalWeakTable<Application, object> attached = new ConditionalWeakTable<Application, object>();

        public static void Attach(Application application)
        {
            lock (attached)
            {
                if (attached.TryGetValue(application, out _))
                    return;
                attached.Add(application, null);
            }
            application.DescendantAdded += (sender, e) => Enable(e.Element);
            application.ModalPushing += (sender, e) => Enable(e.Modal);
            Enable(application);
        }

        /// <summary>Enables an element and everything under it (e.g. a popup shown outside the application's tree).</summary>
        public static void Enable(Element element)
        {
            if (element is VisualElement visual && !visual.IsPlatformEnabled)
            {
                visual.IsPlatformEnabled = true;
                Forms.SendViewInitialized(visual, new global::Android.Views.View(Forms.Context));
            }
            foreach (Element child in ((IElementController)element).LogicalChildren.ToArray())
                Enable(child);
        }
    }
}
