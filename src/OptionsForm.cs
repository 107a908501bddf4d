/*
 * Settings dialog that loads values from AppSettings into its controls when constructed and writes
 * them back only when Save is chosen. Control texts are overwritten from Language after
 * InitializeComponent. The language list combines the default entry with the language files found
 * beside the executing assembly. Save stores the values and calls AppSettings.Save before closing,
 * while Cancel closes without writing anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Renvodex.PDA.Objects;
using System.Reflection;

/// <summary>
/// Окно настроек.
/// </summary>
public sealed class OptionsForm : System.Windows.Forms.Form
{
    #region Fields (10)

    private MainMenu mainMenu1;
    private MenuItem mnuSave;
    private MenuItem mnuCancel;
    private OpenFileDialog ofdDatabase;
    private ComboBox cmbLanguage;
    private Label lblLanguage;
    private Label lblChangeLangNote;
    private TextBox txtDisplayPaymentQuantity;
    private Label lblDisplayPaymentQuantity;
    private CheckBox chkUseSelDBDialog;
    private CheckBox chkDisplaySubcategoryPayments;

    #endregion Fields

    #region Constructors (1)

    public OptionsForm()
    {
        InitializeComponent();
        mnuSave.Text = Language.frmOptionsmenuItemSave;
        mnuCancel.Text = Language.frmOptionsmenuItemCancel;
        this.ofdDatabase.Filter = Language.frmOptionsofdDatabase;
        lblLanguage.Text = Language.frmOptionslblLanguage;
        lblChangeLangNote.Text = Language.frmOptionslblChangeLangNote;
        lblDisplayPaymentQuantity.Text = Language.frmOptionslblDisplayedPaymentQuantity;
        chkUseSelDBDialog.Text = Language.frmOptionschkUseSelectDBDialog;
        chkDisplaySubcategoryPayments.Text = Language.frmOptionschkDisplaySubcategoryPayments;

        // The default entry is added first, and files whose names contain LangDefault are skipped
        // below, so it appears only once.
        cmbLanguage.Items.Add(Language.LangDefault);
                 
        DirectoryInfo LanguagesDirectoryInfo = new DirectoryInfo(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Language.LanguageDir);
        FileInfo[] fileInfoArray = LanguagesDirectoryInfo.GetFiles(Language.LanguageFilter);

        foreach (FileInfo fileInfo in fileInfoArray)
        {
            if (!fileInfo.Name.Contains(Language.LangDefault))
            {
                // The item is the file name with languageFilterExtention removed, and it is what
                // Save stores as LanguageName.
                cmbLanguage.Items.Add(fileInfo.Name.Replace(Language.languageFilterExtention, string.Empty));
            }
        }
        cmbLanguage.SelectedItem = AppSettings.LanguageName;
        txtDisplayPaymentQuantity.Text = AppSettings.DisplayedPaymentsQuantity;
        // Convert.ToBoolean accepts "True" or "False" in any case and treats null as false; other
        // text throws. The checkbox is shown only while ShowOpenDatabase is false.
        chkUseSelDBDialog.Visible = !Convert.ToBoolean(AppSettings.ShowOpenDatabase);
        chkUseSelDBDialog.Checked = Convert.ToBoolean(AppSettings.ShowOpenDatabase);
        chkDisplaySubcategoryPayments.Checked = Convert.ToBoolean(AppSettings.DisplaySubcategoryPayments);
    }

    #endregion Constructors

    #region Methods (6)

    // Protected Methods (1) 

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    // Private Methods (5) 

    private void InitializeComponent()
    {
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.mnuSave = new System.Windows.Forms.MenuItem();
        this.mnuCancel = new System.Windows.Forms.MenuItem();
        this.ofdDatabase = new System.Windows.Forms.OpenFileDialog();
        this.cmbLanguage = new System.Windows.Forms.ComboBox();
        this.lblLanguage = new System.Windows.Forms.Label();
        this.lblChangeLangNote = new System.Windows.Forms.Label();
        this.txtDisplayPaymentQuantity = new System.Windows.Forms.TextBox();
        this.lblDisplayPaymentQuantity = new System.Windows.Forms.Label();
        this.chkUseSelDBDialog = new System.Windows.Forms.CheckBox();
        this.chkDisplaySubcategoryPayments = new System.Windows.Forms.CheckBox();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add(this.mnuSave);
        this.mainMenu1.MenuItems.Add(this.mnuCancel);
        // 
        // mnuSave
        // 
        this.mnuSave.Text = "Сохр.";
        this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
        // 
        // mnuCancel
        // 
        this.mnuCancel.Text = "Отмена";
        this.mnuCancel.Click += new System.EventHandler(this.mnuCancel_Click);
        // 
        // ofdDatabase
        // 
        this.ofdDatabase.Filter = "SQLite БД (*.sdb)|*.sdb|All files (*.*)|*.*";
        // 
        // cmbLanguage
        // 
        this.cmbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.cmbLanguage.Location = new System.Drawing.Point(109, 3);
        this.cmbLanguage.Name = "cmbLanguage";
        this.cmbLanguage.Size = new System.Drawing.Size(128, 22);
        this.cmbLanguage.TabIndex = 9;
        // 
        // lblLanguage
        // 
        this.lblLanguage.Location = new System.Drawing.Point(3, 7);
        this.lblLanguage.Name = "lblLanguage";
        this.lblLanguage.Size = new System.Drawing.Size(100, 14);
        this.lblLanguage.Text = "Локализация";
        // 
        // lblChangeLangNote
        // 
        this.lblChangeLangNote.Location = new System.Drawing.Point(3, 28);
        this.lblChangeLangNote.Name = "lblChangeLangNote";
        this.lblChangeLangNote.Size = new System.Drawing.Size(234, 28);
        this.lblChangeLangNote.Text = "*Для применения изменения локализации необходимо перезапустить программу";
        // 
        // txtDisplayPaymentQuantity
        // 
        this.txtDisplayPaymentQuantity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.txtDisplayPaymentQuantity.Location = new System.Drawing.Point(202, 59);
        this.txtDisplayPaymentQuantity.Name = "txtDisplayPaymentQuantity";
        this.txtDisplayPaymentQuantity.Size = new System.Drawing.Size(35, 21);
        this.txtDisplayPaymentQuantity.TabIndex = 11;
        this.txtDisplayPaymentQuantity.Text = "50";
        this.txtDisplayPaymentQuantity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDisplayPaymentQuantity_KeyPress);
        // 
        // lblDisplayPaymentQuantity
        // 
        this.lblDisplayPaymentQuantity.Location = new System.Drawing.Point(3, 62);
        this.lblDisplayPaymentQuantity.Name = "lblDisplayPaymentQuantity";
        this.lblDisplayPaymentQuantity.Size = new System.Drawing.Size(193, 28);
        this.lblDisplayPaymentQuantity.Text = "Кол-во отображаемых проводок";
        // 
        // chkUseSelDBDialog
        // 
        this.chkUseSelDBDialog.Location = new System.Drawing.Point(3, 119);
        this.chkUseSelDBDialog.Name = "chkUseSelDBDialog";
        this.chkUseSelDBDialog.Size = new System.Drawing.Size(234, 20);
        this.chkUseSelDBDialog.TabIndex = 15;
        this.chkUseSelDBDialog.Text = "Использовать окно выбора БД для входа";
        // 
        // chkDisplaySubcategoryPayments
        // 
        this.chkDisplaySubcategoryPayments.Location = new System.Drawing.Point(3, 93);
        this.chkDisplaySubcategoryPayments.Name = "chkDisplaySubcategoryPayments";
        this.chkDisplaySubcategoryPayments.Size = new System.Drawing.Size(234, 20);
        this.chkDisplaySubcategoryPayments.TabIndex = 19;
        this.chkDisplaySubcategoryPayments.Text = "Показывать проводки подкатегорий";
        // 
        // Options
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.chkDisplaySubcategoryPayments);
        this.Controls.Add(this.chkUseSelDBDialog);
        this.Controls.Add(this.lblDisplayPaymentQuantity);
        this.Controls.Add(this.txtDisplayPaymentQuantity);
        this.Controls.Add(this.lblChangeLangNote);
        this.Controls.Add(this.lblLanguage);
        this.Controls.Add(this.cmbLanguage);
        this.Menu = this.mainMenu1;
        this.Name = "Options";
        this.Text = "Настройки";
        this.Load += new System.EventHandler(this.Options_Load);
        this.ResumeLayout(false);

    }

    private void Options_Load(object sender, System.EventArgs e)
    {
        this.Text = Language.frmOptionsName;
    }

    private void mnuSave_Click(object sender, EventArgs e)
    {
        // With nothing selected, the stored language name is left unchanged.
        if (cmbLanguage.SelectedItem != null)
        {
            AppSettings.LanguageName = cmbLanguage.SelectedItem.ToString();
        }
        // Saved exactly as typed, so an empty box is stored as an empty string.
        AppSettings.DisplayedPaymentsQuantity = txtDisplayPaymentQuantity.Text;
        string chkVal;
        if (chkDisplaySubcategoryPayments.Checked)
        {
            chkVal = Boolean.TrueString;
        }
        else
        {
            chkVal = Boolean.FalseString;
        }

        AppSettings.DisplaySubcategoryPayments = chkVal;

        // Only a checked box writes this setting, which also clears LastDatabase; an unchecked box
        // leaves both values untouched and never sets ShowOpenDatabase back to false.
        if (chkUseSelDBDialog.Checked)
        {
            AppSettings.ShowOpenDatabase = Boolean.TrueString;
            AppSettings.LastDatabase = string.Empty;
        }

        AppSettings.Save();
        this.Close();
    }

    private void mnuCancel_Click(object sender, System.EventArgs e)
    {
        this.Close();
    }

    private void txtDisplayPaymentQuantity_KeyPress(object sender, KeyPressEventArgs e)
    {
        // Setting Handled swallows the key, so for example '5' and Backspace reach the box while
        // '-' or '.' do not.
        if (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back)
        {
            e.Handled = true;
        }
    }
    private System.ComponentModel.IContainer components;

    #endregion Methods
}
