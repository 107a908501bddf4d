using System;
using System.Windows.Forms;
using Renvodex.PDA.Objects;

public sealed partial class ReportForm : Form
{
    public ReportForm()
    {
        InitializeComponent();
        lblValueOfExpence.Text = string.Empty;
        lblValueOfIncome.Text = string.Empty;
        lblValueOfBalance.Text = string.Empty;
        lblReportAccount.Text = Language.frmReportlblReportAccount;
        lblReportExpense.Text = Language.frmReportlblReportExpense;
        lblReportFrom.Text = Language.frmReportlblReportFrom;
        lblReportIncome.Text = Language.frmReportlblReportIncome;
        lblReportTo.Text = Language.frmReportlblReportTo;
        lblReportBalance.Text = Language.frmReportlblReportBalance;
        this.Text = Language.frmReportText;
        menuItem4.Text = Language.frmReportmenuItemClose;
        menuItem3.Text = Language.frmReportmenuItemShowReport;
        dateTimePickerFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        dateTimePickerTo.Value = DateTime.Now;
        comboBoxAccounts.DataSource = Account.GetAccounts();
        comboBoxAccounts.DisplayMember = "Name";
        menuItem3.Enabled = comboBoxAccounts.Items.Count > 0;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
}
