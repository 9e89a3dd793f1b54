using System;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 公司数据模型
    /// </summary>
    public class CompanyModel:ICloneable
    {
        /// <summary>
        /// 公司名称
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 公司识别Id
        /// </summary>
        public string Id { get; set; }

        object ICloneable.Clone()
        {
            // The explicit interface member forwards to the typed Clone, so both return the same
            // kind of copy.
            return this.Clone();
        }
        /// <summary>
        /// 克隆对象
        /// </summary>
        /// <returns></returns>
        public CompanyModel Clone()
        {
            // A shallow copy, which is enough while every field is a string.
            return MemberwiseClone() as CompanyModel;
        }
    }
    /// <summary>
    /// 公司测试数据
    /// </summary>
    public class CompanyDatas
    {
        /// <summary>
        /// One static instance shared by every reader; edit a Clone() copy instead of this object.
        /// </summary>
        public static CompanyModel Company1 = new CompanyModel { Title = "示例商贸有限公司",Id="0001"};
    }
}
