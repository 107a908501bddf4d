using System.Windows.Forms;
using Renvodex.PDA.Objects;

public sealed partial class DatabasePasswordForm : Form
{
    public DatabasePasswordForm()
    {
        this.InitializeComponent();
        lblDatabaseName.Text = Language.frmDatabaselblDatabase;
        lblDatabaseSize.Text = Language.frmDatabaselblDBSize;
        lblDatabaseVersion.Text = Language.frmDatabaselblDBVersion;
        lblDatabaseHaspassword.Text = Language.frmDatabaselblDBHasPassword;
        lblDatabaseCurrentPassword.Text = Language.frmDatabaselblCurrent;
        lblDatabasePassword.Text = Language.frmDatabaselblPassword;
        lblDatabaseNewPassword.Text = Language.frmDatabaselblNew;
        lblDatabaseRepeatPassword.Text = Language.frmDatabaselblRepeat;
        checkBoxShowPasswords.Text = Language.frmDatabasechkShowPassword;
        buttonSetPassword.Text = Language.frmDatabasebtnSetPassword;
        menuItem3.Text = Language.frmDatabasemenuItemCancel;
        buttonDelete.Text = Language.frmDatabasebtnDelete;
        buttonCompress.Text = Language.frmDatabasebtnCompress;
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
}
