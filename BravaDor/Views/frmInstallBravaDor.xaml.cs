/*
 * A page that keeps the file name it was built with; its Btn_Installer click passes that name to
 * the IPackageManagement service's InstallApp.
 */
using BravaDor.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BravaDor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmInstallBravaDor : ContentPage
    {
        private string nomFichier;

        public frmInstallBravaDor(string filename)
        {
            InitializeComponent();
            nomFichier = filename;
        }

        private void Btn_Installer_Clicked(object sender, EventArgs e)
        {
            DependencyService.Get<IPackageManagement>().InstallApp(nomFichier);
        }
    }
}
