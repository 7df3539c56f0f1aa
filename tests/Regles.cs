/*
 * Checks the rules behind the app's screens: which line of Config gives the client code, how a bad
 * entered code is refused, which button and message a list row shows for each installed version
 * and downloaded APK, and how downloading, the service and installing fail or branch. Each test
 * sets up the catalogue and device folder with Appli's helpers and starts MainActivity with
 * Demarrer. It then pumps the main thread through Attendre or AttendreListe before reading Ecran's
 * text, so a check only runs once the awaited text has appeared, and fails if 20 s pass first.
 */
using System.IO;
using BravaDor.Views;
using Stubs.Android;
using Stubs.Lanceur;
using Xamarin.Forms;
using Xunit;

namespace BravaDor.Tests;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class Regles : Appli
{
    /// <summary>
    /// A blank first line leaves the code empty, so the code entry screen shows even though a valid
    /// code follows. Spaces around the code on the first line are expected to be trimmed, which
    /// reaches the list.
    /// </summary>
    [Theory]
    [InlineData("\nDEMO-451315\n", "Veuillez saisir le code client")]
    [InlineData("  DEMO-451315  \n", "Liste des applications")]
    public void Config_SeuleLaPremiereLigneDonneLeCode(string config, string ecran)
    {
        Demarrer(config);
        Attendre(ecran);
    }

    [Theory]
    [InlineData("   ", "Veuillez saisir un code client.")]
    [InlineData("xyz", "Le code client \"xyz\" n'existe pas.")]
    public void SaisieCode_RefuseUnCodeVideOuInconnu(string saisie, string message)
    {
        // An empty Config file gives no client code, so the code entry page opens.
        Demarrer("");
        Attendre("Veuillez saisir le code client");
        Ecran.Saisir("ent_SaisieCodeClient", saisie);
        Ecran.Appuyer("btn_ValiderCodeClient");
        Attendre(message);
        // A refused code must leave Config as empty as it was.
        Assert.Equal("", File.ReadAllText(Fichier("Config")));
    }

    /// <summary>
    /// The catalogue serves 2.10. The rows show that versions are compared part by part as numbers:
    /// 2.9 is older than 2.10, and 2 counts as older. 2.11-beta counts as up to date. An
    /// uninstalled package shows version 0.
    /// </summary>
    [Theory]
    [InlineData(null, false, "[Télécharger]", "L'application peut être téléchargée.")]
    [InlineData(null, true, "[Installer]", "L'application est prête à être installée.")]
    [InlineData("2.9", false, "[Mettre à jour]", "L'application peut être téléchargée.")]
    [InlineData("2.9", true, "[Mettre à jour]", "L'application est prête à être installée.")]
    [InlineData("2.10", false, "[Ouvrir]", "L'application est à jour.")]
    [InlineData("2.11", false, "[Ouvrir]", "L'application est à jour.")]
    [InlineData("2", false, "[Mettre à jour]", "L'application peut être téléchargée.")]
    [InlineData("2.11-beta", false, "[Ouvrir]", "L'application est à jour.")]
    public void Liste_EtatSelonVersionInstalleeEtApkTelecharge(string installee, bool telechargee, string bouton, string message)
    {
        Servir("Inventaire", "2.10", "com.exemple.inventaire");
        // An APK under the device folder is what the app takes as already downloaded.
        if (telechargee) Servir("Inventaire", "2.10", "com.exemple.inventaire", DossierAppareil);
        if (installee != null) Appareil.Installer("com.exemple.inventaire", installee);
        Demarrer();
        AttendreListe();
        Assert.Contains("Version actuelle : " + (installee ?? "0") + "\n", Ligne(0));
        Assert.Contains("btn_ValiderApp : " + bouton, Ligne(0));
        Assert.Contains(message, Ligne(0));
    }

    [Fact]
    public void Liste_BravaDorAJourNeMontrePasOuvrir()
    {
        // BravaDor itself at 1.0 in the catalogue must not count as newer than the running app, so
        // no Ouvrir button and no install page appear.
        Servir("BravaDor", "1.0", "com.bravador.droid");
        Demarrer();
        AttendreListe();
        Assert.Contains("L'application est à jour.", Ligne(0));
        Assert.DoesNotContain("btn_ValiderApp", Ligne(0));
        Assert.IsNotType<frmInstallBravaDor>(Application.Current.MainPage);
    }

    [Theory]
    [InlineData("DEMO-451315", "Aucune application disponible.")]
    [InlineData("NAUL-1412112", "Service distant injoignable.")]
    public void Liste_CatalogueVideOuServiceInjoignable(string code, string message)
    {
        // The DEMO code reaches the empty catalogue that Appli serves, while this other code is
        // expected to find no service.
        Demarrer(code);
        Attendre(message);
    }

    [Fact]
    public void Telechargement_UnNomCompletAvecCheminNEstPasEnregistre()
    {
        // The test takes this entry as row 0. A name holding a path must raise an error alert and
        // write nothing, while the next row still downloads normally.
        Servir("..\\Intrus", "1.0", "com.exemple.intrus");
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        Demarrer();
        AttendreListe();
        Ecran.Appuyer("btn_ValiderApp", 0);
        Attendre("[Alerte] Erreur");
        Ecran.Appuyer("btn_ValiderApp", 1);
        Attendre("btn_ValiderApp : [Installer]");
        Assert.Equal(new[] { Fichier("Inventaire_2.1.apk") }, Directory.GetFiles(DossierAppareil, "*.apk"));
    }

    [Fact]
    public void Telechargement_UnSecondPendantLePremierEstRefuse()
    {
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        Servir("Livraison", "1.3", "com.exemple.livraison");
        Demarrer();
        AttendreListe();
        // Nothing pumps the main thread between the two taps, so the first download is still
        // running when the second is asked.
        Ecran.Appuyer("btn_ValiderApp", 0);
        Ecran.Appuyer("btn_ValiderApp", 1);
        Attendre("Un téléchargement est actuellement en cours. Veuillez attendre la fin du téléchargement.");
        Attendre("btn_ValiderApp : [Installer]");
        // Lets any late work settle before checking that the refused download wrote no file.
        Calme();
        Assert.False(File.Exists(Fichier("Livraison_1.3.apk")));
    }

    [Theory]
    [InlineData(28)]
    [InlineData(23)]
    public void Installation_ParLeCheminDuNiveauApi(int api)
    {
        // API levels 28 and 23 lead the app down different install paths, and both must end with
        // the package at 2.1.
        Servir("Inventaire", "2.1", "com.exemple.inventaire");
        Servir("Inventaire", "2.1", "com.exemple.inventaire", DossierAppareil);
        Demarrer(api: api);
        AttendreListe();
        Ecran.Appuyer("btn_ValiderApp", 0);
        Assert.Equal("2.1", Paquet("com.exemple.inventaire"));
    }
}
