using BravaDor.Data;
using BravaDor.Module;
using BravaDor.Services;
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
            VerifyNewVersion();
            MainPage = new Views.frmListeApplications();
        }

        protected override void OnStart()
        {
            DataApp.AppLocalFolder = DependencyService.Get<INormalFileAndDirectotyManager>().GetLocalAppFolder();
            DataApp.OS = DependencyService.Get<IPackageManagement>().GetOs();

            PermissionMod.AskPermission();
        }

        protected override void OnSleep()
        {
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
