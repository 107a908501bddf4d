sealed partial class frmMain
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.MainMenu mainMenu;
    private System.Windows.Forms.MenuItem menuItemNewPayment;
    private System.Windows.Forms.MenuItem menuItemMenu;
    private System.Windows.Forms.MenuItem menuItemEditPayment;
    private System.Windows.Forms.MenuItem menuItemDeletePayment;
    private System.Windows.Forms.MenuItem menuItemSeparator1;
    private System.Windows.Forms.MenuItem menuItemNewCategory;
    private System.Windows.Forms.MenuItem menuItemEditCategory;
    private System.Windows.Forms.MenuItem menuItemSeparator2;
    private System.Windows.Forms.MenuItem menuItemAccounts;
    private System.Windows.Forms.MenuItem menuItemCurrencies;
    private System.Windows.Forms.MenuItem menuItemReport;
    private System.Windows.Forms.MenuItem menuItemSeparator3;
    private System.Windows.Forms.MenuItem menuItemOptions;
    private System.Windows.Forms.MenuItem menuItemDatabase;
    private System.Windows.Forms.MenuItem menuItemSeparator4;
    private System.Windows.Forms.MenuItem menuItemExit;
    private System.Windows.Forms.TreeView treeViewCategories;
    private System.Windows.Forms.ListView listViewPayments;
    private System.Windows.Forms.ColumnHeader columnDate;
    private System.Windows.Forms.ColumnHeader columnAmount;
    private System.Windows.Forms.ColumnHeader columnAccount;

    private void InitializeComponent()
    {
        this.mainMenu = new System.Windows.Forms.MainMenu();
        this.menuItemNewPayment = new System.Windows.Forms.MenuItem();
        this.menuItemMenu = new System.Windows.Forms.MenuItem();
        this.menuItemEditPayment = new System.Windows.Forms.MenuItem();
        this.menuItemDeletePayment = new System.Windows.Forms.MenuItem();
        this.menuItemSeparator1 = new System.Windows.Forms.MenuItem();
        this.menuItemNewCategory = new System.Windows.Forms.MenuItem();
        this.menuItemEditCategory = new System.Windows.Forms.MenuItem();
        this.menuItemSeparator2 = new System.Windows.Forms.MenuItem();
        this.menuItemAccounts = new System.Windows.Forms.MenuItem();
        this.menuItemCurrencies = new System.Windows.Forms.MenuItem();
        this.menuItemReport = new System.Windows.Forms.MenuItem();
        this.menuItemSeparator3 = new System.Windows.Forms.MenuItem();
        this.menuItemOptions = new System.Windows.Forms.MenuItem();
        this.menuItemDatabase = new System.Windows.Forms.MenuItem();
        this.menuItemSeparator4 = new System.Windows.Forms.MenuItem();
        this.menuItemExit = new System.Windows.Forms.MenuItem();
        this.treeViewCategories = new System.Windows.Forms.TreeView();
        this.listViewPayments = new System.Windows.Forms.ListView();
        this.columnDate = new System.Windows.Forms.ColumnHeader();
        this.columnAmount = new System.Windows.Forms.ColumnHeader();
        this.columnAccount = new System.Windows.Forms.ColumnHeader();
        this.SuspendLayout();
        // 
        // mainMenu
        // 
        this.mainMenu.MenuItems.Add(this.menuItemNewPayment);
        this.mainMenu.MenuItems.Add(this.menuItemMenu);
        // 
        // menuItemNewPayment
        // 
        this.menuItemNewPayment.Text = "Новый платеж";
        this.menuItemNewPayment.Click += new System.EventHandler(this.menuItemNewPayment_Click);
        // 
        // menuItemMenu
        // 
        this.menuItemMenu.MenuItems.Add(this.menuItemEditPayment);
        this.menuItemMenu.MenuItems.Add(this.menuItemDeletePayment);
        this.menuItemMenu.MenuItems.Add(this.menuItemSeparator1);
        this.menuItemMenu.MenuItems.Add(this.menuItemNewCategory);
        this.menuItemMenu.MenuItems.Add(this.menuItemEditCategory);
        this.menuItemMenu.MenuItems.Add(this.menuItemSeparator2);
        this.menuItemMenu.MenuItems.Add(this.menuItemAccounts);
        this.menuItemMenu.MenuItems.Add(this.menuItemCurrencies);
        this.menuItemMenu.MenuItems.Add(this.menuItemReport);
        this.menuItemMenu.MenuItems.Add(this.menuItemSeparator3);
        this.menuItemMenu.MenuItems.Add(this.menuItemOptions);
        this.menuItemMenu.MenuItems.Add(this.menuItemDatabase);
        this.menuItemMenu.MenuItems.Add(this.menuItemSeparator4);
        this.menuItemMenu.MenuItems.Add(this.menuItemExit);
        this.menuItemMenu.Text = "Меню";
        // 
        // menuItemEditPayment
        // 
        this.menuItemEditPayment.Text = "Изменить платеж";
        this.menuItemEditPayment.Click += new System.EventHandler(this.menuItemEditPayment_Click);
        // 
        // menuItemDeletePayment
        // 
        this.menuItemDeletePayment.Text = "Удалить платеж";
        this.menuItemDeletePayment.Click += new System.EventHandler(this.menuItemDeletePayment_Click);
        // 
        // menuItemSeparator1
        // 
        this.menuItemSeparator1.Text = "-";
        // 
        // menuItemNewCategory
        // 
        this.menuItemNewCategory.Text = "Новая категория";
        this.menuItemNewCategory.Click += new System.EventHandler(this.menuItemNewCategory_Click);
        // 
        // menuItemEditCategory
        // 
        this.menuItemEditCategory.Text = "Изменить категорию";
        this.menuItemEditCategory.Click += new System.EventHandler(this.menuItemEditCategory_Click);
        // 
        // menuItemSeparator2
        // 
        this.menuItemSeparator2.Text = "-";
        // 
        // menuItemAccounts
        // 
        this.menuItemAccounts.Text = "Счета";
        this.menuItemAccounts.Click += new System.EventHandler(this.menuItemAccounts_Click);
        // 
        // menuItemCurrencies
        // 
        this.menuItemCurrencies.Text = "Валюты";
        this.menuItemCurrencies.Click += new System.EventHandler(this.menuItemCurrencies_Click);
        // 
        // menuItemReport
        // 
        this.menuItemReport.Text = "Отчет";
        this.menuItemReport.Click += new System.EventHandler(this.menuItemReport_Click);
        // 
        // menuItemSeparator3
        // 
        this.menuItemSeparator3.Text = "-";
        // 
        // menuItemOptions
        // 
        this.menuItemOptions.Text = "Настройки";
        this.menuItemOptions.Click += new System.EventHandler(this.menuItemOptions_Click);
        // 
        // menuItemDatabase
        // 
        this.menuItemDatabase.Text = "База данных...";
        this.menuItemDatabase.Click += new System.EventHandler(this.menuItemDatabase_Click);
        // 
        // menuItemSeparator4
        // 
        this.menuItemSeparator4.Text = "-";
        // 
        // menuItemExit
        // 
        this.menuItemExit.Text = "Выход";
        this.menuItemExit.Click += new System.EventHandler(this.menuItemExit_Click);
        // 
        // treeViewCategories
        // 
        this.treeViewCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.treeViewCategories.HideSelection = false;
        this.treeViewCategories.Location = new System.Drawing.Point(0, 0);
        this.treeViewCategories.Name = "treeViewCategories";
        this.treeViewCategories.Size = new System.Drawing.Size(240, 124);
        this.treeViewCategories.TabIndex = 0;
        this.treeViewCategories.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewCategories_AfterSelect);
        // 
        // listViewPayments
        // 
        this.listViewPayments.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.listViewPayments.Columns.Add(this.columnDate);
        this.listViewPayments.Columns.Add(this.columnAmount);
        this.listViewPayments.Columns.Add(this.columnAccount);
        this.listViewPayments.FullRowSelect = true;
        this.listViewPayments.Location = new System.Drawing.Point(0, 126);
        this.listViewPayments.MultiSelect = false;
        this.listViewPayments.Name = "listViewPayments";
        this.listViewPayments.Size = new System.Drawing.Size(240, 142);
        this.listViewPayments.TabIndex = 1;
        this.listViewPayments.View = System.Windows.Forms.View.Details;
        this.listViewPayments.DoubleClick += new System.EventHandler(this.menuItemEditPayment_Click);
        // 
        // columnDate
        // 
        this.columnDate.Text = "Дата";
        this.columnDate.Width = 70;
        // 
        // columnAmount
        // 
        this.columnAmount.Text = "Сумма";
        this.columnAmount.Width = 84;
        this.columnAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        // 
        // columnAccount
        // 
        this.columnAccount.Text = "Счет";
        this.columnAccount.Width = 82;
        // 
        // frmMain
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.listViewPayments);
        this.Controls.Add(this.treeViewCategories);
        this.Menu = this.mainMenu;
        this.Name = "frmMain";
        this.Text = "Финансы";
        this.ResumeLayout(false);
    }
}
