using System.Windows.Forms;
using Renvodex.PDA.Objects;

public sealed partial class AccountForm : Form
{
    public AccountForm()
    {
        InitializeComponent();
        buttonNew.Text = Language.frmAccountbtnAdd;
        buttonDel.Text = Language.frmAccountbtnDelete;
        buttonEdit.Text = Language.frmAccountbtnUpdate;
        lblAccounts.Text = Language.frmAccountlblAccounts;
        label1.Text = Language.frmAccountlblCurrency;
        lblDescription.Text = Language.frmAccountlblDescription;
        lblName.Text = Language.frmAccountlblName;
        this.Text = Language.frmAccountName;

        comboBoxCurrency.DataSource = Currency.GetCurrencies(true);
        comboBoxCurrency.DisplayMember = "Name";
        comboBoxCurrency.ValueMember = "ID";
        UpdateListBoxAndClearControls();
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
