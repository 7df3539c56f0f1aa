/*
 * Platform package operations: install state for named apps, installing and launching apps, and
 * the storage-access check on Android 13 and above.
 */
using System.Collections.Generic;
using BravaDor.Models;

namespace BravaDor.Services;

public interface IPackageManagement
{
    public List<AppInfos> CheckApplicationInstalledByName(List<string> listeNomApp);
    public void InstallApp(string appName);
    void LancerApp(string packageName);
    void CheckPermissionAndroid13AndAbove();
}
