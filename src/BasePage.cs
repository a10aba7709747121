/*
 * Derives from ContentPage and adds no members or behavior of its own.
 */
using Xamarin.Forms;

namespace BLE.Client.Pages
{
	public class BasePage : ContentPage
	{
	}
}
