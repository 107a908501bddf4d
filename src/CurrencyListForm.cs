/*
 * Shows each currency from Currency.GetCurrencies() as a checkbox row, ticked by its IsUse flag,
 * and keeps the Currency object in the item's Tag. OK writes every row's tick back through
 * Currency.SetUse, whether or not it changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renvodex.PDA.Objects;

public sealed partial class CurrencyListForm : Form
{
    public CurrencyListForm()
    {
        InitializeComponent();
        lblCurrenciesList.Text = Language.frmCurrencieslblCurrenciesList;
        this.Text = Language.frmCurrenciesText;
        List<Currency> _currencies = Currency.GetCurrencies();
        foreach (Currency curr in _currencies)
        {
            listView1.Items.Add(new ListViewItem() { Text = curr.Name, Tag = curr, Checked = curr.IsUse });
        }
        // The only column, which has no header, gets the list width minus 15, e.g. 234 - 15 = 219
        // pixels.
        columnHeader1.Width = listView1.Width - 15;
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
    /// Saves the ticks: the currencies in use are the ones AccountForm offers.
    /// </summary>
    private void menuItem2_Click(object sender, EventArgs e)
    {
        foreach (ListViewItem item in listView1.Items)
        {
            Currency.SetUse(((Currency)item.Tag).ID, item.Checked);
        }
        this.DialogResult = DialogResult.OK;
        this.Close();
    }
}
