using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 领域层实体基类
    /// </summary>
    [Serializable]
    public class BaseModel
    {
        /// <summary>
        /// ID
        /// </summary> 
        public long Id { get; set; }
        /// <summary>
        /// Marked Serializable together with the other members, so renaming or retyping a property
        /// changes the serialized shape.
        /// </summary>
        public long CompanyId { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime? CreateTime { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public long CreateUid { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// 最后修改人
        /// </summary>
        public long UpdateUid { get; set; }
    }
}
