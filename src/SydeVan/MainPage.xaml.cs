/*
 * Shows the station list. Tapping a station row starts its stream through the platform
 * IRadioService, then fills the played-tracks list from ApiService by the station's slug. Playback
 * starts before the request, so it doesn't wait on the network, and the stop handler only stops
 * playback, leaving the last track list shown.
 */
using System;
using SydeVan.Interfaces;
using SydeVan.Models;
using SydeVan.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SydeVan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        private readonly ApiService _apiService = new ApiService();

        public MainPage()
        {
            InitializeComponent();
            _stations.ItemsSource = RadioStations.All;
        }

        async void Station_OnTapped(object sender, ItemTappedEventArgs e)
        {
            var station = (RadioStation)e.Item;
            // Separators carry empty mount and slug strings; returning here keeps a tap on one
            // from playing or fetching anything.
            if (station.RadioStationCellType == RadioStationCellType.Separator)
            {
                return;
            }

            DependencyService.Get<IRadioService>().PlayRadio(station.StationMount);
            // IsBusy stays set while the played tracks load.
            IsBusy = true;
            try
            {
                _playedTracks.ItemsSource = (await _apiService.GetCurrentlyStreamingInfo(station.RadioStationSlug)).PlayedTracks;
            }
            catch (Exception)
            {
                // A failed request leaves the list empty; the radio keeps playing.
                _playedTracks.ItemsSource = null;
            }
            finally
            {
                IsBusy = false;
            }
        }

        void Stop_OnClicked(object sender, EventArgs e)
        {
            DependencyService.Get<IRadioService>().StopRadio();
        }
    }
}
