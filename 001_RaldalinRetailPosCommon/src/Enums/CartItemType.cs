namespace Raldalin.RetailPos.Common.Enums
{
    /// <summary>
    /// Role of a line in the cart; the Chinese comments give each meaning.
    /// </summary>
    public enum CartItemType
    {
        Normal = 0,//正常项目
        Change = 1,//换货
        Gift=2,//赠品
        Discount=3,//折扣/手动改价
        Special = 4,//库存不够的特殊处理
        Adjust=5,//调估价单
        Replace=6,//替换成新的_然后原项目加延保

        Preferential = 7,//优惠活动产生的项目
        Repurchase=8,//回购项
        Give=9,//人工加赠
        Credit_Exchange_Goods = 10,//积分兑换商品
        Credit_Discoount_Item = 11//积分抵扣项目
    }
}
