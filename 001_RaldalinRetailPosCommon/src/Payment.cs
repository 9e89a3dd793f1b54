/*
 * Payment channels numbered from 1, so a default value of 0 names no member.
 */
namespace Raldalin.RetailPos.Common
{
	public enum Payment
	{
		银行卡=1,
		支付宝=2,
		微信=3,
		银联二维码=4,
		银联付款码=5,
		微信二维码 = 6,
		支付宝二维码 = 7,
	}
}
