/*
 * Builds a read-only page listing the audit barcodes held in App.Session.allScannedBarcodes.
 * Groups are shown newest index first, with a gray line between groups. Rows are numbered by
 * counting down from the number of unique barcodes, and some keys are shown as header rows instead
 * of barcodes. The result is wrapped in an ALCTopMenu.
 */
using System.Linq;
using System.Collections.Generic;
using Xamarin.Forms;

namespace DorsaTra.AlexMobile
{
  public class PG_SelfAudit_ScannedList : ContentPage
  {
    public PG_SelfAudit_ScannedList()
    {

      // Base layout
      var layoutBase = new StackLayout();

      // Content scroll view
      var contentScrollView = new ScrollView();
      layoutBase.Children.Add(contentScrollView); // Purposely place it before the word, since we need the header to be an overlay

      // Content layout
      var contentLayout = new StackLayout { Orientation = StackOrientation.Vertical, BackgroundColor = Color.White, HorizontalOptions = LayoutOptions.FillAndExpand, VerticalOptions = LayoutOptions.FillAndExpand };
      contentScrollView.Content = contentLayout;

      // Only iOS gets 20 units of top padding on the content.
      if (Device.RuntimePlatform == "iOS")
      {
        contentLayout.Padding = new Thickness(0, 20, 0, 0);
      }

      // Counts included rows across all groups, so numbering continues from one group to the next.
      int scannedCount = 0;

      // Load the list box
      for (int j = (App.Session.allScannedBarcodes.Count - 1); j >= 0; j--)
      {
        Dictionary<string, string> dict = App.Session.allScannedBarcodes[j];
        List<string> keys  = dict.Keys.ToList();
        // count falls in step with i, so it always equals the current key's index. A key whose
        // text equals its own index, such as key "2" at index 2, becomes a header row.
        int count = keys.Count - 1;

        for (int i = (keys.Count - 1); i >= 0; i--)
        {
          string barcode = keys[i];
          bool include = true;
          if (barcode == (count).ToString())
          {
            include = false;
          }
          else
          {
            scannedCount++;
          }
          count--;

          // Barcode info layout
          var barcodeListStack = new StackLayout();
          contentLayout.Children.Add(barcodeListStack);
          barcodeListStack.Orientation = StackOrientation.Horizontal;
          barcodeListStack.HorizontalOptions = LayoutOptions.StartAndExpand;
          barcodeListStack.Padding = 5;

          // Item number and barcode
          Label numBarcodeText = new Label();
          barcodeListStack.Children.Add(numBarcodeText);
          // Example: with 5 unique barcodes, the first included row shows 5 - 1 + 1 = 5 and the
          // next shows 4. Header rows get an empty number.
          numBarcodeText.Text = include ? (App.Session.scannedUniqueBarcodes.Count- scannedCount + 1).ToString() + ". " : "";
          numBarcodeText.WidthRequest = 25;

          // Barcode text
          Label barcodeText = new Label();
          barcodeListStack.Children.Add(barcodeText);
          string key = barcode;
          if (!include)
          {
            // A header row shows the entry's value rather than its key.
            key = dict[barcode];
          }
          barcodeText.Text = key;
          barcodeText.WidthRequest = 100;

          // Barcode item nam
          Label itemNameText = new Label();
          barcodeListStack.Children.Add(itemNameText);
          string itemName = "";
          if (!include)
          {
            // The header receives the TR-00300 text at size 14 only when its value is itself a key
            // of scannedUniqueBarcodes; otherwise it stays blank.
            if (App.Session.scannedUniqueBarcodes.ContainsKey(dict[barcode]))
            {
              itemName = Definitions.Translation("TR-00300");
              itemNameText.FontSize = 14;
            }
          }
          else
          {
            if (App.Session.scannedUniqueBarcodes.ContainsKey(barcode))
            {
              itemName = App.Session.scannedUniqueBarcodes[barcode];
            }
          }

          itemNameText.Text = itemName;
        }

        // line separator
        if (j != 0)
        {
          // The group with j == 0 is processed last and gets no separator, so lines fall only
          // between groups.
          contentLayout.Children.Add(
            new BoxView {
              HeightRequest = 1,
              BackgroundColor = Color.Gray,
              HorizontalOptions = LayoutOptions.FillAndExpand
            });
        }
      }

      // Build top menu with done button
      var buildTopMenu = new ALCTopMenu(this, layoutBase, Definitions.Translation("TR-00299"));
      // The page content comes from the menu object's layoutBase rather than from the local
      // layoutBase directly.
      Content = buildTopMenu.layoutBase;
    }
  }
}
