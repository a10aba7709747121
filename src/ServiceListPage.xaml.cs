/*
 * Code-behind for a page whose layout comes from XAML, built in the constructor.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using BLE.Client.ViewModels;


namespace BLE.Client.Pages
{
	public partial class ServiceListPage : BasePage
	{
		public ServiceListPage ()
		{
			// Loads the page's declared layout; named elements exist only after this call.
			InitializeComponent ();
		}
	}
}
