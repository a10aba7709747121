/*
 * Page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace BLE.Client.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DescriptorDetailPage : BasePage
    {
        public DescriptorDetailPage ()
        {
            // Builds the XAML-declared controls; named elements are unset until this runs.
            InitializeComponent ();
        }
    }
}
