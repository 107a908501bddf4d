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
}
