/*
 * Selecting a service builds a tabbed page with one tab per characteristic, each followed by tabs
 * for its descriptors, and pushes that page onto the navigation stack.
 */
using BLE.Client.Pages;
using Bluetooth;
using Xamarin.Forms;

namespace BLE.Client.ViewModels
{
	public class ServiceListViewModel : BindableObject
	{
		public Service[] Services { get; set; }

		// Reads back as null, so that the list's selection clears.
		public Service SelectedService
		{
			get => null;
			set
			{
				if (value == null)
					return;
				var tabs = new TabbedPage { Title = value.Name };
				foreach (var characteristic in value.Characteristics)
				{
					tabs.Children.Add(new CharacteristicDetailPage { BindingContext = new CharacteristicDetailViewModel(characteristic) });
					foreach (var descriptor in characteristic.Descriptors)
						tabs.Children.Add(new DescriptorDetailPage { BindingContext = new DescriptorDetailViewModel(descriptor) });
				}
				Application.Current.MainPage.Navigation.PushAsync(tabs);
				// Raising the change makes the bound list reread null and clear its selection, so
				// the same service can be picked again.
				OnPropertyChanged();
			}
		}
	}
}
