// Stand-in for the maker's Cobra.Custom controls: plain WinForms controls with the members the program uses.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cobra.Custom
{
    /// <summary>A data grid whose refresh command raises RecRefreshCommand.</summary>
    public class CBrowserGrid : DataGridView
    {
        public event EventHandler RecRefreshCommand;

        public CBrowserGrid()
        {
            ReadOnly = true;
            AllowUserToAddRows = AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        public bool ShowDelete { get; set; }
        public bool ShowInsert { get; set; }
        public bool ShowOpen { get; set; }
        public bool ShowOpenMulti { get; set; }

        /// <summary>The refresh command (toolbar button or F5).</summary>
        public void RefreshCommand()
        {
            RecRefreshCommand?.Invoke(this, EventArgs.Empty);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.F5) { RefreshCommand(); return true; }
            return base.ProcessDialogKey(keyData);
        }
    }

    /// <summary>The tool strip of a browser grid, with its refresh button.</summary>
    public class BrowserToolStrip : ToolStrip, ISupportInitialize
    {
        public BrowserToolStrip()
        {
            ToolStripButton refreshButton = new ToolStripButton("Frissítés") { Name = "RefreshButton" };
            refreshButton.Click += (s, e) => BrowserGrid?.RefreshCommand();
            Items.Add(refreshButton);
        }

        public CBrowserGrid BrowserGrid { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A grid column that shows a date.</summary>
    public class DateColumn : DataGridViewTextBoxColumn
    {
        public DateColumn() { DefaultCellStyle.Format = "d"; }
    }

    /// <summary>A grid column that shows an amount.</summary>
    public class DecimalColumn : DataGridViewTextBoxColumn
    {
        public DecimalColumn() { DefaultCellStyle.Format = "N2"; }
    }

    public class CComboBox : ComboBox
    {
    }

    /// <summary>A date input; an empty or unreadable text is a null value.</summary>
    public class DateEdit : TextBox
    {
        public object Value
        {
            get { DateTime d; return DateTime.TryParse(Text, out d) ? (object)d.Date : null; }
            set { Text = value is DateTime ? ((DateTime)value).ToShortDateString() : string.Empty; }
        }

        public DateField DataField { get { return new DateField { IsNull = Value == null }; } }
    }

    public class DateField
    {
        public bool IsNull { get; set; }
    }
}
