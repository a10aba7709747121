using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BLE.Client.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CharacteristicDetailPage : BasePage
    {
        /// <summary>
        /// Layout and bindings come from the XAML, compiled at build time by XamlCompilation.
        /// </summary>
        public CharacteristicDetailPage()
        {
            InitializeComponent();
        }
    }
}
