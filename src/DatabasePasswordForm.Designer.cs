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

    private void InitializeComponent()
    {
        this.screenMenu = new System.Windows.Forms.MainMenu();
        this.menuItem2 = new System.Windows.Forms.MenuItem();
        this.menuItem3 = new System.Windows.Forms.MenuItem();
        this.lblDatabaseName = new System.Windows.Forms.Label();
        this.textBoxDatabaseName = new System.Windows.Forms.TextBox();
        this.lblDatabaseSize = new System.Windows.Forms.Label();
        this.labelDBSize = new System.Windows.Forms.Label();
        this.lblDatabaseVersion = new System.Windows.Forms.Label();
        this.labelDBVersion = new System.Windows.Forms.Label();
        this.lblDatabaseHaspassword = new System.Windows.Forms.Label();
        this.labelDBHasPassword = new System.Windows.Forms.Label();
        this.lblDatabasePassword = new System.Windows.Forms.Label();
        this.lblDatabaseCurrentPassword = new System.Windows.Forms.Label();
        this.textBoxCurrentPass = new System.Windows.Forms.TextBox();
        this.lblDatabaseNewPassword = new System.Windows.Forms.Label();
        this.textBoxNewPass = new System.Windows.Forms.TextBox();
        this.lblDatabaseRepeatPassword = new System.Windows.Forms.Label();
        this.textBoxReNewPass = new System.Windows.Forms.TextBox();
        this.checkBoxShowPasswords = new System.Windows.Forms.CheckBox();
        this.buttonSetPassword = new System.Windows.Forms.Button();
        this.buttonCompress = new System.Windows.Forms.Button();
        this.buttonDelete = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // screenMenu
        // 
        this.screenMenu.MenuItems.Add(this.menuItem2);
        this.screenMenu.MenuItems.Add(this.menuItem3);
        // 
        // menuItem2
        // 
        this.menuItem2.Text = "OK";
        this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
        // 
        // menuItem3
        // 
        this.menuItem3.Text = "Отмена";
        this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
        // 
        // lblDatabaseName
        // 
        this.lblDatabaseName.Location = new System.Drawing.Point(3, 5);
        this.lblDatabaseName.Name = "lblDatabaseName";
        this.lblDatabaseName.Size = new System.Drawing.Size(100, 20);
        this.lblDatabaseName.Text = "Имя:";
        // 
        // textBoxDatabaseName
        // 
        this.textBoxDatabaseName.Location = new System.Drawing.Point(106, 3);
        this.textBoxDatabaseName.Name = "textBoxDatabaseName";
        this.textBoxDatabaseName.Size = new System.Drawing.Size(131, 21);
        this.textBoxDatabaseName.TabIndex = 0;
        // 
        // lblDatabaseSize
        // 
        this.lblDatabaseSize.Location = new System.Drawing.Point(3, 29);
        this.lblDatabaseSize.Name = "lblDatabaseSize";
        this.lblDatabaseSize.Size = new System.Drawing.Size(100, 18);
        this.lblDatabaseSize.Text = "Размер, байт:";
        // 
        // labelDBSize
        // 
        this.labelDBSize.Location = new System.Drawing.Point(106, 29);
        this.labelDBSize.Name = "labelDBSize";
        this.labelDBSize.Size = new System.Drawing.Size(131, 18);
        // 
        // lblDatabaseVersion
        // 
        this.lblDatabaseVersion.Location = new System.Drawing.Point(3, 47);
        this.lblDatabaseVersion.Name = "lblDatabaseVersion";
        this.lblDatabaseVersion.Size = new System.Drawing.Size(100, 18);
        this.lblDatabaseVersion.Text = "Версия:";
        // 
        // labelDBVersion
        // 
        this.labelDBVersion.Location = new System.Drawing.Point(106, 47);
        this.labelDBVersion.Name = "labelDBVersion";
        this.labelDBVersion.Size = new System.Drawing.Size(131, 18);
        // 
        // lblDatabaseHaspassword
        // 
        this.lblDatabaseHaspassword.Location = new System.Drawing.Point(3, 65);
        this.lblDatabaseHaspassword.Name = "lblDatabaseHaspassword";
        this.lblDatabaseHaspassword.Size = new System.Drawing.Size(100, 18);
        this.lblDatabaseHaspassword.Text = "Есть пароль:";
        // 
        // labelDBHasPassword
        // 
        this.labelDBHasPassword.Location = new System.Drawing.Point(106, 65);
        this.labelDBHasPassword.Name = "labelDBHasPassword";
        this.labelDBHasPassword.Size = new System.Drawing.Size(131, 18);
        // 
        // lblDatabasePassword
        // 
        this.lblDatabasePassword.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
        this.lblDatabasePassword.Location = new System.Drawing.Point(3, 86);
        this.lblDatabasePassword.Name = "lblDatabasePassword";
        this.lblDatabasePassword.Size = new System.Drawing.Size(234, 18);
        this.lblDatabasePassword.Text = "Пароль";
        // 
        // lblDatabaseCurrentPassword
        // 
        this.lblDatabaseCurrentPassword.Location = new System.Drawing.Point(3, 108);
        this.lblDatabaseCurrentPassword.Name = "lblDatabaseCurrentPassword";
        this.lblDatabaseCurrentPassword.Size = new System.Drawing.Size(100, 20);
        this.lblDatabaseCurrentPassword.Text = "Текущий:";
        // 
        // textBoxCurrentPass
        // 
        this.textBoxCurrentPass.Location = new System.Drawing.Point(106, 106);
        this.textBoxCurrentPass.Name = "textBoxCurrentPass";
        this.textBoxCurrentPass.PasswordChar = '*';
        this.textBoxCurrentPass.Size = new System.Drawing.Size(131, 21);
        this.textBoxCurrentPass.TabIndex = 1;
        // 
        // lblDatabaseNewPassword
        // 
        this.lblDatabaseNewPassword.Location = new System.Drawing.Point(3, 133);
        this.lblDatabaseNewPassword.Name = "lblDatabaseNewPassword";
        this.lblDatabaseNewPassword.Size = new System.Drawing.Size(100, 20);
        this.lblDatabaseNewPassword.Text = "Новый:";
        // 
        // textBoxNewPass
        // 
        this.textBoxNewPass.Location = new System.Drawing.Point(106, 131);
        this.textBoxNewPass.Name = "textBoxNewPass";
        this.textBoxNewPass.PasswordChar = '*';
        this.textBoxNewPass.Size = new System.Drawing.Size(131, 21);
        this.textBoxNewPass.TabIndex = 2;
        // 
        // lblDatabaseRepeatPassword
        // 
        this.lblDatabaseRepeatPassword.Location = new System.Drawing.Point(3, 158);
        this.lblDatabaseRepeatPassword.Name = "lblDatabaseRepeatPassword";
        this.lblDatabaseRepeatPassword.Size = new System.Drawing.Size(100, 20);
        this.lblDatabaseRepeatPassword.Text = "Повтор:";
        // 
        // textBoxReNewPass
        // 
        this.textBoxReNewPass.Location = new System.Drawing.Point(106, 156);
        this.textBoxReNewPass.Name = "textBoxReNewPass";
        this.textBoxReNewPass.PasswordChar = '*';
        this.textBoxReNewPass.Size = new System.Drawing.Size(131, 21);
        this.textBoxReNewPass.TabIndex = 3;
        // 
        // checkBoxShowPasswords
        // 
        this.checkBoxShowPasswords.Location = new System.Drawing.Point(3, 181);
        this.checkBoxShowPasswords.Name = "checkBoxShowPasswords";
        this.checkBoxShowPasswords.Size = new System.Drawing.Size(234, 20);
        this.checkBoxShowPasswords.TabIndex = 4;
        this.checkBoxShowPasswords.Text = "Показать пароли";
        this.checkBoxShowPasswords.CheckStateChanged += new System.EventHandler(this.checkBoxShowPasswords_CheckStateChanged);
        // 
        // buttonSetPassword
        // 
        this.buttonSetPassword.Location = new System.Drawing.Point(3, 205);
        this.buttonSetPassword.Name = "buttonSetPassword";
        this.buttonSetPassword.Size = new System.Drawing.Size(234, 22);
        this.buttonSetPassword.TabIndex = 5;
        this.buttonSetPassword.Text = "Задать пароль";
        this.buttonSetPassword.Click += new System.EventHandler(this.buttonSetPassword_Click);
        // 
        // buttonCompress
        // 
        this.buttonCompress.Location = new System.Drawing.Point(3, 237);
        this.buttonCompress.Name = "buttonCompress";
        this.buttonCompress.Size = new System.Drawing.Size(112, 22);
        this.buttonCompress.TabIndex = 6;
        this.buttonCompress.Text = "Сжать";
        this.buttonCompress.Click += new System.EventHandler(this.buttonCompress_Click);
        // 
        // buttonDelete
        // 
        this.buttonDelete.ForeColor = System.Drawing.Color.Red;
        this.buttonDelete.Location = new System.Drawing.Point(125, 237);
        this.buttonDelete.Name = "buttonDelete";
        this.buttonDelete.Size = new System.Drawing.Size(112, 22);
        this.buttonDelete.TabIndex = 7;
        this.buttonDelete.Text = "Удалить";
        this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
        // 
        // DatabasePasswordForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.buttonDelete);
        this.Controls.Add(this.buttonCompress);
        this.Controls.Add(this.buttonSetPassword);
        this.Controls.Add(this.checkBoxShowPasswords);
        this.Controls.Add(this.textBoxReNewPass);
        this.Controls.Add(this.lblDatabaseRepeatPassword);
        this.Controls.Add(this.textBoxNewPass);
        this.Controls.Add(this.lblDatabaseNewPassword);
        this.Controls.Add(this.textBoxCurrentPass);
        this.Controls.Add(this.lblDatabaseCurrentPassword);
        this.Controls.Add(this.lblDatabasePassword);
        this.Controls.Add(this.labelDBHasPassword);
        this.Controls.Add(this.lblDatabaseHaspassword);
        this.Controls.Add(this.labelDBVersion);
        this.Controls.Add(this.lblDatabaseVersion);
        this.Controls.Add(this.labelDBSize);
        this.Controls.Add(this.lblDatabaseSize);
        this.Controls.Add(this.textBoxDatabaseName);
        this.Controls.Add(this.lblDatabaseName);
        this.Menu = this.screenMenu;
        this.Name = "DatabasePasswordForm";
        this.Text = "База данных";
        this.Load += new System.EventHandler(this.DatabasePasswordForm_Load);
        this.ResumeLayout(false);
    }
}
