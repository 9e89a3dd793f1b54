namespace Raldalin.RetailPos.Common.Enums
{
    /// <summary>
    /// What the second screen shows: the cart, payment in progress or payment done; AllDeleted: the cart
    /// was emptied.
    /// </summary>
    public enum SecondType
    {
        Cart = 0,
        Paying = 1,
        Payed = 2,
        AllDeleted = 3
    }
}
