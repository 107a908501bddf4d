/*
 * Shows the category tree and the payment list for the chosen category, and its menu opens every
 * other window of the program. The constructor sets the localized texts and calls FillTree.
 * FillTree reloads all categories into AppEnvironment, rebuilds the tree from that shared list and
 * ends with FillPayments. After that, choosing a node refills the list through the AfterSelect
 * handler. Each menu action opens a modal dialog and then refreshes the view: the category dialogs
 * rebuild the tree, while the payment, account and options dialogs refill only the payment list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renvodex.PDA.Objects;

/// <summary>
/// Главное окно: дерево категорий и платежи выбранной категории; меню открывает все окна программы.
/// </summary>
public sealed partial class frmMain : Form
{
    public frmMain()
    {
        // The texts are set after InitializeComponent so that they replace the designer captions
        // with the current Language values. FillTree comes last because it needs the controls to
        // exist.
        InitializeComponent();
        this.Text = Language.frmMainText;
        menuItemNewPayment.Text = Language.NewPayment;
        menuItemMenu.Text = Language.frmMainmenuItemMenu;
        menuItemEditPayment.Text = Language.EditPayment;
        menuItemDeletePayment.Text = Language.DeletePayment;
        menuItemNewCategory.Text = Language.NewCategory;
        menuItemEditCategory.Text = Language.EditCategory;
        menuItemAccounts.Text = Language.frmAccountName;
        menuItemCurrencies.Text = Language.frmCurrenciesText;
        menuItemReport.Text = Language.frmReportText;
        menuItemOptions.Text = Language.frmOptionsName;
        menuItemDatabase.Text = Language.frmMainmenuItemDatabase;
        menuItemExit.Text = Language.frmOpenDBmenuItemExit;
        columnDate.Text = Language.frmPaymentlblDate;
        columnAmount.Text = Language.frmPaymentlblAmount;
        columnAccount.Text = Language.frmPaymentlblAccount;
        FillTree();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Designer components are released only on an explicit Dispose call, not from the
        // finalizer.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private Category SelectedCategory()
    {
        // AddNodes puts each node's Category in its Tag, so this cast holds for every node in the
        // tree.
        return treeViewCategories.SelectedNode == null ? null : (Category)treeViewCategories.SelectedNode.Tag;
    }

    private Payment SelectedPayment()
    {
        // Only the first selected item counts. FillPayments puts each item's Payment in its Tag.
        return listViewPayments.SelectedItems.Count == 0 ? null : (Payment)listViewPayments.SelectedItems[0].Tag;
    }

    /// <summary>
    /// Builds the tree again (the roots under Language.Incomes / Expenses), keeping the chosen category.
    /// </summary>
    private void FillTree()
    {
        // The ID is read before Nodes.Clear drops the selection, so that AddNodes can select the
        // same category again. Guid.Empty matches no category.
        Guid selected = SelectedCategory() == null ? Guid.Empty : SelectedCategory().ID;
        AppEnvironment.SetCategories(Category.GetCategories(true));
        // The handler is detached during the rebuild. Otherwise clearing the nodes and setting
        // SelectedNode in AddNodes would each trigger FillPayments; a single call follows at the
        // end.
        treeViewCategories.AfterSelect -= new TreeViewEventHandler(this.treeViewCategories_AfterSelect);
        treeViewCategories.BeginUpdate();
        treeViewCategories.Nodes.Clear();
        AddNodes(treeViewCategories.Nodes, Guid.Empty, selected);
        treeViewCategories.ExpandAll();
        // If the old category is gone or nothing was chosen, the first root is selected, so a tree
        // with nodes always has a selection.
        if (treeViewCategories.SelectedNode == null && treeViewCategories.Nodes.Count > 0)
        {
            treeViewCategories.SelectedNode = treeViewCategories.Nodes[0];
        }
        treeViewCategories.EndUpdate();
        treeViewCategories.AfterSelect += new TreeViewEventHandler(this.treeViewCategories_AfterSelect);
        FillPayments();
    }

    private void AddNodes(TreeNodeCollection nodes, Guid parentId, Guid selected)
    {
        // Scans the whole shared category list once for each node and picks children by ParentID,
        // depth first. With Guid.Empty as the parent it picks the roots.
        foreach (Category category in AppEnvironment.GetCategories())
        {
            if (category.ParentID != parentId)
                continue;
            // Roots show the Incomes or Expenses caption according to IsIncome instead of their
            // stored name. Deeper levels show the category name.
            string text = parentId != Guid.Empty ? category.Name : category.IsIncome ? Language.Incomes : Language.Expenses;
            TreeNode node = new TreeNode(text);
            node.Tag = category;
            nodes.Add(node);
            if (category.ID == selected)
            {
                treeViewCategories.SelectedNode = node;
            }
            AddNodes(node.Nodes, category.ID, selected);
        }
    }

    private static void AddSubcategories(List<Category> categories, Guid parentId)
    {
        // Appends the descendants depth first, each parent before its children. The starting
        // category itself is not added here.
        foreach (Category category in AppEnvironment.GetCategories())
        {
            if (category.ParentID == parentId)
            {
                categories.Add(category);
                AddSubcategories(categories, category.ID);
            }
        }
    }

    /// <summary>
    /// The newest payments of the chosen category (and of its subcategories when the options say so).
    /// </summary>
    private void FillPayments()
    {
        listViewPayments.Items.Clear();
        Category category = SelectedCategory();
        if (category == null)
            return;
        // The chosen category comes first in the list. With the option on, all its descendants
        // follow, e.g. Expenses, Food, Fruit.
        List<Category> categories = new List<Category>();
        categories.Add(category);
        // The setting is stored as text such as "True" and converted on each fill, so a change
        // takes effect at the next refresh.
        if (Convert.ToBoolean(AppSettings.DisplaySubcategoryPayments))
        {
            AddSubcategories(categories, category.ID);
        }
        int limit;
        // If the setting is not a valid integer, TryParse leaves limit at 0, and that value is
        // passed on unchanged.
        int.TryParse(AppSettings.DisplayedPaymentsQuantity, out limit);
        foreach (Payment payment in Payment.GetPayments(categories, limit))
        {
            ListViewItem item = new ListViewItem(payment.Date.ToShortDateString());
            // The amount is shown with two decimals followed by the account's currency code, e.g.
            // "12.00 GBP" under an English culture.
            item.SubItems.Add(payment.Amount.ToString("N2") + " " + payment.Account.Currency.CharCode);
            item.SubItems.Add(payment.Account.Name);
            item.Tag = payment;
            listViewPayments.Items.Add(item);
        }
    }

    private void treeViewCategories_AfterSelect(object sender, TreeViewEventArgs e)
    {
        FillPayments();
    }

    private void menuItemNewPayment_Click(object sender, EventArgs e)
    {
        PaymentForm form = new PaymentForm();
        // The dialog opens on the chosen category, or gets Guid.Empty when nothing is selected.
        form.PreselectedCategoryId = SelectedCategory() == null ? Guid.Empty : SelectedCategory().ID;
        if (form.ShowDialog() == DialogResult.OK)
            FillPayments();
    }

    private void menuItemEditPayment_Click(object sender, EventArgs e)
    {
        if (SelectedPayment() == null)
            return;
        PaymentForm form = new PaymentForm();
        form.PaymentId = SelectedPayment().ID;
        if (form.ShowDialog() == DialogResult.OK)
            FillPayments();
    }

    private void menuItemDeletePayment_Click(object sender, EventArgs e)
    {
        // The confirmation defaults to No, so pressing Enter keeps the payment.
        if (SelectedPayment() == null || MessageBox.Show(Language.DeletePaymentConfirm, Language.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            return;
        // On failure the message adds the last error from AppEnvironment. The list is refilled
        // either way.
        if (!Payment.Delete(SelectedPayment().ID))
        {
            MessageBox.Show(Language.ErrorDuringDelete + Environment.NewLine + AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }
        FillPayments();
    }

    private void menuItemNewCategory_Click(object sender, EventArgs e)
    {
        // A new category needs a selected parent, so the command does nothing when the tree is
        // empty.
        if (SelectedCategory() == null)
            return;
        CategoryForm form = new CategoryForm();
        // The new ID is made here and the selected category becomes the parent. FillTree then
        // keeps that parent selected by its ID.
        form.isNew = true;
        form.categoryId = Guid.NewGuid();
        form.parentId = SelectedCategory().ID;
        if (form.ShowDialog() == DialogResult.OK)
            FillTree();
    }

    private void menuItemEditCategory_Click(object sender, EventArgs e)
    {
        if (SelectedCategory() == null)
            return;
        CategoryForm form = new CategoryForm();
        // Only the ID is passed, with isNew left unset, which opens the dialog for editing.
        form.categoryId = SelectedCategory().ID;
        if (form.ShowDialog() == DialogResult.OK)
            FillTree();
    }

    private void menuItemAccounts_Click(object sender, EventArgs e)
    {
        new AccountForm().ShowDialog();
        // The list is refilled after the accounts window because it shows account names and
        // currency codes.
        FillPayments();
    }

    private void menuItemCurrencies_Click(object sender, EventArgs e)
    {
        new CurrencyListForm().ShowDialog();
    }

    private void menuItemReport_Click(object sender, EventArgs e)
    {
        new ReportForm().ShowDialog();
    }

    private void menuItemOptions_Click(object sender, EventArgs e)
    {
        new OptionsForm().ShowDialog();
        // The options set the payment count and whether subcategory payments are included, so the
        // list is rebuilt.
        FillPayments();
    }

    /// <summary>
    /// The open file's properties; when the file was deleted there (DialogResult.Abort) the program closes.
    /// </summary>
    private void menuItemDatabase_Click(object sender, EventArgs e)
    {
        DatabasePasswordForm form = new DatabasePasswordForm();
        form.database = new DatabaseHelper();
        form.databaseFileName = form.database.GetFilePath();
        // Abort comes back when the open file was deleted in that window, and the main window then
        // closes.
        if (form.ShowDialog() == DialogResult.Abort)
            Close();
    }

    private void menuItemExit_Click(object sender, EventArgs e)
    {
        Close();
    }
}
