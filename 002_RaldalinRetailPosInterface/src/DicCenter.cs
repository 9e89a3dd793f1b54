/*
 * Keeps two process-wide lookup tables, one from category title to id and one from brand title to
 * id. The Add methods fill them and the Get methods read them, and no entry is ever replaced or
 * removed.
 */
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface
{
    public class DicCenter
    {
        static Dictionary<string, string> DicCategory = new Dictionary<string, string>();
        static Dictionary<string, string> DicBrand = new Dictionary<string, string>();

        public static string GetCategoryId(string Category)
        {
            string CategoryId = null;
            // An unknown title yields null rather than throwing, but a null title throws
            // ArgumentNullException from the dictionary.
            if (DicCategory.ContainsKey(Category))
                CategoryId = DicCategory[Category];

            return CategoryId;
        }

        public static void AddCategoryId(string Title, string id)
        {
            // The first id registered for a title wins, and later adds for the same title are
            // ignored.
            if (!DicCategory.ContainsKey(Title))
            {
                DicCategory.Add(Title, id);
            }
        }

        public static string GetBrandId(string Brand)
        {
            string BrandId = null;
            if (DicBrand.ContainsKey(Brand))
                BrandId = DicBrand[Brand];

            return BrandId;
        }

        public static void AddBrandId(string Title, string id)
        {
            if (!DicBrand.ContainsKey(Title))
            {
                DicBrand.Add(Title, id);
            }
        }
    }
}
