/*
 * Works in two modes chosen by the internal database field. When it is null, the form creates a
 * new database file from a typed name and password through DatabaseHelper.CreateEncryptedCopy.
 * When a caller has set it, the form shows the open file's name, size, version and password flag,
 * and lets the user change the password, compact the file or delete it. CheckInput validates the
 * input in both modes. After a successful password change or compaction, database is replaced by a
 * new DatabaseHelper and ShowProperties refreshes the labels.
 */
using System;
using System.IO;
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

    /// <summary>
    /// Without database: creating a new file. With it (set by the main window): the open file's properties.
    /// </summary>
    private void DatabasePasswordForm_Load(object sender, EventArgs e)
    {
        bool properties = database != null;
        lblDatabaseSize.Visible = labelDBSize.Visible = properties;
        lblDatabaseVersion.Visible = labelDBVersion.Visible = properties;
        lblDatabaseHaspassword.Visible = labelDBHasPassword.Visible = properties;
        buttonSetPassword.Visible = buttonCompress.Visible = buttonDelete.Visible = properties;
        // The current-password row starts hidden in both modes. ShowProperties shows it only when
        // the open database has a password.
        lblDatabaseCurrentPassword.Visible = textBoxCurrentPass.Visible = false;
        // The name is read-only for an open file, since CheckInput and the create step use the
        // typed name only when database is null.
        textBoxDatabaseName.ReadOnly = properties;
        this.Text = properties ? Language.frmDatabaseText : Language.frmOpenDBmenuItemCreateDB;
        if (properties)
        {
            ShowProperties();
        }
    }

    private void ShowProperties()
    {
        // Needs database to be non-null, since every value is read from it. It also clears all
        // three password boxes, so nothing typed survives a refresh.
        textBoxDatabaseName.Text = database.GetDataSource();
        labelDBSize.Text = database.GetFileSize().ToString();
        labelDBVersion.Text = database.GetDbVersion().ToString();
        labelDBHasPassword.Text = database.GetHasPassword() ? Language.Yes : Language.No;
        lblDatabaseCurrentPassword.Visible = textBoxCurrentPass.Visible = database.GetHasPassword();
        textBoxCurrentPass.Text = textBoxNewPass.Text = textBoxReNewPass.Text = string.Empty;
    }

    /// <summary>
    /// The message that refuses what was typed, or null.
    /// </summary>
    private string CheckInput()
    {
        if (database == null && textBoxDatabaseName.Text.Trim().Length == 0)
            return Language.EnterDatabaseName;
        // The path checked is appDirectory + trimmed name + Language.DBExtention. For example, "
        // main " and "main" test the same file.
        if (database == null && File.Exists(AppEnvironment.appDirectory + textBoxDatabaseName.Text.Trim() + Language.DBExtention))
            return Language.DatabaseExists;
        // The current password is checked by building a connection string from the file path and
        // the typed password, then comparing it with the one in use. When the database has no
        // password the box is hidden and empty, so an empty password is what gets compared.
        if (database != null && DatabaseHelper.BuildConnectionString(database.GetFilePath(), textBoxCurrentPass.Text) != AppEnvironment.GetConnectionString())
            return Language.IncorrectPassword;
        // Two empty new-password boxes count as matching and pass this check.
        if (textBoxNewPass.Text != textBoxReNewPass.Text)
            return Language.PasswordsDoNotMatch;
        return null;
    }

    private void menuItem2_Click(object sender, EventArgs e)
    {
        // In properties mode the buttons have already applied their changes, so OK only closes the
        // form.
        if (database == null)
        {
            string error = CheckInput();
            // The copy is attempted only when validation returned null. If it fails, the last
            // application error is shown through the same message path.
            if (error == null && !DatabaseHelper.CreateEncryptedCopy(textBoxDatabaseName.Text.Trim(), textBoxNewPass.Text))
                error = AppEnvironment.GetLastError();
            if (error != null)
            {
                MessageBox.Show(error, Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
        }
        this.DialogResult = DialogResult.OK;
        this.Close();
    }

    private void menuItem3_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    private void buttonSetPassword_Click(object sender, EventArgs e)
    {
        string error = CheckInput();
        // Validation runs first: the typed current password must match, and the new and repeated
        // passwords must agree.
        if (error == null && !DatabaseHelper.ChangePassword(textBoxNewPass.Text))
            error = AppEnvironment.GetLastError();
        if (error != null)
        {
            MessageBox.Show(error, Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            return;
        }
        // Replacing database before ShowProperties makes the size, version and password flag be
        // read again through a new DatabaseHelper.
        database = new DatabaseHelper();
        ShowProperties();
    }

    private void buttonCompress_Click(object sender, EventArgs e)
    {
        if (!DatabaseHelper.VacuumDatabase())
        {
            MessageBox.Show(AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            return;
        }
        // Same refresh as after a password change, so the size shown reflects the compacted file.
        database = new DatabaseHelper();
        ShowProperties();
    }

    /// <summary>
    /// Deletes the open file; DialogResult.Abort tells the main window to close the program.
    /// </summary>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
        // The second button, No, is the default, so only an explicit Yes deletes the file.
        if (MessageBox.Show(Language.DeleteDatabaseConfirm, Language.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
            return;
        if (!DatabaseHelper.DeleteFileSafe(database.GetFilePath()))
        {
            MessageBox.Show(Language.ErrorDuringDelete + Environment.NewLine + AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            return;
        }
        this.DialogResult = DialogResult.Abort;
        this.Close();
    }

    private void checkBoxShowPasswords_CheckStateChanged(object sender, EventArgs e)
    {
        // A PasswordChar of '\0' shows the text plainly, and '*' masks it again. All three boxes
        // follow the checkbox together.
        char passwordChar = checkBoxShowPasswords.Checked ? '\0' : '*';
        textBoxCurrentPass.PasswordChar = textBoxNewPass.PasswordChar = textBoxReNewPass.PasswordChar = passwordChar;
    }
}
