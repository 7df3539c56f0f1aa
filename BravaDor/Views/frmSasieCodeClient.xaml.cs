/*
 * Code entry page that checks the typed client code against DataApp.ListCodeClient. On a match it
 * stores the code in DataApp, saves it through the platform IFileAndDirectoryManager service, and
 * replaces itself with the application list page.
 */
using BravaDor.Data;
using BravaDor.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BravaDor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmSasieCodeClient : ContentPage
    {
        public frmSasieCodeClient()
        {
            InitializeComponent();
        }

        private void Btn_ValiderCodeClient_Clicked(object sender, EventArgs e)
        {
            // Null or whitespace-only input is rejected before any lookup.
            if (ent_SaisieCodeClient.Text == null || ent_SaisieCodeClient.Text.Trim().Length < 1)
            {
                lbl_MessageErreur.Text = "Veuillez saisir un code client.";
            }
            else if (DataApp.ListCodeClient.Contains(ent_SaisieCodeClient.Text.Trim().ToUpper()))
            {
                // Saved in the same trimmed, upper-cased form used for the lookup, so " ab1 "
                // becomes "AB1".
                string numSaisie = ent_SaisieCodeClient.Text.ToUpper().Trim();
                DataApp.CodeClient = numSaisie;
                DependencyService.Get<IFileAndDirectoryManager>().saveNumClientToConfig(numSaisie);
                navigateToListeApp();
            }
            else { lbl_MessageErreur.Text = "Le code client \"" + ent_SaisieCodeClient.Text + "\" n'existe pas."; }
        }

        private void navigateToListeApp()
        {
            var pageListeApplication = new frmListeApplications();

            // Inserting the list page beneath this one and then popping leaves the list on top
            // with no way back to code entry. Both actions are queued on the main thread in that
            // order.
            Device.BeginInvokeOnMainThread(() =>
            {
                Navigation.InsertPageBefore(pageListeApplication, this);
            });

            Device.BeginInvokeOnMainThread(() =>
            {
                Navigation.PopAsync();
            });
        }

    }
}
