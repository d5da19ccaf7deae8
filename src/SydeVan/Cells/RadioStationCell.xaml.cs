/*
 * List cell bound to a RadioStation that sets an iOS-only selection color before loading its XAML,
 * and whose button opens the station's Url on the main thread.
 */
using System;
using SydeVan.Models;
using SydeVan.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace SydeVan.Cells {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class RadioStationCell : ExtendedViewCell {
        public RadioStationCell () {
            if (Device.RuntimePlatform.Equals ("iOS")) {
                SelectedBackgroundColor = Color.FromHex ("#337ab7");
            }

            InitializeComponent ();
        }

        void Button_OnClicked (object sender, EventArgs e) {
            // The as cast yields null for any other binding context, so the click then does
            // nothing.
            var item = BindingContext as RadioStation;
            if (item != null) {
                Device.BeginInvokeOnMainThread (() => {
                    // new Uri throws if Url is null or not an absolute URI.
                    Device.OpenUri (new Uri (item.Url));
                });
            }
        }
    }
}
