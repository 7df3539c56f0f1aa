/*
 * Shows the applications a web service offers for the current OS and merges each one with what the
 * device reports as installed. Each row has one button that downloads, installs, updates or
 * launches the app. The constructor binds a view model and subscribes to the "RefreshPage"
 * message; the first Appearing event and each such message call checkApplication, whose completion
 * builds one AppInfos per offered app and hands the list to the view model. Clicks branch on the
 * button's text, and downloads go through a second service client whose completion saves the
 * package file and updates the row. The isDownloading flag is set when a download starts and
 * cleared when its completion runs.
 */
using BravaDor.Data;
using BravaDor.Models;
using BravaDor.Module;
using BravaDor.Presentations;
using BravaDor.BravaDorServiceWeb;
using BravaDor.Services;
using BravaDor.ViewModels;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace BravaDor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class frmListeApplications : ContentPage
    {
        private const string messErreurTelechargement = "Une erreur est survenue lors du téléchargement de l'application. Si le problème persiste, veuillez informer le service technique.";
        private frmListeApplicationsVM VM;
        private bool isDownloading;
        private int nombreEvent = 0;
        /// <summary>
        /// Static, so it is shared by every instance; each constructor sets it back to true, and
        /// the next Appearing of any instance then triggers a check.
        /// </summary>
        private static bool premierLancement;

        public frmListeApplications()
        {
            InitializeComponent();

            premierLancement = true;
            this.VM = new frmListeApplicationsVM(); // Création d'une produit VM
            this.BindingContext = VM;

            // On s'abonne à l'event uniquement si il ne l'est pas déjà
            if (nombreEvent < 1)
            {
                nombreEvent++; // On l'incrémente pour ne pas réabonner l'event
                // On s'abonne à l'event lançant la modification de la page en cas d'installation
                MessagingCenter.Subscribe<App>(this, "RefreshPage", (args) =>
                {
                    // Starts a new service request; the list is replaced only when that request
                    // completes.
                    this.checkApplication();
                });
            }
            // The first check waits for the page to appear instead of running in the constructor.
            this.Appearing += frmListeApplications_Appearing;
        }
        // Recharge la page seulement au premier affichage de cette page.
        private void frmListeApplications_Appearing(object sender, EventArgs e)
        {
            if (premierLancement)
            {
                this.checkApplication();
                premierLancement = false;
            }
        }

        private void checkApplication()
        {
            // Status 1 is set before the request; the completion later replaces it with the list,
            // with 0 when the service returns no app, or with -1 on error.
            this.VM.ModifierMessageRecherche(1);
            try
            {
                // Only exceptions thrown while building the client or starting the call reach this
                // catch; errors of the call itself arrive later in e.Error.
                BravaDorServiceClient client = new BravaDorServiceClient(DonneesConnexion.Bind, DonneesConnexion.EndP);
                client.CheckApplicationAvailableAsync(DataApp.OS);
                client.CheckApplicationAvailableCompleted += client_CheckApplicationAvailableCompleted;
            }
            catch (Exception)
            {
                // Aucun service pour ce code client
                VM.ModifierMessageRecherche(-1);
            }
        }

        private void client_CheckApplicationAvailableCompleted(object sender, CheckApplicationAvailableCompletedEventArgs e)
        {
            try
            {
                // Error is tested first, so Result is read only when the call succeeded.
                if (e.Error == null && e.Result.Any())
                {
                    List<AppInfos> appsPresentPourBravaDor = new List<AppInfos>();
                    List<string> nomsAppsDisponibles = new List<string>();

                    foreach (var app in e.Result)
                    {
                        nomsAppsDisponibles.Add(app.NomApp);
                    }

                    // Asks the platform which of the offered names are installed and gets back
                    // their local records.
                    List<AppInfos> listeAppPresente = DependencyService.Get<IPackageManagement>().CheckApplicationInstalledByName(nomsAppsDisponibles);

                    foreach (BravaDorApp appDispo in e.Result)
                    {
                        // Null when the app is not installed; GetApplicationInformation then
                        // builds a fresh record.
                        AppInfos appPresent = listeAppPresente.SingleOrDefault(a => a.NomApp == appDispo.NomApp);

                        appPresent = GetApplicationInformation(appDispo, appPresent);

                        // On ajoute toutes les applications disponible
                        appsPresentPourBravaDor.Add(appPresent);
                    }
                    // One entry per offered app, in the order the service returned them.
                    this.VM.ModifierListeApplications(appsPresentPourBravaDor);
                }
                //Pas d'erreur mais pas de résultat
                else if (e.Error == null && !e.Result.Any())
                {
                    VM.ModifierMessageRecherche(0);
                }
                else
                {
                    VM.ModifierMessageRecherche(-1);
                }
            }
            finally
            {
                ((BravaDorServiceClient)sender).CloseAsync();
            }
        }

        /// <summary>
        /// Merges the service entry with the local record. For an installed app at 1.2 with 1.3
        /// offered, CompareVersion("1.3", "1.2") is true, so IsUpToDate becomes false.
        /// </summary>
        private AppInfos GetApplicationInformation(BravaDorApp appDispo, AppInfos appRM)
        {
            if (appRM == null)
            {
                appRM = new AppInfos();
                appRM.NomApp = appDispo.NomApp;
                appRM.VersionAppDisponible = appDispo.VersionApp;
                // "0" marks an app that is not installed; the file name then comes from the
                // service as is.
                appRM.VersionAppInstallee = "0";
                appRM.IsInstalled = false;
                appRM.IsUpToDate = false;
                appRM.NomComplet = appDispo.NomComplet;
            }
            else
            {
                appRM.IsInstalled = true;
                appRM.VersionAppDisponible = appDispo.VersionApp;

                if (CompareVersion(appDispo.VersionApp, appRM.VersionAppInstallee))
                {
                    appRM.IsUpToDate = false;
                }
                else
                {
                    appRM.IsUpToDate = true;
                }

                // The file name is rebuilt from the offered version, for example "Stock" and "1.3"
                // on Droid give "Stock_1.3.apk".
                appRM.NomComplet = formatNomCompletApp(appRM.NomApp, appRM.VersionAppDisponible);
            }

            // Tells whether the package for the offered version is already on the device.
            appRM.IsDownloaded = DependencyService.Get<IFileAndDirectoryManager>().CheckFileExist(appRM.NomComplet);


            return appRM;
        }

        private async void btn_ValiderApp_Clicked(object sender, EventArgs args)
        {
            var butt = (Button)sender;
            // The row's data comes from the button's binding context, so one handler serves every
            // row.
            ListeAppPresentation itemActuelle = (ListeAppPresentation)butt.BindingContext;
            string nomAppComplet = itemActuelle.NomComplet;
            string nomPackage = itemActuelle.NomPackage;

            // The permission request is awaited before any branch runs.
            await PermissionMod.AskPermission();

            if (butt.Text == DataApp.btn_Telecharger)
            {
                telechargerApplication(nomAppComplet, itemActuelle);
            }
            else if(butt.Text == DataApp.btnInstaller)
            {
                DependencyService.Get<IPackageManagement>().InstallApp(nomAppComplet);
            }
            else if (butt.Text == DataApp.btnMaJ)
            {
                // An update installs the file if it was already downloaded; otherwise it downloads
                // it first.
                if (DependencyService.Get<IFileAndDirectoryManager>().CheckFileExist(nomAppComplet))
                {
                    DependencyService.Get<IPackageManagement>().InstallApp(nomAppComplet);
                }
                else
                {
                    telechargerApplication(nomAppComplet, itemActuelle);
                }
            }
            else
            {
                // Any other button text launches the app by its package name.
                DependencyService.Get<IPackageManagement>().LancerApp(nomPackage);
            }
        }

        private void telechargerApplication(string nomApp, ListeAppPresentation item)
        {
            if (isDownloading)
            {
                // While a download is running, no second one is started; the user gets an alert
                // instead.
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("Attention", "Un téléchargement est actuellement en cours. Veuillez attendre la fin du téléchargement.", "Ok");
                });
                item.MessTelechargementEnCours();
            }
            else
            {
                BravaDorServiceClient client = new BravaDorServiceClient(DonneesConnexion.BindDlApp, DonneesConnexion.EndP);
                client.GetApplicationCompleted += Client_GetApplicationCompleted;

                // The row is passed as user state so the completion can update that same row.
                client.GetApplicationAsync(nomApp, DataApp.OS, item);
                item.MessTelechargementEnCours();

                // The flag is cleared in the completion's finally block.
                isDownloading = true;
            }
        }

        private void Client_GetApplicationCompleted(object sender, GetApplicationCompletedEventArgs e)
        {
            try
            {
                // The save happens only when there is no error, the package bytes are not empty
                // and the returned name is a plain file name.
                if (e.Error == null && e.Result != null && e.Result.ApkApp != null && e.Result.ApkApp.Length > 0
                    && IsNomFichierSimple(e.Result.NomComplet))
                {
                    DependencyService.Get<IFileAndDirectoryManager>().SaveFile(e.Result.ApkApp, e.Result.NomComplet);

                    // The row update is marshalled to the main thread because the completion may
                    // run elsewhere.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        ((ListeAppPresentation)e.UserState).MessAppAInstallee();
                    });
                }
                else
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        DisplayAlert("Erreur", messErreurTelechargement, "Ok");
                    });
                }
            }
            catch (Exception)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert("Erreur", messErreurTelechargement, "Ok");
                });
            }
            finally
            {
                // The flag is cleared on every outcome, including exceptions, so a later download
                // can start.
                this.isDownloading = false;
                ((BravaDorServiceClient)sender).CloseAsync();
            }
        }

        /// <summary>
        /// Rejects null or empty names, any slash or backslash, names that Path.GetFileName would
        /// change, and "." or "..". "Stock_1.3.apk" passes, "a/b.apk" does not.
        /// </summary>
        private static bool IsNomFichierSimple(string nom)
        {
            return !String.IsNullOrEmpty(nom)
                && nom.IndexOfAny(new[] { '/', '\\' }) < 0
                && nom == Path.GetFileName(nom)
                && nom != "." && nom != "..";
        }

        private string formatNomCompletApp(string nom, string version)
        {
            string extension = "";

            // Any other OS value gives a name with no extension.
            if (DataApp.OS == "Droid")
            {
                extension = ".apk";
            }
            else if (DataApp.OS == "WinPhone")
            {
                extension = ".xap";
            }

            return nom + "_" + version + extension;
        }

        private void Lsv_ListeApplications_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var listeApp = (ListView)sender;
            // Clearing the selection leaves no row highlighted; actions go only through the
            // buttons.
            listeApp.SelectedItem = null;
        }

        /// <summary>
        /// Renvoi vrai si strA > strB 
        /// </summary>
        private bool CompareVersion(string strA, string strB)
        {
            // The result is true only when strA is strictly greater: "2.0" against "1.9" gives
            // true, and equal versions give false.
            System.Version vA = VersionMod.LireVersion(strA);
            System.Version vB = VersionMod.LireVersion(strB);

            if (vA.CompareTo(vB) <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
