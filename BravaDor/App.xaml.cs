/*
 * Sets up the Xamarin.Forms application. At construction it creates the config file, reads the
 * client code into the shared DataApp state and shows a loading screen under a dark navigation
 * bar. The lifecycle hooks then store the local folder and ask for permissions on start, broadcast
 * messages on sleep and resume, and check again for a required update.
 */
using BravaDor.Data;
using BravaDor.Module;
using BravaDor.Services;
using BravaDor.Views;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BravaDor
{
    public partial class App : Application
    {

        public App()
        {
            InitializeComponent();
            

            // The config file is created first so that the client code can be read from it on the
            // next line.
            DependencyService.Get<IFileAndDirectoryManager>().CreateFileConfig();
            DataApp.CodeClient = DependencyService.Get<IFileAndDirectoryManager>().GetNumClientFromConfig();
            // The process can outlive an App (Back, then the app opened again): each start leaves
            // its loading screen once.
            DataApp.lancementApp = true;
            VerifyNewVersion();

            MainPage = new NavigationPage(new frmEcranChargement())
            {
                BarBackgroundColor = Color.FromRgb(41, 41, 41),
                BarTextColor = Color.White
            };
        }

        protected override void OnStart()
        {
            DataApp.AppLocalFolder = DependencyService.Get<IFileAndDirectoryManager>().GetLocalAppFolder();

            PermissionMod.AskPermission();
        }

        protected override void OnSleep()
        {
            // This only broadcasts; subscribers to this message do the work.
            MessagingCenter.Send(this, "SendRefreshStatePackageToWebService");
        }

        protected override void OnResume()
        {
            VerifyNewVersion();
            MessagingCenter.Send(this, "RefreshPage");
        }

        private async void VerifyNewVersion()
        {
            if(DataApp.MustVerifyNewVersion)
            {
                APKManager apkManager = new APKManager();
                string filename = await apkManager.downloadLastVersionMustBeInstall();
                // An empty name keeps the current page and leaves the flag set. A file name
                // replaces the whole page with the install screen and clears the flag, so later
                // resumes skip the check.
                if (String.IsNullOrEmpty(filename))
                {
                    return;
                }

                MainPage = new Views.frmInstallBravaDor(filename);
                DataApp.MustVerifyNewVersion = false;
            }
        }
    }
}
