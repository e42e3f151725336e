// Stand-in for the maker's licence library. It always refuses: no licence loads and nothing is granted.
using System.Drawing;
using System.Windows.Forms;

namespace LorlaLiaLicence.Licence
{
    public class LicenceInformation
    {
        public bool Loaded()
        {
            return false;
        }

        public bool IsTrayProgram { get { return false; } }
    }

    /// <summary>Shows the licence state of a folder.</summary>
    public class LicenceViewForm : Form
    {
        public LicenceViewForm(string iniPath)
        {
            Text = "Licenc";
            ClientSize = new Size(420, 120);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label { Name = "StateLabel", Dock = DockStyle.Fill, Padding = new Padding(10), Text = "Nem található érvényes licenc a következő mappában:\r\n" + iniPath });
        }
    }
}
