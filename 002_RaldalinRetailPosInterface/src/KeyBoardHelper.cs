using Raldalin.RetailPos.Common;
using System.Windows.Controls.Primitives;
using System.Windows.Input;



namespace Raldalin.RetailPos.Interface
{
	public class KeyBoardHelper
	{
		/// <summary>
		/// 发送键盘按键
		/// </summary>
		/// <param name="key"></param>
		public static void SentKey(string key)
		{
			SendKeys.Send(key);
		}
		/// <summary>
		/// 发送退格键
		/// </summary>
		public static void SendBackKey()
		{
			SendKeys.Send(Key.Back);
		}

		/// <summary>
		/// 发送清空按键
		/// </summary>
		public static void SendClearKey()
		{
			// Select-all followed by backspace empties the focused input.
			SendKeys.Send(Key.A, ModifierKeys.Control);
			SendBackKey();
		}

		/// <summary>
		/// 发送回车按键
		/// </summary>
		public static void SendEnterKey()
		{
			var box = Keyboard.FocusedElement as TextBoxBase;
			bool acceptsReturn = box != null && box.AcceptsReturn;
			SendKeys.Send(Key.Return);
			// The backspace after Enter removes the line break the Enter left in a multi-line input.
			if (acceptsReturn)
			{
				SendBackKey();
			}
		}
		/// <summary>
		/// 发送全部选中键
		/// </summary>
		public static void SendSelectAllKey()
		{
			SendKeys.Send(Key.A, ModifierKeys.Control);
		}
		/// <summary>
		/// 发送数字键
		/// </summary>
		/// <param name="value"></param>
		public static void SendNumValue(string value)
		{
			// The field is cleared first, so the number replaces rather than appends.
			SendClearKey();
			SendKeys.Send(value);
		}

		public static void SetKeyBoard(bool value)
		{
			ErpEventCenter.SetKeyboard(value);
		}

		public static Key GetRealKey(KeyEventArgs e)
		{
			// With Alt held, WPF reports Key.System and the real key sits in SystemKey.
			if (e.Key == Key.System)
			{
				return e.SystemKey;
			}
			else
			{
				return e.Key;
			}
		}
	}
}
