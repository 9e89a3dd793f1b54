/*
 * Holds two sample ranking lists, one of goods and one of categories. Each is built from public
 * static RankModel fields and handed out through a getter that fills a private static list on
 * first read. Both lists keep insertion order rather than rank order. Both are shared instances,
 * so edits by any caller affect every later reader.
 */
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 数据类
    /// </summary>
    public class RankDatas
    {
        /// <summary>
        /// 数据（商品）1
        /// </summary>
        public static List<RankModel> GoodDataList1
        {
            get
            {
                // Refill happens only while the list is empty, so clearing it restores A through E
                // in that order.
                if (goodDataList1.Count == 0)
                {
                    // Goods quantities in insertion order are 300, 320, 250, 100, 250, so a view
                    // that needs the largest Qty first must sort by Qty itself.
                    goodDataList1.Add(A);
                    goodDataList1.Add(B);
                    // A and C carry the same Title, so Title cannot serve as a unique key for
                    // these rows.
                    goodDataList1.Add(C);
                    goodDataList1.Add(D);
                    goodDataList1.Add(E);
                }
                return goodDataList1;
            }
        }
        /// <summary>
        /// 商品数据A
        /// </summary>
        public static RankModel A = new RankModel()
        {
            Title = "洁柔Face系列卫生纸卷",
            Qty = 300,
            Percent = 20,
        };
        /// <summary>
        /// 商品数据B
        /// </summary>
        public static RankModel B = new RankModel()
        {
            Title = "多芬 氨基酸 洗发水700ml",
            Qty = 320,
            Percent = 23,
        };
        /// <summary>
        /// 商品数据C
        /// </summary>
        public static RankModel C = new RankModel()
        {
            Title = "洁柔Face系列卫生纸卷",
            Qty = 250,
            Percent = 15,
        };
        /// <summary>
        /// 商品数据D
        /// </summary>
        public static RankModel D = new RankModel()
        {
            Title = "金纺 衣物护理液柔顺剂 7L组合装",
            Qty = 100,
            Percent = 13,
        };
        /// <summary>
        /// 商品数据E
        /// </summary>
        public static RankModel E = new RankModel()
        {
            Title = "舒客舒克牙膏去牙渍防蛀口气清新正品",
            Qty = 250,
            Percent = 8,
        };

        /// <summary>
        /// Empty until GoodDataList1 is first read.
        /// </summary>
        private static List<RankModel> goodDataList1 = new List<RankModel>();


        /// <summary>
        /// 数据（分类）1
        /// </summary>
        public static List<RankModel> TypeDataList1
        {
            get
            {
                // Same fill-on-first-read as the goods list, using the lowercase fields a through
                // e. C# names are case sensitive, so these are distinct from A through E.
                if (typeDataList1.Count == 0)
                {
                    typeDataList1.Add(a);
                    typeDataList1.Add(b);
                    typeDataList1.Add(c);
                    typeDataList1.Add(d);
                    typeDataList1.Add(e);
                }
                return typeDataList1;
            }
        }
        /// <summary>
        /// 分类数据a
        /// </summary>
        public static RankModel a = new RankModel()
        {
            Title = "水果",
            Qty = 500,
            Percent = 28,
        };
        /// <summary>
        /// 分类数据b
        /// </summary>
        public static RankModel b = new RankModel()
        {
            Title = "鞋服",
            Qty = 240,
            Percent = 8,
        };
        /// <summary>
        /// 分类数据c
        /// </summary>
        public static RankModel c = new RankModel()
        {
            Title = "粮油",
            Qty = 120,
            Percent = 4,
        };
        /// <summary>
        /// 分类数据d
        /// </summary>
        public static RankModel d = new RankModel()
        {
            Title = "生活日用",
            Qty = 140,
            Percent = 6,
        };
        /// <summary>
        /// 分类数据e
        /// </summary>
        public static RankModel e = new RankModel()
        {
            Title = "海鲜",
            Qty = 250,
            Percent = 14,
        };

        /// <summary>
        /// Backing store for the category list, filled only by TypeDataList1.
        /// </summary>
        private static List<RankModel> typeDataList1 = new List<RankModel>();
    }
}
