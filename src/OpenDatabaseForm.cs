/*
 * Lets the user pick a database file from the application directory, give its password when the
 * file is locked, and open it, or create or delete a file. FillList rebuilds the combo from files
 * whose extension matches a looked-up resource string, and sets which controls are enabled and
 * visible. Picking a file asks DatabaseHelper.CheckDatabaseLocked whether to show the password row
 * or the don't-show-again box. Opening sets the shared connection string, tests it, upgrades the
 * database, then sets the connection string in the current format and returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Renvodex.PDA.Objects;

public sealed class OpenDatabaseForm : Form
{
    private System.ComponentModel.IContainer components = null;

    private System.Windows.Forms.MainMenu screenMenu;
    private System.Windows.Forms.ComboBox comboBoxFiles;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.MenuItem menuItem2;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textBoxPassword;
    private System.Windows.Forms.Button buttonOpenDB;
    private System.Windows.Forms.MenuItem menuItem4;
    private System.Windows.Forms.Button buttonDelete;
    private System.Windows.Forms.CheckBox checkBoxDontShow;

    /// <summary>
    /// Static, so it outlives the form. Once any open succeeds, every later instance labels the
    /// exit item with Language.frmOpenDBCancel.
    /// </summary>
    private static Boolean isDatabaseOpened = false;

    public OpenDatabaseForm()
    {
        InitializeComponent();
        this.Text = Language.frmOpenDBText;
        label1.Text = Language.frmOpenDBlblDatabase;
        label2.Text = Language.frmOpenDBlblPassword;
        buttonOpenDB.Text = Language.frmOpenDBbtnOpen;
        menuItem2.Text = isDatabaseOpened ? Language.frmOpenDBCancel : Language.frmOpenDBmenuItemExit;
        menuItem4.Text = Language.frmOpenDBmenuItemCreateDB;
        checkBoxDontShow.Text = Language.frmOpenDBchkDontShowThisWindow;
        // The items are FileInfo objects built from Directory.GetFiles paths. The handlers pass
        // the item's ToString, which is that path, to DatabaseHelper.
        comboBoxFiles.DisplayMember = "FullName";
        comboBoxFiles.ValueMember = "Name";
        FillList();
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
    /// The texts set here through ResourceStrings.LookupString are replaced by Language strings in
    /// the constructor, except buttonDelete's text and the control names.
    /// </summary>
    private void InitializeComponent()
    {
        this.screenMenu = new System.Windows.Forms.MainMenu();
        this.menuItem4 = new System.Windows.Forms.MenuItem();
        this.menuItem2 = new System.Windows.Forms.MenuItem();
        this.comboBoxFiles = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.textBoxPassword = new System.Windows.Forms.TextBox();
        this.buttonOpenDB = new System.Windows.Forms.Button();
        this.buttonDelete = new System.Windows.Forms.Button();
        this.checkBoxDontShow = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();
        // 
        // screenMenu
        // 
        this.screenMenu.MenuItems.Add(this.menuItem4);
        this.screenMenu.MenuItems.Add(this.menuItem2);
        // 
        // menuItem4
        // 
        this.menuItem4.Text = ResourceStrings.LookupString(1350535093);
        this.menuItem4.Click += new System.EventHandler(this.newDB_Click);
        // 
        // menuItem2
        // 
        this.menuItem2.Text = ResourceStrings.LookupString(1350533609);
        this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
        // 
        // comboBoxFiles
        // 
        this.comboBoxFiles.Location = new System.Drawing.Point(3, 21);
        this.comboBoxFiles.Name = ResourceStrings.LookupString(1350535250);
        this.comboBoxFiles.Size = new System.Drawing.Size(212, 22);
        this.comboBoxFiles.TabIndex = 0;
        this.comboBoxFiles.SelectedIndexChanged += new System.EventHandler(this.comboBoxFiles_SelectedIndexChanged);
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(3, 4);
        this.label1.Name = ResourceStrings.LookupString(1350538881);
        this.label1.Size = new System.Drawing.Size(234, 14);
        this.label1.Text = ResourceStrings.LookupString(1350538899);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(3, 46);
        this.label2.Name = ResourceStrings.LookupString(1350538316);
        this.label2.Size = new System.Drawing.Size(234, 14);
        this.label2.Text = ResourceStrings.LookupString(1350538334);
        // 
        // textBoxPassword
        // 
        this.textBoxPassword.Location = new System.Drawing.Point(3, 63);
        this.textBoxPassword.Name = ResourceStrings.LookupString(1350539044);
        this.textBoxPassword.PasswordChar = '*';
        this.textBoxPassword.Size = new System.Drawing.Size(234, 21);
        this.textBoxPassword.TabIndex = 0;
        // 
        // buttonOpenDB
        // 
        this.buttonOpenDB.Location = new System.Drawing.Point(63, 95);
        this.buttonOpenDB.Name = ResourceStrings.LookupString(1350535295);
        this.buttonOpenDB.Size = new System.Drawing.Size(123, 20);
        this.buttonOpenDB.TabIndex = 5;
        this.buttonOpenDB.Text = ResourceStrings.LookupString(1350535183);
        this.buttonOpenDB.Click += new System.EventHandler(this.buttonOpenDB_Click);
        // 
        // buttonDelete
        // 
        this.buttonDelete.ForeColor = System.Drawing.Color.Red;
        this.buttonDelete.Location = new System.Drawing.Point(215, 21);
        this.buttonDelete.Name = ResourceStrings.LookupString(1350538147);
        this.buttonDelete.Size = new System.Drawing.Size(22, 22);
        this.buttonDelete.TabIndex = 11;
        this.buttonDelete.Text = ResourceStrings.LookupString(1350535195);
        this.buttonDelete.Click += new System.EventHandler(this.deleteFile_Click);
        // 
        // checkBoxDontShow
        // 
        this.checkBoxDontShow.Location = new System.Drawing.Point(3, 121);
        this.checkBoxDontShow.Name = ResourceStrings.LookupString(1350535187);
        this.checkBoxDontShow.Size = new System.Drawing.Size(234, 20);
        this.checkBoxDontShow.TabIndex = 14;
        this.checkBoxDontShow.Text = ResourceStrings.LookupString(1350534213);
        // 
        // OpenDatabaseForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.ControlBox = false;
        this.Controls.Add(this.checkBoxDontShow);
        this.Controls.Add(this.buttonDelete);
        this.Controls.Add(this.buttonOpenDB);
        this.Controls.Add(this.textBoxPassword);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.comboBoxFiles);
        this.Menu = this.screenMenu;
        this.Name = ResourceStrings.LookupString(1350535223);
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Fill List of files
    /// </summary>
    private void FillList()
    {
        // The handler is detached so that clearing and refilling do not call CheckDatabaseLocked
        // on each change. It is reattached before SelectedIndex = 0, so that first selection still
        // updates the password row.
        comboBoxFiles.SelectedIndexChanged -= new EventHandler(this.comboBoxFiles_SelectedIndexChanged);
        comboBoxFiles.Items.Clear();
        var files = Directory.GetFiles(AppEnvironment.appDirectory);
        FileInfo currentFile;
        foreach (String file in files)
        {
            currentFile = new FileInfo(file);
            // string == compares ordinally and is case-sensitive, so a file whose extension
            // differs only in letter case is not listed.
            if (currentFile.Extension == ResourceStrings.LookupString(1350538567))
                comboBoxFiles.Items.Add(currentFile);
        }
        comboBoxFiles.SelectedIndexChanged += new EventHandler(this.comboBoxFiles_SelectedIndexChanged);
        if (comboBoxFiles.Items.Count > 0)
        {
            comboBoxFiles.SelectedIndex = 0;
            buttonOpenDB.Enabled = true;
            buttonDelete.Enabled = true;
            comboBoxFiles.Enabled = true;
        }
        else
        {
            // With no files, only creating a database and leaving the form remain usable.
            buttonOpenDB.Enabled = false;
            buttonDelete.Enabled = false;
            comboBoxFiles.Enabled = false;
            textBoxPassword.Visible = false;
            label2.Visible = false;
            checkBoxDontShow.Visible = false;
        }
        textBoxPassword.Text = string.Empty;
    }

    /// <summary>
    /// On select new file
    /// </summary>
    private void comboBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (comboBoxFiles.SelectedIndex != -1)
        {
            // The password row is shown only for a locked file, and the don't-show-again box only
            // for an unlocked one. So the skip setting can be saved only for a file opened without
            // a password.
            Boolean isLocked = DatabaseHelper.CheckDatabaseLocked(comboBoxFiles.SelectedItem.ToString());
            textBoxPassword.Visible = isLocked;
            label2.Visible = isLocked;
            checkBoxDontShow.Visible = !isLocked;
        }
    }

    /// <summary>
    /// Create new database
    /// </summary>
    private void newDB_Click(object sender, EventArgs e)
    {
        // The create form gets no database, so it runs in create mode. The list is reloaded only
        // when it returns OK, which happens after a file was created.
        using (DatabasePasswordForm frmCreateDatabase = new DatabasePasswordForm())
            if(frmCreateDatabase.ShowDialog()==DialogResult.OK)
                FillList();
    }

    /// <summary>
    /// Open DataBase
    /// </summary>
    private void buttonOpenDB_Click(object sender, EventArgs e)
    {
        // The password box is read only if the file is locked at this moment. Otherwise an empty
        // password is used, even if text was typed.
        string _pass = DatabaseHelper.CheckDatabaseLocked(comboBoxFiles.SelectedItem.ToString()) ? textBoxPassword.Text : string.Empty;
        // When AppEnvironment.UseLegacyConnectionString is set, the first string is built in the
        // legacy format. That string serves only the connection test and the upgrade.
        AppEnvironment.SetConnectionString(AppEnvironment.UseLegacyConnectionString ?
            DatabaseHelper.BuildLegacyConnectionString(comboBoxFiles.SelectedItem.ToString(), _pass) :
            DatabaseHelper.BuildConnectionString(comboBoxFiles.SelectedItem.ToString(), _pass));
        if (DatabaseHelper.TestConnection())
        {
            if (!DatabaseHelper.UpgradeDatabase(_pass))
            {
                MessageBox.Show(AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            isDatabaseOpened = true;
            // After the upgrade, the string is rebuilt in the current format, replacing any legacy
            // one.
            AppEnvironment.SetConnectionString(DatabaseHelper.BuildConnectionString(comboBoxFiles.SelectedItem.ToString(), _pass));
            // Checking Visible means a tick left over from an unlocked file is ignored when a
            // locked file is opened.
            if (checkBoxDontShow.Visible && checkBoxDontShow.Checked)
            {
                AppSettings.LastDatabase = comboBoxFiles.SelectedItem.ToString();
                // The setting is stored as the text false.ToString(), that is "False".
                AppSettings.ShowOpenDatabase = false.ToString();
                AppSettings.Save();
            }
            this.DialogResult = DialogResult.OK;
            return;
        }
        // Reached whenever TestConnection returns false, and the user is told the password is
        // wrong.
        MessageBox.Show(Language.IncorrectPassword, Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
    }

    /// <summary>
    /// Exit program
    /// </summary>
    private void menuItem2_Click(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Delete selected file DB
    /// </summary>
    private void deleteFile_Click(object sender, EventArgs e)
    {
        // Here Yes is the default button.
        if (MessageBox.Show(Language.DeleteDatabaseConfirm, Language.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
        {
            if (!DatabaseHelper.DeleteFileSafe(comboBoxFiles.SelectedItem.ToString()))
            {
                MessageBox.Show(Language.ErrorDuringDelete + Environment.NewLine + AppEnvironment.GetLastError(), Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }
            // The reload selects the first remaining file, or disables the controls if no file is
            // left.
            FillList();
        }
    }

}
