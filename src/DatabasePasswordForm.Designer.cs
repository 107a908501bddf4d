sealed partial class DatabasePasswordForm
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.MainMenu screenMenu;
    private System.Windows.Forms.Label lblDatabaseName;
    private System.Windows.Forms.TextBox textBoxDatabaseName;
    private System.Windows.Forms.TextBox textBoxCurrentPass;
    private System.Windows.Forms.Label lblDatabaseSize;
    private System.Windows.Forms.Label labelDBSize;
    private System.Windows.Forms.Label lblDatabaseHaspassword;
    private System.Windows.Forms.Label labelDBHasPassword;
    private System.Windows.Forms.Label labelDBVersion;
    private System.Windows.Forms.Label lblDatabaseCurrentPassword;
    private System.Windows.Forms.Label lblDatabaseNewPassword;
    private System.Windows.Forms.TextBox textBoxNewPass;
    private System.Windows.Forms.Label lblDatabaseRepeatPassword;
    private System.Windows.Forms.TextBox textBoxReNewPass;
    private System.Windows.Forms.Label lblDatabasePassword;
    private System.Windows.Forms.Button buttonSetPassword;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.MenuItem menuItem3;
    private System.Windows.Forms.CheckBox checkBoxShowPasswords;
    private System.Windows.Forms.Label lblDatabaseVersion;
    private System.Windows.Forms.Button buttonCompress;
    private System.Windows.Forms.Button buttonDelete;

    internal DatabaseHelper database;
    internal string databaseFileName;
}
