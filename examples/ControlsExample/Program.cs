using System;
using System.Drawing;
using System.Windows.Forms;
using FENLETEC.Classes.Configuration;
using FENLETEC.Controls;
using FENLETEC.Controls.Repertorium;
using FENLETEC.Controls.Shared;
using FENLETEC.DB;

// Example of the controls library: one window with ImportUserControl, OperationArchFindList, a
// LiczbaBox and a ComboBoxYesNo. The first argument is the folder of act files (*.not).
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        Application.EnableVisualStyles();
        BD.SBD = new BD();
        if (args.Length > 0)
            RepertoriumConfiguration.OldEdytorPath = args[0];

        Form okno = new Form { Text = "FENLETEC.Controls", ClientSize = new Size(1000, 870) };
        okno.Controls.Add(new ImportUserControl { Location = new Point(0, 0) });
        okno.Controls.Add(new OperationArchFindList { Location = new Point(0, 410) });
        okno.Controls.Add(new LiczbaBox { Location = new Point(800, 16) });
        okno.Controls.Add(new ComboBoxYesNo { Location = new Point(800, 46) });
        Application.Run(okno);
    }
}
