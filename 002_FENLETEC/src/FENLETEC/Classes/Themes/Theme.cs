using System.Drawing;
using System.Windows.Forms;

namespace FENLETEC.Classes.Themes
{
    /// <summary>
    /// Kolory programu.
    /// </summary>
    public static class Theme
    {
        /// <summary>
        /// Tło okien i paneli programu.
        /// </summary>
        static readonly Color Tlo = Color.FromArgb(236, 242, 203);

        /// <summary>
        /// Nadaje kontrolce kolory programu.
        /// </summary>
        public static void SetControlTheme(Control control)
        {
            control.BackColor = Tlo;
        }
    }
}
