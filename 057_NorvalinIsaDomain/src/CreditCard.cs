namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Credit card details of a payment.
    /// </summary>
    public class CreditCard
    {
    }
}
