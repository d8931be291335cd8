// Stand-in for the Rg.Plugins.Popup package: popup pages kept on a stack that the host's screen shows on top of the app.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    /// <summary>
    /// Keeps popup pages on one static list that the push and remove calls update, raising
    /// Appearing and Disappearing, but it never draws them.
    /// </summary>
    public class PopupPage : ContentPage
    {
        // Whether a tap on the background closes the popup.
        protected virtual bool OnBackgroundClicked() => true;
    }
}

namespace Rg.Plugins.Popup.Services
{
    public static class PopupNavigation
    {
        static readonly List<PopupPage> stack = new List<PopupPage>();

        public static IReadOnlyList<PopupPage> PopupStack => stack;

        /// <summary>
        /// The animate argument is ignored here, unlike the package, which animates the popup in
        /// and out.
        /// </summary>
        public static async Task PushAsync(PopupPage page, bool animate = true)
        {
            if (stack.Contains(page))
                throw new InvalidOperationException("The page has been pushed already.");
            stack.Add(page);
            page.SendAppearing();
        }

        public static async Task PopAsync(bool animate = true)
        {
            if (stack.Count == 0)
                throw new IndexOutOfRangeException("No Page in PopupStack");
            await RemovePageAsync(stack[stack.Count - 1], animate);
        }

        public static async Task RemovePageAsync(PopupPage page, bool animate = true)
        {
            if (!stack.Remove(page))
                throw new InvalidOperationException("The page has not been pushed yet or has been removed already.");
            page.SendDisappearing();
        }
    }
}

namespace Rg.Plugins.Popup.Extensions
{
    public static class NavigationExtension
    {
        public static Task PushPopupAsync(this INavigation sender, PopupPage page, bool animate = true) => PopupNavigation.PushAsync(page, animate);

        public static Task PopPopupAsync(this INavigation sender, bool animate = true) => PopupNavigation.PopAsync(animate);
    }
}
