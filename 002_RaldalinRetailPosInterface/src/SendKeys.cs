using System;
using System.Windows;
using System.Windows.Input;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Sends keys and text from the on-screen keyboards to the WPF element that has keyboard
    /// focus, as if typed: through the input manager, so PreviewKeyDown/KeyDown handlers, key
    /// bindings and the text box's own editing commands all run. Not the WinForms SendKeys:
    /// nothing goes through the operating system. With no focused element the call does nothing.
    /// Must be called on the UI thread.
    /// </summary>
    public static class SendKeys
    {
        /// <summary>
        /// 发送文本：raises PreviewTextInput/TextInput with the text, so a text box inserts it at
        /// the caret (replacing the selection) and input filters see it first.
        /// </summary>
        public static void Send(string text)
        {
            var target = Keyboard.FocusedElement;
            if (target == null || string.IsNullOrEmpty(text)) return;

            TextCompositionManager.StartComposition(new TextComposition(InputManager.Current, target, text));
        }

        /// <summary>
        /// 发送按键：raises key down then key up for the key, for example Key.Back (a text box
        /// deletes before the caret) or Key.Return.
        /// </summary>
        public static void Send(Key key)
        {
            RaiseKey(key, Keyboard.PreviewKeyDownEvent, Keyboard.KeyDownEvent);
            RaiseKey(key, Keyboard.PreviewKeyUpEvent, Keyboard.KeyUpEvent);
        }

        /// <summary>
        /// 发送组合键：the modifier keys are not really held, so key gestures cannot match; the
        /// usual editing shortcuts (Ctrl+A select all, Ctrl+C, Ctrl+X, Ctrl+V, Ctrl+Z, Ctrl+Y) run
        /// their command on the focused element instead. Any other combination is sent as the
        /// plain key.
        /// </summary>
        public static void Send(Key key, ModifierKeys modifiers)
        {
            RoutedCommand command = null;
            if (modifiers == ModifierKeys.Control)
            {
                switch (key)
                {
                    case Key.A: command = ApplicationCommands.SelectAll; break;
                    case Key.C: command = ApplicationCommands.Copy; break;
                    case Key.X: command = ApplicationCommands.Cut; break;
                    case Key.V: command = ApplicationCommands.Paste; break;
                    case Key.Z: command = ApplicationCommands.Undo; break;
                    case Key.Y: command = ApplicationCommands.Redo; break;
                }
            }

            if (command == null)
            {
                Send(key);
                return;
            }

            var target = Keyboard.FocusedElement;
            if (target != null && command.CanExecute(null, target))
            {
                command.Execute(null, target);
            }
        }

        /// <summary>
        /// The preview event tunnels first; the bubbling event follows only when no preview
        /// handler marked it handled, as with a real key press.
        /// </summary>
        private static void RaiseKey(Key key, RoutedEvent previewEvent, RoutedEvent bubbleEvent)
        {
            var target = Keyboard.FocusedElement;
            if (target == null) return;

            var source = PresentationSource.FromDependencyObject(target as DependencyObject) ?? Keyboard.PrimaryDevice.ActiveSource;
            if (source == null) return;

            var preview = new KeyEventArgs(Keyboard.PrimaryDevice, source, Environment.TickCount, key) { RoutedEvent = previewEvent };
            target.RaiseEvent(preview);
            if (preview.Handled) return;

            var bubble = new KeyEventArgs(Keyboard.PrimaryDevice, source, Environment.TickCount, key) { RoutedEvent = bubbleEvent };
            target.RaiseEvent(bubble);
        }
    }
}
