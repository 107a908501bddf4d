/*
 * Computes income, expense and balance for one account over a date range by constructing a Report
 * and showing its three totals with two decimals. The range starts as the first of the current
 * month through today. The show command is disabled when there are no accounts, so its handler can
 * cast SelectedItem.
 */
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

    /// <summary>
    /// Income, expense and balance of the chosen account from the first day to the end of the last one.
    /// </summary>
    private void menuItem3_Click(object sender, EventArgs e)
    {
        // Times are dropped from both ends and the end is pushed to the last second of its day.
        // For example, from 3 March 14:20 to 10 March 09:00 becomes 3 March 00:00:00 to 10 March
        // 23:59:59.
        Report report = new Report(dateTimePickerFrom.Value.Date, dateTimePickerTo.Value.Date.AddDays(1).AddSeconds(-1), (Account)comboBoxAccounts.SelectedItem);
        // N2 uses the current culture's separators, e.g. 1234.5 shows as 1,234.50 under an English
        // culture.
        lblValueOfIncome.Text = report.Income.ToString("N2");
        lblValueOfExpence.Text = report.Expense.ToString("N2");
        lblValueOfBalance.Text = report.Balance.ToString("N2");
    }

    private void menuItem4_Click(object sender, EventArgs e)
    {
        this.Close();
    }
}
