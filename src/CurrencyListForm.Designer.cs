sealed partial class CurrencyListForm
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.MainMenu ogMenu;
    private System.Windows.Forms.ListView listView1;
    private System.Windows.Forms.ColumnHeader columnHeader1;
    private System.Windows.Forms.Label lblCurrenciesList;
    private System.Windows.Forms.MenuItem menuItem2;
}
