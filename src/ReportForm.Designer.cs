sealed partial class ReportForm
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.Label lblReportBalance;
    private System.Windows.Forms.Label lblReportExpense;
    private System.Windows.Forms.Label lblReportFrom;
    private System.Windows.Forms.Label lblReportIncome;
    private System.Windows.Forms.ComboBox comboBoxAccounts;
    private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
    private System.Windows.Forms.DateTimePicker dateTimePickerTo;
    private System.Windows.Forms.Label lblReportTo;
    private System.Windows.Forms.Label lblReportAccount;
    private System.Windows.Forms.Label lblValueOfExpence;
    private System.Windows.Forms.Label lblValueOfIncome;
    private System.Windows.Forms.MenuItem menuItem3;
    private System.Windows.Forms.MenuItem menuItem4;
    private System.Windows.Forms.Label lblValueOfBalance;

    private void InitializeComponent()
    {
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.menuItem3 = new System.Windows.Forms.MenuItem();
        this.menuItem4 = new System.Windows.Forms.MenuItem();
        this.lblReportAccount = new System.Windows.Forms.Label();
        this.comboBoxAccounts = new System.Windows.Forms.ComboBox();
        this.lblReportFrom = new System.Windows.Forms.Label();
        this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
        this.lblReportTo = new System.Windows.Forms.Label();
        this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
        this.lblReportIncome = new System.Windows.Forms.Label();
        this.lblValueOfIncome = new System.Windows.Forms.Label();
        this.lblReportExpense = new System.Windows.Forms.Label();
        this.lblValueOfExpence = new System.Windows.Forms.Label();
        this.lblReportBalance = new System.Windows.Forms.Label();
        this.lblValueOfBalance = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add(this.menuItem3);
        this.mainMenu1.MenuItems.Add(this.menuItem4);
        // 
        // menuItem3
        // 
        this.menuItem3.Text = "Показать";
        this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
        // 
        // menuItem4
        // 
        this.menuItem4.Text = "Закрыть";
        this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
        // 
        // lblReportAccount
        // 
        this.lblReportAccount.Location = new System.Drawing.Point(3, 5);
        this.lblReportAccount.Name = "lblReportAccount";
        this.lblReportAccount.Size = new System.Drawing.Size(80, 20);
        this.lblReportAccount.Text = "Счет:";
        // 
        // comboBoxAccounts
        // 
        this.comboBoxAccounts.Location = new System.Drawing.Point(86, 3);
        this.comboBoxAccounts.Name = "comboBoxAccounts";
        this.comboBoxAccounts.Size = new System.Drawing.Size(151, 22);
        this.comboBoxAccounts.TabIndex = 0;
        // 
        // lblReportFrom
        // 
        this.lblReportFrom.Location = new System.Drawing.Point(3, 33);
        this.lblReportFrom.Name = "lblReportFrom";
        this.lblReportFrom.Size = new System.Drawing.Size(80, 20);
        this.lblReportFrom.Text = "С:";
        // 
        // dateTimePickerFrom
        // 
        this.dateTimePickerFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dateTimePickerFrom.Location = new System.Drawing.Point(86, 31);
        this.dateTimePickerFrom.Name = "dateTimePickerFrom";
        this.dateTimePickerFrom.Size = new System.Drawing.Size(151, 22);
        this.dateTimePickerFrom.TabIndex = 1;
        // 
        // lblReportTo
        // 
        this.lblReportTo.Location = new System.Drawing.Point(3, 61);
        this.lblReportTo.Name = "lblReportTo";
        this.lblReportTo.Size = new System.Drawing.Size(80, 20);
        this.lblReportTo.Text = "По:";
        // 
        // dateTimePickerTo
        // 
        this.dateTimePickerTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dateTimePickerTo.Location = new System.Drawing.Point(86, 59);
        this.dateTimePickerTo.Name = "dateTimePickerTo";
        this.dateTimePickerTo.Size = new System.Drawing.Size(151, 22);
        this.dateTimePickerTo.TabIndex = 2;
        // 
        // lblReportIncome
        // 
        this.lblReportIncome.Location = new System.Drawing.Point(3, 97);
        this.lblReportIncome.Name = "lblReportIncome";
        this.lblReportIncome.Size = new System.Drawing.Size(80, 20);
        this.lblReportIncome.Text = "Доход:";
        // 
        // lblValueOfIncome
        // 
        this.lblValueOfIncome.Location = new System.Drawing.Point(86, 97);
        this.lblValueOfIncome.Name = "lblValueOfIncome";
        this.lblValueOfIncome.Size = new System.Drawing.Size(151, 20);
        // 
        // lblReportExpense
        // 
        this.lblReportExpense.Location = new System.Drawing.Point(3, 121);
        this.lblReportExpense.Name = "lblReportExpense";
        this.lblReportExpense.Size = new System.Drawing.Size(80, 20);
        this.lblReportExpense.Text = "Расход:";
        // 
        // lblValueOfExpence
        // 
        this.lblValueOfExpence.Location = new System.Drawing.Point(86, 121);
        this.lblValueOfExpence.Name = "lblValueOfExpence";
        this.lblValueOfExpence.Size = new System.Drawing.Size(151, 20);
        // 
        // lblReportBalance
        // 
        this.lblReportBalance.Location = new System.Drawing.Point(3, 145);
        this.lblReportBalance.Name = "lblReportBalance";
        this.lblReportBalance.Size = new System.Drawing.Size(80, 20);
        this.lblReportBalance.Text = "Баланс:";
        // 
        // lblValueOfBalance
        // 
        this.lblValueOfBalance.Location = new System.Drawing.Point(86, 145);
        this.lblValueOfBalance.Name = "lblValueOfBalance";
        this.lblValueOfBalance.Size = new System.Drawing.Size(151, 20);
        // 
        // ReportForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.lblValueOfBalance);
        this.Controls.Add(this.lblReportBalance);
        this.Controls.Add(this.lblValueOfExpence);
        this.Controls.Add(this.lblReportExpense);
        this.Controls.Add(this.lblValueOfIncome);
        this.Controls.Add(this.lblReportIncome);
        this.Controls.Add(this.dateTimePickerTo);
        this.Controls.Add(this.lblReportTo);
        this.Controls.Add(this.dateTimePickerFrom);
        this.Controls.Add(this.lblReportFrom);
        this.Controls.Add(this.comboBoxAccounts);
        this.Controls.Add(this.lblReportAccount);
        this.Menu = this.mainMenu1;
        this.Name = "ReportForm";
        this.Text = "Отчет";
        this.ResumeLayout(false);
    }
}
