/*
 * Asks the user for storage access on Android through Xamarin.Essentials permissions, and uses a
 * platform service on newer OS versions. AskPermission picks its path by OS major version and
 * returns nothing. AskPermissionWithResult checks read and then write access whatever the version,
 * and reports success. Both methods rethrow any exception.
 */
using BravaDor.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

// ReSharper disable once CheckNamespace
namespace BravaDor.Module
{
    class PermissionMod
    {
        /// <summary>
        /// Storage read and write are requested only when the OS major version is below 13; from 13
        /// up the all-files access is checked, and its settings screen opened when not granted.
        /// </summary>
        public static async Task AskPermission()
        {
            try
            {
                // Major is the leading OS version number, so 12.1 gives 12 and takes this branch,
                // while 13.0 goes to the platform service.
                if (DeviceInfo.Version.Major < 13)
                {
                    if (await Permissions.CheckStatusAsync<Permissions.StorageRead>() != PermissionStatus.Granted)
                    {
                        await Permissions.RequestAsync<Permissions.StorageRead>();
                    }

                    if (await Permissions.CheckStatusAsync<Permissions.StorageWrite>() != PermissionStatus.Granted)
                    {
                        await Permissions.RequestAsync<Permissions.StorageWrite>();
                    }
                }
                else
                {
                    // The service is resolved through DependencyService, so the platform project
                    // must register an IPackageManagement implementation.
                    DependencyService.Get<IPackageManagement>().CheckPermissionAndroid13AndAbove();
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        public static async Task<bool> AskPermissionWithResult()
        {
            var status = PermissionStatus.Unknown;
            var result = false;
            try
            {
                status = await Permissions.CheckStatusAsync<Permissions.StorageRead>();
                if (status != PermissionStatus.Granted)
                {
                    status = await Permissions.RequestAsync<Permissions.StorageRead>();
                }

                // status is overwritten here, so the returned value depends only on the write
                // permission; a denied read with a granted write still yields true.
                status = await Permissions.CheckStatusAsync<Permissions.StorageWrite>();
                if (status != PermissionStatus.Granted)
                {
                    status = await Permissions.RequestAsync<Permissions.StorageWrite>();
                }

                if (status == PermissionStatus.Granted)
                {
                    result = true;
                }

                return result;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
