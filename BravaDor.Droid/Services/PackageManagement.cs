/*
 * Queries installed packages, asks for all-files access, installs APKs and launches installed
 * apps, and is registered as a Xamarin.Forms dependency. InstallApp reads the APK by name from the
 * documents folder where downloads are saved. It picks one of three install routes by SDK level.
 * CheckApplicationInstalledByName yields the package names that LancerApp takes.
 */
using Android.Content.PM;
using Android.Net;
using AndroidX.Core.Content;
using BravaDor.Models;
using BravaDor.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Java.IO;

[assembly: Xamarin.Forms.Dependency(typeof(BravaDor.Droid.Services.PackageManagement))]

namespace BravaDor.Droid.Services
{
    public class PackageManagement : IPackageManagement
    {
        private string pathRepDownload = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
        public List<AppInfos> CheckApplicationInstalledByName(List<string> listeNomApp)
        {
            List<AppInfos> listApps = new List<AppInfos>();
            var cntx = Android.App.Application.Context;
            var pkgManager = cntx.PackageManager;
            List<ApplicationInfo> installedApps = pkgManager.GetInstalledApplications(PackageInfoFlags.MatchAll).ToList();
            foreach (string appName in listeNomApp)
            {
                // Matching is a case-insensitive substring test on package names, and the first
                // hit wins: "shop" matches "com.example.shopapp". Names with no match are dropped,
                // so the result can be shorter than the input list.
                var desiredApp = installedApps.FirstOrDefault(a => a.PackageName.ToUpper().Contains(appName.ToUpper()));

                if (desiredApp != null)
                {
                    AppInfos appInfos = new AppInfos();
                    // Only the installed version is read here; the available version is set to
                    // "0".
                    var packageInf = pkgManager.GetPackageInfo(desiredApp.PackageName, PackageInfoFlags.MetaData);
                    appInfos.NomApp = appName;
                    appInfos.VersionAppInstallee = packageInf.VersionName;
                    appInfos.VersionAppDisponible = "0";
                    appInfos.NomPackage = desiredApp.PackageName;
                    listApps.Add(appInfos);
                }
            }
            return listApps;
        }


		//Verification des autorisation pour les Appareil Android 11 et plus
		public void CheckPermissionAndroid13AndAbove()
		{
			if (Android.OS.Build.VERSION.SdkInt >=  Android.OS.BuildVersionCodes.R)
			{
				// Without all-files access, the system settings screen for it is opened; the
				// method does not wait for the user's choice.
				if (!Android.OS.Environment.IsExternalStorageManager)
				{
                    
					Intent myIntent = new Intent(Android.Provider.Settings.ActionManageAllFilesAccessPermission);
					MainActivity.MainInstance.StartActivity(myIntent);
				}
			}
		}

        //Installation des application
        public void InstallApp(string appName)
        {
            var context = Android.App.Application.Context;
            // The FileProvider authority is the app's own package name plus ".provider"; the APK's
            // content URI on Android 7 and later is built under it.
            string providerName = context.ApplicationContext.PackageName + ".provider";

            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.Q)
            {
                Java.IO.File file = new Java.IO.File(Path.Combine(pathRepDownload, appName));
                var apkUri = FileProvider.GetUriForFile(context, providerName, file);

                Intent openIntent = new Intent(Intent.ActionView);
                openIntent.SetDataAndType(apkUri, "application/vnd.android.package-archive");
                openIntent.SetFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.NewTask);

                var packageInstaller = context.PackageManager.PackageInstaller;
                // From Android 10 the APK is streamed into a PackageInstaller session instead of
                // being handed to an install activity.
                var sessionId = packageInstaller.CreateSession(new PackageInstaller.SessionParams(PackageInstallMode.FullInstall));

                using (var session = packageInstaller.OpenSession(sessionId))
                {
                    // Offset 0 and length -1 write the whole stream without declaring its size in
                    // advance.
                    using (var packageInSession = session.OpenWrite("package", 0, -1))
                    {
                        using (var inputStream = context.ContentResolver.OpenInputStream(apkUri))
                        {
                            inputStream.CopyTo(packageInSession);
                        }
                    }

                    // Commit starts the install and passes the pending intent, which wraps
                    // openIntent, as the sender for the result; Immutable gives the mutability
                    // flag that recent Android versions demand.
                    session.Commit(Android.App.PendingIntent.GetActivity(context, 0, openIntent, Android.App.PendingIntentFlags.UpdateCurrent
                    | Android.App.PendingIntentFlags.Immutable).IntentSender);
                }
            }
            else
            {

                if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.N)
                {
                    Java.IO.File file = new Java.IO.File(Path.Combine(pathRepDownload, appName));
                    var apkUri = FileProvider.GetUriForFile(context, providerName, file);
                    // Android 7 to 9 hand a content URI to the system installer and grant it read
                    // access; NewTask is needed because the application context is not an
                    // activity.
                    Intent install = new Intent(Intent.ActionInstallPackage);
                    install.SetData(apkUri);
                    install.SetFlags(ActivityFlags.GrantReadUriPermission);
                    install.AddFlags(ActivityFlags.NewTask);
                    context.StartActivity(install);
                }
                else
                {
                    Intent intent = new Intent(Intent.ActionView);
                    // Before Android 7 a plain file URI is accepted, so no FileProvider is
                    // involved.
                    Android.Net.Uri uri = Android.Net.Uri.FromFile(new Java.IO.File(Path.Combine(pathRepDownload, appName)));
                    intent.SetDataAndType(uri, "application/vnd.android.package-archive");
                    intent.SetFlags(ActivityFlags.NewTask);
                    context.StartActivity(intent);
                }
            }
        }

        public void LancerApp(string packageName)
        {
            try
            {
                // For a package with no launch intent this returns null and the next call throws;
                // the empty catch absorbs that and any other failure, so the caller gets no signal
                // of whether the app started.
                Android.Content.Intent intent = Android.App.Application.Context.PackageManager.GetLaunchIntentForPackage(packageName);
                intent.SetFlags(ActivityFlags.NoAnimation);
                Intent.CreateChooser(intent, "SR");
                intent.AddFlags(ActivityFlags.NewTask);
                Android.App.Application.Context.StartActivity(intent);
            }
            catch
            {

            }
        }
    }
}
