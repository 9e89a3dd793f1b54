/*
 * Fills two option lists for label printing on first read and caches them: template names, and
 * paper sizes written as two dimensions in millimetres.
 */
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// LabelDatas
    /// </summary>
    public class LabelDatas
    {
        private static List<string> templateList = new List<string>();
        /// <summary>
        /// TemplateList
        /// </summary>
        public static List<string> TemplateList
        {
            get
            {
                // Filling happens only when the list is empty, and every caller receives the same
                // list instance, so edits made by one caller reach all others.
                if (templateList.Count == 0)
                {
                    templateList.Add("普通模版");
                    templateList.Add("定制模版");
                }
                return templateList;
            }
        }
        private static List<string> paperList = new List<string>();
        /// <summary>
        /// PaperList
        /// </summary>
        public static List<string> PaperList
        {
            get
            {
                if (paperList.Count == 0)
                {
                    // Sizes stay plain text; a caller needing the numbers must split on "*" and
                    // strip the "mm" suffix.
                    paperList.Add("40*60mm");
                    paperList.Add("20*30mm");
                    paperList.Add("20*40mm");
                    paperList.Add("20*50mm");
                    paperList.Add("20*60mm");
                }
                return paperList;
            }
        }
    }
}
