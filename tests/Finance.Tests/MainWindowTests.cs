/*
 * These xUnit tests cover the main window and the payment, category, account, currency and report
 * windows, each on a database made by TestDb.Create. The forms are built without being shown.
 * Their load and click handlers and FillPayments are invoked by name through TestDb, and results
 * are checked both on the controls and in the stored objects. Settings that a test changes are put
 * back in a finally block, so the order of the tests does not matter.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Renvodex.PDA.Objects;
using Xunit;

public class MainWindowTests
{
    // The roots under Language.Incomes / Expenses, subcategories by ParentID.
    [Fact]
    public void TreeShowsRootsAndNestedCategories()
    {
        TestDb.Create();
        Guid food = TestDb.AddCategory(TestDb.Root(false).ID, "Food");
        TestDb.AddCategory(food, "Fruit");
        using (frmMain form = new frmMain())
        {
            TreeView tree = TestDb.Get<TreeView>(form, "treeViewCategories");
            // The roots come in the order Incomes, then Expenses, and show those captions rather
            // than their names.
            Assert.Equal(new[] { Language.Incomes, Language.Expenses }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Nodes[1] is the Expenses root; its child Food holds Fruit.
            Assert.Equal("Fruit", tree.Nodes[1].Nodes[0].Nodes[0].Text);
            Assert.Empty(tree.Nodes[0].Nodes);
        }
    }

    // Payments of the chosen category, newest first, with subcategories when the option is on, at most the count.
    [Fact]
    public void PaymentsFollowSubcategoryOptionAndCount()
    {
        TestDb.Create();
        Guid account = TestDb.AddAccount("Cash");
        Guid expenses = TestDb.Root(false).ID;
        Guid food = TestDb.AddCategory(expenses, "Food");
        Guid fruit = TestDb.AddCategory(food, "Fruit");
        // There is one payment per level, with amounts 1, 2 and 3 and later dates deeper down, so
        // both the order and the filter can be read from the amounts.
        Payment.Add(Guid.NewGuid(), account, expenses, new DateTime(2026, 1, 1), 1, string.Empty);
        Payment.Add(Guid.NewGuid(), account, food, new DateTime(2026, 1, 2), 2, string.Empty);
        Payment.Add(Guid.NewGuid(), account, fruit, new DateTime(2026, 1, 3), 3, string.Empty);
        AppSettings.DisplayedPaymentsQuantity = "50";
        AppSettings.DisplaySubcategoryPayments = false.ToString();
        try
        {
            using (frmMain form = new frmMain())
            {
                TreeView tree = TestDb.Get<TreeView>(form, "treeViewCategories");
                ListView payments = TestDb.Get<ListView>(form, "listViewPayments");
                // Setting the node already fires AfterSelect and FillPayments. The explicit call
                // after it makes sure the list has been refilled.
                tree.SelectedNode = tree.Nodes[1];
                TestDb.Call(form, "FillPayments");
                // With the option off, only the root's own payment, amount 1, is shown.
                Assert.Single(payments.Items);

                AppSettings.DisplaySubcategoryPayments = true.ToString();
                TestDb.Call(form, "FillPayments");
                // With the option on, the Food and Fruit payments are added, giving amounts 1, 2
                // and 3.
                Assert.Equal(3, payments.Items.Count);

                AppSettings.DisplayedPaymentsQuantity = "2";
                TestDb.Call(form, "FillPayments");
                // A limit of 2 keeps the newest two, newest first: Jan 3 (3), then Jan 2 (2). The
                // third column holds the account name.
                Assert.Equal(new double[] { 3, 2 }, payments.Items.Cast<ListViewItem>().Select(i => ((Payment)i.Tag).Amount));
                Assert.Equal("Cash", payments.Items[0].SubItems[2].Text);
            }
        }
        finally
        {
            // Restores the defaults that the other tests expect.
            AppSettings.DisplayedPaymentsQuantity = "50";
            AppSettings.DisplaySubcategoryPayments = false.ToString();
        }
    }

    // A payment added in the preselected category, then edited; an amount that is no number is refused.
    [Fact]
    public void PaymentFormAddsAndEditsPayment()
    {
        TestDb.Create();
        TestDb.AddAccount("Cash");
        Guid food = TestDb.AddCategory(TestDb.Root(false).ID, "Food");
        using (PaymentForm form = new PaymentForm())
        {
            form.PreselectedCategoryId = food;
            // The load handler is called directly because the form is not shown.
            TestDb.Click(form, "OnFormLoad");
            TestDb.Get<TextBox>(form, "amountTextBox").Text = "12abc";
            // "12abc" is rejected with IncorrectAmount and DialogResult stays None, so the window
            // would stay open.
            Assert.Equal(Language.IncorrectAmount, TestDb.MessageOf(form, "OnOkClick"));
            Assert.Equal(DialogResult.None, form.DialogResult);
            TestDb.Get<TextBox>(form, "amountTextBox").Text = "12";
            TestDb.Click(form, "OnOkClick");
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        // The payment went into the preselected category.
        Payment payment = Payment.GetPayments(food, 10)[0];
        Assert.Equal(12, payment.Amount);
        using (PaymentForm form = new PaymentForm())
        {
            form.PaymentId = payment.ID;
            TestDb.Click(form, "OnFormLoad");
            // Editing loads the stored payment and selects its category in the combo box.
            Assert.Equal(food, ((Category)TestDb.Get<ComboBox>(form, "categoryComboBox").SelectedItem).ID);
            TestDb.Get<TextBox>(form, "amountTextBox").Text = "abc";
            Assert.Equal(Language.IncorrectAmount, TestDb.MessageOf(form, "OnOkClick"));
            TestDb.Get<TextBox>(form, "amountTextBox").Text = "30";
            TestDb.Click(form, "OnOkClick");
        }
        Assert.Equal(30, Payment.GetPayment(payment.ID).Amount);
        // Saving the edit changed the amount to 30 without adding a second payment.
        Assert.Single(Payment.GetPayments(food, 10));
    }

    // A deleted payment leaves the main window's list.
    [Fact]
    public void DeletedPaymentLeavesTheList()
    {
        TestDb.Create();
        Guid id = Guid.NewGuid();
        // The payment goes into the income root. That root is the first node and is selected by
        // default, so the window shows the payment at once.
        Payment.Add(id, TestDb.AddAccount("Cash"), TestDb.Root(true).ID, DateTime.Now, 5, string.Empty);
        using (frmMain form = new frmMain())
        {
            ListView payments = TestDb.Get<ListView>(form, "listViewPayments");
            Assert.Single(payments.Items);
            Assert.True(Payment.Delete(id));
            // The list changes only when FillPayments runs again.
            TestDb.Call(form, "FillPayments");
            Assert.Empty(payments.Items);
        }
    }

    // A category added under the chosen parent, then renamed.
    [Fact]
    public void CategoryFormAddsAndEditsCategory()
    {
        TestDb.Create();
        Guid id = Guid.NewGuid();
        using (CategoryForm form = new CategoryForm())
        {
            form.isNew = true;
            form.categoryId = id;
            // The parent is the Expenses root, and checking the Expense radio button sets IsIncome
            // to false.
            form.parentId = TestDb.Root(false).ID;
            TestDb.Get<TextBox>(form, "textBoxName").Text = "Car";
            TestDb.Get<RadioButton>(form, "rbtnExpense").Checked = true;
            TestDb.Click(form, "menuItemSave_Click");
            Assert.Equal(DialogResult.OK, form.DialogResult);
        }
        Category category = Category.GetCategory(id);
        Assert.Equal(TestDb.Root(false).ID, category.ParentID);
        Assert.False(category.IsIncome);
        using (CategoryForm form = new CategoryForm())
        {
            form.categoryId = id;
            TestDb.Click(form, "CategoryForm_Load");
            // Loading an existing category restores its income or expense choice.
            Assert.True(TestDb.Get<RadioButton>(form, "rbtnExpense").Checked);
            TestDb.Get<TextBox>(form, "textBoxName").Text = "Auto";
            TestDb.Click(form, "menuItemSave_Click");
        }
        Assert.Equal("Auto", Category.GetCategory(id).Name);
    }

    [Fact]
    public void DuplicateIdsAreRefusedWithTheLastError()
    {
        TestDb.Create();
        Guid account = TestDb.AddAccount("Cash");
        Guid category = TestDb.AddCategory(TestDb.Root(true).ID, "Salary");
        Guid payment = Guid.NewGuid();
        Assert.True(Payment.Add(payment, account, category, DateTime.Now, 1, string.Empty));

        // The last error is cleared before each call, so the check cannot pass on a message left
        // by an earlier call.
        AppEnvironment.SetLastError(null);
        // Reusing an existing ID fails, and the last error carries the UNIQUE constraint text.
        Assert.False(Account.Add(account, Currency.GetCurrencies(true)[0].ID, "Again", string.Empty));
        Assert.Contains("UNIQUE", AppEnvironment.GetLastError());
        AppEnvironment.SetLastError(null);
        Assert.False(Category.Add(category, TestDb.Root(true).ID, "Again", string.Empty, true));
        Assert.Contains("UNIQUE", AppEnvironment.GetLastError());
        AppEnvironment.SetLastError(null);
        Assert.False(Payment.Add(payment, account, category, DateTime.Now, 2, string.Empty));
        Assert.Contains("UNIQUE", AppEnvironment.GetLastError());
    }

    // Accounts added, edited and deleted through the accounts window.
    [Fact]
    public void AccountFormAddsEditsAndDeletesAccounts()
    {
        TestDb.Create();
        using (AccountForm form = new AccountForm())
        {
            ListBox list = TestDb.Get<ListBox>(form, "listBoxItems");
            TextBox name = TestDb.Get<TextBox>(form, "textBoxName");
            name.Text = "Cash";
            TestDb.Click(form, "buttonNew_Click");
            Assert.Single(list.Items);

            // Selecting the item copies its name into the text box.
            list.SelectedIndex = 0;
            Assert.Equal("Cash", name.Text);
            name.Text = "Purse";
            TestDb.Click(form, "buttonEdit_Click");
            Assert.Equal("Purse", Account.GetAccounts()[0].Name);

            list.SelectedIndex = 0;
            // After the only account is deleted, GetAccounts returns null rather than an empty
            // list.
            TestDb.Click(form, "buttonDel_Click");
            Assert.Null(Account.GetAccounts());
            Assert.Empty(list.Items);
        }
    }

    // The ticks are saved, and the accounts window offers exactly the ticked currencies.
    [Fact]
    public void TickedCurrenciesAreTheOnesAccountsOffer()
    {
        TestDb.Create();
        using (CurrencyListForm form = new CurrencyListForm())
        {
            // Ticks only GBP and JPY, and menuItem2_Click then saves the ticks.
            foreach (ListViewItem item in TestDb.Get<ListView>(form, "listView1").Items)
                item.Checked = ((Currency)item.Tag).CharCode == "GBP" || ((Currency)item.Tag).CharCode == "JPY";
            TestDb.Click(form, "menuItem2_Click");
        }
        // GetCurrencies(true) then returns exactly those two, GBP before JPY.
        Assert.Equal(new[] { "GBP", "JPY" }, Currency.GetCurrencies(true).Select(c => c.CharCode));
        using (AccountForm form = new AccountForm())
        {
            // The account window's currency list holds just the two currencies in use.
            Assert.Equal(2, TestDb.Get<ComboBox>(form, "comboBoxCurrency").Items.Count);
        }
    }

    [Fact]
    public void AccountsCannotBeAddedWithoutACurrencyInUse()
    {
        TestDb.Create();
        // GetCurrencies() with no argument lists every currency, so each one is taken out of use.
        foreach (Currency currency in Currency.GetCurrencies())
            Currency.SetUse(currency.ID, false);
        using (AccountForm form = new AccountForm())
        {
            // With no currency in use, the new-account button is disabled.
            Assert.False(TestDb.Get<Button>(form, "buttonNew").Enabled);
        }
    }

    // Income, expense and balance of the account in the period, its last day included.
    [Fact]
    public void ReportSumsThePeriodOfTheAccount()
    {
        TestDb.Create();
        Guid account = TestDb.AddAccount("Cash");
        Guid other = TestDb.AddAccount("Card");
        // Cash in March has income 100 and expenses 30 and 5. The 5, at 18:00 on March 31, still
        // falls inside a period that ends on March 31. The 7 on April 1 and the 9 on the Card
        // account fall outside.
        Payment.Add(Guid.NewGuid(), account, TestDb.Root(true).ID, new DateTime(2026, 3, 5), 100, string.Empty);
        Payment.Add(Guid.NewGuid(), account, TestDb.Root(false).ID, new DateTime(2026, 3, 10), 30, string.Empty);
        Payment.Add(Guid.NewGuid(), account, TestDb.Root(false).ID, new DateTime(2026, 3, 31, 18, 0, 0), 5, string.Empty);
        Payment.Add(Guid.NewGuid(), account, TestDb.Root(false).ID, new DateTime(2026, 4, 1), 7, string.Empty);
        Payment.Add(Guid.NewGuid(), other, TestDb.Root(false).ID, new DateTime(2026, 3, 11), 9, string.Empty);
        using (ReportForm form = new ReportForm())
        {
            ComboBox accounts = TestDb.Get<ComboBox>(form, "comboBoxAccounts");
            accounts.SelectedIndex = accounts.FindStringExact("Cash");
            TestDb.Get<DateTimePicker>(form, "dateTimePickerFrom").Value = new DateTime(2026, 3, 1);
            TestDb.Get<DateTimePicker>(form, "dateTimePickerTo").Value = new DateTime(2026, 3, 31);
            TestDb.Click(form, "menuItem3_Click");
            // Income is 100 and expense is 30 + 5 = 35. The balance label shows 135, the two
            // totals added. Each is formatted with two decimals in the current culture.
            Assert.Equal(100.ToString("N2"), TestDb.Get<Label>(form, "lblValueOfIncome").Text);
            Assert.Equal(35.ToString("N2"), TestDb.Get<Label>(form, "lblValueOfExpence").Text);
            Assert.Equal(135.ToString("N2"), TestDb.Get<Label>(form, "lblValueOfBalance").Text);

            TestDb.Get<DateTimePicker>(form, "dateTimePickerFrom").Value = new DateTime(2025, 1, 1);
            TestDb.Get<DateTimePicker>(form, "dateTimePickerTo").Value = new DateTime(2025, 12, 31);
            TestDb.Click(form, "menuItem3_Click");
            // A period with no payments for the account shows 0.
            Assert.Equal(0.ToString("N2"), TestDb.Get<Label>(form, "lblValueOfBalance").Text);
        }
    }
}
