/*
 * Starts the Forms application with a new MainPage as its root page.
 */
using Xamarin.Forms;

namespace SydeVan
{
    public class App : Application
    {
        public App()
        {
            MainPage = new MainPage();
        }
    }
}
