namespace Norvalin.Isa.Domain
{
    /// <summary>
    /// Payment of an order: the method and the credit card or direct debit details.
    /// </summary>
    public class Payment
    {
        public virtual string Method { get; set; }

        public virtual CreditCard CreditCardInfo { get; set; }

        public virtual DirectDebit DirectDebitInfo { get; set; }
    }
}
