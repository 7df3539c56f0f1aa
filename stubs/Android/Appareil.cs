// Stand-in for the Android device (not Android itself): its storage is one folder, $HOME, which
// Environment.SpecialFolder.MyDocuments gives as on a device (on Linux .NET gives
// $XDG_DOCUMENTS_DIR, so the device sets it to $HOME); installed packages and granted permissions
// are kept there under .appareil/; its API level is the setting APPAREIL_API (default 33); its main
// thread runs a queue. An APK here is a zip holding a plain-text AndroidManifest.xml.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;

namespace Stubs.Android;

public static class Appareil
{
    public static readonly XNamespace Ns = "http://schemas.android.com/apk/res/android";
    static readonly BlockingCollection<Action> file = new();

    static Appareil() => Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Environment.GetEnvironmentVariable("HOME"));

    public static string Dossier => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    public static int NiveauApi => int.TryParse(Environment.GetEnvironmentVariable("APPAREIL_API"), out var n) ? n : 33;
    public static Thread FilPrincipal { get; private set; }
    public static Activity ActiviteCourante { get; private set; }
    public static List<string> Journal { get; } = new();
    public static event Action<string> Message;

    /// <summary>The app's AndroidManifest.xml, copied beside its assemblies.</summary>
    public static XElement Manifeste { get; } = XDocument.Load(Ressource("AndroidManifest.xml")).Root;
    public static string NomPaquet => (string)Manifeste.Attribute("package");
    public static string Ressource(string nom) => Path.Combine(AppContext.BaseDirectory, nom);

    static string Fichier(string nom)
    {
        var dossier = Path.Combine(Dossier, ".appareil");
        Directory.CreateDirectory(dossier);
        var chemin = Path.Combine(dossier, nom);
        if (!File.Exists(chemin)) File.WriteAllText(chemin, "");
        return chemin;
    }

    public static void Dire(string texte)
    {
        Journal.Add(texte);
        Message?.Invoke(texte);
    }

    // Installed packages: one "package versionName" line each.
    public static Dictionary<string, string> Paquets() =>
        File.ReadAllLines(Fichier("paquets")).Select(l => l.Split(' ')).ToDictionary(p => p[0], p => p[1]);

    public static void Installer(string paquet, string version)
    {
        var paquets = Paquets();
        paquets[paquet] = version;
        File.WriteAllLines(Fichier("paquets"), paquets.Select(p => p.Key + " " + p.Value));
        Dire($"Installation de {paquet} {version}");
    }

    public static void InstallerApk(Stream apk)
    {
        using var zip = new ZipArchive(apk);
        using var manifeste = zip.GetEntry("AndroidManifest.xml")?.Open()
            ?? throw new InvalidDataException("APK sans AndroidManifest.xml");
        var racine = XDocument.Load(manifeste).Root;
        Installer((string)racine.Attribute("package"), (string)racine.Attribute(Ns + "versionName"));
    }

    public static bool Accordee(string permission) => File.ReadAllLines(Fichier("permissions")).Contains(permission);

    public static void Accorder(string permission)
    {
        if (!Accordee(permission)) File.AppendAllLines(Fichier("permissions"), new[] { permission });
    }

    public static bool Declaree(string permission) =>
        Manifeste.Elements("uses-permission").Any(p => (string)p.Attribute(Ns + "name") == permission);

    // Main thread: a queue that the launcher (or a test) runs.
    public static void Poster(Action action) => file.Add(action);

    /// <summary>Runs one queued action, waiting for one at most the given time.</summary>
    public static bool Executer(TimeSpan attente)
    {
        if (!file.TryTake(out var action, attente)) return false;
        action();
        return true;
    }

    /// <summary>
    /// Starts the activity marked MainLauncher in the app's assembly on this thread, which becomes
    /// the main thread; the app itself is installed first on a fresh device, from its manifest.
    /// </summary>
    public static Activity Demarrer(Assembly app)
    {
        while (file.TryTake(out _)) { }
        FilPrincipal = Thread.CurrentThread;
        SynchronizationContext.SetSynchronizationContext(new ContexteFilPrincipal());
        if (!Paquets().ContainsKey(NomPaquet))
            Installer(NomPaquet, (string)Manifeste.Attribute(Ns + "versionName"));

        var type = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
        ActiviteCourante = (Activity)Activator.CreateInstance(type);
        ActiviteCourante.Create(null);
        ActiviteCourante.Start();
        ActiviteCourante.Resume();
        return ActiviteCourante;
    }

    public static void Veille() => ActiviteCourante.Pause();
    public static void Reprise() => ActiviteCourante.Resume();

    /// <summary>Another activity comes to the front, then the user comes back to the app.</summary>
    public static void SortirEtRevenir() => Poster(() => { Veille(); Reprise(); });

    /// <summary>What Context.StartActivity does with an intent.</summary>
    public static void Lancer(Intent intent)
    {
        if (intent.Action == Intent.ActionInstallPackage
            || intent.Action == Intent.ActionView && intent.Type == "application/vnd.android.package-archive")
        {
            if (intent.Data.Scheme == "file" && NiveauApi >= 24)
                throw new InvalidOperationException("FileUriExposedException: " + intent.Data + " exposed beyond app through Intent.getData()");
            using var apk = Application.Context.ContentResolver.OpenInputStream(intent.Data);
            InstallerApk(apk);
        }
        else if (intent.Action == global::Android.Provider.Settings.ActionManageAllFilesAccessPermission)
        {
            Dire("Paramètres : accès à tous les fichiers accordé");
            Accorder("android.permission.MANAGE_EXTERNAL_STORAGE");
        }
        else if (intent.Action == Intent.ActionMain && intent.Package != null)
        {
            Dire("Ouverture de " + intent.Package);
        }
        else
        {
            throw new InvalidOperationException("ActivityNotFoundException: " + intent.Action);
        }
        SortirEtRevenir();
    }

    sealed class ContexteFilPrincipal : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object state) => Poster(() => d(state));
        public override SynchronizationContext CreateCopy() => this;
    }
}
