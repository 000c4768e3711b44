using System.Runtime.Versioning;
using DevExpress.XtraEditors;
using FENLETEC.Classes.XPO;
using System.ComponentModel;

namespace FENLETEC.Controls.Dex.Base
{
    /// <summary>
    /// Kontrolka typu ComboBox - lista rozwijana wybór dowolnej wartości ze słownika z bazy
    /// </summary>
    [ToolboxItem(true)]
    [Category("My Dex Controls")]
    [Description("Specyficzne kontrolki na DevExpress.")]
    [DisplayName("CommoBox-XPPodatekStawki")]

    public class XPPodatekStawkiComboEdit : ComboBoxEdit<Classes.XPO.Database.XPPodatekStawki> { }
}
