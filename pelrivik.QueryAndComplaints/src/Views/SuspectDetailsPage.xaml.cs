/*
 * Code-behind for a suspect details form that checks values as the user types. The ID entry is cut
 * to 13 characters. The height and weight entries are parsed as numbers, and a warning label shows
 * when a value is above its limit (3 for height, 600 for weight) or cannot be parsed. While an
 * over-limit warning is showing, the text length at that point is stored, and further typing is
 * cut back to it, so an out-of-range number cannot be extended. The date of birth picker is capped
 * at the current time on each appearance.
 */
using pelrivik.QueryAndComplaints.Models;
using pelrivik.QueryAndComplaints.ViewModels;
using System;
using System.ComponentModel;
using System.Linq;
using Acr.UserDialogs;
using FormsToolkit;
using Xamarin.Forms;
using pelrivik.QueryAndComplaints.Controls;
using System.Net.Http.Headers;
using System.Net.Http;
using Plugin.Connectivity;
using pelrivik.QueryAndComplaints.Helpers;
using Plugin.Media.Abstractions;
using pelrivik.XamUtils.Helpers;
using System.Globalization;
using pelrivik.QueryAndComplaints.Services;
using pelrivik.XamUtils.Extensions;
using Newtonsoft.Json;
using Microsoft.Practices.Unity;
namespace pelrivik.QueryAndComplaints.Views
{
    public partial class SuspectDetailsPage : ContentPage
    {
        /// <summary>
        /// Length of the height text when its over-limit warning was first shown; later edits are
        /// trimmed back to this length.
        /// </summary>
        private int _heightEntryNumOfChars;
        private int _weightEntryNumOfChars;

        /// <summary>
        /// Raises a property change only when the stored length actually changes.
        /// </summary>
        private int heightEntryNumOfChars
        {
            get { return _heightEntryNumOfChars; }
            set
            {
                if (_heightEntryNumOfChars == value)
                    return;
                _heightEntryNumOfChars = value;
                this.OnPropertyChanged("heightEntryNumOfChars");
            }
        }
        private int weightEntryNumOfChars
        {
            get { return _weightEntryNumOfChars; }
            set
            {
                if (_weightEntryNumOfChars == value)
                    return;
                _weightEntryNumOfChars = value;
                this.OnPropertyChanged("weightEntryNumOfChars");
            }
        }

        public SuspectDetailsPage()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception)
            {
                // Any exception from loading the XAML is rethrown unchanged.
                throw;
            }
        }

        protected override void OnAppearing()
        {
            dateOfBirth.MaximumDate = DateTime.Now;
        }

        private void Entry_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        private void idEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Keeps at most the first 13 characters; text of exactly 13 characters is reassigned
            // unchanged.
            if (idEntry.Text.Length >= 13)
                idEntry.Text = idEntry.Text.Substring(0, 13);
        }

        private void Height_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (HeighEntry.Text.Length > 0)
            {
                try
                {
                    // Invariant culture reads a dot as the decimal point and a comma as a group
                    // separator, so "1,8" first parses as 18.
                    double entryText = Convert.ToDouble(HeighEntry.Text.ToString(), CultureInfo.InvariantCulture);
                    // A comma is then taken as a decimal point: "1,8" becomes "1.8" and is
                    // reparsed as 1.8, which is below the limit.
                    bool isDecimal = HeighEntry.Text.Contains(",");
                    if (isDecimal)
                    {
                        string replacedText = HeighEntry.Text.Replace(',', '.');
                        entryText = double.Parse(replacedText, System.Globalization.CultureInfo.InvariantCulture);
                    }


                    // Example: "35" is above 3 with no warning showing, so the warning appears and
                    // length 2 is stored. Typing "350" next finds the warning visible and cuts the
                    // text back to "35".
                    if (entryText > 3)
                    {
                        if (HeightStatusText.IsVisible)
                        {
                            HeighEntry.Text = HeighEntry.Text.Substring(0, heightEntryNumOfChars);
                            return;
                        }
                        HeightStatusText.IsVisible = true;
                        heightEntryNumOfChars = HeighEntry.Text.Length;
                    }
                    else
                        HeightStatusText.IsVisible = false;

                }
                catch (Exception)
                {
                    // Text that is not a number, such as "abc", shows the warning instead of
                    // letting the exception escape.
                    HeightStatusText.IsVisible = true;
                }
            }
            else
                HeightStatusText.IsVisible = false;
        }

        private void Weight_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (WeightEntry.Text.Length > 0)
            {
                try
                {
                    double entryText = Convert.ToDouble(WeightEntry.Text.ToString(), CultureInfo.InvariantCulture);
                    bool isDecimal = WeightEntry.Text.Contains(",");
                    if (isDecimal)
                    {
                        string replacedText = WeightEntry.Text.Replace(',', '.');
                        entryText = double.Parse(replacedText, System.Globalization.CultureInfo.InvariantCulture);
                    }

                    // Same trimming rule as height, with a limit of 600: "601" shows the warning
                    // and stores length 3, so a following "6010" is cut back to "601".
                    if (entryText > 600)
                    {
                        if (WeightStatusText.IsVisible)
                        {
                            WeightEntry.Text = WeightEntry.Text.Substring(0, weightEntryNumOfChars);
                            return;
                        }
                        WeightStatusText.IsVisible = true;
                        weightEntryNumOfChars = WeightEntry.Text.Length;
                    }
                    else
                        WeightStatusText.IsVisible = false;
                }
                catch (Exception)
                {
                    WeightStatusText.IsVisible = true;
                }
            }
            else
                WeightStatusText.IsVisible = false;
        }
    }

    /// <summary>
    /// WebView subclass with no members of its own; the notifications detail page creates one to
    /// show a notification.
    /// </summary>
    public class BaseUrlWebView : WebView
    {
        public BaseUrlWebView()
       {
        }
   }
}
