// Stands in for Xamarin.Forms.Platform.Android's FormsApplicationActivity: keeps and runs the loaded Application on the headless platform.
using System;
using System.Linq;
using Android.App;
using Android.OS;

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : Activity
    {
        bool paused;

        /// <summary>The application the last LoadApplication loaded; the host shows its pages.</summary>
        public static Application CurrentApplication { get; private set; }

        protected void LoadApplication(Application application)
        {
            if (application == null)
                throw new ArgumentNullException(nameof(application));
            CurrentApplication = application;
            Application.SetCurrentApplication(application);
            HeadlessPlatform.Attach(application);
            application.SendStart();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        // Forms hears of a resume only after a pause, not on the first start.
        protected override void OnResume()
        {
            base.OnResume();
            if (paused && CurrentApplication != null)
                CurrentApplication.SendResume();
            paused = false;
        }

        protected override void OnPause()
        {
            base.OnPause();
            paused = true;
            CurrentApplication?.SendSleep();
        }

        // The top modal page, or else the main page, handles Back first (a navigation page pops,
        // a modal page closes); otherwise the activity's Back runs.
        public override void OnBackPressed()
        {
            Page main = CurrentApplication?.MainPage;
            Page top = main?.Navigation.ModalStack.LastOrDefault() ?? main;
            if (top != null && top.SendBackButtonPressed())
                return;
            base.OnBackPressed();
        }
    }
}
