/*
 * Holds the language the interface currently uses, readable and changeable.
 */
using Raldalin.RetailPos.Common;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 语言服务
    /// </summary>
    public interface ILanguageService
    {
        LanguageTypes CurrentLanguage { get; set; }
    }
}
