/*
 * Holds one navigation history entry: the view, its data, and an optional back callback that
 * InvokeBack runs only when one is set.
 */
using System;

namespace Raldalin.RetailPos.Interface
{
    public class HistoryItem
    {
        public object[] ViewDatas { get; set; }

        public object CurrentView { get; set; }

        /// <summary>
        /// Escape/返回 不是每个页面都能返回。需要逻辑代码的支持
        /// </summary>
        public Action BackActionCallback { get; set; }

        public void InvokeBack()
        {
            BackActionCallback?.Invoke();
        }
    }

}
