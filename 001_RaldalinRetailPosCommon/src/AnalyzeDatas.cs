/*
 * Supplies fixed sample rows for two analysis views: four item-level sales records and four member
 * spending records. Each class keeps its rows as public static fields and exposes them through a
 * DataList1 property. That property fills a private static list on first read and returns that
 * same list afterward. All figures are held as text, so anything that sums, sorts or charts them
 * must parse them first, including a percentage that keeps its "%" sign.
 */
using Raldalin.RetailPos.Common.Models;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// GoodAnalyzeDatas
    /// </summary>
    public class AnalyzeGoodDatas
    {
        /// <summary>
        /// 数据1
        /// </summary>
        public static List<AnalyzeGoodItemModel> DataList1
        {
            // Every read returns the one shared list object, not a copy, so an Add, Remove or sort
            // done by any caller is seen by all later readers.
            get
            {
                // The fill runs only while the list is empty: on first read, and again if a caller
                // has cleared it, which restores exactly A through D in that order. A caller that
                // removed just some rows gets the shortened list back unchanged.
                if (dataList1.Count == 0)
                {
                    // The list stores references to the objects in A through D. Editing a property
                    // of A later shows through the list, but assigning a new object to the field A
                    // after the fill leaves the list pointing at the earlier one.
                    dataList1.Add(A);
                    dataList1.Add(B);
                    dataList1.Add(C);
                    dataList1.Add(D);
                }
                return dataList1;
            }
        }
        /// <summary>
        /// 数据A
        /// </summary>
        public static AnalyzeGoodItemModel A = new AnalyzeGoodItemModel()
        {
            SysCode = "000001",
            GoodCode = "0100000001",
            GoodName = "舒肤佳",
            Spec = "500ml",
            SaleDate = "2019-05",
            Brand = "Csr",
            Unit = "瓶",
            SaleQty = "14",
            SaleAmount = "150",
            CostAvgPrice = "11",
            SysAvgPrice = "12",
            ActAvgPrice = "12.5",
            RefundInQty = "2",
            RefundInAmount = "22",
            RefundOutQty = "2",
            RefundOutAmount = "22",
            GiftQty = "0",
            GiftAmount = "0",
            GrossPercent = "1%",
            GrossProfit = "1.11"
        };
        /// <summary>
        /// 数据B
        /// </summary>
        public static AnalyzeGoodItemModel B = new AnalyzeGoodItemModel()
        {
            SysCode = "000002",
            GoodCode = "0100000002",
            GoodName = "花露水",
            Spec = "200ml",
            SaleDate = "2019-05",
            Brand = "六神",
            Unit = "瓶",
            SaleQty = "21",
            SaleAmount = "167",
            CostAvgPrice = "15",
            SysAvgPrice = "16",
            ActAvgPrice = "15.5",
            RefundInQty = "3",
            RefundInAmount = "31",
            RefundOutQty = "3",
            RefundOutAmount = "31",
            GiftQty = "1",
            GiftAmount = "13",
            GrossPercent = "4%",
            GrossProfit = "1.31"
        };
        /// <summary>
        /// 数据C
        /// </summary>
        public static AnalyzeGoodItemModel C = new AnalyzeGoodItemModel()
        {
            SysCode = "000003",
            GoodCode = "0100000003",
            GoodName = "雕牌",
            Spec = "50g",
            SaleDate = "2019-05",
            Brand = "纳爱斯",
            Unit = "包",
            SaleQty = "24",
            SaleAmount = "161",
            CostAvgPrice = "5",
            SysAvgPrice = "5.5",
            ActAvgPrice = "5.3",
            RefundInQty = "3",
            RefundInAmount = "13",
            RefundOutQty = "3",
            RefundOutAmount = "12",
            GiftQty = "4",
            GiftAmount = "11",
            GrossPercent = "3%",
            GrossProfit = "0.51"
        };
        /// <summary>
        /// 数据D
        /// </summary>
        public static AnalyzeGoodItemModel D = new AnalyzeGoodItemModel()
        {
            SysCode = "000004",
            GoodCode = "0100000004",
            GoodName = "方便面",
            Spec = "100g",
            SaleDate = "2019-05",
            Brand = "康师傅",
            Unit = "包",
            SaleQty = "140",
            SaleAmount = "321",
            CostAvgPrice = "2.5",
            SysAvgPrice = "2.6",
            ActAvgPrice = "2.4",
            RefundInQty = "20",
            RefundInAmount = "45",
            RefundOutQty = "19",
            RefundOutAmount = "44",
            GiftQty = "5",
            GiftAmount = "10",
            GrossPercent = "7%",
            GrossProfit = "0.71"
        };
        /// <summary>
        /// Starts empty and is filled only by the DataList1 getter, so reading this field directly
        /// before that getter has run sees zero rows.
        /// </summary>
        private static List<AnalyzeGoodItemModel> dataList1 = new List<AnalyzeGoodItemModel>();
    }
    /// <summary>
    /// 会员消费积分统计数据类
    /// </summary>
    public class AnalyzeMemberDatas
    {
        /// <summary>
        /// 数据1
        /// </summary>
        public static List<AnalyzeMemberItemModel> DataList1
        {
            // Works the same way as the item-level DataList1 above: one shared list, filled on
            // first read.
            get
            {
                // Refills with A through D only when empty, so a partly emptied list is returned
                // as it stands.
                if (dataList1.Count == 0)
                {
                    // Rows are added in field order. SaleAmount and RefundAmount are strings with
                    // two decimals, so a correct sort needs parsing: compared as text, "8754.00"
                    // comes after "12632.00".
                    dataList1.Add(A);
                    dataList1.Add(B);
                    dataList1.Add(C);
                    dataList1.Add(D);
                }
                return dataList1;
            }
        }
        /// <summary>
        /// 数据A
        /// </summary>
        public static AnalyzeMemberItemModel A = new AnalyzeMemberItemModel()
        {
            Month = "2019-05",
            MemberId = "3252332215",
            MemberName = "会员甲",
            GoodCode = "363252563212",
            GoodName = "舒肤佳沐浴露持久留香家庭装男女宝洁正品全身沐浴乳液套装600 * 2",
            Unit = "瓶",
            SaleQty = "236",
            SaleAmount = "12632.00",
            RefundQty = "12",
            RefundAmount = "1232.00",
        };
        /// <summary>
        /// 数据B
        /// </summary>
        public static AnalyzeMemberItemModel B = new AnalyzeMemberItemModel()
        {
            Month = "2019-05",
            MemberId = "3252332216",
            MemberName = "会员乙",
            GoodCode = "363252563213",
            GoodName = "日本进口资生堂可悠然美肌沐浴露沐浴乳恬静清香550ml * 3量贩 ",
            Unit = "瓶",
            SaleQty = "234",
            SaleAmount = "12533.00",
            RefundQty = "13",
            RefundAmount = "1312.00",
        };
        /// <summary>
        /// 数据C
        /// </summary>
        public static AnalyzeMemberItemModel C = new AnalyzeMemberItemModel()
        {
            Month = "2019-05",
            MemberId = "3252332217",
            MemberName = "会员丙",
            GoodCode = "363252563214",
            GoodName = "德国进口 施巴婴儿泡泡浴露500ML宝宝儿童洗发沐浴",
            Unit = "瓶",
            SaleQty = "239",
            SaleAmount = "12332.00",
            RefundQty = "14",
            RefundAmount = "1532.00",
        };
        /// <summary>
        /// 数据D
        /// </summary>
        public static AnalyzeMemberItemModel D = new AnalyzeMemberItemModel()
        {
            Month = "2019-05",
            MemberId = "3252332218",
            MemberName = "会员丁",
            GoodCode = "363252563857",
            GoodName = "妮维雅官方旗舰店官网沐浴慕斯女泡泡沐浴乳男士沐浴露男",
            Unit = "瓶",
            SaleQty = "136",
            SaleAmount = "8754.00",
            RefundQty = "8",
            RefundAmount = "581.00",
        };
        /// <summary>
        /// Backing store for the member list; empty until DataList1 is first read.
        /// </summary>
        private static List<AnalyzeMemberItemModel> dataList1 = new List<AnalyzeMemberItemModel>();
    }
}
