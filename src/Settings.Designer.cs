namespace DebitTray
{
    partial class Settings
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.ServerNameTextBox = new System.Windows.Forms.TextBox();
            this.CatalogNameTextBox = new System.Windows.Forms.TextBox();
            this.UserIdNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.DebitProgramPathTextBox = new System.Windows.Forms.TextBox();
            this.AdminProgramPathTextBox = new System.Windows.Forms.TextBox();
            this.DbCreatorProgramPathTextBox = new System.Windows.Forms.TextBox();
            this.MessageCenterProgramPathTextBox = new System.Windows.Forms.TextBox();
            this.OkBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.MainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            System.Windows.Forms.Control[] inputs = new System.Windows.Forms.Control[] {
            this.ServerNameTextBox, this.CatalogNameTextBox, this.UserIdNumericUpDown, this.DebitProgramPathTextBox,
            this.AdminProgramPathTextBox, this.DbCreatorProgramPathTextBox, this.MessageCenterProgramPathTextBox};
            string[] labels = new string[] {
            "Szerver név:", "Adatbázis név:", "Felhasználó azonosító:", "Kintlévőség kezelő program:",
            "Felhasználó kezelő program:", "Adatbázis kezelő program:", "Üzenetközpont program:"};
            for (int i = 0; i < inputs.Length; i++)
            {
                this.MainPanel.Controls.Add(new System.Windows.Forms.Label() { AutoSize = true, Location = new System.Drawing.Point(12, 15 + i * 28), Text = labels[i] });
                inputs[i].Location = new System.Drawing.Point(180, 12 + i * 28);
                inputs[i].Size = new System.Drawing.Size(300, 20);
                inputs[i].TabIndex = i;
                this.MainPanel.Controls.Add(inputs[i]);
            }
            this.MainPanel.Controls.Add(this.OkBtn);
            this.MainPanel.Controls.Add(this.CancelBtn);
            this.MainPanel.Size = new System.Drawing.Size(494, 246);
            // 
            // UserIdNumericUpDown
            // 
            this.UserIdNumericUpDown.Maximum = int.MaxValue;
            this.UserIdNumericUpDown.Name = "UserIdNumericUpDown";
            // 
            // OkBtn
            // 
            this.OkBtn.Location = new System.Drawing.Point(314, 210);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(80, 25);
            this.OkBtn.TabIndex = 7;
            this.OkBtn.Text = "OK";
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(400, 210);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(80, 25);
            this.CancelBtn.TabIndex = 8;
            this.CancelBtn.Text = "Mégse";
            // 
            // Settings
            // 
            this.AcceptButton = this.OkBtn;
            this.CancelButton = this.CancelBtn;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 301);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Beállítások";
            this.Load += new System.EventHandler(this.Settings_Load);
            this.MainPanel.ResumeLayout(false);
            this.MainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TextBox ServerNameTextBox;
        private System.Windows.Forms.TextBox CatalogNameTextBox;
        private System.Windows.Forms.NumericUpDown UserIdNumericUpDown;
        private System.Windows.Forms.TextBox DebitProgramPathTextBox;
        private System.Windows.Forms.TextBox AdminProgramPathTextBox;
        private System.Windows.Forms.TextBox DbCreatorProgramPathTextBox;
        private System.Windows.Forms.TextBox MessageCenterProgramPathTextBox;
        private System.Windows.Forms.Button OkBtn;
        private System.Windows.Forms.Button CancelBtn;
    }
}
