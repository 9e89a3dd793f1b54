/*
 * Carries a Prism notification's title, content and display time, and implements both
 * IRaldalinNotification and Prism's INotification so one object can be handed to either consumer.
 */
using Prism.Interactivity.InteractionRequest;

namespace Raldalin.RetailPos.UI.ViewModels
{
    public class RaldalinNotification : Prism.Mvvm.BindableBase, IRaldalinNotification, INotification
    {
        /// <summary>
        /// 内容
        /// </summary>
        private object _content;
        /// <summary>
        /// 内容
        /// </summary>
        public object Content { get { return _content; } set { this.SetProperty(ref _content, value); } }

        /// <summary>
        /// 默认消息自动消失时间为5秒
        /// </summary>
        private int _time = 5;
        /// <summary>
        /// Stored as given, with no range check; like the other properties, it tells bound views of
        /// a change through SetProperty.
        /// </summary>
        public int Time { get { return _time; } set { this.SetProperty(ref _time, value); } }

        /// <summary>
        /// 通知标题
        /// </summary>
        private string _title;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get { return _title; } set { this.SetProperty(ref _title, value); } }
    }
}
