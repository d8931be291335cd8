/*
 * Builds a shared page frame for the app's screens and defines two small control subclasses.
 * ALCTopMenu's constructor assembles its parts in order: a white header row with burger, logo and
 * call icons, then a brand-blue separator, then an optional blue back bar with the page title and
 * a quantity bubble. After that come the caller's content, wrapped in a vertical ScrollView unless
 * told otherwise, and for some user types a set of bottom buttons that act on a PG_Inventory page.
 * The result lives in layoutBase, which also becomes the popup layout's content when popup mode is
 * requested. ALCButton gives buttons a common blue style and space-padded text, and ALCImage adds
 * an integer property to an image.
 */
using System;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
  /// <summary>
  /// Wraps a page's content in the standard header and navigation frame. Callers read layoutBase
  /// after construction and place it as the page's content.
  /// </summary>
  public class ALCTopMenu
  {
    /// <summary>
    /// Root vertical stack holding, top to bottom, the header, separator, optional back bar,
    /// content and bottom buttons.
    /// </summary>
    public StackLayout layoutBase;
    public PopupLayout popLayout;

    /// <summary>
    /// When true, popLayout receives layoutBase as its content during construction.
    /// </summary>
    public bool usePopLayout = false;

    /// <summary>
    /// inPage is checked by exact runtime type to choose the back bar and bottom-button actions.
    /// inLayout is cast with as to StackLayout, so any other type gives null content. Long titles
    /// shrink the font, a totalQty above zero adds a bubble, and a non-empty bottomButton adds
    /// buttons depending on the session's user type.
    /// </summary>
    public ALCTopMenu(object inPage, object inLayout, string pageTitle="", bool _usePopLayout=false, PopupLayout _popLayout=null, bool showNav=true, bool noScrollViewWrapper = false, int totalQty = 0, string bottomButton = "", StackLayout fixedTopLayout=null)
    {
        App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 1");

        usePopLayout = _usePopLayout;
        // popLayout is only stored in popup mode; otherwise it stays null and is not used.
        if (usePopLayout) {
            popLayout = _popLayout;
        }

        var inLayout2 = inLayout as StackLayout;
        App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 2");




        // Top Menu Layout
        bool nav_hidden = false;
        // The home page never shows the back bar, and showNav false hides it on any page. The
        // comparison is on exact type, so subclasses of PG_Home are not matched.
        if (inPage.GetType () == typeof(PG_Home)  ||  !showNav) {
            nav_hidden = true;
        }
        App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 2.1");

        var sourcePage = inPage as Page;

        App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 2.2");
        if (sourcePage == null) {
            App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu sourcePage is NULL");
        } else {
            App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu sourcePage = " + sourcePage);
        }
        // Hides the platform navigation bar so this custom header takes its place, queued onto the
        // main thread. The catch only covers scheduling the call; the lambda itself runs later.
        try{

            Device.BeginInvokeOnMainThread( () => {
                NavigationPage.SetHasNavigationBar(sourcePage, false);
            });
        }
        catch(Exception e) { App.Session.GetApp().WriteToConsole("[Definitions] ALCTopMenu e.Message = " + e.Message); }
        App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 2.3");



        layoutBase = new StackLayout () {
            Spacing = 0,
            VerticalOptions =  LayoutOptions.FillAndExpand ,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            AutomationId = "layoutBase",
        };




        App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 3");


        // popLayout must be non-null here in popup mode, since its Content is assigned directly.
        if (usePopLayout) {
            popLayout.Content = layoutBase;
        }



        var layoutHeader = new StackLayout () {
            Spacing = 0,
            VerticalOptions = LayoutOptions.Start,
            HorizontalOptions = LayoutOptions.Fill,
            BackgroundColor = Color.FromHex("ffffff"),
            MinimumHeightRequest = 50,
            Orientation = StackOrientation.Horizontal
        };
        // Only iOS gets the extra 20 units of top padding; other platforms keep zero padding on
        // the header.
        if (Device.OS == TargetPlatform.iOS) {
            layoutHeader.Padding = new Thickness (0, 20, 0, 1);
        }

        App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 4");
        // BURGER MENU
        var img_burger = new Image { 
            Aspect = Aspect.AspectFit,
            VerticalOptions = LayoutOptions.Center,
            HorizontalOptions = LayoutOptions.Start,
            WidthRequest = 50,
            HeightRequest =50,
            StyleId = "burger_menu",
            AutomationId = "burger_menu"
        };
        img_burger.Source = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.menuTopBurger.png");
        var burger_tapped = new TapGestureRecognizer ();
        // Tapping the burger logs an analytics event and then opens the side menu through the
        // RootPage singleton.
        burger_tapped.Tapped += (s, e) => {
            GASConnect.Track_App_Event("Menu", "Click", "Burger", 91);

            RootPage.getInstance().ShowMenu();
        };
        img_burger.GestureRecognizers.Add (burger_tapped);

        // LOGO
        var img_logo = new Image { 
            Aspect = Aspect.AspectFit,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            WidthRequest = 150
        };
        img_logo.Source = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.menuTopLogo.png");



        // CALL
        var img_call = new Image { 
            Aspect = Aspect.AspectFit,
            VerticalOptions = LayoutOptions.End,
            HorizontalOptions = LayoutOptions.Center,
            WidthRequest = 50,
            HeightRequest = 50,
            AutomationId = "call_icon",
        };
        img_call.Source = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.menuTopCall.png");
        var call_tapped = new TapGestureRecognizer ();
        // Tapping the call icon logs an event and asks RootPage to place a call, passing false
        // through unchanged.
        call_tapped.Tapped += (s, e) => {
            GASConnect.Track_App_Event("Navigation", "Click", "Contact_Appel", 6);
            RootPage.getInstance().CallPhone(false);
        };
        img_call.GestureRecognizers.Add (call_tapped);

      ALCButton myButton = new ALCButton() { Text = "RT" };
      myButton.Clicked += (sender, e) => {
        App.Session.RefreshAccessToken();
      };




        // Header order is burger, spacer, logo, spacer, call. The two CenterAndExpand spacers
        // share the leftover width, so the logo sits between the icons.
        layoutHeader.Children.Add (img_burger);

        layoutHeader.Children.Add (new BoxView {
            WidthRequest = 5,
            HorizontalOptions = LayoutOptions.CenterAndExpand
        });

        layoutHeader.Children.Add (img_logo);

        layoutHeader.Children.Add (new BoxView {
            WidthRequest = 5,
            HorizontalOptions = LayoutOptions.CenterAndExpand
        });

        layoutHeader.Children.Add (img_call);

        layoutBase.Children.Add (layoutHeader);

        // A one-unit brand-blue line below the header, added before any back bar so it separates
        // the two rows.
        Definitions.AddHorizontalSeparatorLine(layoutBase, Definitions.ColorBrandBlue, 1);

        App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 5");


        // 2nd Menu Bar Layout

        if (nav_hidden == false) {

            // The back bar appears in two cases: the navigation stack holds at least one page and
            // the page is not PG_Order, PG_Sell or PG_Inventory, or it holds at least two and the
            // page is PG_Inventory or PG_BarcodeDetail. For example, PG_Inventory with a count of
            // 1 gets no bar but with 2 it does, while PG_BarcodeDetail with a count of 1 already
            // passes the first test.
            if ((RootPage.getInstance().GetNavigationCount() > 0  &&  inPage.GetType() != typeof(PG_Order)  &&  inPage.GetType() != typeof(PG_Sell)  && inPage.GetType() != typeof(PG_Inventory))  ||
                (RootPage.getInstance().GetNavigationCount() > 1  &&  (inPage.GetType() == typeof(PG_Inventory) || inPage.GetType() == typeof(PG_BarcodeDetail)))
            ) {
            
                var layoutMenu = new StackLayout () {
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.Start,
                    HorizontalOptions = LayoutOptions.Fill,
                    BackgroundColor = Definitions.ColorBrandBlue,
                    MinimumHeightRequest = 50,
                    Orientation = StackOrientation.Horizontal,
                    Padding = new Thickness (20, 0, 0, 0)
                };
                
                
                // Image - for height hack
                var img_heightHack = new Image { 
                    Aspect = Aspect.AspectFit,
                    WidthRequest = 5,
                    HeightRequest = 50,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Start
                };
                // A 5-wide, 50-high image placed first so the bar keeps a 50-unit height whatever
                // the title size.
                img_heightHack.Source = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.topNav_heightHack.png");

                
                layoutMenu.Children.Add (img_heightHack);
                
                
                // Image - back arrow
                var img_back = new Image { 
                    Aspect = Aspect.AspectFit,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Fill
                };
                img_back.Source = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.menuBackArrow.png");
                layoutMenu.Children.Add (img_back);
                var img_back_tapped = new TapGestureRecognizer ();
                img_back_tapped.Tapped += (s, e) => {
                    RootPage.getInstance().NavigateBack();
                };
                // The tap handler is attached to the whole bar, not just the arrow, so tapping the
                // title also navigates back.
                layoutMenu.GestureRecognizers.Add (img_back_tapped);
                
                
                // Menu label
                
                var thisFontSize = 20;
                // Font size steps with title length: up to 15 characters gives 20, 16 to 25 gives
                // 16, over 25 gives 12, so a 20-character title gets 16. pageTitle must not be
                // null, since Length is read.
                if (pageTitle.Length > 25) {
                    thisFontSize = 12;
                } else if (pageTitle.Length > 15) {
                    thisFontSize = 16;
                }
                
                var lbl_pageTitle = new Label () {
                    TextColor = Color.FromHex("ffffff"),
                    Text = pageTitle,
                    FontAttributes = FontAttributes.Bold,
                    FontSize = thisFontSize,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                
                layoutMenu.Children.Add (lbl_pageTitle);
                
                
                // total QTY bubble
                if (totalQty > 0) {
                    // Zero or negative totals show no bubble; the number is shown as its plain
                    // string form.
                    var layoutQty = SetQuantity (totalQty.ToString ());
                    layoutMenu.Children.Add (layoutQty);
                }
                
                layoutBase.Children.Add (layoutMenu);
            }
            
            
            
        }


        // By default the content scrolls vertically. If fixedTopLayout is given, it sits between
        // the bars and the ScrollView, so it stays put while the content scrolls. With
        // noScrollViewWrapper the content is added directly and fixedTopLayout is not added.
        if (!noScrollViewWrapper) {
            // Scroll View
            ScrollView scrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = ScrollOrientation.Vertical,
                VerticalOptions = LayoutOptions.StartAndExpand
            };

            if (fixedTopLayout != null) {
                layoutBase.Children.Add (fixedTopLayout);
            }

            layoutBase.Children.Add (scrollView);

            scrollView.Content = inLayout2;
            App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 6.1");
        } else {
            App.Session.GetApp ().WriteToConsole ("[Definitions] ALCTopMenu !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!! 6");
            layoutBase.Children.Add (inLayout2);
        }



        //###################################################################################################################################
    // BOTTOM BUTTON
    //###################################################################################################################################

    var thisUserType = App.Session.GetUserType();
    // An empty bottomButton adds no buttons at all. End users and ESR users get one button, depot
    // clerks get three, each followed by a 5-high spacer, and other user types get none.
    if (bottomButton != "") {

      if (thisUserType == ALCUserType.End_User || thisUserType == ALCUserType.ALC_ESR_User) {
        ALCButton ALCNext_Button = new ALCButton() { Text = bottomButton, VerticalOptions = LayoutOptions.End };
        layoutBase.Children.Add(ALCNext_Button);
        ALCNext_Button.Clicked += (sender, e) => {
          // Acts only when the page is exactly PG_Inventory; on any other page the button does
          // nothing when clicked.
          if (inPage.GetType() == typeof(PG_Inventory)) {
            var tmpOrder = inPage as PG_Inventory;
            tmpOrder.StartAudit();
          }
        };


      }
      else if (thisUserType == ALCUserType.DepotClerk_User) {

        ALCButton ALCNext_Button = new ALCButton() { Text = bottomButton, VerticalOptions = LayoutOptions.End };
        layoutBase.Children.Add(ALCNext_Button);
        ALCNext_Button.Clicked += (sender, e) => {
          if (inPage.GetType() == typeof(PG_Inventory)) {
            var tmpOrder = inPage as PG_Inventory;
            tmpOrder.StartAudit();
          }
        };
        layoutBase.Children.Add(new BoxView() { HeightRequest = 5 });


        // Replenish and order captions come from Definitions.Translation lookups by key; each
        // handler calls the matching PG_Inventory method.
        ALCButton Replenish_Button = new ALCButton() { Text = Definitions.Translation("TR-00252"), VerticalOptions = LayoutOptions.End };
        layoutBase.Children.Add(Replenish_Button);
        Replenish_Button.Clicked += (sender, e) => {
          if (inPage.GetType() == typeof(PG_Inventory)) {
            var inventory_ref = inPage as PG_Inventory;
            inventory_ref.ReplenishSiteInventory();
          }
        };
        layoutBase.Children.Add(new BoxView() { HeightRequest = 5 });

        ALCButton Order_Button = new ALCButton() { Text = Definitions.Translation("TR-00256"), VerticalOptions = LayoutOptions.End };
        layoutBase.Children.Add(Order_Button);
        Order_Button.Clicked += (sender, e) => {
          if (inPage.GetType() == typeof(PG_Inventory)) {
            var inventory_ref = inPage as PG_Inventory;
            inventory_ref.OrderHardGoods();
          }
        };
        layoutBase.Children.Add(new BoxView() { HeightRequest = 5 });
      }

    }




    }


    /// <summary>
    /// Builds the quantity bubble: a 60×50 stack holding a RelativeLayout in which a 40×40
    /// background image and a 40×40 label are placed at the same centred spot, so the number
    /// overlays the image.
    /// </summary>
    private StackLayout SetQuantity(string qty)
    {
      StackLayout retVal = new StackLayout();
      retVal.HorizontalOptions = LayoutOptions.End;
      retVal.VerticalOptions = LayoutOptions.FillAndExpand;
      retVal.WidthRequest = 60;
      retVal.HeightRequest = 50;

      RelativeLayout bg = new RelativeLayout () {
        WidthRequest = 60,
        HeightRequest = 50,
      };

      Image bg_img = new Image {
        Aspect = Aspect.AspectFit,
        WidthRequest = 40,
        HeightRequest = 40,
        HorizontalOptions = LayoutOptions.Center,
        VerticalOptions = LayoutOptions.Center
      };
      bg_img.Source = ImageSource.FromResource ("DorsaTra.AlexMobile.Images.qtyBg_white.png");
      // Setting x to half the parent width minus 20 and y to half the parent height minus 20 puts
      // a 40×40 item's centre at the parent's centre. For a 60×50 parent that is (10, 5).
      bg.Children.Add(bg_img, Constraint.RelativeToParent((parent) => {
          return parent.Width/2 - 20;
      }), Constraint.RelativeToParent((parent) => {
          return parent.Height/2 - 20;
      }),heightConstraint:null, widthConstraint:null);

      retVal.Children.Add (bg);

      Label total_qty_label = new Label () {
        TextColor = Color.FromHex("ffffff"),
        Text = qty,
        FontAttributes = FontAttributes.Bold,
        FontSize = 18,
        HorizontalOptions = LayoutOptions.Center,
        VerticalOptions = LayoutOptions.Center,
        WidthRequest = 40,
        HeightRequest = 40,
        HorizontalTextAlignment = TextAlignment.Center,
        VerticalTextAlignment = TextAlignment.Center
      };

      // Quantities longer than three characters, such as "1000", drop the font from 18 to 12 to
      // fit the 40-unit box.
      if (qty.ToString ().Length > 3) {
        total_qty_label.FontSize = 12;
      }

      bg.Children.Add(total_qty_label, Constraint.RelativeToParent((parent) => {
          return parent.Width/2 - 20;
      }), Constraint.RelativeToParent((parent) => {
          return parent.Height/2 - 20;
      }),heightConstraint:null, widthConstraint:null);



      return retVal;
    }

}

  /// <summary>
  /// Image with an extra integer property that code can set and read back from the control.
  /// </summary>
  public class ALCImage : Image
  {
    public int CommandParameter { get; set; }
  }



  /// <summary>
  /// Button with the app's default blue background, rounded corners and white text; callers can
  /// still override these after construction.
  /// </summary>
  public class ALCButton : Button
  {
    private const string _separator = " ";

    public ALCButton()
    {
      BackgroundColor = Color.FromHex("375F9B");
      BorderRadius = 5;
      TextColor = Color.White;
    }

    /// <summary>
    /// Hides Button.Text with new. Setting it through an ALCButton reference stores the value with
    /// one space on each side, so "OK" is stored as " OK " and the getter returns the padded text.
    /// Setting Text through a plain Button reference skips the padding.
    /// </summary>
    public new string Text
    {
      get { return base.Text; }
      set
      {
        base.Text = _separator + value + _separator;
      }
    }
  }


}
