/*
 * Transaction kinds: purchase, refund and return use 1-3; query, sign-in and settlement use 90-92.
 */
namespace Raldalin.RetailPos.Common
{
	public enum PayTradeType
	{
		消费 = 1,
		退款 = 2,
		退货 =3,
		查询 = 90,
		签到 = 91,
		结算 = 92
	}
}
