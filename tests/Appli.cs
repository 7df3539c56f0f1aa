using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using BravaDor.Data;
using Stubs.Android;
using Stubs.BravaDorService;
using Stubs.Lanceur;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BravaDor.Tests;

/// <summary>
/// Each test gets a fresh device folder and an empty catalogue served on DEMO-451315's port; the
/// app's statics are reset, then the test starts MainActivity as the launcher does.
/// </summary>
public abstract class Appli : IDisposable
{
    static readonly string Racine = Path.Combine(Path.GetTempPath(), "bravador-tests-" + Environment.ProcessId);
    protected static readonly string DossierAppareil = Path.Combine(Racine, "appareil");
    protected static readonly string Catalogue = Path.Combine(Racine, "catalogue");

    static Appli()
    {
        Environment.SetEnvironmentVariable("HOME", DossierAppareil);
        Directory.CreateDirectory(Catalogue);
        ServiceBravaDor.Demarrer("--dossier", Catalogue, "--urls", "https://127.0.0.1:400");
    }

    protected Appli()
    {
        foreach (var dossier in new[] { DossierAppareil, Catalogue })
        {
            if (Directory.Exists(dossier)) Directory.Delete(dossier, true);
            Directory.CreateDirectory(dossier);
        }
        Environment.SetEnvironmentVariable("APPAREIL_API", null);
        Appareil.Journal.Clear();
        DataApp.MustVerifyNewVersion = true;
        DataApp.CodeClient = "";
        // The pages of earlier tests no longer hear RefreshPage.
        ((IDictionary)typeof(MessagingCenter).GetField("_subscriptions", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(MessagingCenter.Instance)).Clear();
    }

    /// <summary>Lets what the test started finish, so that nothing of it reaches the next test.</summary>
    public void Dispose() => Calme();

    /// <summary>Runs the main thread until nothing more comes for a while.</summary>
    protected static void Calme()
    {
        while (Appareil.Executer(TimeSpan.FromMilliseconds(300))) { }
    }

    protected static string Fichier(string nom) => Path.Combine(DossierAppareil, nom);

    /// <summary>An APK of the catalogue: a zip holding its plain-text manifest.</summary>
    protected static void Servir(string nomApp, string version, string paquet, string dossier = null)
    {
        using var zip = ZipFile.Open(Path.Combine(dossier ?? Catalogue, $"{nomApp}_{version}.apk"), ZipArchiveMode.Create);
        using var manifeste = new StreamWriter(zip.CreateEntry("AndroidManifest.xml").Open());
        manifeste.Write($"<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\"{paquet}\" android:versionName=\"{version}\" />");
    }

    protected static void Demarrer(string config = "DEMO-451315", int api = 33)
    {
        Environment.SetEnvironmentVariable("APPAREIL_API", api.ToString());
        if (config != null) File.WriteAllText(Fichier("Config"), config);
        Ecran.Demarrer();
    }

    /// <summary>Runs the main thread until the condition holds; false when 20 s ran out first.</summary>
    protected static bool Pomper(Func<bool> condition)
    {
        var fin = DateTime.UtcNow.AddSeconds(20);
        while (!condition())
        {
            if (DateTime.UtcNow > fin) return false;
            Appareil.Executer(TimeSpan.FromMilliseconds(20));
        }
        return true;
    }

    protected static void Attendre(string texte) =>
        Assert.True(Pomper(() => Ecran.Texte().Contains(texte)), "Attendu : " + texte + "\n" + Ecran.Texte());

    /// <summary>Waits for the list, and for the refresh that the return from the settings asks.</summary>
    protected static void AttendreListe()
    {
        Attendre("-- ligne 0");
        Calme();
    }

    /// <summary>The texts of one row of the application list, as the screen shows them.</summary>
    protected static string Ligne(int numero) =>
        Ecran.Texte().Split("-- ligne ").Single(l => l.StartsWith(numero + "\n"));

    protected static string Paquet(string nom) => Appareil.Paquets().GetValueOrDefault(nom);
}
