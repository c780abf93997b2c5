namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Direct debit details of a payment.
    /// </summary>
    public class DirectDebit
    {
    }
}
