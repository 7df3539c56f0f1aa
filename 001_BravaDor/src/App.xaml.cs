using BravaDor.Data;
using BravaDor.Services;
using BravaDor.Views;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BravaDor
{
    public partial class App : Application
    {

        public App()
        {
            InitializeComponent();
            

            // Runs before the read below, so the client number is always read from a file that
            // already exists.
            DependencyService.Get<IFileAndDirectoryManager>().CreateFileConfig();
            DataApp.CodeClient = DependencyService.Get<IFileAndDirectoryManager>().GetNumClientFromConfig();

            // The NavigationPage wrapper gives the loading screen a navigation stack and a dark
            // bar.
            MainPage = new NavigationPage(new frmEcranChargement())
            {
                BarBackgroundColor = Color.FromRgb(41, 41, 41),
                BarTextColor = Color.White
            };
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
