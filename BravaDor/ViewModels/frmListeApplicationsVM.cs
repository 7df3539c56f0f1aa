/*
 * Drives the application list page, which has a status label and a list view whose visibility is
 * swapped as the search goes on. Callers report progress through ModifierMessageRecherche with a
 * status code. They deliver results through ModifierListeApplications, which wraps each AppInfos
 * in a ListeAppPresentation. Every bindable property except the title goes through the generic
 * RaisePropertyChanged helper, so the view is notified only when a value actually changes.
 */
using BravaDor.Models;
using BravaDor.Presentations;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BravaDor.ViewModels
{
    public class frmListeApplicationsVM : INotifyPropertyChanged
    {
        /// <summary>
        /// Label texts for the status codes -1 (remote service unreachable), 0 (no application) and
        /// 1 (search running) handled by ModifierMessageRecherche.
        /// </summary>
        private const string messAucuneApp = "Aucune application disponible.";
        private const string messRechecheApp = "Recherche des applications en cours";
        private const string messErreurConnexion = "Service distant injoignable.";
        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string nomProp)
        {
            if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs(nomProp)); }
        }
        /// <summary>
        /// Stores the new value and notifies only when it differs from the current one by Equals.
        /// The compiler fills in the property name from the calling setter, so setters pass no
        /// name.
        /// </summary>
        protected void RaisePropertyChanged<T>(ref T valProp, T value,
                                              [CallerMemberName] string nomProp = "")
        {
            if (!valProp.Equals(value))
            {
                valProp = value;
                RaisePropertyChanged(nomProp);
            }
        }

        /// <summary>
        /// Set only at construction and raises no notification, so later assignments would not
        /// reach a bound view.
        /// </summary>
        public string Lbl_TitrePage_Text { get; set; } = "Liste des applications";
        public string Lbl_MessRecherche_Text
        {
            get => lbl_MessRecherche_Text;
            set => this.RaisePropertyChanged(ref lbl_MessRecherche_Text, value);
        }

        public ObservableCollection<ListeAppPresentation> Lsv_ListeApplications_Source
        {
            get { return lsv_ListeApplications_Source; }
            // The reference check skips the call for the same instance. The helper then compares
            // with Equals, which for an ObservableCollection is also reference equality.
            set { if (lsv_ListeApplications_Source != value) this.RaisePropertyChanged(ref lsv_ListeApplications_Source, value); }
        }

        public bool Lsv_ListeApplications_IsVisible
        {
            get { return lsv_ListeApplications_IsVisible; }
            set { this.RaisePropertyChanged(ref lsv_ListeApplications_IsVisible, value); }
        }

        public bool Lbl_MessRecherche_IsVisible
        {
            get { return lbl_MessRecherche_IsVisible; }
            set { this.RaisePropertyChanged(ref lbl_MessRecherche_IsVisible, value); }
        }


        private string lbl_MessRecherche_Text = "";

        private ObservableCollection<ListeAppPresentation> lsv_ListeApplications_Source = new ObservableCollection<ListeAppPresentation>();
        private bool lsv_ListeApplications_IsVisible;
        /// <summary>
        /// The label starts visible and the list hidden, matching the search-running text set in
        /// the constructor.
        /// </summary>
        private bool lbl_MessRecherche_IsVisible = true;
        public frmListeApplicationsVM()
        {
            Lbl_MessRecherche_Text = messRechecheApp;
        }

        /// <summary>
        /// Codes other than -1, 0 and 1 leave every property unchanged. Each handled code shows the
        /// label and hides the list, so the three differ only in text.
        /// </summary>
        public void ModifierMessageRecherche(short num)
        {
            switch (num)
            {
                case -1:
                    Lbl_MessRecherche_Text = messErreurConnexion;
                    Lbl_MessRecherche_IsVisible = true;
                    Lsv_ListeApplications_IsVisible = false;
                    break;
                case 0:
                    Lbl_MessRecherche_Text = messAucuneApp;
                    Lbl_MessRecherche_IsVisible = true;
                    Lsv_ListeApplications_IsVisible = false;
                    break;
                case 1:
                    Lbl_MessRecherche_Text = messRechecheApp;
                    Lbl_MessRecherche_IsVisible = true;
                    Lsv_ListeApplications_IsVisible = false;
                    break;
            }
        }


        public void ModifierListeApplications(List<AppInfos> listeApp)
        {

            // An empty list changes nothing, so the page keeps whatever message and visibility it
            // showed before.
            if (listeApp.Any())
            {
                // A fresh collection is assigned first so the view rebinds to it. The items added
                // next then reach the view through the collection's own change events.
                Lsv_ListeApplications_Source = new ObservableCollection<ListeAppPresentation>();
                foreach (AppInfos app in listeApp)
                {
                    Lsv_ListeApplications_Source.Add(new ListeAppPresentation(app));
                }
                // The list is shown and the label hidden only after every item has been added.
                Lsv_ListeApplications_IsVisible = true;
                Lbl_MessRecherche_IsVisible = false;
            }

        }
    }
}
