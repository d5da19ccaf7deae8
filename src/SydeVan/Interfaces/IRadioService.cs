/*
 * Platform playback contract that MainPage resolves through DependencyService: play a station by
 * its mount, or stop.
 */
namespace SydeVan.Interfaces
{
    public interface IRadioService
    {
        bool PlayRadio(string stationMount);
        bool StopRadio();
    }
}
