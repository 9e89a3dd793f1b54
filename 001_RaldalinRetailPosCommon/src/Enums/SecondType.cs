namespace Raldalin.RetailPos.Common.Enums
{
    /// <summary>
    /// What the second screen shows: the cart, payment in progress or payment done.
    /// </summary>
    public enum SecondType
    {
        Cart = 0,
        Paying = 1,
        Payed = 2
    }
}
