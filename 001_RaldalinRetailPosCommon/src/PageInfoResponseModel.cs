/*
 * Carries one page of query results together with its paging numbers, and the generic subclass
 * gives a typed view over the same Data store. Constructing with counts leaves PageCount at zero
 * until ToPageCount computes it from TotalCount and PageSize and returns the same instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 分页数据响应模型
    /// </summary>
    public class PageInfoResponseModel
    {
        /// <summary>
        /// </summary>
        public PageInfoResponseModel() { }

        /// <summary>
        /// </summary>
        public PageInfoResponseModel(int collectSize, int pageNum, int pageSize)
        {
            // PageCount is not derived here, so callers chain ToPageCount to fill it.
            this.TotalCount = collectSize;
            this.Page = pageNum;
            this.PageSize = pageSize;
        }

        /// <summary>
        /// 当前页
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 总页数
        /// </summary>
        public int PageCount { get; set; }

        /// <summary>
        /// 每页显示数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 总条数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 返回数据
        /// </summary>
        public IEnumerable<object> Data { get; set; }
        /// <summary>
        /// pos底部数据
        /// </summary>
        public object Footers { get; set; }
        /// <summary>
        /// 计算总页数
        /// </summary>
        /// <returns></returns>
        public PageInfoResponseModel ToPageCount()
        {
            // This rounds the division up. For example, TotalCount 25 and PageSize 10 give 2.5,
            // which is truncated to 2 and then bumped to 3 because 2.5 > 2. With 20 and 10 the
            // result is exactly 2 and there is no bump.
            var result = this.TotalCount / (float)this.PageSize;
            this.PageCount = (int)result;
            if (result > this.PageCount)
            {
                this.PageCount++;
            }

            return this;
        }
    }

    /// <summary>
    /// 分页数据响应模型
    /// </summary>
    ///<typeparam name="TEntity"></typeparam>
    public class PageInfoResponseModel<TEntity> : PageInfoResponseModel
    {
        /// <summary>
        /// </summary>
        public new IEnumerable<TEntity> Data
        {
            // Both the getter and the setter go through base.Data, so the base-typed and typed
            // views share one sequence. Cast is lazy, so an element that is not a TEntity fails
            // only when the sequence is enumerated.
            get
            {
                if (base.Data == null) return null;
                return base.Data.Cast<TEntity>();
            }
            set
            {
                // Null is passed through explicitly because Cast throws on a null source.
                if (value == null)
                    base.Data = null;
                else
                    base.Data = value.Cast<object>();
            }
        }

        /// <summary>
        /// 计算总页数
        /// </summary>
        /// <returns></returns>
        public new PageInfoResponseModel<TEntity> ToPageCount()
        {
            // This uses the same round-up as the base method, so chaining keeps the typed return.
            var result = this.TotalCount / (float)this.PageSize;
            this.PageCount = (int)result;
            if (result > this.PageCount)
            {
                this.PageCount++;
            }

            return this;
        }
    }
}
