// Stand-in for the maker's Cobra.Base forms; it gives the program's forms a plain, working frame.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Cobra.Base
{
    /// <summary>A form with a title header and the MainPanel that holds the derived form's content.</summary>
    public class BaseForm : Form
    {
        protected Panel MainPanel;
        private Label headerLabel;

        public BaseForm()
        {
            headerLabel = new Label { Dock = DockStyle.Top, Height = 55, Font = new Font(Font.FontFamily, 12F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(10, 0, 0, 0) };
            MainPanel = new Panel { Dock = DockStyle.Fill, Name = "MainPanel" };
            Controls.Add(MainPanel);
            Controls.Add(headerLabel);
            TextChanged += (s, e) => headerLabel.Text = Text;
        }
    }

    /// <summary>A browser window: filter and select panels around the data panel, a function panel with a close button.</summary>
    public class BrowserBase : BaseForm
    {
        protected Panel FunctionPanel, DataPanel, ButtonsPanel, FilterPanel, SelectPanel;
        private Label infoLabel = new Label { Dock = DockStyle.Left, AutoSize = true };
        private Button settingsButton = new Button { Text = "Beállítások", Dock = DockStyle.Left };

        public BrowserBase()
        {
            DataPanel = new Panel { Dock = DockStyle.Fill, Name = "DataPanel" };
            SelectPanel = new Panel { Dock = DockStyle.Top, Height = 40, Name = "SelectPanel" };
            FilterPanel = new Panel { Dock = DockStyle.Bottom, Height = 40, Name = "FilterPanel" };
            FunctionPanel = new Panel { Dock = DockStyle.Bottom, Height = 39, Name = "FunctionPanel" };
            ButtonsPanel = new Panel { Dock = DockStyle.Right, Width = 187, Name = "ButtonsPanel" };
            Button closeButton = new Button { Text = "Bezárás", Name = "CloseButton", Location = new Point(100, 7), Size = new Size(80, 25) };
            closeButton.Click += (s, e) => Close();
            ButtonsPanel.Controls.Add(closeButton);
            FunctionPanel.Controls.AddRange(new Control[] { ButtonsPanel, settingsButton, infoLabel });
            MainPanel.Controls.AddRange(new Control[] { DataPanel, SelectPanel, FilterPanel, FunctionPanel });
        }

        public bool ShowInfoLabel { get { return infoLabel.Visible; } set { infoLabel.Visible = value; } }

        public bool ShowSettingsBtn { get { return settingsButton.Visible; } set { settingsButton.Visible = value; } }
    }

    /// <summary>The shared About look: title, version and copyright of the program's assembly.</summary>
    public class AboutBase : BaseForm
    {
        public AboutBase()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Button okButton = new Button { Text = "OK", Name = "OkButton", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            okButton.Click += (s, e) => Close();
            MainPanel.Controls.Add(new Label { Name = "InfoLabel", Dock = DockStyle.Fill, Padding = new Padding(10), Font = new Font(Font.FontFamily, 10F) });
            MainPanel.Controls.Add(okButton);
            AcceptButton = okButton;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Assembly asm = GetType().Assembly;
            MainPanel.Controls["InfoLabel"].Text = Attr<AssemblyTitleAttribute>(asm)?.Title + Environment.NewLine
                + "Verzió: " + asm.GetName().Version + Environment.NewLine + Attr<AssemblyCopyrightAttribute>(asm)?.Copyright;
        }

        private static T Attr<T>(Assembly asm) where T : Attribute
        {
            return (T)Attribute.GetCustomAttribute(asm, typeof(T));
        }
    }

    /// <summary>Message boxes in the framework's look.</summary>
    public static class CMessageBox
    {
        public static DialogResult Warning(IWin32Window owner, string text)
        {
            return Warning(owner, "Figyelmeztetés", text);
        }

        public static DialogResult Warning(IWin32Window owner, string caption, string text)
        {
            return MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
