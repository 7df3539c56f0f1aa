/*
 * Supplies the loading screen's fixed waiting message, which raises no change notification.
 */
namespace BravaDor.ViewModels
{
    public class frmEcranChargementVM
    {
        public string lbl_MessageChargement_Text { get; set; } = "Veuillez patienter pendant le chargement.";
    }
}
