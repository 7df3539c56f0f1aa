// Stand-in for Xamarin.Forms.Platform.Android (no renderer): Forms.Init sets the platform services
// that Forms needs (RuntimePlatform "Android", the main-thread queue) and the system resources;
// the activity runs the app's lifecycle, shows its pages (Appearing) and keeps its alerts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Stubs.Android;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new ServicesPlateforme();
            DependencyService.Register<ISystemResourcesProvider, RessourcesSysteme>();
        }

        sealed class RessourcesSysteme : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        sealed class ServicesPlateforme : IPlatformServices
        {
            public bool IsInvokeRequired => Thread.CurrentThread != Appareil.FilPrincipal;
            /// <summary>
            /// This stub always gives Light, unlike Forms on Android, which follows the system's
            /// night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Device.Android;
            public void BeginInvokeOnMainThread(Action action) => Appareil.Poster(action);
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
            public Color GetNamedColor(string name) => Color.Default;
            /// <summary>
            /// In this stub every view measures as an empty request, unlike a real renderer, so any
            /// size taken from the native measure comes out zero.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri, cancellationToken);
            /// <summary>
            /// Animations throw here, unlike Forms on Android, which runs them through a platform
            /// ticker.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException("Pas d'animation sans rendu");
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            /// <summary>
            /// This stub only logs the URI; Android opens it in another app.
            /// </summary>
            public void OpenUriAction(Uri uri) => Appareil.Dire("Ouverture de " + uri);
            /// <summary>
            /// This stub only logs; on Android the activity finishes.
            /// </summary>
            public void QuitApplication() => Appareil.Dire("Fin de l'application");

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10, NamedSize.Small => 14, NamedSize.Medium => 17, NamedSize.Large => 22,
                NamedSize.Title => 24, NamedSize.Subtitle => 16, NamedSize.Caption => 12, NamedSize.Header => 96,
                _ => 14,
            };

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer minuterie = null;
                minuterie = new Timer(_ => Appareil.Poster(() => { if (!callback()) minuterie.Dispose(); }), null, interval, interval);
            }
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        Application application;
        bool demarree, enPause;

        /// <summary>The alerts shown and not yet answered.</summary>
        public List<AlertArguments> Alertes { get; } = new();

        protected void LoadApplication(Application app)
        {
            application = app;
            MessagingCenter.Subscribe<Page, AlertArguments>(this, "Xamarin.SendAlert", (_, alerte) => Alertes.Add(alerte));
            app.PropertyChanged += (_, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage)) Afficher(app.MainPage);
            };
            // The page appears once the activity is on screen, after its start.
            Appareil.Poster(() => Afficher(app.MainPage));
        }

        /// <summary>Answers the oldest alert, as a tap on one of its buttons.</summary>
        public void Repondre(bool accepter)
        {
            var alerte = Alertes[0];
            Alertes.RemoveAt(0);
            alerte.SetResult(accepter);
        }

        /// <summary>What a renderer does for a page put on screen: it is platform-enabled (its alerts
        /// are sent) and appears; so does each page a NavigationPage brings to the front.</summary>
        static void Afficher(Page page)
        {
            if (page is NavigationPage navigation)
            {
                var courante = navigation.CurrentPage;
                courante.IsPlatformEnabled = true;
                navigation.PropertyChanged += (_, e) =>
                {
                    if (e.PropertyName != nameof(NavigationPage.CurrentPage) || navigation.CurrentPage == courante) return;
                    courante.SendDisappearing();
                    courante = navigation.CurrentPage;
                    courante.IsPlatformEnabled = true;
                    courante.SendAppearing();
                };
            }
            page.IsPlatformEnabled = true;
            page.SendAppearing();
        }

        protected override void OnStart()
        {
            if (!demarree) application?.SendStart();
            demarree = true;
        }

        protected override void OnPause()
        {
            enPause = true;
            application?.SendSleep();
        }

        protected override void OnResume()
        {
            if (enPause) application?.SendResume();
            enPause = false;
        }
    }
}
