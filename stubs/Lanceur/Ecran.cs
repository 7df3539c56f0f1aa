// Stand-in for Android's launcher and screen (no renderer): starts the activity marked MainLauncher,
// shows the current page as text (title, labels, entries, buttons, progress, each list row's bound
// texts, alerts) and takes typed input, one command a line:
//   saisir <x:Name> <texte>      text into an entry
//   appuyer <x:Name> [ligne]     a tap on a button (in a list, on its row, from 0)
//   ok                           answers the oldest alert
//   veille | reprise             the app leaves the screen | comes back
//   quitter
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Stubs.Android;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Stubs.Lanceur;

public static class Ecran
{
    public static FormsAppCompatActivity Activite { get; private set; }

    public static void Main()
    {
        Appareil.Message += m => Console.WriteLine("** " + m);
        Demarrer();
        var fin = false;
        new Thread(() =>
        {
            string ligne;
            while ((ligne = Console.ReadLine()) != null)
            {
                var commande = ligne;
                Appareil.Poster(() => fin |= Commande(commande));
            }
            Appareil.Poster(() => fin = true);
        }) { IsBackground = true }.Start();

        string affiche = null;
        while (!fin)
        {
            Appareil.Executer(TimeSpan.FromMilliseconds(200));
            var texte = Texte();
            if (texte != affiche) Console.Write(affiche = texte);
        }
    }

    public static void Demarrer() => Activite = (FormsAppCompatActivity)Appareil.Demarrer(typeof(BravaDor.Droid.MainActivity).Assembly);

    /// <summary>Runs one typed command; true when it asks to quit.</summary>
    public static bool Commande(string ligne)
    {
        var mots = ligne.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (mots.FirstOrDefault())
            {
                case "saisir": Saisir(mots[1], mots.Length > 2 ? mots[2] : ""); break;
                case "appuyer": Appuyer(mots[1], mots.Length > 2 ? int.Parse(mots[2]) : -1); break;
                // This answers false, as a tap on the alert's cancel button; unlike a device
                // screen, no alert can be accepted from here.
                case "ok": Activite.Repondre(false); break;
                case "veille": Appareil.Veille(); break;
                case "reprise": Appareil.Reprise(); break;
                case "quitter": return true;
                default: Console.WriteLine("?? saisir <nom> <texte> | appuyer <nom> [ligne] | ok | veille | reprise | quitter"); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException or ArgumentException or FormatException)
        {
            Console.WriteLine("?? " + e.Message);
        }
        return false;
    }

    public static Page PageCourante => Application.Current.MainPage is NavigationPage navigation ? navigation.CurrentPage : Application.Current.MainPage;

    public static void Saisir(string nom, string texte) => Trouver<Entry>(PageCourante, nom).Text = texte;

    public static void Appuyer(string nom, int ligne = -1)
    {
        Element racine = PageCourante;
        if (ligne >= 0) racine = Trouver<ListView>(racine, null).TemplatedItems[ligne];
        var bouton = Trouver<Button>(racine, nom);
        if (!bouton.IsVisible) throw new ArgumentException("Bouton caché : " + nom);
        bouton.SendClicked();
    }

    static T Trouver<T>(Element racine, string nom) where T : Element =>
        Descendants(racine).OfType<T>().FirstOrDefault(e => nom == null || e.StyleId == nom)
        ?? throw new ArgumentException($"Pas de {typeof(T).Name} {nom}");

    static System.Collections.Generic.IEnumerable<Element> Descendants(Element element) =>
        new[] { element }.Concat(((IElementController)element).LogicalChildren.SelectMany(Descendants));

    public static string Texte()
    {
        var texte = new StringBuilder();
        var page = PageCourante;
        texte.AppendLine($"==== {(string.IsNullOrEmpty(page.Title) ? page.GetType().Name : page.Title)} ====");
        Ecrire(page, texte, "");
        foreach (var alerte in Activite.Alertes)
            texte.AppendLine($"[Alerte] {alerte.Title} : {alerte.Message} [{alerte.Cancel}]");
        return texte.ToString();
    }

    static void Ecrire(Element element, StringBuilder texte, string retrait)
    {
        if (element is VisualElement { IsVisible: false }) return;
        switch (element)
        {
            case Label label:
                texte.AppendLine(retrait + label.Text);
                break;
            case Entry entree:
                texte.AppendLine($"{retrait}{entree.StyleId} : [{entree.Text}] ({entree.Placeholder})");
                break;
            case Button bouton:
                texte.AppendLine($"{retrait}{bouton.StyleId} : [{bouton.Text}]");
                break;
            case ProgressBar barre:
                texte.AppendLine($"{retrait}{barre.StyleId} : {barre.Progress.ToString("P0", CultureInfo.InvariantCulture)}");
                break;
            case Image image:
                texte.AppendLine($"{retrait}[{image.Source}]");
                break;
            case ListView liste:
                for (var i = 0; i < liste.TemplatedItems.Count; i++)
                {
                    texte.AppendLine($"{retrait}-- ligne {i}");
                    Ecrire(liste.TemplatedItems[i], texte, retrait + "   ");
                }
                break;
            // Any other type, such as a Switch, Picker or Editor, shows none of its own state
            // here, only its logical children, unlike a device screen.
            default:
                foreach (var enfant in ((IElementController)element).LogicalChildren)
                    Ecrire(enfant, texte, retrait);
                break;
        }
    }
}
