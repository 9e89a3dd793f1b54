using System.Collections.Generic;
using System.Windows.Input;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 热键服务
    /// </summary>
    public interface IHotkeyService
    {
        List<Key> Keys { get; set; }
        /// <summary>
        /// 全局热键
        /// </summary>
        bool IsGlobalHotKey(Key key);
        /// <summary>
        /// 购物车热键
        /// </summary>
        bool IsCartHotKey(Key key);
        /// <summary>
        /// 结账热键
        /// </summary>
        bool IsHotkey(Key key);
    }
}
