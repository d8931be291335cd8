// Stands in for Xamarin.Forms.Platform.Android's renderer base classes: a renderer is a view group holding its Android control; nothing draws.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsViewGroup : ViewGroup
    {
        public FormsViewGroup(Context context) : base(context)
        {
        }
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement)
        {
            OldElement = oldElement;
            NewElement = newElement;
        }

        public TElement OldElement { get; }

        public TElement NewElement { get; }
    }

    public abstract class VisualElementRenderer<TElement> : FormsViewGroup where TElement : VisualElement
    {
        // The renderers of the app use the parameterless constructors, which take Forms.Context.
        protected VisualElementRenderer() : base(Forms.Context)
        {
        }

        public TElement Element { get; private set; }

        public void SetElement(TElement element)
        {
            TElement oldElement = Element;
            Element = element;
            OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
        {
        }
    }

    public abstract class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView>
        where TView : View where TNativeView : global::Android.Views.View
    {
        public TNativeView Control { get; private set; }

        protected void SetNativeControl(TNativeView control)
        {
            if (Control != null)
                RemoveView(Control);
            Control = control;
            AddView(control);
        }
    }

    public class ImageRenderer : ViewRenderer<Image, ImageView>
    {
        /// <summary>
        /// Never reads the Image's Source, so nothing is loaded into the ImageView, unlike
        /// Xamarin.Forms, whose ImageRenderer loads the element's image.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
                SetNativeControl(new ImageView(Context));
        }
    }

    public class LabelRenderer : ViewRenderer<Label, TextView>
    {
        /// <summary>
        /// Copies Text only when the element is set, so later Text changes never reach the
        /// TextView, unlike Xamarin.Forms, whose renderer follows the element's property changes.
        /// </summary>
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
                SetNativeControl(new TextView(Context));
            if (e.NewElement != null)
                Control.Text = e.NewElement.Text;
        }
    }

    public abstract class DatePickerRendererBase<TControl> : ViewRenderer<DatePicker, TControl> where TControl : global::Android.Views.View
    {
    }

    public class DatePickerRenderer : DatePickerRendererBase<EditText>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<DatePicker> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
                SetNativeControl(new EditText(Context));
            if (e.NewElement != null)
                Control.Text = e.NewElement.Date.ToString(e.NewElement.Format);
        }
    }

    public static class ColorExtensions
    {
        public static global::Android.Graphics.Color ToAndroid(this Color self)
        {
            return new global::Android.Graphics.Color(Channel(self.R), Channel(self.G), Channel(self.B), Channel(self.A));
        }

        static byte Channel(double value) => (byte)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);
    }
}
