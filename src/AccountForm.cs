/*
 * Lets the user list, add, edit and delete accounts, each with a name, a description and a
 * currency taken from Currency.GetCurrencies(true). Each add, edit or delete calls a static
 * Account method and shows the last application error if that returns false.
 * UpdateListBoxAndClearControls then reloads the list and clears the inputs in every case. Picking
 * a list entry copies it into the inputs and enables edit and delete. With no selection those
 * buttons stay disabled, which is why their handlers cast SelectedItem without a null check.
 */
using System;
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

        // ValueMember is ID, so SelectedValue gives the Guid that the add and edit handlers cast.
        // The currencies must be bound before UpdateListBoxAndClearControls runs, because it
        // enables Add only when the combo has items.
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

    /// <summary>
    /// Lists the accounts again, with none chosen and the fields empty.
    /// </summary>
    private void UpdateListBoxAndClearControls()
    {
        // The handler is detached while the data source is swapped and the selection is reset to
        // -1. Both steps raise SelectedIndexChanged, and otherwise the inputs would be refilled
        // and edit and delete enabled for an item nobody picked.
        listBoxItems.SelectedIndexChanged -= new EventHandler(this.listBoxItems_SelectedIndexChanged);
        listBoxItems.DataSource = Account.GetAccounts();
        listBoxItems.DisplayMember = "Name";
        listBoxItems.SelectedIndex = -1;
        listBoxItems.SelectedIndexChanged += new EventHandler(this.listBoxItems_SelectedIndexChanged);
        textBoxName.Text = string.Empty;
        textBoxDescription.Text = string.Empty;
        buttonNew.Enabled = comboBoxCurrency.Items.Count > 0;
        buttonEdit.Enabled = false;
        buttonDel.Enabled = false;
    }

    private void listBoxItems_SelectedIndexChanged(object sender, EventArgs e)
    {
        Account account = listBoxItems.SelectedItem as Account;
        // Edit also needs a currency, because buttonEdit_Click casts
        // comboBoxCurrency.SelectedValue to Guid.
        buttonEdit.Enabled = account != null && comboBoxCurrency.Items.Count > 0;
        buttonDel.Enabled = account != null;
        if (account == null)
            return;
        textBoxName.Text = account.Name;
        textBoxDescription.Text = account.Description;
        comboBoxCurrency.SelectedValue = account.Currency.ID;
    }

    private void buttonNew_Click(object sender, EventArgs e)
    {
        // A new Guid becomes the account's ID. Name and description are trimmed, so input made
        // only of spaces arrives as an empty string.
        if (!Account.Add(Guid.NewGuid(), (Guid)comboBoxCurrency.SelectedValue, textBoxName.Text.Trim(), textBoxDescription.Text.Trim()))
        {
            MessageBox.Show(Language.ErrorDuringCreate + Environment.NewLine + AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        // The reload runs after a failure too, so the inputs are cleared either way.
        UpdateListBoxAndClearControls();
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
        if (!Account.Update(((Account)listBoxItems.SelectedItem).ID, (Guid)comboBoxCurrency.SelectedValue, textBoxName.Text.Trim(), textBoxDescription.Text.Trim()))
        {
            MessageBox.Show(Language.ErrorDuringUpdate + Environment.NewLine + AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        UpdateListBoxAndClearControls();
    }

    private void buttonDel_Click(object sender, EventArgs e)
    {
        if (!Account.Delete(((Account)listBoxItems.SelectedItem).ID))
        {
            MessageBox.Show(Language.ErrorDuringDelete + Environment.NewLine + AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        UpdateListBoxAndClearControls();
    }

    private void menuItem2_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.OK;
        this.Close();
    }
}
