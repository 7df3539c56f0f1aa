/*
 * Holds static values shared across the app: a platform tag computed on each read, startup flags,
 * French button captions, the config file name and the current client code, plus the list of
 * client codes that are accepted. The fields are public and mutable, so any code may change them.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace BravaDor.Data;

public static class DataApp
{
    /// <summary>
    /// Recomputed on every read: returns "Droid" when Xamarin.Forms reports Android, and an empty
    /// string on any other platform, including iOS.
    /// </summary>
    public static string OS
    {
        get
        {
            var os = "";
            if (Device.RuntimePlatform == Device.Android)
            {
                os = "Droid";
            }
            else
            {
                os = "";
            }
            
            return os;
        }
    }    
    
    /// <summary>
    /// Starts true each time the process starts, because static fields are initialized again on
    /// every launch.
    /// </summary>
    public static bool lancementApp = true;

    /// <summary>
    /// The app's local folder, recorded when the app starts.
    /// </summary>
    public static string AppLocalFolder = "";

    /// <summary>
    /// True until a newer BravaDor has been offered for install.
    /// </summary>
    public static bool MustVerifyNewVersion = true;
    
    /// <summary>
    /// Captions for the install, update, open and download actions, in French.
    /// </summary>
    public static string btnInstaller = "Installer";
    public static string btnMaJ = "Mettre à jour";
    public static string btnLancer = "Ouvrir";
    public static string btn_Telecharger = "Télécharger";

    public static string ConfigFileName = "Config";
    /// <summary>
    /// Empty until a client code is set; it can be checked against ListCodeClient.
    /// </summary>
    public static string CodeClient = "";

    //Liste des code clients autorisés
    public static List<string> ListCodeClient = new List<string>()
    {
        "<CLIENT_CODE_01>",
        "<CLIENT_CODE_02>",
        "<CLIENT_CODE_03>",
        "<CLIENT_CODE_04>",
        "<CLIENT_CODE_05>",
        "<CLIENT_CODE_06>",
        "<CLIENT_CODE_07>",
        "<CLIENT_CODE_08>",
        "<CLIENT_CODE_09>",
        "<CLIENT_CODE_10>",
        "<CLIENT_CODE_11>",
        "<CLIENT_CODE_12>",
        "<CLIENT_CODE_13>",
        "<CLIENT_CODE_14>",
        "<CLIENT_CODE_15>",
        "<CLIENT_CODE_16>",
        "<CLIENT_CODE_17>",
        "<CLIENT_CODE_18>",
        "<CLIENT_CODE_19>",
        "<CLIENT_CODE_20>",
        "<CLIENT_CODE_21>",
        "<CLIENT_CODE_22>",
        "<CLIENT_CODE_23>",
        "<CLIENT_CODE_24>",
        "<CLIENT_CODE_25>",
        "<CLIENT_CODE_26>",
        "<CLIENT_CODE_27>",
        "<CLIENT_CODE_28>",
        "<CLIENT_CODE_29>",
        "<CLIENT_CODE_30>",
        "<CLIENT_CODE_31>",
        "<CLIENT_CODE_32>",
        "<CLIENT_CODE_33>",
        "<CLIENT_CODE_34>",
        "<CLIENT_CODE_35>",
        "<CLIENT_CODE_36>",
        "<CLIENT_CODE_37>",
        "<CLIENT_CODE_38>",
        "<CLIENT_CODE_39>",
        "<CLIENT_CODE_40>",
        "<CLIENT_CODE_41>",
        "<CLIENT_CODE_42>",
        "<CLIENT_CODE_43>",
        "<CLIENT_CODE_44>"
    };
}
