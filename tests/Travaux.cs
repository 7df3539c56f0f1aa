/*
 * Runs each job of the app from launch, as a user would: first start and loading, entering the
 * client code, the application list, downloading, installing, updating, opening, refreshing on
 * return, and installing a newer BravaDor. Each test sets the catalogue and device state with
 * Appli's helpers, calls Demarrer, and waits on Ecran's text or the page stack before checking
 * files, installed packages, granted permissions or Appareil.Journal.
 */
using System;
using System.IO;
using System.Linq;
using BravaDor.Data;
using BravaDor.Views;
using Stubs.Android;
using Stubs.Lanceur;
using Xamarin.Forms;
using Xunit;

namespace BravaDor.Tests;

/// <summary>One test a job, each run from MainActivity as the launcher starts it.</summary>
public class Travaux : Appli
{
    [Fact]
    public void Demarrage_CreeConfigEtOuvreLeChargementDansLaBarreSombre()
    {
        // With no Config file and API 28, the app must create Config itself and ask for storage
        // access without opening the settings page.
        Demarrer(config: null, api: 28);
        var navigation = Assert.IsType<NavigationPage>(Application.Current.MainPage);
        Assert.IsType<frmEcranChargement>(navigation.CurrentPage);
        // The navigation bar must use the dark colour 41, 41, 41.
        Assert.Equal(Color.FromRgb(41, 41, 41), navigation.BarBackgroundColor);
        Assert.True(File.Exists(Fichier("Config")));
        Attendre("Veuillez saisir le code client");
        // AppLocalFolder must follow HOME, which Appli points at the device folder.
        Assert.Equal(DossierAppareil, DataApp.AppLocalFolder);
        // Both permissions granted here show that the app requested them, since a request is what
        // grants a declared permission on this device.
        Assert.True(Appareil.Accordee("android.permission.READ_EXTERNAL_STORAGE"));
        Assert.True(Appareil.Accordee("android.permission.WRITE_EXTERNAL_STORAGE"));
        Assert.DoesNotContain(Appareil.Journal, m => m.StartsWith("Paramètres"));
    }

    [Theory]
    [InlineData("", typeof(frmSasieCodeClient))]
    [InlineData("DEMO-451315", typeof(frmListeApplications))]
    public void Chargement_MeneALaSaisieOuALaListeEtQuitteLaPile(string config, Type page)
    {
        // The second start is the app opened again after Back, in the same process.
        for (var lancement = 0; lancement < 2; lancement++)
        {
            // A single page left in the stack shows that the loading page was replaced rather than
            // kept under the target page, on the second launch as well.
            Demarrer(config);
            var navigation = (NavigationPage)Application.Current.MainPage;
            Assert.True(Pomper(() => navigation.CurrentPage.GetType() == page));
            Assert.Single(navigation.Navigation.NavigationStack);
        }
    }

    [Theory]
    [InlineData("")]
    [InlineData("\nNAUL-1412112\n")]
    public void SaisieCode_EcritLeCodeDansConfigEtOuvreLaListe(string config)
    {
        // Adds the code to the known list so that it is accepted. The finally block removes it so
        // that later tests see the list unchanged.
        DataApp.ListCodeClient.Add("DEMO-451315");
        try
        {
            Demarrer(config);
            Attendre("Veuillez saisir le code client");
            // Spaces and lower case are expected to be normalised. Config must then hold this code
            // alone, even when it held another code on its second line before.
            Ecran.Saisir("ent_SaisieCodeClient", " demo-451315 ");
            Ecran.Appuyer("btn_ValiderCodeClient");
            Attendre("Liste des applications");
            Assert.Equal(new[] { "DEMO-451315" }, File.ReadAllLines(Fichier("Config")));
        }
        finally
        {
            DataApp.ListCodeClient.Remove("DEMO-451315");
        }
    }

    [Fact]
    public void Liste_MontreChaqueApplicationAvecSesVersionsEtSonAction()
    {
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        Servir("Livraison", "1.3", "com.exemple.livraison");
        Appareil.Installer("com.exemple.livraison", "1.2");
        Demarrer();
        AttendreListe();
        // Rows are numbered from 0 in catalogue order, each text indented by three spaces. An
        // uninstalled package shows version 0 and the Télécharger button.
        Assert.Equal("0\n   Inventaire\n   Version actuelle : 0\n   Version disponible : 2.1\n" +
                     "   btn_ValiderApp : [Télécharger]\n   L'application peut être téléchargée.\n", Ligne(0));
        Assert.Contains("Version actuelle : 1.2", Ligne(1));
        Assert.Contains("btn_ValiderApp : [Mettre à jour]", Ligne(1));
    }

    [Fact]
    public void Telechargement_EnregistreLApkEtProposeLInstallation()
    {
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        Demarrer();
        AttendreListe();
        Ecran.Appuyer("btn_ValiderApp", 0);
        Attendre("btn_ValiderApp : [Installer]");
        // The saved APK must be byte for byte the catalogue's file.
        Assert.Equal(File.ReadAllBytes(Path.Combine(Catalogue, "Inventaire_2.1.apk")), File.ReadAllBytes(Fichier("Inventaire_2.1.apk")));
        Assert.Contains(Ecran.Activite.Alertes, a => a.Title == "Téléchargement terminée");
    }

    [Fact]
    public void Installation_InstalleLePaquetALaVersionDeLApk()
    {
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        Servir("Inventaire", "2.1", "com.exemple.inventaire", DossierAppareil);
        Demarrer();
        AttendreListe();
        Ecran.Appuyer("btn_ValiderApp", 0);
        Assert.Equal("2.1", Paquet("com.exemple.inventaire"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void MiseAJour_InstalleLApkPresentSinonLeTelechargeDAbord(bool telechargee)
    {
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        if (telechargee) Servir("Inventaire", "2.1", "com.exemple.inventaire", DossierAppareil);
        Appareil.Installer("com.exemple.inventaire", "2.0");
        Demarrer();
        AttendreListe();
        // With the APK present, Mettre à jour installs at once. Without it, the tap only
        // downloads: the row turns to Installer and the package stays at 2.0.
        Ecran.Appuyer("btn_ValiderApp", 0);
        if (!telechargee)
        {
            Attendre("btn_ValiderApp : [Installer]");
            Assert.True(File.Exists(Fichier("Inventaire_2.1.apk")));
        }
        Assert.Equal(telechargee ? "2.1" : "2.0", Paquet("com.exemple.inventaire"));
    }

    [Fact]
    public void Ouverture_LanceLePaquetInstalle()
    {
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        Appareil.Installer("com.exemple.inventaire", "2.1");
        Demarrer();
        AttendreListe();
        Ecran.Appuyer("btn_ValiderApp", 0);
        // Opening is recorded in the device journal under the package name.
        Assert.Contains("Ouverture de com.exemple.inventaire", Appareil.Journal);
    }

    [Fact]
    public void Retour_RafraichitLaListeApresLInstallation()
    {
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        Servir("Inventaire", "2.1", "com.exemple.inventaire", DossierAppareil);
        Demarrer();
        AttendreListe();
        // Installing and coming back must refresh the row to the new version, with an Ouvrir
        // button.
        Ecran.Appuyer("btn_ValiderApp", 0);
        Attendre("btn_ValiderApp : [Ouvrir]");
        Assert.Contains("Version actuelle : 2.1", Ligne(0));
    }

    [Theory]
    [InlineData("1.1")]
    [InlineData("2")]
    public void NouvelleVersion_ProposeEtInstalleBravaDorPlusRecent(string version)
    {
        // Both 1.1 and 2 must count as newer than the running app. The APK is expected to be
        // downloaded before the prompt appears, and btn_Installer installs it.
        Servir("BravaDor", version, "com.bravador.droid");
        Demarrer(api: 28);
        Attendre("Une nouvelle version de BravaDor doit être installée.");
        Assert.True(File.Exists(Fichier($"BravaDor_{version}.apk")));
        Ecran.Appuyer("btn_Installer");
        Assert.Equal(version, Paquet("com.bravador.droid"));
    }

    [Fact]
    public void AccesTousFichiers_OuvreLesParametresUneSeuleFois()
    {
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        // At API 33 the app must get all-files access, opening the settings page exactly once,
        // even after a later download.
        Demarrer(api: 33);
        AttendreListe();
        Assert.True(Appareil.Accordee("android.permission.MANAGE_EXTERNAL_STORAGE"));
        Ecran.Appuyer("btn_ValiderApp", 0);
        Attendre("btn_ValiderApp : [Installer]");
        Assert.Single(Appareil.Journal, m => m.StartsWith("Paramètres"));
    }
}
