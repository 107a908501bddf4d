/*
 * Dialog for creating or editing one category, with a name, a description and an income-or-expense
 * choice. The caller sets isNew, categoryId and, for a new category, parentId before showing it.
 * The Load handler then either titles the form as new or fills the fields from the stored
 * category. Save checks the name, calls Category.Add or Category.Update, and closes with OK only
 * when that call succeeds; Cancel closes with Cancel. The constructor replaces the designer's
 * fixed captions with texts from Language.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renvodex.PDA.Objects;

public sealed class CategoryForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Identifier of the category being edited, or the identifier handed to Category.Add for a new
    /// one; the form never creates one itself.
    /// </summary>
    public Guid categoryId;
    /// <summary>
    /// Parent identifier, passed on only when isNew is true.
    /// </summary>
    public Guid parentId;
    /// <summary>
    /// Selects the add or the update path in both Load and Save, so it must be set before the form
    /// is shown.
    /// </summary>
    public bool isNew;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.MainMenu CategoryFormmainMenu;
    private System.Windows.Forms.MenuItem menuItemSave;
    private System.Windows.Forms.MenuItem menuItemCancel;
    private System.Windows.Forms.TextBox textBoxDescription;
    private System.Windows.Forms.TextBox textBoxName;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label lblDescription;
    private System.Windows.Forms.RadioButton rbtnIncome;
    private System.Windows.Forms.RadioButton rbtnExpense;
    private System.Windows.Forms.Label lblCategoryType;

    public CategoryForm()
    {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();

        // Runs after InitializeComponent, so the localized texts overwrite the captions set there.
        this.lblDescription.Text = Language.frmCategorylblDescription;
        this.lblName.Text = Language.frmCategorylblName;

        this.menuItemSave.Text = Language.frmCategorymenuItemSave;
        this.menuItemCancel.Text = Language.frmCategorymenuItemCancel;
        
        this.lblCategoryType.Text = Language.frmCategorylblCategoryType;
        
        this.rbtnIncome.Text = Language.frmCategoryrbtnIncome;
        this.rbtnExpense.Text = Language.frmCategoryrbtnExpense;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.CategoryFormmainMenu = new System.Windows.Forms.MainMenu();
        this.menuItemSave = new System.Windows.Forms.MenuItem();
        this.menuItemCancel = new System.Windows.Forms.MenuItem();
        this.textBoxDescription = new System.Windows.Forms.TextBox();
        this.textBoxName = new System.Windows.Forms.TextBox();
        this.lblName = new System.Windows.Forms.Label();
        this.lblDescription = new System.Windows.Forms.Label();
        this.rbtnIncome = new System.Windows.Forms.RadioButton();
        this.rbtnExpense = new System.Windows.Forms.RadioButton();
        this.lblCategoryType = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // CategoryFormmainMenu
        // 
        this.CategoryFormmainMenu.MenuItems.Add(this.menuItemSave);
        this.CategoryFormmainMenu.MenuItems.Add(this.menuItemCancel);
        // 
        // menuItemSave
        // 
        this.menuItemSave.Text = "Сохранить";
        this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
        // 
        // menuItemCancel
        // 
        this.menuItemCancel.Text = "Отменить";
        this.menuItemCancel.Click += new System.EventHandler(this.menuItemCancel_Click);
        // 
        // textBoxDescription
        // 
        this.textBoxDescription.Location = new System.Drawing.Point(8, 79);
        this.textBoxDescription.MaxLength = 255;
        this.textBoxDescription.Multiline = true;
        this.textBoxDescription.Name = "textBoxDescription";
        this.textBoxDescription.Size = new System.Drawing.Size(224, 64);
        this.textBoxDescription.TabIndex = 2;
        // 
        // textBoxName
        // 
        this.textBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.textBoxName.Location = new System.Drawing.Point(8, 28);
        this.textBoxName.MaxLength = 50;
        this.textBoxName.Name = "textBoxName";
        this.textBoxName.Size = new System.Drawing.Size(224, 21);
        this.textBoxName.TabIndex = 1;
        // 
        // lblName
        // 
        this.lblName.Location = new System.Drawing.Point(8, 6);
        this.lblName.Name = "lblName";
        this.lblName.Size = new System.Drawing.Size(224, 14);
        this.lblName.Text = "Название:";
        // 
        // lblDescription
        // 
        this.lblDescription.Enabled = false;
        this.lblDescription.Location = new System.Drawing.Point(8, 57);
        this.lblDescription.Name = "lblDescription";
        this.lblDescription.Size = new System.Drawing.Size(224, 14);
        this.lblDescription.Text = "Описание:";
        // 
        // rbtnIncome
        // 
        this.rbtnIncome.Checked = true;
        this.rbtnIncome.Location = new System.Drawing.Point(8, 169);
        this.rbtnIncome.Name = "rbtnIncome";
        this.rbtnIncome.Size = new System.Drawing.Size(224, 20);
        this.rbtnIncome.TabIndex = 3;
        this.rbtnIncome.Text = "Доходная";
        // 
        // rbtnExpense
        // 
        this.rbtnExpense.Location = new System.Drawing.Point(8, 195);
        this.rbtnExpense.Name = "rbtnExpense";
        this.rbtnExpense.Size = new System.Drawing.Size(224, 20);
        this.rbtnExpense.TabIndex = 4;
        this.rbtnExpense.TabStop = false;
        this.rbtnExpense.Text = "Расходная";
        // 
        // lblCategoryType
        // 
        this.lblCategoryType.Location = new System.Drawing.Point(8, 150);
        this.lblCategoryType.Name = "lblCategoryType";
        this.lblCategoryType.Size = new System.Drawing.Size(224, 14);
        this.lblCategoryType.Text = "Тип категории:";
        // 
        // CategoryForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.lblCategoryType);
        this.Controls.Add(this.rbtnExpense);
        this.Controls.Add(this.rbtnIncome);
        this.Controls.Add(this.lblDescription);
        this.Controls.Add(this.lblName);
        this.Controls.Add(this.textBoxName);
        this.Controls.Add(this.textBoxDescription);
        this.Menu = this.CategoryFormmainMenu;
        this.Name = "CategoryForm";
        this.Text = "Категории";
        this.Load += new System.EventHandler(this.CategoryForm_Load);
        this.ResumeLayout(false);
    }
    #endregion

    private void menuItemCancel_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
    }

    private void menuItemSave_Click(object sender, EventArgs e)
    {
        // Both paths reject a name that is empty or only whitespace, and store the trimmed name
        // and description.
        if (!isNew)
        {
            if (!(textBoxName.Text.Trim().Length == 0))
            {
                // The category type is taken from rbtnIncome alone; unchecked means the expense
                // button is selected.
                if (!Category.Update(categoryId, textBoxName.Text.Trim(), textBoxDescription.Text.Trim(), rbtnIncome.Checked))
                {
                    // On failure the form stays open so the user can retry; the message appends
                    // the error text recorded by the data layer.
                    MessageBox.Show(Language.ErrorDuringUpdate + " " + AppEnvironment.GetLastError(),
                                    Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show(Language.EnterCategoryName + " " + AppEnvironment.GetLastError(), Language.Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }
        else
        {
            if (!(textBoxName.Text.Trim().Length == 0))
            {
                if (!Category.Add(categoryId, parentId, textBoxName.Text.Trim(), textBoxDescription.Text.Trim(),
                                 rbtnIncome.Checked))
                {
                    MessageBox.Show(Language.ErrorDuringCreate + " " + AppEnvironment.GetLastError(),
                                    Language.Error, MessageBoxButtons.OK, MessageBoxIcon.Error,
                                    MessageBoxDefaultButton.Button1);
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show(Language.EnterCategoryName + " " + AppEnvironment.GetLastError(), Language.Error,
                                MessageBoxButtons.OK, MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            }
        }
    }

    private void CategoryForm_Load(object sender, EventArgs e)
    {
        // A new category keeps the designer defaults: empty text boxes and Income checked.
        if (isNew)
        {
            this.Text = Language.NewCategory;
            return;
        }

        Category category = Category.GetCategory(categoryId);

        textBoxName.Text = category.Name;
        textBoxDescription.Text = category.Description;

        // Checking one radio button clears the other, since both sit directly on the form.
        if (category.IsIncome)
        {
            rbtnIncome.Checked = true;
        }
        else
        {
            rbtnExpense.Checked = true;
        }

        this.Text = Language.EditCategory;
    }
}
