/*
 * Order kind; Normal is 0, so an unset field reads as a normal order.
 */
namespace Raldalin.RetailPos.Common
{
	public enum OrderType
	{
		Normal=0,
		Refund=1,
		Change=2
	}
}
