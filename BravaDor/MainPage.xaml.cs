/*
 * A page that only loads its layout defined in XAML.
 */
using Xamarin.Forms;

namespace BravaDor
{
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
