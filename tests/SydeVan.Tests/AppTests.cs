/*
 * Drives the Android app end to end: each AppTests case creates MainActivity through
 * Instrumentation, points the app's API requests at a local StreamInfoServer through the
 * SYDEVAN_API_URL environment variable, and records every notice line that playback, notifications
 * and services emit. The tests tap list rows and then compare the exact notice sequence, list
 * contents or row backgrounds. ApiServiceTests calls the HTTP client directly against the same
 * server. Parallel runs are disabled because the cases share process-wide state: the notice hook,
 * the environment variable, Application.Current, the SDK level and the unreachable-stream set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics.Drawables;
using SydeVan.Cells;
using SydeVan.Droid;
using SydeVan.Models;
using SydeVan.Services;
using SydeVan.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Application = Xamarin.Forms.Application;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SydeVan.Tests
{
    /// <summary>
    /// Launches MainActivity as the host example does, with the stand-ins' notices collected.
    /// </summary>
    public class AppTests : IDisposable
    {
        /// <summary>
        /// Notices are kept in arrival order, because the assertions compare whole sequences and
        /// not just membership.
        /// </summary>
        readonly List<string> _notices = new List<string>();
        readonly StreamInfoServer _server = new StreamInfoServer();
        readonly MainActivity _activity = new MainActivity();
        readonly MainPage _page;
        readonly ListViewAdapter _stations;

        /// <summary>
        /// The notice hook and the environment variable are set before OnCreate, so startup notices
        /// are captured and the app's requests go to this fixture's server.
        /// </summary>
        public AppTests()
        {
            Stubs.Notices.Show = _notices.Add;
            Environment.SetEnvironmentVariable("SYDEVAN_API_URL", _server.Url);
            new Instrumentation().CallActivityOnCreate(_activity, null);
            // This is only valid after OnCreate, which is what sets Application.Current.
            _page = (MainPage)Application.Current.MainPage;
            _stations = new ListViewAdapter(_activity, _page.FindByName<ListView>("_stations"));
        }

        /// <summary>
        /// Resets the static state a case may have changed, so the next case starts at API level O
        /// with no unreachable streams and console output. The activity is destroyed before the
        /// server is shut down.
        /// </summary>
        public void Dispose()
        {
            new Instrumentation().CallActivityOnDestroy(_activity);
            _server.Dispose();
            Stubs.Notices.Show = Console.WriteLine;
            Android.OS.Build.VERSION.SdkInt = Android.OS.BuildVersionCodes.O;
            Android.Media.MediaPlayer.UnreachableStreams.Clear();
        }

        /// <summary>
        /// Clicks the row, then polls every 10 ms until the page clears IsBusy. There is no time
        /// limit, so a page that stays busy blocks the test.
        /// </summary>
        void Tap(int row)
        {
            _stations.OnItemClick(row);
            while (_page.IsBusy)
            {
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// For example, Playing("PROGRAM1") gives "player playing:
        /// …/livestream-redirect/PROGRAM1_ADP.m3u8".
        /// </summary>
        static string Playing(string mount) => $"player playing: https://playerservices.streamtheworld.com/api/livestream-redirect/{mount}_ADP.m3u8";

        static string Released(string mount) => Playing(mount).Replace("playing", "released");

        static string Posted(string title) => $"notification posted: \"{title}\" (tap opens MainActivity TalraRen.action.MAIN_ACTIVITY has_service_been_started=True)";

        /// <summary>
        /// Reads a ViewCell's Grid labels in child order. Any other cell shape throws an
        /// InvalidCastException.
        /// </summary>
        static string[] Texts(Cell cell) => ((Grid)((ViewCell)cell).View).Children.OfType<Label>().Select(label => label.Text).ToArray();

        [Fact]
        public void StartListsStationsBetweenSeparators()
        {
            Assert.IsType<App>(Application.Current);
            var rows = _page.FindByName<ListView>("_stations").TemplatedItems;
            // The separator cells sit at the same indexes in RadioStations.All, so every other
            // row's name is looked up by its own row index.
            Assert.Equal(14, rows.Count);
            for (var row = 0; row < rows.Count; row++)
            {
                if (row == 3 || row == 12)
                {
                    Assert.IsType<SeparatorCell>(rows[row]);
                }
                else
                {
                    Assert.Equal(RadioStations.All[row].StationName, Texts(Assert.IsType<RadioStationCellAndroid>(rows[row])).Single());
                }
            }
            Assert.Equal(new[] { "Prvi program" }, Texts(rows[0]));
            Assert.Equal(new[] { "Glas Hrvatske" }, Texts(rows[13]));
        }

        [Fact]
        public void TappedStationPlaysAndReplacesThePreviousOne()
        {
            Tap(0);
            // The first tap starts PlayerService before the player. Later taps release the
            // previous stream before playing the next one.
            Assert.Equal(new[] { "service started: PlayerService", Playing("PROGRAM1"), Posted("Prvi program") }, _notices);
            _notices.Clear();
            Tap(4);
            Assert.Equal(new[] { Released("PROGRAM1"), Playing("DUBROVNIK"), Posted("Radio Dubrovnik") }, _notices);
            _notices.Clear();
            // Row 3 is a separator, so tapping it emits nothing.
            Tap(3);
            Assert.Empty(_notices);
            // At API level NMr1 with this stream marked unreachable, the player reports a failure,
            // yet the notification is still posted.
            Android.OS.Build.VERSION.SdkInt = Android.OS.BuildVersionCodes.NMr1;
            Android.Media.MediaPlayer.UnreachableStreams.Add(RadioStations.All[0].HlsStreamUrl);
            Tap(0);
            Assert.Equal(new[] { Released("DUBROVNIK"), "player failed: " + RadioStations.All[0].HlsStreamUrl, Posted("Prvi program") }, _notices);
            _notices.Clear();
            Tap(4);
            // Even the stream that failed is released when another station is tapped.
            Assert.Equal(new[] { Released("PROGRAM1"), Playing("DUBROVNIK"), Posted("Radio Dubrovnik") }, _notices);
        }

        [Fact]
        public void UnknownMountPlaysNothing()
        {
            // An unknown mount still returns true and starts the service, but nothing plays.
            Assert.True(_activity.PlayRadio("NO_SUCH_MOUNT"));
            Assert.Equal(new[] { "service started: PlayerService" }, _notices);
        }

        [Fact]
        public void StopButtonAndClosingTheActivityEndPlayback()
        {
            Tap(0);
            _notices.Clear();
            ((IButtonController)((StackLayout)_page.Content).Children.OfType<Button>().Single(button => button.Text == "Stop")).SendClicked();
            // Stopping releases the player first, then removes the notification, then stops the
            // service.
            Assert.Equal(new[] { Released("PROGRAM1"), "notification removed", "service stopped: PlayerService" }, _notices);
            Tap(1);
            _notices.Clear();
            // Destroying the activity tears down playback the same way the Stop button does.
            new Instrumentation().CallActivityOnDestroy(_activity);
            Assert.Equal(new[] { Released("PROGRAM2"), "notification removed", "service stopped: PlayerService" }, _notices);
        }

        [Fact]
        public void LinkIconOpensTheStationUrlOnly()
        {
            // The row-13 cell is bound to a station; the freshly constructed cell is not. Only the
            // bound one produces a notice.
            foreach (var cell in new[] { (ViewCell)_page.FindByName<ListView>("_stations").TemplatedItems[13], new RadioStationCellAndroid() })
            {
                var icon = ((Grid)cell.View).Children.OfType<BoxView>().Single();
                ((TapGestureRecognizer)icon.GestureRecognizers[0]).SendTapped(icon);
            }
            Assert.Equal(new[] { "URI opened: https://international.example/hr/" }, _notices);
        }

        [Fact]
        public void SelectedRowIsPaintedAndThenRestored()
        {
            Tap(0);
            Assert.Equal("#337ab7", ((ColorDrawable)_stations.GetView(0).Background).Color.ToString());
            Tap(2);
            Assert.Equal("#337ab7", ((ColorDrawable)_stations.GetView(2).Background).Color.ToString());
            // Selecting another row clears the old row's background back to null.
            Assert.Null(_stations.GetView(0).Background);
        }

        [Fact]
        public void TappedStationListsItsPlayedTracksOrNoneWhenTheRequestFails()
        {
            var tracks = _page.FindByName<ListView>("_playedTracks");
            Tap(0);
            // Each track row reads as artist|title|start time, in server order.
            Assert.Equal(new[] { "ANA KOVAČ|JUTRO NA SAVI|10:12", "MARKO BABIĆ|STARI GRAD|10:08" }, tracks.TemplatedItems.Select(cell => string.Join("|", Texts(cell))));
            Tap(5);
            // The server's request for row 5 fails, so the list ends up empty while that stream
            // keeps playing.
            Assert.Empty(tracks.TemplatedItems);
            Assert.Contains(Playing("KNIN"), _notices);
            Assert.DoesNotContain(Released("KNIN"), _notices);
        }
    }

    public class ApiServiceTests : IDisposable
    {
        readonly StreamInfoServer _server = new StreamInfoServer();

        public ApiServiceTests()
        {
            Environment.SetEnvironmentVariable("SYDEVAN_API_URL", _server.Url);
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        [Fact]
        public async Task ChannelHoldingAmpersandReachesTheServerWhole()
        {
            // The ampersand must not split the query. The server returns one track only for the
            // full "rock&roll" channel.
            var track = (await new ApiService().GetCurrentlyStreamingInfo("rock&roll")).PlayedTracks.Single();
            Assert.Equal(new[] { "LUKA PERIĆ", "NOĆ", "09:55" }, new[] { track.ArtistNameUppercase, track.TitleUppercase, track.StartedAt });
        }

        [Fact]
        public async Task ErrorStatusThrows()
        {
            // radio-knin is answered with an error status, which surfaces as HttpRequestException.
            await Assert.ThrowsAsync<HttpRequestException>(() => new ApiService().GetCurrentlyStreamingInfo("radio-knin"));
        }
    }

    public class RadioStationCellTemplateSelectorTests
    {
        [Fact]
        public void SeparatorFirstThenIosElseAndroidAndNothingForOtherItems()
        {
            // Forms must be initialised before templates can create cells or the platform can be
            // switched.
            Forms.Init(null, null);
            var selector = new RadioStationCellTemplateSelector();
            Type CellFor(object item) => selector.SelectTemplate(item, null).CreateContent().GetType();
            Assert.Equal(typeof(SeparatorCell), CellFor(RadioStations.All[3]));
            Assert.Equal(typeof(RadioStationCellAndroid), CellFor(RadioStations.All[0]));
            ((AndroidPlatformServices)Device.PlatformServices).RuntimePlatform = Device.iOS;
            Assert.Equal(typeof(SeparatorCell), CellFor(RadioStations.All[3]));
            Assert.Equal(typeof(RadioStationCell), CellFor(RadioStations.All[0]));
            // Items that are not stations get no template at all.
            Assert.Null(selector.SelectTemplate("no station", null));
        }
    }
}
