/*
 * Window that shows a tour's description and requirements as a styled HTML page in its WebBrowser
 * control. The view model fills two placeholders in a fixed dark-themed template and loads the
 * result with NavigateToString.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using BrariTec.Api;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WTourDescription.xaml
    /// </summary>
    public partial class WTourDescription : Window
    {
        public WTourDescription(Tour tour)
        {
            InitializeComponent();

            this.DataContext = new VMTourDescription(tour, WebBrowser);
        }
    }

    public class VMTourDescription : BaseViewModel
    {
        public Tour Tour { get; set; }
        public VMTourDescription(Tour tour, WebBrowser browser)
        {
            this.Tour = tour;

            String TextToDisplay = @"<!DOCTYPE html>
<html>
    <head>
    </head>
    <style>	
    body 
        {
            color:#c7c7c7;
	        font-family:sans-serif;
	        margin:30px;
	        background-color:#1f2833;
	    }
	
    #h1_requirements 
        {
            margin-top:70px;
        }
    a 
        {
            color:#467bc4;
        }
    </style>
    <body>
        [DESCRIPTION]
        [REQUIREMENTS]
    </body>
</html>";

            // The description is inserted as it is, so any HTML it contains renders as markup. A
            // null, empty or whitespace description removes the placeholder and its heading
            // entirely.
            if (!string.IsNullOrWhiteSpace(tour.Description))
            {
                TextToDisplay = TextToDisplay.Replace("[DESCRIPTION]", @"<h1>
Description
</h1>
<p>
   " + Tour.Description + @" 
</p>");
            }
            else
            {
                TextToDisplay = TextToDisplay.Replace("[DESCRIPTION]", "");
            }

            if (!string.IsNullOrWhiteSpace(tour.Requirements))
            {
                // The requirements are inserted the same way. The heading's id matches the CSS
                // rule that adds a 70px top margin, which separates it from the description.
                TextToDisplay = TextToDisplay.Replace("[REQUIREMENTS]", @"<h1 id='h1_requirements'>
Requirements
</h1>
<p>
   " + Tour.Requirements + @" 
</p>");
            }
            else
            {
                TextToDisplay = TextToDisplay.Replace("[REQUIREMENTS]", "");
            }

            browser.NavigateToString(TextToDisplay);
        }
    }
}
