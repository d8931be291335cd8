using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Threading.Tasks;
using System.Globalization;

namespace DorsaTra.AlexMobile
{
    /// <summary>
    /// Display the barcode history panel.
    /// </summary>
    public class PG_BarcodeHistory : ALCBasePage
    {
		#region Constructor
        /// <summary>
		/// Constructor
        /// Display the barcode history panel.
        /// </summary>
        /// <param name="parameters"></param>
        public PG_BarcodeHistory(Object parameters = null)
        {
            #region Set values to variables

            // The title is set before the background fetch starts, because the top menu built
            // later reads Title.
            Title = Definitions.Translation("TR-00025");
            Icon = "iconBarcodeHistory.png";
            // This background stays behind the page until showBarcodeHistory replaces Content.
            BackgroundColor = Definitions.ALCPageBackground250;

            // parameters must be the barcode string or null. A value of any other type makes this
            // cast throw in the constructor before the background fetch starts.
            string barcode = (string)parameters;
            // Convert a Web Service method to an asynchronous operation
            Task.Run(() =>
            {
                // Wait for responses from Web Service
                App.Session.RetrieveBarcodeHistory(barcode, this); // retrieves the barcode history
            });
			
            #endregion
        }
        #endregion

		#region Methods

        /// <summary>
        /// Show the barcode history
        /// </summary>
        /// <param name="barcodeHistoryList">Contains the barcode history</param>
		/// <returns>void</returns>
        public void showBarcodeHistory(List<ALCBarcodeHistory> barcodeHistoryList)
        {
            // Show the barcode history

            // Thread to show the barcode history
            Device.BeginInvokeOnMainThread(() =>
            {
                #region Build Barcode History Main Body
                // A single vertical stack holds every entry, each entry followed by its own
                // separators. Zero spacing leaves the gaps between entries to the explicit
                // separators.
                StackLayout layoutBarcodeHistoryMain = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(10, 10, 10, 10),
                    Spacing = 0
                };

                #region No barcode history to show the Barcode History
                // Create the display no history label
                Label displayNoBarcodeHistory = new Label
                {
                    TextColor = Color.FromHex("333333"),
                    Text = Definitions.Translation("TR-00023")
                };
                #endregion

                #region No response from the Database
                // If there is no information about the Barcode History
                if (barcodeHistoryList == null)
                {
                    // Display message
                    layoutBarcodeHistoryMain.Children.Add(displayNoBarcodeHistory);

                    #region Near complete setup for the page

                    // Nearly page complete => Set the user's history page
                    // Set the content of the page and as well as do not display the top bar 
                    Content = layoutBarcodeHistoryMain;

                    #endregion
                }
                    #endregion
                else
                {
                    #region There is no barcode history to show
                    // An empty list is answered with a different message from a null list. Unlike
                    // the null case, this case is wrapped in the top menu, so the page keeps its
                    // top bar.
                    if (barcodeHistoryList.Count == 0)
                    {
                        // Set the label for an empty barcode history
                        displayNoBarcodeHistory.Text = Definitions.Translation("TR-00024");
                        // The label created for the null case is reused here with only its text
                        // replaced.
                        layoutBarcodeHistoryMain.Children.Add(displayNoBarcodeHistory);

                        #region Near complete setup for the page

                        // Nearly page complete => Set the user's history page
                        ALCTopMenu topMenu = new ALCTopMenu(this, layoutBarcodeHistoryMain, Title, false, null, true, false, 0);
                        // Set the content of the page and as well as do not display the top bar 
                        Content = topMenu.layoutBase;

                        #endregion
                    }
                    #endregion
                    else
                    {
                        #region Get Current Language
                        // Get the application language
                        string lang = "en";
                        // Only the French setting changes the connective word in the timestamp
                        // line. Every other language, including the one checked next, keeps the
                        // English word.
                        if (Definitions.GetLanguageToUse().ToString() == "Fr")
                        {
                            lang = "fr";
                        }
                        // This branch assigns the same value as the default, so the Tr language
                        // produces the same text as English.
                        if (Definitions.GetLanguageToUse().ToString() == "Tr")
                        {
                            lang = "en";
                        }
                        #endregion

                        // Add a horizontal separator with a height
                        Definitions.AddHorizontalSeparator(layoutBarcodeHistoryMain, 15);

                        // cont counts the items handled so far. After the increment it equals the
                        // index of the next entry, which is how the department and status
                        // comparisons look one item ahead.
                        int cont = 0;
                        // For each barcode information
                        foreach (ALCBarcodeHistory barcodeHistory in barcodeHistoryList)
                        {
                            #region Get History Content
                            // The increment must come before reading the next entry. Moving it
                            // below the lookup would compare each item with itself and hide every
                            // department and status row.
                            cont++;
                            // Get the next barcode history
                            string nextDepartment = null;
                            string nextStatus = null;
                            // cont has already been advanced past the current item, so
                            // barcodeHistoryList[cont] is the following entry. The bound check
                            // keeps the last item from indexing past the end, and leaves both next
                            // values null for it.
                            if (cont < barcodeHistoryList.Count)
                            {
                                nextDepartment = barcodeHistoryList[cont].Department;
                                nextStatus = barcodeHistoryList[cont].Status;
                            }
                            // Check when to display the Department
                            bool displayDepartment = true;
                            bool displayStatus = true;
                            // The department row is hidden when this entry's department equals the
                            // next entry's in the list, so with entries listed newest first a
                            // department appears only on the entry where it differs from the one
                            // recorded before it. For example, departments A, A, B show the row on
                            // the second and third entries only. The last entry is compared with
                            // null, so it shows its department unless its own department is null.
                            if ((nextDepartment == null && barcodeHistory.Department == null) || (nextDepartment == barcodeHistory.Department))
                            {
                                displayDepartment = false;
                            }
                            // The status row is hidden in three cases. The first is when this
                            // status is null while the next entry's is not. The second is when it
                            // equals the next entry's status, including both being null. The third
                            // is when it is null while the department row is shown. The last entry
                            // is compared with a null next status, so a null status there is
                            // hidden by the second case, and any other value is shown.
                            if ((nextStatus != null && barcodeHistory.Status == null) || (nextStatus == barcodeHistory.Status) || (barcodeHistory.Status == null && displayDepartment))
                            {
                                displayStatus = false;
                            }
                            #endregion

                            #region Container
                            // Each container is attached to the main layout when it is created.
                            // Rows added to its canvas afterwards still appear inside that entry,
                            // so entries keep the list order.
                            ALCContainer containerBarcodeHistory = new ALCContainer(layoutBarcodeHistoryMain, Color.Black, 3,0);
                            
                            #region Horizontal Separator Line
                            // This black line opens each entry. The line after the entry's rows is
                            // added to the main layout rather than to the container, so each entry
                            // is framed top and bottom.
                            Definitions.AddHorizontalSeparatorLine(containerBarcodeHistory.Canvas, Color.Black);
                            #endregion


                            #region Layout - Row Top: Date/Time and User
                            StackLayout layoutRowTop = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Definitions.Color230,
                                Padding = new Thickness(5, 5, 5, 5)
                            };

                            #region Date - Time
                            // Set date in desired format
                            DateTime timestamp = DateTime.UtcNow;
                            // An empty timestamp skips parsing and leaves the UTC-now default
                            // unused, because the label text below is then empty as well. A
                            // value that cannot be parsed keeps the default.
                            if (!String.IsNullOrEmpty(barcodeHistory.Timestamp))
                            {
                                // Values such as "2020-03-05T14:07:09.123Z" are read as UTC and
                                // converted to local time. The invariant culture keeps the parse
                                // independent of device settings.
                                DateTime parsedTimestamp;
                                if (DateTime.TryParse(barcodeHistory.Timestamp, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out parsedTimestamp))
                                {
                                    timestamp = parsedTimestamp;
                                }
                            }


                            // Create the label displaying the date and the user
                            Label labelTimestamp = new Label
                            {
                                TextColor = Color.FromHex("333333"),
                                Text = (barcodeHistory.Timestamp != "" ? (timestamp.ToString("dd MMMM yyyy HH:mm")) + (lang == "en" ? " by " : (lang == "fr" ? " par " : " by ")) + (barcodeHistory.User != null ? barcodeHistory.User : barcodeHistory.DoneByContact) : ""),
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 12
                            };
                            // The user name is preferred. DoneByContact is shown only when User is
                            // null, so an empty but non-null user still wins over the contact.
                            layoutRowTop.Children.Add(labelTimestamp);
                            // The top row is added before the department and status block, so the
                            // date line always comes first in an entry, even when every other row
                            // is hidden.
                            containerBarcodeHistory.Canvas.Children.Add(layoutRowTop);
                            #endregion

                            #endregion


                            #region Horizontal Separator Line
                            // The gray line separates the date row from the detail rows and is
                            // added even when no detail row is shown.
                            Definitions.AddHorizontalSeparatorLine(containerBarcodeHistory.Canvas, Color.Gray);
                            #endregion


                            #region Row TOP - Department and Status
                            // Create the layout displaying the Department
                            StackLayout layoutRowTOP = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                BackgroundColor = Definitions.Color245
                            };

                            // Create the layout holding the history rows
                            StackLayout layoutTOP = new StackLayout
                            {
                                Orientation = StackOrientation.Vertical,
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                Padding = new Thickness(10, 5, 10, 5)
                            };

                            // layoutTOP is attached before any detail rows are added. Each row
                            // below is added only when its condition holds, so an entry may end up
                            // with an empty detail area.
                            layoutRowTOP.Children.Add(layoutTOP);

                            // Add the row to the regular container
                            containerBarcodeHistory.Canvas.Children.Add(layoutRowTOP);

                            #region Department Label
                            // Create the layout displaying the Department
                            StackLayout layoutDepartment = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                HorizontalOptions = LayoutOptions.FillAndExpand
                            };

                            // Create the layout displaying the Department label
                            StackLayout layoutDepartmentLabel = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                WidthRequest = 140
                            };
                            // Create the label displaying the Department message
                            Label labelDepartmentMessage = new Label
                            {
                                TextColor = Color.FromHex("333333"),
                                Text = Definitions.Translation("TR-00011"),
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 12
                            };
                            // Add the label showing the Department
                            layoutDepartmentLabel.Children.Add(labelDepartmentMessage);
                            // The caption column has a fixed requested width of 140, which keeps
                            // values lined up across rows. The advanced-expiry and comment rows
                            // use 170 instead.
                            layoutDepartment.Children.Add(layoutDepartmentLabel);
                            #endregion

                            #region Department Information
                            // Create the layout displaying the Department value
                            StackLayout layoutDepartmentValue = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                HorizontalOptions = LayoutOptions.EndAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand
                            };
                            // Create the label displaying the Department value
                            Label labelDepartmentValue = new Label
                            {
                                TextColor = Color.FromHex("333333"),
                                Text = barcodeHistory.Department,
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 12
                            };
                            // Add the label showing the Department value
                            layoutDepartmentValue.Children.Add(labelDepartmentValue);
                            // Department and status rows are built in full every time and attached
                            // only when their flag allows it.
                            layoutDepartment.Children.Add(layoutDepartmentValue);
                            #endregion
                            // The decision here comes from the comparison with the next entry, not
                            // from whether the department value is empty.
                            if (displayDepartment)
                            {
                                // Add the row for the Department
                                layoutTOP.Children.Add(layoutDepartment);
                            }
                            #endregion Department Label and Information


                            #region Status Label
                            // Create the layout displaying the Status
                            StackLayout layoutStatus = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                HorizontalOptions = LayoutOptions.FillAndExpand
                            };

                            // Create the layout displaying the Status
                            StackLayout layoutStatusLabel = new StackLayout
                            {
                                HorizontalOptions = LayoutOptions.FillAndExpand,
                                WidthRequest = 140
                            };
                            // Create the label displaying the Status message
                            Label labelStatusMessage = new Label
                            {
                                TextColor = Color.FromHex("333333"),
                                Text = Definitions.Translation("TR-00295"),
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 12
                            };
                            // Add the label showing the Status
                            layoutStatusLabel.Children.Add(labelStatusMessage);
                            // This row is assembled the same way as the department row, with the
                            // translated caption on the left and the value pushed to the end.
                            layoutStatus.Children.Add(layoutStatusLabel);
                            #endregion

                            #region Status Information
                            // Create the layout displaying the Status value
                            StackLayout layoutStatusValue = new StackLayout
                            {
                                Orientation = StackOrientation.Horizontal,
                                HorizontalOptions = LayoutOptions.EndAndExpand,
                                VerticalOptions = LayoutOptions.FillAndExpand
                            };
                            // Create the label displaying the Status value
                            Label labelStatusValue = new Label
                            {
                                TextColor = Color.FromHex("333333"),
                                Text = barcodeHistory.Status,
                                FontAttributes = FontAttributes.Bold,
                                FontSize = 12
                            };
                            // Add the label showing the Status value
                            layoutStatusValue.Children.Add(labelStatusValue);
                            #endregion

                            // Add the Status label and value
                            layoutStatus.Children.Add(layoutStatusValue);
                            // Hiding follows the status rule computed above, so a null status
                            // never gets a row of its own.
                            if (displayStatus)
                            {
                                // Add the row for the Status
                                layoutTOP.Children.Add(layoutStatus);
                            }


                            #region Row for Contact
                            // The contact row appears only for non-null, non-empty values. Its
                            // caption is a fixed English word rather than a translation.
                            if ((!String.IsNullOrEmpty(barcodeHistory.Contact)))
                            {
                                #region Contact Label
                                // Create the layout displaying the Contact
                                StackLayout layoutContact = new StackLayout
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.FillAndExpand
                                };

                                // Create the layout displaying the Contact
                                StackLayout layoutContactLabel = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    WidthRequest = 140
                                };
                                // Create the label displaying the Contact message
                                Label labelContactMessage = new Label
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = "Contact",
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 12
                                };
                                // Add the label showing the Contact
                                layoutContactLabel.Children.Add(labelContactMessage);
                                // The caption goes first and the value second, so the value sits
                                // at the right edge through EndAndExpand.
                                layoutContact.Children.Add(layoutContactLabel);
                                #endregion

                                #region Contact Information
                                // Create the layout displaying the Contact value
                                StackLayout layoutContactValue = new StackLayout
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand
                                };
                                // Create the label displaying the Contact value
                                Label labelContactValue = new Label
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = barcodeHistory.Contact,
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 12
                                };
                                // Add the label showing the Contact value
                                layoutContactValue.Children.Add(labelContactValue);
                                // The contact row comes after department and status in every
                                // entry.
                                layoutContact.Children.Add(layoutContactValue);
                                #endregion

                                // Add the row for the Contact
                                layoutTOP.Children.Add(layoutContact);
                            }
                            #endregion Row for Contact


                            #region Row for Advanced Exparation
                            // Any non-empty value other than the exact lowercase "false" counts as
                            // on. This means "False" or "0" would still show the row. The row
                            // never shows the stored value itself, only a fixed "On".
                            if (!String.IsNullOrEmpty(barcodeHistory.AdvancedExpiry) && barcodeHistory.AdvancedExpiry!="false")
                            {
                                #region Advanced Expiry Label
                                // Create the layout displaying the Advanced Expiry
                                StackLayout layoutAdvancedExpiry = new StackLayout
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.FillAndExpand
                                };

                                // Create the layout displaying the Advanced Expiry
                                StackLayout layoutAdvancedExpiryLabel = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    WidthRequest = 170
                                };
                                // Create the label displaying the Advanced Expiry message
                                Label labelAdvancedExpiry = new Label
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = Definitions.Translation("TR-00278"),
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 12
                                };
                                // Add the label showing the Advanced Expiry
                                layoutAdvancedExpiryLabel.Children.Add(labelAdvancedExpiry);
                                // The wider 170 caption column gives the longer translated caption
                                // room on one line.
                                layoutAdvancedExpiry.Children.Add(layoutAdvancedExpiryLabel);
                                #endregion

                                #region On Label
                                // Create the layout displaying the Advanced Expiry value
                                StackLayout layoutOn = new StackLayout
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand
                                };
                                // Create the label displaying the Advanced Expiry value
                                Label labelOn = new Label
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = "On",
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 12
                                };
                                // Add the label showing the Advanced Expiry value
                                layoutOn.Children.Add(labelOn);
                                // The fixed "On" text is not translated, unlike the caption.
                                layoutAdvancedExpiry.Children.Add(layoutOn);
                                #endregion

                                // Add the row for the Advanced Expiry
                                layoutTOP.Children.Add(layoutAdvancedExpiry);
                            }
                            #endregion Row for Advanced Exparation


                            #region Row for Advanced Comment
                            // A comment is shown only when it is non-null and non-empty.
                            // Whitespace-only text still produces a row.
                            if (!String.IsNullOrEmpty(barcodeHistory.Comment))
                            {
                                #region Comment Label
                                // Create the layout displaying the Comment
                                StackLayout layoutComment = new StackLayout
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.FillAndExpand
                                };

                                // Create the layout displaying the Comment
                                StackLayout layoutCommentLabel = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    WidthRequest = 170
                                };
                                // Create the label displaying the Comment message
                                Label labelCommentMessage = new Label
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = Definitions.Translation("TR-00096"),
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 12
                                };
                                // Add the label showing the Comment
                                layoutCommentLabel.Children.Add(labelCommentMessage);
                                // The comment caption shares the 170 width used by the
                                // advanced-expiry row.
                                layoutComment.Children.Add(layoutCommentLabel);
                                #endregion

                                #region Comment information
                                // Create the layout displaying the Comment value
                                StackLayout layoutCommentValue = new StackLayout
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand
                                };
                                // Create the label displaying the Comment value
                                Label labelCommentValue = new Label
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = barcodeHistory.Comment,
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 12
                                };
                                // Add the label showing the Comment value
                                layoutCommentValue.Children.Add(labelCommentValue);
                                // The comment value is placed as received, with no trimming or
                                // length limit.
                                layoutComment.Children.Add(layoutCommentValue);
                                #endregion

                                // Add the row for the Comment
                                layoutTOP.Children.Add(layoutComment);
                            }
                            #endregion Row for Advanced Comment


                            #region Row for Pressure
                            // Pressure is shown as the raw string, with no parsing or units added,
                            // and only when it is non-empty.
                            if (!String.IsNullOrEmpty(barcodeHistory.Pressure))
                            {
                                #region Pressure Label
                                // Create the layout displaying the Pressure
                                StackLayout layoutPressure = new StackLayout
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.FillAndExpand
                                };

                                // Create the layout displaying the Pressure
                                StackLayout layoutPressureLabel = new StackLayout
                                {
                                    HorizontalOptions = LayoutOptions.FillAndExpand,
                                    WidthRequest = 140
                                };
                                // Create the label displaying the Pressure message
                                Label labelPressureMessage = new Label
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = Definitions.Translation("TR-00012"),
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 12
                                };
                                // Add the label showing the Pressure
                                layoutPressureLabel.Children.Add(labelPressureMessage);
                                // The pressure row goes back to the 140 caption width used by
                                // department, status and contact.
                                layoutPressure.Children.Add(layoutPressureLabel);
                                #endregion

                                #region Pressure information
                                // Create the layout displaying the Pressure value
                                StackLayout layoutPressureValue = new StackLayout
                                {
                                    Orientation = StackOrientation.Horizontal,
                                    HorizontalOptions = LayoutOptions.EndAndExpand,
                                    VerticalOptions = LayoutOptions.FillAndExpand
                                };
                                // Create the label displaying the Pressure value
                                Label labelPressureValue = new Label
                                {
                                    TextColor = Color.FromHex("333333"),
                                    Text = barcodeHistory.Pressure,
                                    FontAttributes = FontAttributes.Bold,
                                    FontSize = 12
                                };
                                // Add the label showing the Pressure value
                                layoutPressureValue.Children.Add(labelPressureValue);
                                // Pressure is always the last detail row of an entry when it is
                                // present.
                                layoutPressure.Children.Add(layoutPressureValue);
                                #endregion

                                // Add the row for the Pressure
                                layoutTOP.Children.Add(layoutPressure);
                            }
                            #endregion Row for Pressure
                            #endregion

                            // Add the separator line
                            Definitions.AddHorizontalSeparatorLine(layoutBarcodeHistoryMain, Color.Black);
                            // Add separator
                            Definitions.AddHorizontalSeparator(layoutBarcodeHistoryMain, 15);

                            #endregion Barcode History Body
                        }


                        #region Build Barcode History Page

                        #region Near complete setup for the page
                        // Nearly page complete => Set the user's history page
                        ALCTopMenu topMenuBarcodeHistory = new ALCTopMenu(this, layoutBarcodeHistoryMain, Title, false, null, true, false, 0);
                        // Set the content of the page and as well as do not display the top bar 
                        Content = topMenuBarcodeHistory.layoutBase;
                        #endregion

                        #endregion
                    }

                }
            });
		}
        #endregion

    }
}
