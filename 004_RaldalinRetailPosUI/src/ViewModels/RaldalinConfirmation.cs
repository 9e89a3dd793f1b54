/*
 * Holds the data for a Prism confirmation prompt: content, title, the yes/no answer and the two
 * button captions. Every setter goes through SetProperty, so bound views hear of each change, and
 * a dialog can write Confirmed back for the caller to read once the interaction ends.
 */
using Prism.Interactivity.InteractionRequest;

namespace Raldalin.RetailPos.UI.ViewModels
{
    public class RaldalinConfirmation : Prism.Mvvm.BindableBase, IConfirmation
    {
        /// <summary>
        /// 内容
        /// </summary>
        private object _content;
        /// <summary>
        /// 内容
        /// </summary>
        public object Content { get { return _content; } set { this.SetProperty(ref _content, value); } }

        private bool confirmed;
        /// <summary>
        /// Starts false. SetProperty raises PropertyChanged only when the new value differs, so
        /// assigning the current value again notifies no one.
        /// </summary>
        public bool Confirmed
        {
            get { return this.confirmed; }

            set { this.SetProperty(ref this.confirmed, value); }
        }

        private string _title;
        public string Title
        {

            get
            {
                return this._title;
            }
            set
            {
                this.SetProperty(ref this._title, value);
            }
        }


        /// <summary>
        /// OkButtonTitle
        /// </summary>
        private string okButtonTitle = "确定";
        /// <summary>
        /// OkButtonTitle
        /// </summary>
        public string OkButtonTitle { get { return okButtonTitle; } set { this.SetProperty(ref okButtonTitle, value); } }


        /// <summary>
        /// 取消按钮标题
        /// </summary>
        private string cannelButtonTitle = "取消";
        /// <summary>
        /// 取消按钮标题
        /// </summary>
        public string CannelButtonTitle { get { return cannelButtonTitle; } set { this.SetProperty(ref cannelButtonTitle, value); } }


    }
}
