// Stand-in for Xamarin.Essentials' Android build (same assembly name and version as the package's
// reference assembly): the device facts, permissions and main thread of the Android stand-in. A
// permission request is granted, as a user tapping Allow.
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Stubs.Android;

namespace Xamarin.Essentials
{
    public enum PermissionStatus { Unknown, Denied, Disabled, Granted, Restricted }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message) : base(message) { }
    }

    public static class DeviceInfo
    {
        /// <summary>The Android version of the stand-in's API level.</summary>
        public static Version Version => Appareil.NiveauApi switch
        {
            >= 33 => new Version(Appareil.NiveauApi - 20, 0),
            32 => new Version(12, 1),
            >= 29 => new Version(Appareil.NiveauApi - 19, 0),
            28 => new Version(9, 0),
            27 or 26 => new Version(8, Appareil.NiveauApi - 26),
            25 or 24 => new Version(7, Appareil.NiveauApi - 24),
            _ => new Version(6, 0),
        };
    }

    public static class MainThread
    {
        public static bool IsMainThread => System.Threading.Thread.CurrentThread == Appareil.FilPrincipal;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread) action();
            else Appareil.Poster(action);
        }
    }

    public static class Platform
    {
        /// <summary>
        /// The empty body keeps nothing of the activity, unlike Xamarin.Essentials, whose Init
        /// records it as the current activity.
        /// </summary>
        public static void Init(Activity activity, Bundle bundle) { }
    }

    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() =>
            new TPermission().RequestAsync();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();
            public abstract Task<PermissionStatus> RequestAsync();
        }

        public class BasePlatformPermission : BasePermission
        {
            protected virtual string Permission => null;

            public override Task<PermissionStatus> CheckStatusAsync() =>
                Task.FromResult(Appareil.Accordee(Permission) ? PermissionStatus.Granted : PermissionStatus.Denied);

            public override Task<PermissionStatus> RequestAsync()
            {
                if (!Appareil.Declaree(Permission))
                    throw new PermissionException("You need to declare using the permission: `" + Permission + "` in your AndroidManifest.xml");
                // A declared permission is granted at once with no prompt, whereas
                // Xamarin.Essentials asks the user, who may refuse.
                Appareil.Accorder(Permission);
                return Task.FromResult(PermissionStatus.Granted);
            }
        }

        public class StorageRead : BasePlatformPermission
        {
            protected override string Permission => "android.permission.READ_EXTERNAL_STORAGE";
        }

        public class StorageWrite : BasePlatformPermission
        {
            protected override string Permission => "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}
