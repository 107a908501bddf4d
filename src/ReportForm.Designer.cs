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
}
