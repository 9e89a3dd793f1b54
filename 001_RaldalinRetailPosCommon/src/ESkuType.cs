using System.ComponentModel;

namespace Raldalin.RetailPos.Common
{
	/// <summary>
	/// 规格类型
	/// </summary>
	[Description("规格类型")]
	public enum ESkuType
	{
		/// <summary>
		/// 单规格
		/// </summary>
		[Description("单规格")]
		SingleSku = 0,
		/// <summary>
		/// 多规格
		/// </summary>
		[Description("多规格")]
		MultipleSku = 1,
		/// <summary>
		/// 单规格不定价
		/// </summary>
		[Description("单规格不定价")]
		SingleSkuWithoutPrice = 2
	}
}
