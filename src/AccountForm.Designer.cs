sealed partial class AccountForm
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.MainMenu screenMenu;
    private System.Windows.Forms.ComboBox comboBoxCurrency;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBoxName;
    private System.Windows.Forms.TextBox textBoxDescription;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.ListBox listBoxItems;
    private System.Windows.Forms.Label lblAccounts;
    private System.Windows.Forms.Button buttonNew;
    private System.Windows.Forms.Button buttonDel;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.Button buttonEdit;

    private void InitializeComponent()
    {
        this.screenMenu = new System.Windows.Forms.MainMenu();
        this.menuItem2 = new System.Windows.Forms.MenuItem();
        this.lblAccounts = new System.Windows.Forms.Label();
        this.listBoxItems = new System.Windows.Forms.ListBox();
        this.lblName = new System.Windows.Forms.Label();
        this.textBoxName = new System.Windows.Forms.TextBox();
        this.lblDescription = new System.Windows.Forms.Label();
        this.textBoxDescription = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.comboBoxCurrency = new System.Windows.Forms.ComboBox();
        this.buttonNew = new System.Windows.Forms.Button();
        this.buttonEdit = new System.Windows.Forms.Button();
        this.buttonDel = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // screenMenu
        // 
        this.screenMenu.MenuItems.Add(this.menuItem2);
        // 
        // menuItem2
        // 
        this.menuItem2.Text = "OK";
        this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
        // 
        // lblAccounts
        // 
        this.lblAccounts.Location = new System.Drawing.Point(3, 3);
        this.lblAccounts.Name = "lblAccounts";
        this.lblAccounts.Size = new System.Drawing.Size(234, 16);
        this.lblAccounts.Text = "Счета:";
        // 
        // listBoxItems
        // 
        this.listBoxItems.Location = new System.Drawing.Point(3, 21);
        this.listBoxItems.Name = "listBoxItems";
        this.listBoxItems.Size = new System.Drawing.Size(234, 86);
        this.listBoxItems.TabIndex = 0;
        this.listBoxItems.SelectedIndexChanged += new System.EventHandler(this.listBoxItems_SelectedIndexChanged);
        // 
        // lblName
        // 
        this.lblName.Location = new System.Drawing.Point(3, 115);
        this.lblName.Name = "lblName";
        this.lblName.Size = new System.Drawing.Size(80, 20);
        this.lblName.Text = "Название:";
        // 
        // textBoxName
        // 
        this.textBoxName.Location = new System.Drawing.Point(86, 113);
        this.textBoxName.MaxLength = 50;
        this.textBoxName.Name = "textBoxName";
        this.textBoxName.Size = new System.Drawing.Size(151, 21);
        this.textBoxName.TabIndex = 1;
        // 
        // lblDescription
        // 
        this.lblDescription.Location = new System.Drawing.Point(3, 140);
        this.lblDescription.Name = "lblDescription";
        this.lblDescription.Size = new System.Drawing.Size(80, 20);
        this.lblDescription.Text = "Описание:";
        // 
        // textBoxDescription
        // 
        this.textBoxDescription.Location = new System.Drawing.Point(86, 138);
        this.textBoxDescription.MaxLength = 255;
        this.textBoxDescription.Name = "textBoxDescription";
        this.textBoxDescription.Size = new System.Drawing.Size(151, 21);
        this.textBoxDescription.TabIndex = 2;
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(3, 165);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(80, 20);
        this.label1.Text = "Валюта:";
        // 
        // comboBoxCurrency
        // 
        this.comboBoxCurrency.Location = new System.Drawing.Point(86, 163);
        this.comboBoxCurrency.Name = "comboBoxCurrency";
        this.comboBoxCurrency.Size = new System.Drawing.Size(151, 22);
        this.comboBoxCurrency.TabIndex = 3;
        // 
        // buttonNew
        // 
        this.buttonNew.Location = new System.Drawing.Point(3, 194);
        this.buttonNew.Name = "buttonNew";
        this.buttonNew.Size = new System.Drawing.Size(75, 22);
        this.buttonNew.TabIndex = 4;
        this.buttonNew.Text = "Добавить";
        this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
        // 
        // buttonEdit
        // 
        this.buttonEdit.Location = new System.Drawing.Point(82, 194);
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.Size = new System.Drawing.Size(75, 22);
        this.buttonEdit.TabIndex = 5;
        this.buttonEdit.Text = "Изменить";
        this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
        // 
        // buttonDel
        // 
        this.buttonDel.ForeColor = System.Drawing.Color.Red;
        this.buttonDel.Location = new System.Drawing.Point(161, 194);
        this.buttonDel.Name = "buttonDel";
        this.buttonDel.Size = new System.Drawing.Size(76, 22);
        this.buttonDel.TabIndex = 6;
        this.buttonDel.Text = "Удалить";
        this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
        // 
        // AccountForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.buttonDel);
        this.Controls.Add(this.buttonEdit);
        this.Controls.Add(this.buttonNew);
        this.Controls.Add(this.comboBoxCurrency);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.textBoxDescription);
        this.Controls.Add(this.lblDescription);
        this.Controls.Add(this.textBoxName);
        this.Controls.Add(this.lblName);
        this.Controls.Add(this.listBoxItems);
        this.Controls.Add(this.lblAccounts);
        this.Menu = this.screenMenu;
        this.Name = "AccountForm";
        this.Text = "Счета";
        this.ResumeLayout(false);
    }
}
