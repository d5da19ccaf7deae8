// Host example: does Android's part and no more. It starts the stream-info server stand-in and points
// the app at it, launches MainActivity as Android does, prints what the screen shows and reads taps
// from standard input: tap N (station row N), link N (the link icon in row N), press TEXT (a button),
// back (closes the activity). End of input closes it too.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Graphics.Drawables;
using SydeVan.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Application = Xamarin.Forms.Application;

using var server = new StreamInfoServer();
Environment.SetEnvironmentVariable("SYDEVAN_API_URL", server.Url);
var activity = new MainActivity();
var android = new Instrumentation();
android.CallActivityOnCreate(activity, null);
var page = (Page)Application.Current.MainPage;
var lists = Descendants(page).OfType<ListView>().ToDictionary(list => list, list => new ListViewAdapter(activity, list));
var stations = lists.Keys.First();
Print();
for (string line; (line = Console.ReadLine()) != null && line != "back";)
{
    var words = line.Split(' ', 2);
    var argument = words.Length > 1 ? words[1] : string.Empty;
    switch (words[0])
    {
        case "tap":
            lists[stations].OnItemClick(int.Parse(argument));
            break;
        case "link":
            var icon = Descendants(((ViewCell)stations.TemplatedItems[int.Parse(argument)]).View).OfType<BoxView>().Single();
            ((TapGestureRecognizer)icon.GestureRecognizers[0]).SendTapped(icon);
            break;
        case "press":
            ((IButtonController)Descendants(page).OfType<Button>().Single(button => button.Text == argument)).SendClicked();
            break;
        default:
            Console.WriteLine("tap N, link N, press TEXT or back");
            continue;
    }
    while (page.IsBusy)
    {
        Thread.Sleep(10);
    }
    Print();
}
android.CallActivityOnDestroy(activity);

void Print()
{
    foreach (var element in Descendants(page))
    {
        if (element is Button button)
        {
            Console.WriteLine($"[{button.Text}]");
        }
        else if (element is ListView list)
        {
            Console.WriteLine($"-- list, {lists[list].Count} rows");
            for (var row = 0; row < lists[list].Count; row++)
            {
                var cell = (ViewCell)list.TemplatedItems[row];
                var texts = Descendants(cell.View).OfType<Label>().Select(label => label.Text);
                var background = lists[list].GetView(row).Background as ColorDrawable;
                Console.WriteLine($"{row} {cell.GetType().Name} {string.Join(" | ", texts)} {background?.Color}".TrimEnd());
            }
        }
    }
}

static IEnumerable<Element> Descendants(Element element)
{
    return ((IElementController)element).LogicalChildren.SelectMany(child => Descendants(child).Prepend(child));
}
