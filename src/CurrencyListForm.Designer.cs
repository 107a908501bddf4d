sealed partial class CurrencyListForm
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.MainMenu screenMenu;
    private System.Windows.Forms.ListView listView1;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.Label lblCurrenciesList;
    private System.Windows.Forms.MenuItem menuItem2;

    private void InitializeComponent()
    {
        this.screenMenu = new System.Windows.Forms.MainMenu();
        this.menuItem2 = new System.Windows.Forms.MenuItem();
        this.lblCurrenciesList = new System.Windows.Forms.Label();
        this.listView1 = new System.Windows.Forms.ListView();
        this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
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
        // lblCurrenciesList
        // 
        this.lblCurrenciesList.Location = new System.Drawing.Point(3, 3);
        this.lblCurrenciesList.Name = "lblCurrenciesList";
        this.lblCurrenciesList.Size = new System.Drawing.Size(234, 16);
        this.lblCurrenciesList.Text = "Используемые валюты:";
        // 
        // listView1
        // 
        this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.listView1.CheckBoxes = true;
        this.listView1.Columns.Add(this.columnHeader1);
        this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
        this.listView1.Location = new System.Drawing.Point(3, 21);
        this.listView1.Name = "listView1";
        this.listView1.Size = new System.Drawing.Size(234, 244);
        this.listView1.TabIndex = 0;
        this.listView1.View = System.Windows.Forms.View.Details;
        // 
        // CurrencyListForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.listView1);
        this.Controls.Add(this.lblCurrenciesList);
        this.Menu = this.screenMenu;
        this.Name = "CurrencyListForm";
        this.Text = "Валюты";
        this.ResumeLayout(false);
    }
}
