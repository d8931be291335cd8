using System.Reflection;
using System.Threading;
using DorsaTra.AlexMobile;
using Xamarin.Forms;
using Xunit;
using MenuItem = DorsaTra.AlexMobile.MenuItem;

namespace AlexMobile.Tests
{
    // Device-less IApp and IGAService for the shared app's pages: strings are empty, everything else default.
    public class BlankApp : DispatchProxy
    {
        protected override object Invoke(MethodInfo method, object[] args)
        {
            if (method.ReturnType == typeof(string)) return "";
            return method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? System.Activator.CreateInstance(method.ReturnType) : null;
        }
    }

    public class RootPageTests
    {
        static RootPageTests()
        {
            Android.App.HostRuntime.UiThreadId = Thread.CurrentThread.ManagedThreadId;
            Forms.Init(new Android.App.Activity(), null);
            DependencyService.RegisterSingleton(DispatchProxy.Create<IApp, BlankApp>());
            DependencyService.RegisterSingleton(DispatchProxy.Create<DorsaTra.AlexMobile.Services.IGAService, BlankApp>());
            App.Session = CurrentSession.Instance();
        }

        static RootPage Root()
        {
            Android.App.HostRuntime.UiThreadId = Thread.CurrentThread.ManagedThreadId;
            var root = RootPage.getInstance();
            root.GoToHomePage();
            return root;
        }

        static MenuItem Item<T>() => new MenuItem { Title = typeof(T).Name, TargetType = typeof(T) };

        [Fact]
        public void NavigateToShowsThePageOnTopAndNavigateBackReturns()
        {
            var root = Root();
            root.NavigateTo(Item<PG_StoreLocator>(), null, autoStopCamera: false, menuItemIndex: 1, showNavigationBack: true);
            var detail = (NavigationPage)root.Detail;
            Assert.IsType<PG_StoreLocator>(detail.CurrentPage);
            Assert.Equal(2, root.GetNavigationCount());

            root.NavigateBack();
            Assert.IsType<PG_Home>(detail.CurrentPage);
            Assert.Equal(1, root.GetNavigationCount());
        }

        [Fact]
        public void DisplayHomeInBgLeavesHomeRightUnderTheCurrentPage()
        {
            var root = Root();
            root.NavigateTo(Item<PG_StoreLocator>());
            root.NavigateTo(Item<PG_StoreLocator>());
            var top = ((NavigationPage)root.Detail).CurrentPage;
            root.DisplayHomeInBg();
            var stack = root.Detail.Navigation.NavigationStack;
            Assert.Equal(2, stack.Count);
            Assert.IsType<PG_Home>(stack[0]);
            Assert.Same(top, stack[1]);
        }
    }
}
