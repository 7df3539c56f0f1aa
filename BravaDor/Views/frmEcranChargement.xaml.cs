/*
 * Serves as the loading page shown at start-up and decides which page follows it. When it first
 * appears, it sends the user to the application list if a client code is stored, or to client code
 * entry otherwise. It swaps itself out by putting the chosen page beneath itself in the stack and
 * popping itself.
 */
using BravaDor.Data;
using BravaDor.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BravaDor.Views
{
    public partial class frmEcranChargement : ContentPage
    {
        public frmEcranChargement()
        {
            InitializeComponent();

            BindingContext = new frmEcranChargementVM();

            Appearing += FrmEcranChargement_Appearing;
        }

        private void FrmEcranChargement_Appearing(object sender, EventArgs e)
        {
            // Navigation happens only once per launch; the flag is cleared below so later
            // appearances of this page do nothing.
            if (DataApp.lancementApp)
            {
                pgb_Loading.Progress = 0.2;
                // An empty client code sends the user to code entry instead.
                if (DataApp.CodeClient != "")
                {
                    navigateToListeApp();
                }
                else
                {
                    navigateToSaisieCodeClient();
                }
                DataApp.lancementApp = false;
            }
        }

        private void navigateToListeApp()
        {
            pgb_Loading.Progress = 1;
            frmListeApplications pageListeApplication = new frmListeApplications();

            // Without a navigation stack, insert and pop are skipped and this page stays shown
            // with a full progress bar.
            if(Navigation.NavigationStack.Count > 0)
            {
                // The insert is queued before the pop, so the pop uncovers the new page rather
                // than whatever was below this one.
                Device.BeginInvokeOnMainThread(() => {
                    Navigation.InsertPageBefore(pageListeApplication, this);
	            });
                Device.BeginInvokeOnMainThread(() => {
                    Navigation.PopAsync();
                });
            }
        }

        private void navigateToSaisieCodeClient()
        {
            pgb_Loading.Progress = 1;
            frmSasieCodeClient pageCodeClient = new frmSasieCodeClient();

            if (Navigation.NavigationStack.Count > 0)
            {
                Device.BeginInvokeOnMainThread(() => {
                    Navigation.InsertPageBefore(pageCodeClient, this);
                });
                Device.BeginInvokeOnMainThread(() => {
                    Navigation.PopAsync();
                });
            }
        }
    }
}
