namespace DebitTray
{
    partial class ExpiredDebitForm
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.Browser = new Cobra.Custom.CBrowserGrid();
            this.paymentDeadlineDataGridViewTextBoxColumn = new Cobra.Custom.DateColumn();
            this.partnerNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remainAmountDataGridViewTextBoxColumn = new Cobra.Custom.DecimalColumn();
            this.debitManagementBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.mainFormDataSet = new DebitTray.MainFormDataSet();
            this.SepPanel = new System.Windows.Forms.Panel();
            this.browserToolStrip1 = new Cobra.Custom.BrowserToolStrip();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.panel3 = new System.Windows.Forms.Panel();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DateEdit = new Cobra.Custom.DateEdit();
            this.DateLabel = new System.Windows.Forms.Label();
            this.FileGroupBox = new System.Windows.Forms.GroupBox();
            this.FileCombo = new Cobra.Custom.CComboBox();
            this.debitManagementFileBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.AllCheckBox = new System.Windows.Forms.CheckBox();
            this.debitManagementFileTableAdapter = new DebitTray.MainFormDataSetTableAdapters.DebitManagementFileTableAdapter();
            this.debitManagementTableAdapter = new DebitTray.MainFormDataSetTableAdapters.DebitManagementTableAdapter();
            this.FunctionPanel.SuspendLayout();
            this.DataPanel.SuspendLayout();
            this.ButtonsPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Browser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.debitManagementBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainFormDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browserToolStrip1)).BeginInit();
            this.browserToolStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.FileGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.debitManagementFileBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // FunctionPanel
            // 
            this.FunctionPanel.Location = new System.Drawing.Point(0, 474);
            this.FunctionPanel.Size = new System.Drawing.Size(584, 39);
            // 
            // DataPanel
            // 
            this.DataPanel.Controls.Add(this.Browser);
            this.DataPanel.Controls.Add(this.SepPanel);
            this.DataPanel.Controls.Add(this.browserToolStrip1);
            this.DataPanel.Controls.Add(this.panel3);
            this.DataPanel.Controls.Add(this.panel1);
            this.DataPanel.Size = new System.Drawing.Size(584, 394);
            // 
            // ButtonsPanel
            // 
            this.ButtonsPanel.Location = new System.Drawing.Point(397, 1);
            // 
            // FilterPanel
            // 
            this.FilterPanel.Location = new System.Drawing.Point(0, 434);
            this.FilterPanel.Size = new System.Drawing.Size(584, 40);
            // 
            // SelectPanel
            // 
            this.SelectPanel.Size = new System.Drawing.Size(584, 40);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(584, 513);
            // 
            // Browser
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(232)))), ((int)(((byte)(216)))));
            this.Browser.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.Browser.AutoGenerateColumns = false;
            this.Browser.BackgroundColor = System.Drawing.Color.White;
            this.Browser.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.Browser.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Browser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Browser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.paymentDeadlineDataGridViewTextBoxColumn,
            this.partnerNameDataGridViewTextBoxColumn,
            this.eventNameColumn,
            this.remainAmountDataGridViewTextBoxColumn});
            this.Browser.DataSource = this.debitManagementBindingSource;
            this.Browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Browser.Location = new System.Drawing.Point(0, 0);
            this.Browser.MultiSelect = false;
            this.Browser.Name = "Browser";
            this.Browser.ShowDelete = false;
            this.Browser.ShowInsert = false;
            this.Browser.ShowOpen = false;
            this.Browser.ShowOpenMulti = true;
            this.Browser.Size = new System.Drawing.Size(584, 243);
            this.Browser.TabIndex = 56;
            this.Browser.RecRefreshCommand += new System.EventHandler(this.Browser_RecRefreshCommand);
            // 
            // paymentDeadlineDataGridViewTextBoxColumn
            // 
            this.paymentDeadlineDataGridViewTextBoxColumn.DataPropertyName = "PaymentDeadline";
            this.paymentDeadlineDataGridViewTextBoxColumn.HeaderText = "Határidő";
            this.paymentDeadlineDataGridViewTextBoxColumn.Name = "paymentDeadlineDataGridViewTextBoxColumn";
            this.paymentDeadlineDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.paymentDeadlineDataGridViewTextBoxColumn.Width = 75;
            // 
            // partnerNameDataGridViewTextBoxColumn
            // 
            this.partnerNameDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.partnerNameDataGridViewTextBoxColumn.DataPropertyName = "PartnerName";
            this.partnerNameDataGridViewTextBoxColumn.HeaderText = "Partner";
            this.partnerNameDataGridViewTextBoxColumn.Name = "partnerNameDataGridViewTextBoxColumn";
            // 
            // eventNameColumn
            // 
            this.eventNameColumn.DataPropertyName = "EventName";
            this.eventNameColumn.HeaderText = "Teendő";
            this.eventNameColumn.Name = "eventNameColumn";
            this.eventNameColumn.Width = 250;
            // 
            // remainAmountDataGridViewTextBoxColumn
            // 
            this.remainAmountDataGridViewTextBoxColumn.DataPropertyName = "RemainAmount";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.remainAmountDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.remainAmountDataGridViewTextBoxColumn.HeaderText = "Hátralék";
            this.remainAmountDataGridViewTextBoxColumn.Name = "remainAmountDataGridViewTextBoxColumn";
            this.remainAmountDataGridViewTextBoxColumn.ReadOnly = true;
            this.remainAmountDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.remainAmountDataGridViewTextBoxColumn.Visible = false;
            // 
            // debitManagementBindingSource
            // 
            this.debitManagementBindingSource.DataMember = "DebitManagement";
            this.debitManagementBindingSource.DataSource = this.mainFormDataSet;
            // 
            // mainFormDataSet
            // 
            this.mainFormDataSet.DataSetName = "MainFormDataSet";
            this.mainFormDataSet.EnforceConstraints = false;
            this.mainFormDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SepPanel
            // 
            this.SepPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(173)))), ((int)(((byte)(168)))), ((int)(((byte)(150)))));
            this.SepPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.SepPanel.Location = new System.Drawing.Point(0, 243);
            this.SepPanel.Name = "SepPanel";
            this.SepPanel.Size = new System.Drawing.Size(584, 1);
            this.SepPanel.TabIndex = 57;
            // 
            // browserToolStrip1
            // 
            this.browserToolStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(247)))), ((int)(((byte)(242)))));
            this.browserToolStrip1.BrowserGrid = this.Browser;
            this.browserToolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.browserToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.browserToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator3});
            this.browserToolStrip1.Location = new System.Drawing.Point(0, 244);
            this.browserToolStrip1.Name = "browserToolStrip1";
            this.browserToolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.browserToolStrip1.Size = new System.Drawing.Size(584, 25);
            this.browserToolStrip1.TabIndex = 54;
            this.browserToolStrip1.Text = "browserToolStrip1";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(247)))), ((int)(((byte)(242)))));
            this.panel3.Controls.Add(this.textBox1);
            this.panel3.Controls.Add(this.DescriptionLabel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 269);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(584, 75);
            this.panel3.TabIndex = 58;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.Window;
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.debitManagementBindingSource, "Description", true));
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.textBox1.Location = new System.Drawing.Point(0, 20);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(584, 55);
            this.textBox1.TabIndex = 3;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new System.Drawing.Point(3, 3);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(75, 13);
            this.DescriptionLabel.TabIndex = 2;
            this.DescriptionLabel.Text = "Teendő leírás:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.DateEdit);
            this.panel1.Controls.Add(this.DateLabel);
            this.panel1.Controls.Add(this.FileGroupBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 344);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 50);
            this.panel1.TabIndex = 55;
            // 
            // DateEdit
            // 
            this.DateEdit.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.DateEdit.Location = new System.Drawing.Point(437, 13);
            this.DateEdit.Name = "DateEdit";
            this.DateEdit.Size = new System.Drawing.Size(100, 21);
            this.DateEdit.TabIndex = 58;
            // 
            // DateLabel
            // 
            this.DateLabel.AutoSize = true;
            this.DateLabel.Location = new System.Drawing.Point(332, 17);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(99, 13);
            this.DateLabel.TabIndex = 57;
            this.DateLabel.Text = "Viszonyítási dátum:";
            // 
            // FileGroupBox
            // 
            this.FileGroupBox.Controls.Add(this.FileCombo);
            this.FileGroupBox.Controls.Add(this.AllCheckBox);
            this.FileGroupBox.Location = new System.Drawing.Point(6, 0);
            this.FileGroupBox.Name = "FileGroupBox";
            this.FileGroupBox.Size = new System.Drawing.Size(297, 43);
            this.FileGroupBox.TabIndex = 56;
            this.FileGroupBox.TabStop = false;
            // 
            // FileCombo
            // 
            this.FileCombo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Append;
            this.FileCombo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.FileCombo.DataSource = this.debitManagementFileBindingSource;
            this.FileCombo.DisplayMember = "Name";
            this.FileCombo.Enabled = false;
            this.FileCombo.FormattingEnabled = true;
            this.FileCombo.Location = new System.Drawing.Point(120, 14);
            this.FileCombo.Name = "FileCombo";
            this.FileCombo.Size = new System.Drawing.Size(169, 21);
            this.FileCombo.TabIndex = 55;
            this.FileCombo.ValueMember = "Id";
            // 
            // debitManagementFileBindingSource
            // 
            this.debitManagementFileBindingSource.DataMember = "DebitManagementFile";
            this.debitManagementFileBindingSource.DataSource = this.mainFormDataSet;
            // 
            // AllCheckBox
            // 
            this.AllCheckBox.AutoSize = true;
            this.AllCheckBox.Checked = true;
            this.AllCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.AllCheckBox.Location = new System.Drawing.Point(5, 16);
            this.AllCheckBox.Name = "AllCheckBox";
            this.AllCheckBox.Size = new System.Drawing.Size(105, 17);
            this.AllCheckBox.TabIndex = 0;
            this.AllCheckBox.Text = "Összes állomány";
            this.AllCheckBox.UseVisualStyleBackColor = true;
            this.AllCheckBox.CheckedChanged += new System.EventHandler(this.AllCheckBox_CheckedChanged);
            // 
            // debitManagementFileTableAdapter
            // 
            this.debitManagementFileTableAdapter.ClearBeforeFill = true;
            // 
            // debitManagementTableAdapter
            // 
            this.debitManagementTableAdapter.ClearBeforeFill = true;
            // 
            // ExpiredDebitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 568);
            this.MinimumSize = new System.Drawing.Size(255, 168);
            this.Name = "ExpiredDebitForm";
            this.ShowInfoLabel = false;
            this.ShowSettingsBtn = false;
            this.Text = "Lejárt teendő határidők";
            this.Shown += new System.EventHandler(this.ExpiredDebitForm_Shown);
            this.Load += new System.EventHandler(this.ExpiredDebitForm_Load);
            this.FunctionPanel.ResumeLayout(false);
            this.DataPanel.ResumeLayout(false);
            this.DataPanel.PerformLayout();
            this.ButtonsPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Browser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.debitManagementBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainFormDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browserToolStrip1)).EndInit();
            this.browserToolStrip1.ResumeLayout(false);
            this.browserToolStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.FileGroupBox.ResumeLayout(false);
            this.FileGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.debitManagementFileBindingSource)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Cobra.Custom.CBrowserGrid Browser;
        private System.Windows.Forms.Panel SepPanel;
        private Cobra.Custom.BrowserToolStrip browserToolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label DescriptionLabel;
        private System.Windows.Forms.Panel panel1;
        private Cobra.Custom.CComboBox FileCombo;
        private System.Windows.Forms.CheckBox AllCheckBox;
        private MainFormDataSet mainFormDataSet;
        private System.Windows.Forms.BindingSource debitManagementFileBindingSource;
        private DebitTray.MainFormDataSetTableAdapters.DebitManagementFileTableAdapter debitManagementFileTableAdapter;
        private System.Windows.Forms.BindingSource debitManagementBindingSource;
        private DebitTray.MainFormDataSetTableAdapters.DebitManagementTableAdapter debitManagementTableAdapter;
        private System.Windows.Forms.GroupBox FileGroupBox;
        private Cobra.Custom.DateEdit DateEdit;
        private System.Windows.Forms.Label DateLabel;
        private Cobra.Custom.DateColumn paymentDeadlineDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn partnerNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventNameColumn;
        private Cobra.Custom.DecimalColumn remainAmountDataGridViewTextBoxColumn;
    }
}
