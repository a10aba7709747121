/*
 * Roots the app in a navigation stack holding a service list bound to the given services.
 */
using BLE.Client.Pages;
using BLE.Client.ViewModels;
using Bluetooth;
using Xamarin.Forms;

namespace BLE.Client
{
	public class App : Application
	{
		public App(params Service[] services) =>
			MainPage = new NavigationPage(new ServiceListPage { BindingContext = new ServiceListViewModel { Services = services } });
	}
}
