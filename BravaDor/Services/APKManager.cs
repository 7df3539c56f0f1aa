using BravaDor.BravaDorServiceWeb;
using BravaDor.Data;
using BravaDor.Module;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace BravaDor.Services;

/// <summary>
/// Looks for a BravaDor version newer than the installed one in the customer's catalogue.
/// </summary>
public class APKManager
{
    /// <summary>
    /// Downloads the served BravaDor when it is newer than the installed one and returns the saved
    /// file name; returns "" when there is nothing to install, no code stored or no service.
    /// </summary>
    public async Task<string> downloadLastVersionMustBeInstall()
    {
        if (DataApp.CodeClient == "")
        {
            return "";
        }

        try
        {
            IBravaDorService service = new BravaDorServiceClient(DonneesConnexion.BindDlApp, DonneesConnexion.EndP);
            List<BravaDorApp> listeApp = await Task.Factory.FromAsync(service.BeginCheckApplicationAvailable, service.EndCheckApplicationAvailable, DataApp.OS, null);

            // Même comparaison que MessAppAJour pour reconnaître BravaDor
            BravaDorApp bravaDor = listeApp.FirstOrDefault(a => a.NomApp.Trim().ToUpper() == "BRAVADOR");
            if (bravaDor == null)
            {
                return "";
            }

            var appInstallee = DependencyService.Get<IPackageManagement>().CheckApplicationInstalledByName(new List<string> { bravaDor.NomApp }).FirstOrDefault();
            if (appInstallee == null || VersionMod.LireVersion(bravaDor.VersionApp).CompareTo(VersionMod.LireVersion(appInstallee.VersionAppInstallee)) <= 0)
            {
                return "";
            }

            BravaDorApp apk = await Task.Factory.FromAsync(service.BeginGetApplication, service.EndGetApplication, bravaDor.NomComplet, DataApp.OS, null);
            if (apk == null || apk.ApkApp == null || apk.ApkApp.Length == 0)
            {
                return "";
            }

            DependencyService.Get<IFileAndDirectoryManager>().SaveFile(apk.ApkApp, apk.NomComplet);
            return apk.NomComplet;
        }
        catch (Exception)
        {
            return "";
        }
    }
}
