using SydeVan.Cells;
using SydeVan.Models;
using Xamarin.Forms;

namespace SydeVan.Views
{
    /// <summary>
    /// Picks a row layout per item: separator rows first, then iOS rows, and every other platform
    /// gets the Android layout.
    /// </summary>
    public class RadioStationCellTemplateSelector : DataTemplateSelector
	{
		private readonly DataTemplate _separatorDataTemplate;

		// Add different data template for Android platforms and iOS platform.
		private readonly DataTemplate _androidDataTemplate;

		private readonly DataTemplate _iosDataTemplate;

		/// <summary>
		/// Templates are built once here and reused for every row instead of per call.
		/// </summary>
		public RadioStationCellTemplateSelector()
		{
			_separatorDataTemplate = new DataTemplate(typeof(SeparatorCell));
			_androidDataTemplate = new DataTemplate(typeof(RadioStationCellAndroid));
			_iosDataTemplate = new DataTemplate(typeof(RadioStationCell));
		}

		// This is the method where you control which template to be displayed,
		// so you need to put your logic to implement your approach of 
		// selecting the item template.
		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			var radioStation = item as RadioStation;

			// Items that are not a RadioStation get no template.
			if (radioStation != null)
			{
				if (radioStation.RadioStationCellType.Equals(RadioStationCellType.Separator))
				{
					return _separatorDataTemplate;
				}
				else if (Device.RuntimePlatform.Equals("iOS"))
				{
					return _iosDataTemplate;
				}
				else
				{
					return _androidDataTemplate;
				}
			}

			return null;
		}
	}
}
