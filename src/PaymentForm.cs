/*
 * Drives a dialog that creates or edits one payment. On load it binds categories and accounts to
 * the combo boxes. If PaymentId is set, it fills the fields from the stored payment; otherwise it
 * preselects PreselectedCategoryId, so callers set these fields before showing the form. Choosing
 * an account shows its currency code, and the amount box filters keystrokes. The OK menu checks
 * the selections and calls Payment.Update or Payment.Add, closing with DialogResult.OK only when
 * that call succeeds; Cancel closes with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using Renvodex.PDA.Objects;

public sealed class PaymentForm : Form
{
    private IContainer components;

    private ComboBox accountComboBox;

    private Label accountLabel;

    private TextBox descriptionTextBox;

    private Label descriptionLabel;

    private Label regularPaymentLabel;

    private ComboBox regularPaymentComboBox;

    private TextBox amountTextBox;

    private Label amountLabel;

    private Label dateLabel;

    private DateTimePicker datePicker;

    private Label categoryLabel;

    private ComboBox categoryComboBox;

    private Label currencyLabel;

    private MainMenu mainMenu;

    private MenuItem okMenuItem;

    private MenuItem cancelMenuItem;

    /// <summary>
    /// Guid.Empty means a new payment; any other value switches both the load and the OK handling
    /// to edit mode.
    /// </summary>
    public Guid PaymentId;

    /// <summary>
    /// Read only when PaymentId is empty; if no category has this ID, the category selection is
    /// left as binding set it.
    /// </summary>
    public Guid PreselectedCategoryId;

    public PaymentForm()
    {
        this.InitializeComponent();
        // Runs after InitializeComponent, so these localized texts replace the texts assigned in
        // InitializeComponent.
        this.accountLabel.Text = Language.frmPaymentlblAccount;
        this.amountLabel.Text = Language.frmPaymentlblAmount;
        this.categoryLabel.Text = Language.frmPaymentlblCategory;
        this.dateLabel.Text = Language.frmPaymentlblDate;
        this.descriptionLabel.Text = Language.frmPaymentlblDescription;
        this.regularPaymentLabel.Text = Language.frmPaymentlblRegularPayment;
        this.cancelMenuItem.Text = Language.frmPaymentmenuItemCancel;
        // Starts blank; OnAccountChanged fills it with the selected account's currency code.
        this.currencyLabel.Text = string.Empty;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.accountComboBox = new ComboBox();
        this.accountLabel = new Label();
        this.descriptionTextBox = new TextBox();
        this.descriptionLabel = new Label();
        this.regularPaymentLabel = new Label();
        this.regularPaymentComboBox = new ComboBox();
        this.amountTextBox = new TextBox();
        this.amountLabel = new Label();
        this.dateLabel = new Label();
        this.datePicker = new DateTimePicker();
        this.categoryLabel = new Label();
        this.categoryComboBox = new ComboBox();
        this.currencyLabel = new Label();
        this.mainMenu = new MainMenu();
        this.okMenuItem = new MenuItem();
        this.cancelMenuItem = new MenuItem();
        base.SuspendLayout();
        this.accountComboBox.Anchor = AnchorStyles.Top| AnchorStyles.Left| AnchorStyles.Right;
        this.accountComboBox.Location = new Point(106, 3);
        this.accountComboBox.Name = ResourceStrings.LookupString(1350537607);
        this.accountComboBox.Size = new Size(131, 22);
        this.accountComboBox.TabIndex = 0;
        accountComboBox.SelectedIndexChanged += new EventHandler(this.OnAccountChanged);
        this.accountLabel.Location = new Point(3, 5);
        this.accountLabel.Name = ResourceStrings.LookupString(1350535398);
        this.accountLabel.Size = new Size(100, 20);
        this.accountLabel.Text = ResourceStrings.LookupString(1350538777);
        this.descriptionTextBox.Anchor = AnchorStyles.Top| AnchorStyles.Bottom| AnchorStyles.Left| AnchorStyles.Right;
        this.descriptionTextBox.Location = new Point(0, 166);
        this.descriptionTextBox.Multiline = true;
        this.descriptionTextBox.Name = ResourceStrings.LookupString(1350537984);
        this.descriptionTextBox.Size = new Size(240, 102);
        this.descriptionTextBox.TabIndex = 1;
        this.descriptionLabel.Location = new Point(3, 143);
        this.descriptionLabel.Name = ResourceStrings.LookupString(1350538033);
        this.descriptionLabel.Size = new Size(100, 20);
        this.descriptionLabel.Text = ResourceStrings.LookupString(1350538204);
        this.regularPaymentLabel.Enabled = false;
        this.regularPaymentLabel.Location = new Point(3, 61);
        this.regularPaymentLabel.Name = ResourceStrings.LookupString(1350535409);
        this.regularPaymentLabel.Size = new Size(103, 20);
        this.regularPaymentLabel.Text = ResourceStrings.LookupString(1350534912);
        this.regularPaymentComboBox.Anchor = AnchorStyles.Top| AnchorStyles.Left| AnchorStyles.Right;
        this.regularPaymentComboBox.Enabled = false;
        this.regularPaymentComboBox.Location = new Point(106, 59);
        this.regularPaymentComboBox.Name = ResourceStrings.LookupString(1350535321);
        this.regularPaymentComboBox.Size = new Size(131, 22);
        this.regularPaymentComboBox.TabIndex = 23;
        this.amountTextBox.Location = new Point(106, 115);
        this.amountTextBox.Name = ResourceStrings.LookupString(1350535337);
        this.amountTextBox.Size = new Size(73, 21);
        this.amountTextBox.TabIndex = 21;
        amountTextBox.KeyPress += new KeyPressEventHandler(this.OnAmountKeyPress);
        this.amountLabel.Location = new Point(3, 117);
        this.amountLabel.Name = ResourceStrings.LookupString(1350535353);
        this.amountLabel.Size = new Size(64, 20);
        this.amountLabel.Text = ResourceStrings.LookupString(1350535022);
        this.dateLabel.Location = new Point(3, 89);
        this.dateLabel.Name = ResourceStrings.LookupString(1350535497);
        this.dateLabel.Size = new Size(82, 20);
        this.dateLabel.Text = ResourceStrings.LookupString(1350534924);
        this.datePicker.Anchor = AnchorStyles.Top| AnchorStyles.Left| AnchorStyles.Right;
        this.datePicker.Format = DateTimePickerFormat.Short;
        this.datePicker.Location = new Point(106, 87);
        this.datePicker.MaxDate = new DateTime(2050, 12, 31, 0, 0, 0, 0);
        this.datePicker.Name = ResourceStrings.LookupString(1350535519);
        this.datePicker.Size = new Size(131, 22);
        this.datePicker.TabIndex = 19;
        this.categoryLabel.Location = new Point(3, 33);
        this.categoryLabel.Name = ResourceStrings.LookupString(1350535525);
        this.categoryLabel.Size = new Size(100, 20);
        this.categoryLabel.Text = ResourceStrings.LookupString(1350535036);
        this.categoryComboBox.Anchor = AnchorStyles.Top| AnchorStyles.Left| AnchorStyles.Right;
        this.categoryComboBox.Location = new Point(106, 31);
        this.categoryComboBox.Name = ResourceStrings.LookupString(1350535543);
        this.categoryComboBox.Size = new Size(131, 22);
        this.categoryComboBox.TabIndex = 27;
        this.currencyLabel.Anchor = AnchorStyles.Top| AnchorStyles.Left| AnchorStyles.Right;
        this.currencyLabel.Location = new Point(185, 117);
        this.currencyLabel.Name = ResourceStrings.LookupString(1350538064);
        this.currencyLabel.Size = new Size(52, 20);
        this.currencyLabel.Text = ResourceStrings.LookupString(1350538064);
        this.mainMenu.MenuItems.Add(this.okMenuItem);
        this.mainMenu.MenuItems.Add(this.cancelMenuItem);
        this.okMenuItem.Text = ResourceStrings.LookupString(1350537783);
        this.okMenuItem.Click += new EventHandler(this.OnOkClick);
        this.cancelMenuItem.Text = ResourceStrings.LookupString(1350538994);
        this.cancelMenuItem.Click += new EventHandler(this.OnCancelClick);
        base.AutoScaleDimensions = new SizeF(96f, 96f);
        base.AutoScaleMode = AutoScaleMode.Dpi;
        this.AutoScroll = true;
        base.ClientSize = new Size(240, 268);
        base.Controls.Add(this.currencyLabel);
        base.Controls.Add(this.categoryLabel);
        base.Controls.Add(this.categoryComboBox);
        base.Controls.Add(this.regularPaymentLabel);
        base.Controls.Add(this.regularPaymentComboBox);
        base.Controls.Add(this.amountTextBox);
        base.Controls.Add(this.amountLabel);
        base.Controls.Add(this.dateLabel);
        base.Controls.Add(this.datePicker);
        base.Controls.Add(this.descriptionLabel);
        base.Controls.Add(this.descriptionTextBox);
        base.Controls.Add(this.accountLabel);
        base.Controls.Add(this.accountComboBox);
        base.Menu = this.mainMenu;
        base.Name = ResourceStrings.LookupString(1350535425);
        this.Text = ResourceStrings.LookupString(1350535440);
        base.Load += new EventHandler(this.OnFormLoad);
        base.ResumeLayout(false);
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        // Category is checked before account, so when both are empty only the category message
        // appears.
        if (this.categoryComboBox.SelectedIndex == -1)
        {
            MessageBox.Show(Language.EnterCategory);
            return;
        }

        if (this.accountComboBox.SelectedIndex == -1)
        {
            MessageBox.Show(Language.EnterAccount);
            return;
        }

        double amount;
        // Обновление платежа
        if (PaymentId != Guid.Empty)
        {
            // The amount must be non-blank, must not be just the culture's decimal separator and must
            // read as a number in the current culture. For example, "12,5" passes in a comma culture,
            // but "," alone or pasted text does not.
            if (!string.IsNullOrEmpty(this.amountTextBox.Text.Trim()) && !Equals(this.amountTextBox.Text, CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator) && double.TryParse(this.amountTextBox.Text, out amount))
            {
                // SelectedValue is cast to Account and Category because the combo boxes are bound
                // to lists of those objects and no ValueMember is set, so SelectedValue is the
                // item itself.
                if (!Payment.Update(PaymentId, ((Account)this.accountComboBox.SelectedValue).ID, ((Category)this.categoryComboBox.SelectedValue).ID, datePicker.Value,
                    amount, this.descriptionTextBox.Text.Trim()))
                {
                    // Appends AppEnvironment's last error to the message and returns without
                    // closing, so the user can correct the entry and press OK again.
                    MessageBox.Show(Language.ErrorDuringUpdate + ResourceStrings.LookupString(1350537788) + AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }

                DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show(Language.IncorrectAmount, Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
        else
        {
            if (!string.IsNullOrEmpty(this.amountTextBox.Text.Trim()) && !Equals(this.amountTextBox.Text, CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator) && double.TryParse(this.amountTextBox.Text, out amount))
            {
                if (!Payment.Add(Guid.NewGuid(),
                ((Account)this.accountComboBox.SelectedValue).ID,
                ((Category)this.categoryComboBox.SelectedValue).ID,
                datePicker.Value, amount, this.descriptionTextBox.Text))
                {
                    MessageBox.Show(Language.ErrorDuringCreate + ResourceStrings.LookupString(1350537788) + AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }                

                DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show(Language.IncorrectAmount, Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
        }
    }

    private void OnCancelClick(object sender, EventArgs e)
    {
        // Setting DialogResult before Close lets the caller of ShowDialog tell cancel from
        // success.
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void OnAccountChanged(object sender, EventArgs e)
    {
        // The bound Account objects carry their currency, and its character code is shown next to
        // the amount box.
        this.currencyLabel.Text = ((Account)this.accountComboBox.SelectedValue).Currency.CharCode;
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        List<Category> categories = Category.GetCategories(true);

        // Two fixed category IDs get localized names before binding; the rename is made on the
        // Category objects themselves, so the combo box displays the new names.
        foreach (Category category in categories)
        {
            if (category.ID == new Guid(ResourceStrings.LookupString(1350535462)))
            {
                category.Name = Language.Incomes;
            }
            if (category.ID == new Guid(ResourceStrings.LookupString(1350535643)))
            {
                category.Name = Language.Expenses;
            }
        }

        categoryComboBox.DataSource = categories;
        // Both combo boxes display the same member, whose name comes from resources.
        categoryComboBox.DisplayMember = ResourceStrings.LookupString(1350538061);
        accountComboBox.DataSource = Account.GetAccounts();
        accountComboBox.DisplayMember = ResourceStrings.LookupString(1350538061);

        if (PaymentId != Guid.Empty)
        {
            Payment payment = Payment.GetPayment(PaymentId);
            datePicker.Value = payment.Date;
            // ToString uses the current culture, so the decimal separator matches what the key
            // filter and the parsers on OK expect.
            amountTextBox.Text = payment.Amount.ToString();
            descriptionTextBox.Text = payment.Description;
            Text = Language.EditPayment;
            // Linear scans select the item whose ID matches the stored payment; if several items
            // match, the last one stays selected.
            for (int i = 0; i < this.categoryComboBox.Items.Count; i++)
            {
                if (((Category)this.categoryComboBox.Items[i]).ID == payment.Category.ID)
                {
                    this.categoryComboBox.SelectedIndex = i;
                }
            }

            for (int j = 0; j < this.accountComboBox.Items.Count; j++)
            {
                if (((Account)this.accountComboBox.Items[j]).ID == payment.Account.ID)
                {
                    this.accountComboBox.SelectedIndex = j;
                }
            }                  
        }
        else
        {
            this.Text = Language.NewPayment;
            for (int k = 0; k < this.categoryComboBox.Items.Count; k++)
            {
                if (((Category)this.categoryComboBox.Items[k]).ID == this.PreselectedCategoryId)
                {
                    this.categoryComboBox.SelectedIndex = k;
                }
            }
        }
    }

    private void OnAmountKeyPress(object sender, KeyPressEventArgs e)
    {
        // Blocks a second decimal separator: typing "." into "12.5" is swallowed, while the first
        // "." in "12" is accepted.
        if (e.KeyChar.ToString() == CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator &&
            this.amountTextBox.Text.Contains(CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator))
        {
            e.Handled = true;
        }
        // Lets through only digits, backspace and the decimal separator; every other key,
        // including a minus sign, is swallowed, so a negative amount cannot be typed.
        if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
        {
            if (e.KeyChar.ToString() != CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator)
            {
                e.Handled = true;
            }
        }
    }
}
