/*
 * Code-behind for the vehicle details page, which only loads its XAML layout. It adds no handlers
 * or logic of its own, so its behaviour comes from the XAML and its binding context.
 */
using Acr.UserDialogs;
using pelrivik.QueryAndComplaints.ViewModels;

using FormsToolkit;
using Xamarin.Forms;
using pelrivik.QueryAndComplaints.Controls;
using System.Net.Http.Headers;
using System.Net.Http;
using Plugin.Connectivity;
using Plugin.Media.Abstractions;
using Plugin.Media;
using pelrivik.XamUtils.Helpers;
using Microsoft.Practices.Unity;
using pelrivik.XamUtils.Settings;

namespace pelrivik.QueryAndComplaints.Views
{
    public partial class VehicleDetailsPage : ContentPage
    {
        public VehicleDetailsPage()
        {
            InitializeComponent();
        }

    }
}
