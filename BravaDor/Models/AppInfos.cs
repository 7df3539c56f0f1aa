/*
 * Carries one app's install state: its names, package id, installed and available version strings,
 * and its installed, up-to-date and downloaded flags.
 */
namespace BravaDor.Models;

public class AppInfos
{
    public string NomApp { get; set; }
    public string NomComplet { get; set; }
    public string VersionAppInstallee { get; set; }
    public string VersionAppDisponible { get; set; }
    public bool IsInstalled { get; set; }
    public bool IsUpToDate { get; set; }
    public bool IsDownloaded { get; set; }

    public string NomPackage { get; set; }

    public AppInfos()
    {
    }
}
