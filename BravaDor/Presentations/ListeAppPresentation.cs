/*
 * Per-app view model for a list row that turns an AppInfos record into bound label texts, a status
 * message and a button caption. The constructor copies names and versions, then picks one of the
 * status methods from the installed, up-to-date and downloaded flags. The status methods can also
 * be called later to move the row to another state. Every bound setter goes through the generic
 * RaisePropertyChanged, so the view is notified only when a value actually changes.
 */
using BravaDor.Data;
using BravaDor.Models;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BravaDor.Presentations
{
    public class ListeAppPresentation : INotifyPropertyChanged
    {
        private string btnInstaller = DataApp.btnInstaller;
        private string btnMaJ = DataApp.btnMaJ;
        private string btnLancer = DataApp.btnLancer;
        private string btnTelecharger = DataApp.btn_Telecharger;
        private const string messAppAJour = "L'application est à jour.";
        private const string messAppAInstallee = "L'application est prête à être installée.";
        private const string messAppATelecharger = "L'application peut être téléchargée.";
        private const string messAppTelechargementEnCours = "L'application est en cours de téléchargement. (plusieurs minutes)";

        /// <summary>
        /// Public field copied from app.IsDownloaded; unlike the bound properties it raises no
        /// change notification.
        /// </summary>
        public bool IsDonwloaded;

        public string NomComplet { get; set; }

        public string NomPackage { get; set; }

        private string lbl_NomApp_Text = string.Empty;
        public string Lbl_NomApp_Text
        {
            get
            {
                return lbl_NomApp_Text;
            }
            set
            {
                RaisePropertyChanged(ref lbl_NomApp_Text, value);
            }
        }


        private string lbl_VersionAppActuelle_Text = string.Empty;
        public string Lbl_VersionAppActuelle_Text
        {
            get
            {
                return lbl_VersionAppActuelle_Text;
            }
            set
            {
                RaisePropertyChanged(ref lbl_VersionAppActuelle_Text, value);
            }
        }

        private string lbl_VersionAppDisponible_Text = string.Empty;
        public string Lbl_VersionAppDisponible_Text
        {
            get
            {
                return lbl_VersionAppDisponible_Text;
            }
            set
            {
                RaisePropertyChanged(ref lbl_VersionAppDisponible_Text, value);
            }
        }

        private string btn_ValiderApp_Text = string.Empty;
        public string Btn_ValiderApp_Text
        {
            get
            {
                return btn_ValiderApp_Text;
            }
            set
            {
                RaisePropertyChanged(ref btn_ValiderApp_Text, value);
            }
        }

        private string lbl_MessInfo_Text = string.Empty;
        public string Lbl_MessInfo_Text
        {
            get
            {
                return lbl_MessInfo_Text;
            }
            set
            {
                RaisePropertyChanged(ref lbl_MessInfo_Text, value);
            }
        }

        /// <summary>
        /// Visible by default; only MessAppAJour sets it to false, and nothing here sets it back to
        /// true.
        /// </summary>
        private bool btn_ValiderApp_IsVisible = true;
        public bool Btn_ValiderApp_IsVisible
        {
            get
            {
                return btn_ValiderApp_IsVisible;
            }
            set
            {
                RaisePropertyChanged(ref btn_ValiderApp_IsVisible, value);
            }
        }



        private void RaisePropertyChanged(string nomProp)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(nomProp));
            }
        }

        /// <summary>
        /// Equals is called on the stored value, so that value must not be null; the fields start
        /// as string.Empty or true. CallerMemberName supplies the property name, so setting
        /// Lbl_MessInfo_Text raises "Lbl_MessInfo_Text". Setting the same value again raises
        /// nothing.
        /// </summary>
        protected void RaisePropertyChanged<T>(ref T valProp, T value, [CallerMemberName]string nomProp = "")
        {
            if (!valProp.Equals(value))
            {
                valProp = value;
                RaisePropertyChanged(nomProp);
            }
        }

        public ListeAppPresentation()
        {

        }

        /// <summary>
        /// Example: an app that is installed, not up to date and already downloaded goes to
        /// MessAppAInstallee, which sets the install caption; the branch then overwrites it with
        /// btnMaJ. The message stays the ready-to-install text.
        /// </summary>
        public ListeAppPresentation(AppInfos app)
        {
            Lbl_NomApp_Text = app.NomApp;
            Lbl_VersionAppActuelle_Text = "Version actuelle : " + app.VersionAppInstallee;
            Lbl_VersionAppDisponible_Text = "Version disponible : " + app.VersionAppDisponible;
            NomComplet = app.NomComplet;
            NomPackage = app.NomPackage;
            IsDonwloaded = app.IsDownloaded;

            #region App Installée

            // Up-to-date and installed wins first; the other two branches differ only in whether
            // the caption is forced to the update text afterwards.
            if (app.IsInstalled && app.IsUpToDate)
            {
                MessAppAJour();
            }
            else if (app.IsInstalled && !app.IsUpToDate)
            {
                if (app.IsDownloaded)
                {
                    MessAppAInstallee();
                }
                else
                {
                    MessAppATelecharger();
                }

                Btn_ValiderApp_Text = btnMaJ;
            }
            #endregion
            #region Pas Installée
            else
            {
                if (app.IsDownloaded)
                {
                    MessAppAInstallee();
                }
                else
                {
                    MessAppATelecharger();
                } 
            }
            #endregion
        }


        /// <summary>
        /// Only the message changes; the button keeps whatever caption the previous state set.
        /// </summary>
        public void MessTelechargementEnCours()
        {
            Lbl_MessInfo_Text = messAppTelechargementEnCours;
        }

        public void MessAppAInstallee()
        {
            Lbl_MessInfo_Text = messAppAInstallee;
            Btn_ValiderApp_Text = btnInstaller;
            // The alert is queued on the UI thread, so it also appears when the constructor builds
            // a row for an already downloaded app.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Application.Current.MainPage.DisplayAlert("Téléchargement terminée", "Vous pouvez installer l'application.", "Ok");
            });
        }

        public void MessAppAJour()
        {
            Lbl_MessInfo_Text = messAppAJour;
            
            // The catalogue hides its own launch button. The match ignores case and surrounding
            // spaces, so " bravador " also matches.
            if(lbl_NomApp_Text.Trim().ToUpper() == "BRAVADOR")
            {
                Btn_ValiderApp_IsVisible = false;
            }

            // The launch caption is set even when the button has just been hidden.
            Btn_ValiderApp_Text = btnLancer;
        }

        public void MessAppATelecharger()
        {
            Lbl_MessInfo_Text = messAppATelecharger;
            Btn_ValiderApp_Text = btnTelecharger;
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
