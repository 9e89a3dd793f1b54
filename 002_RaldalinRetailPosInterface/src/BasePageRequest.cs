/*
 * Carries paging input and output. The request's page number and size accept only positive values,
 * and the response pairs a page of untyped rows with a PageInfo that derives the page count.
 */
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface
{
    public class BasePageRequest
    {
        private int pageNum = 1;
        private int pageSize = 20;
        public int PageNum
        {
            get { return pageNum; }
            // Zero or negative values are ignored and the previous value stays, which starts as
            // page 1 with 20 rows.
            set { if (value > 0) pageNum = value; }
        }
        public int PageSize
        {
            get { return pageSize; }
            set { if (value > 0) pageSize = value; }
        }
    }

    public class BasePageResponse
    {
        public IEnumerable<object> Datas { get; set; }

        public PageInfo Pager { get; set; }
    }
    public class PageInfo
    {
        public PageInfo(int total, int pageIndex, int pageSize)
        {
            TotalCount = total;
            PageIndex = pageIndex;
            PageSize = pageSize;
        }

        public int TotalCount { get; set; }
        /// <summary>
        /// Ceiling division: 45 rows at size 20 gives 2 + 1 = 3 pages, while 40 rows gives exactly
        /// 2.
        /// </summary>
        public int PageCount { get { return (TotalCount / this.PageSize) + ((TotalCount % this.PageSize) > 0 ? 1 : 0); } }
        public int PageIndex { get; set; }
        public int PageSize { get; set; }
    }
}
