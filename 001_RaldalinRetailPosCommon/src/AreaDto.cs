/*
 * Carries one area record and, through ChildItems, any nested child areas, so a single instance
 * can hold a whole area tree.
 */
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common
{
    #region sync City patch
    /// <summary>
    /// City Area patch
    /// </summary>
    public class AreaDto
    {
        public long Id { get; set; }
        public long ParentId { get; set; }
        public string AreaName { get; set; }
        public string JianPin { get; set; }
        public string QuanPin { get; set; }
        public string AreaSN { get; set; }
        public string PostCode { get; set; }
        public int Sort { get; set; }
        public string AreaCode { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until set; code walking the tree must treat null
        /// like having no children.
        /// </summary>
        public List<AreaDto> ChildItems { get; set; }
            
    }
    #endregion
}
