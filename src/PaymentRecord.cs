/*
 * Holds one payment's ID, account ID, amount and date in private fields, exposed through get and
 * set method pairs. The amount-and-date constructor leaves both IDs at Guid.Empty, and the
 * parameterless constructor leaves every field at its default, with the date at DateTime.MinValue.
 */
using System;

using Renvodex.PDA.Objects;

internal sealed class PaymentRecord
{
    private Guid paymentId;

    private Guid accountId;

    private double amount;

    private DateTime date;

    internal PaymentRecord()
    {
    }

    internal PaymentRecord(Guid paymentId, Guid accountId, double amount, DateTime date)
    {
        // All four values are assigned through the public setters rather than by writing the
        // fields directly.
        this.SetPaymentId(paymentId);
        this.SetAccountId(accountId);
        this.SetAmount(amount);
        this.SetDate(date);
    }

    internal PaymentRecord(double amount, DateTime date)
    {
        this.SetAmount(amount);
        this.SetDate(date);
    }

    public Guid GetPaymentId()
    {
        return this.paymentId;
    }

    public void SetPaymentId(Guid value)
    {
        this.paymentId = value;
    }

    public Guid GetAccountId()
    {
        return this.accountId;
    }

    public void SetAccountId(Guid value)
    {
        this.accountId = value;
    }

    public double GetAmount()
    {
        return this.amount;
    }

    public void SetAmount(double value)
    {
        this.amount = value;
    }

    public DateTime GetDate()
    {
        return this.date;
    }

    public void SetDate(DateTime value)
    {
        this.date = value;
    }
}
