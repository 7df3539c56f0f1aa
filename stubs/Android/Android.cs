// Stand-in for the parts of Mono.Android and AndroidX.Core that BravaDor calls, working on the
// device stand-in (Appareil): packages, installer sessions, intents, FileProvider, API level.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Stubs.Android;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity : Context
    {
        internal void Create(Android.OS.Bundle etat) => OnCreate(etat);
        internal void Start() => OnStart();
        internal void Resume() => OnResume();
        internal void Pause() => OnPause();
        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
    }

    public class Application : Context
    {
        public static Context Context { get; } = new Application();
    }

    [Flags]
    public enum PendingIntentFlags { Immutable = 67108864, UpdateCurrent = 134217728 }

    public sealed class PendingIntent
    {
        public IntentSender IntentSender { get; private init; }

        /// <summary>
        /// This stub ignores the context, request code, intent and flags, and the sender starts
        /// nothing. On Android, the pending intent starts the given intent.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) =>
            new() { IntentSender = new IntentSender() };
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        public virtual Context ApplicationContext => Android.App.Application.Context;
        public virtual string PackageName => Appareil.NomPaquet;
        public virtual Android.Content.PM.PackageManager PackageManager { get; } = new();
        public virtual ContentResolver ContentResolver { get; } = new();
        public virtual void StartActivity(Intent intent) => Appareil.Lancer(intent);
    }

    public sealed class ContentResolver
    {
        public Stream OpenInputStream(Android.Net.Uri uri) =>
            File.OpenRead(uri.Scheme == "content" ? AndroidX.Core.Content.FileProvider.Chemin(uri) : uri.Path);
    }

    [Flags]
    public enum ActivityFlags { GrantReadUriPermission = 1, NoAnimation = 65536, NewTask = 268435456 }

    public class Intent
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionInstallPackage = "android.intent.action.INSTALL_PACKAGE";
        public const string ActionChooser = "android.intent.action.CHOOSER";

        public Intent(string action) => Action = action;
        public string Action { get; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }
        public string Package { get; set; }

        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        /// <summary>
        /// This stub drops the flags, and AddFlags does the same. Android keeps them on the intent,
        /// so here NewTask or GrantReadUriPermission change nothing.
        /// </summary>
        public Intent SetFlags(ActivityFlags flags) => this;
        public Intent AddFlags(ActivityFlags flags) => this;
        /// <summary>
        /// This stub drops the target and title, unlike Android, which wraps the target in the
        /// chooser. Appareil.Lancer has no branch for a chooser, so starting one here throws
        /// ActivityNotFoundException.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => new(ActionChooser);
    }

    public sealed class IntentSender
    {
        internal IntentSender() { }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags { MetaData = 128, MatchAll = 131072 }

    public enum PackageInstallMode { FullInstall = 1 }

    public class ApplicationInfo
    {
        public string PackageName { get; init; }
    }

    public class PackageInfo
    {
        public string VersionName { get; init; }
    }

    public class PackageManager
    {
        public PackageInstaller PackageInstaller { get; } = new();

        public IList<ApplicationInfo> GetInstalledApplications(PackageInfoFlags flags) =>
            Appareil.Paquets().Keys.Select(p => new ApplicationInfo { PackageName = p }).ToList();

        /// <summary>
        /// An unknown package throws InvalidOperationException in this stub, not
        /// PackageManager.NameNotFoundException as on Android, so a catch for that type misses it.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) =>
            Appareil.Paquets().TryGetValue(packageName, out var version)
                ? new PackageInfo { VersionName = version }
                : throw new InvalidOperationException("NameNotFoundException: " + packageName);

        public Intent GetLaunchIntentForPackage(string packageName) =>
            Appareil.Paquets().ContainsKey(packageName) ? new Intent(Intent.ActionMain) { Package = packageName } : null;
    }

    public class PackageInstaller
    {
        readonly Dictionary<int, Session> sessions = new();

        public int CreateSession(SessionParams @params)
        {
            sessions.Add(sessions.Count + 1, new Session());
            return sessions.Count;
        }

        public Session OpenSession(int sessionId) => sessions[sessionId];

        public class SessionParams
        {
            public SessionParams(PackageInstallMode mode) { }
        }

        public class Session : IDisposable
        {
            readonly List<MemoryStream> parties = new();

            public Stream OpenWrite(string name, long offsetBytes, long lengthBytes)
            {
                parties.Add(new MemoryStream());
                return parties[^1];
            }

            /// <summary>Installs what was written, as the system installer does once it is confirmed.</summary>
            public void Commit(IntentSender statusReceiver)
            {
                // This stub ignores statusReceiver, unlike Android, which sends the session's
                // result to it.
                Appareil.InstallerApk(new MemoryStream(parties.SelectMany(p => p.ToArray()).ToArray()));
                Appareil.SortirEtRevenir();
            }

            public void Dispose() { }
        }
    }
}

namespace Android.Net
{
    public sealed class Uri
    {
        readonly System.Uri uri;
        Uri(string texte) => uri = new System.Uri(texte);
        public static Uri Parse(string uriString) => new(uriString);
        public static Uri FromFile(Java.IO.File file) => new("file://" + file.AbsolutePath);
        public string Scheme => uri.Scheme;
        public string Authority => uri.Authority;
        public string Path => System.Uri.UnescapeDataString(uri.AbsolutePath);
        public override string ToString() => uri.AbsoluteUri;
    }
}

namespace Android.OS
{
    public sealed class Bundle { }

    public enum BuildVersionCodes { N = 24, Q = 29, R = 30 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)Appareil.NiveauApi;
        }
    }

    public static class Environment
    {
        public static bool IsExternalStorageManager => Appareil.Accordee("android.permission.MANAGE_EXTERNAL_STORAGE");
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionManageAllFilesAccessPermission = "android.settings.MANAGE_ALL_FILES_ACCESS_PERMISSION";
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>Library resource ids need no update here: the designer's values stand.</summary>
        public static void UpdateIdValues() { }
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string pathname) => AbsolutePath = System.IO.Path.GetFullPath(pathname);
        public string AbsolutePath { get; }
    }
}

namespace AndroidX.Core.Content
{
    public class FileProvider
    {
        /// <summary>
        /// The roots that the manifest's provider declares in its FILE_PROVIDER_PATHS resource;
        /// files-path is the app's files folder (the documents folder).
        /// </summary>
        static IEnumerable<(string Nom, string Racine)> Racines(string authority)
        {
            var fournisseur = Appareil.Manifeste.Element("application")?.Elements("provider")
                .FirstOrDefault(p => (string)p.Attribute(Appareil.Ns + "authorities") == authority)
                ?? throw new ArgumentException("Couldn't find meta-data for provider with authority " + authority);
            var ressource = (string)fournisseur.Elements("meta-data").Single().Attribute(Appareil.Ns + "resource");
            var chemins = XDocument.Load(Appareil.Ressource("Resources/" + ressource.TrimStart('@') + ".xml")).Root;
            // This stub reads only files-path roots. AndroidX FileProvider also accepts
            // cache-path, external-path and others, which match nothing here.
            return chemins.Elements("files-path").Select(e => ((string)e.Attribute("name"),
                Path.GetFullPath(Path.Combine(Appareil.Dossier, (string)e.Attribute("path") ?? "."))));
        }

        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            foreach (var (nom, racine) in Racines(authority))
            {
                var relatif = Path.GetRelativePath(racine, file.AbsolutePath);
                if (!relatif.StartsWith(".."))
                    return Android.Net.Uri.Parse($"content://{authority}/{nom}/{System.Uri.EscapeDataString(relatif)}");
            }
            throw new ArgumentException("Failed to find configured root that contains " + file.AbsolutePath);
        }

        internal static string Chemin(Android.Net.Uri uri)
        {
            var morceaux = uri.Path.TrimStart('/').Split('/', 2);
            var racine = Racines(uri.Authority).Single(r => r.Nom == morceaux[0]).Racine;
            return Path.Combine(racine, morceaux[1]);
        }
    }
}
