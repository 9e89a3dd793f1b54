/*
 * Maps keyboard keys to point-of-sale actions by calling the matching KeyEventCenter method, then
 * reports whether the key is one of the registered hotkeys. The constructor fills Keys once, and
 * all three checks use that list for their return value, so the action a method fires and the
 * answer it returns are decided separately. IsHotkey handles every mapped key, IsCartHotKey a
 * cart-screen subset, and IsGlobalHotKey only escape, help, sign-in and next-shift.
 */
using Raldalin.RetailPos.Common;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Raldalin.RetailPos.Interface
{
    public class HotkeyService : IHotkeyService
    {
        /// <summary>
        /// Registered hotkeys; every check returns true only for a key found here, whatever its
        /// switch did.
        /// </summary>
        public List<Key> Keys { get; set; } = new List<Key>();

        public HotkeyService()
        {
            // Fills Keys before any check runs; with an empty list every check would return false.
            GetHotkeys();
        }

        /// <summary>
        /// Fires the action for any mapped key, then returns whether the key is registered. For
        /// example Key.F1 opens help and returns true, while Key.OemPlus raises the quantity but
        /// returns false because only Key.Add is in Keys.
        /// </summary>
        public bool IsHotkey(Key key)
        {
            // For Up and Down the boolean passed to SelectUpDown gives the direction, true for Up
            // and false for Down.
            switch (key)
            {
                case Key.Escape:
                    KeyEventCenter.SelectEsc();
                    break;
                case Key.Space:
                    KeyEventCenter.SelectPay();
                    break;
                case Key.Delete:
                    KeyEventCenter.DeleteGood();
                    break;
                case Key.Up:
                    KeyEventCenter.SelectUpDown(true);
                    break;
                case Key.Down:
                    KeyEventCenter.SelectUpDown(false);
                    break;
                // Left passes false and Right passes true here, the opposite of IsCartHotKey.
                case Key.Left:
                    KeyEventCenter.SelectLeftRight(false);
                    break;
                case Key.Right:
                    KeyEventCenter.SelectLeftRight(true);
                    break;
                case Key.F1:
                    KeyEventCenter.SelectHelp();
                    break;
                case Key.F2:
                    KeyEventCenter.SelectMember();
                    break;
                case Key.F3:
                    KeyEventCenter.SelectFocus();
                    break;
                case Key.F4:
                    KeyEventCenter.SelectKeyboard();
                    break;
                case Key.F5:
                    KeyEventCenter.SelectSale();
                    break;
                // F6, F9, Q and P fire nothing, but they are in Keys, so they still return true
                // and count as handled.
                case Key.F6:
                    break;
                case Key.F7:
                    KeyEventCenter.HangOrder();
                    break;
                case Key.F8:
                    KeyEventCenter.SelectSignIn();
                    break;
                case Key.F9:
                    break;
                case Key.F10:
                    KeyEventCenter.DiscountOrder();
                    break;
                case Key.F11:
                    KeyEventCenter.SelectNextShift();
                    break;
                case Key.F12:
                    KeyEventCenter.SelectMemberPay();
                    break;
                case Key.S:
                    KeyEventCenter.GiftGood();
                    break;
                case Key.X:
                    KeyEventCenter.SelectCash();
                    break;
                case Key.J:
                    KeyEventCenter.SelectCode();
                    break;
                case Key.K:
                    KeyEventCenter.SelectUnionCard();
                    break;
                case Key.Q:
                    break;
                case Key.P:
                    break;
                // Main-keyboard plus and minus share the keypad actions through case fall-through.
                case Key.Add:
                case Key.OemPlus:
                    KeyEventCenter.AddQty(true);
                    break;
                case Key.Subtract:
                case Key.OemMinus:
                    KeyEventCenter.AddQty(false);
                    break;
            }

            // FirstOrDefault yields default(Key), which is Key.None, when nothing matches, so the
            // comparison below turns the lookup into a membership test.
            Key findKey = Keys.Where(d =>
            {
                return d.Equals(key);
            }).FirstOrDefault();
            return findKey != Key.None;
        }

        /// <summary>
        /// Cart-screen variant: Escape, F1, F8, F11, F12, X, J and K fire nothing here, yet they
        /// still return true because they are in Keys.
        /// </summary>
        public bool IsCartHotKey(Key key)
        {
            switch (key)
            {
                case Key.Space:
                    KeyEventCenter.SelectPay();
                    break;
                case Key.Delete:
                    KeyEventCenter.DeleteGood();
                    break;
                case Key.Up:
                    KeyEventCenter.SelectUpDown(true);
                    break;
                case Key.Down:
                    KeyEventCenter.SelectUpDown(false);
                    break;
                // Left passes true and Right false, reversed from IsHotkey.
                case Key.Left:
                    KeyEventCenter.SelectLeftRight(true);
                    break;
                case Key.Right:
                    KeyEventCenter.SelectLeftRight(false);
                    break;
                case Key.F2:
                    KeyEventCenter.SelectMember();
                    break;
                case Key.F3:
                    KeyEventCenter.SelectFocus();
                    break;
                case Key.F4:
                    KeyEventCenter.SelectKeyboard();
                    break;
                case Key.F5:
                    KeyEventCenter.SelectSale();
                    break;
                case Key.F6:
                    break;
                case Key.F7:
                    KeyEventCenter.HangOrder();
                    break;
                case Key.F9:
                    break;
                case Key.F10:
                    KeyEventCenter.DiscountOrder();
                    break;
                case Key.S:
                    KeyEventCenter.GiftGood();
                    break;
                case Key.Q:
                    break;
                case Key.P:
                    break;
                case Key.Add:
                case Key.OemPlus:
                    KeyEventCenter.AddQty(true);
                    break;
                case Key.Subtract:
                case Key.OemMinus:
                    KeyEventCenter.AddQty(false);
                    break;
            }

            Key findKey = Keys.Where(d =>
            {
                return d.Equals(key);
            }).FirstOrDefault();
            return findKey != Key.None;
        }
        /// <summary>
        /// Fires actions only for Escape, F1, F8 and F11; any other registered key fires nothing
        /// but still returns true.
        /// </summary>
        public bool IsGlobalHotKey(Key key)
        {
            switch (key)
            {
                case Key.Escape:
                    KeyEventCenter.SelectEsc();
                    break;
                case Key.F1:
                    KeyEventCenter.SelectHelp();
                    break;
                case Key.F8:
                    KeyEventCenter.SelectSignIn();
                    break;
                case Key.F11:
                    KeyEventCenter.SelectNextShift();
                    break;
            }

            Key findKey = Keys.Where(d =>
            {
                return d.Equals(key);
            }).FirstOrDefault();
            return findKey != Key.None;
        }
        /// <summary>
        /// Adds the 27 default hotkeys only when the list is empty, so calling it again does not
        /// create duplicates. Key.OemPlus and Key.OemMinus are not among them.
        /// </summary>
        public void GetHotkeys()
        {
            if (Keys.Count == 0)
            {
                Keys.Add(Key.F1);
                Keys.Add(Key.F2);
                Keys.Add(Key.F3);
                Keys.Add(Key.F4);
                Keys.Add(Key.F5);
                Keys.Add(Key.F6);
                Keys.Add(Key.F7);
                Keys.Add(Key.F8);
                Keys.Add(Key.F9);
                Keys.Add(Key.F10);
                Keys.Add(Key.F11);
                Keys.Add(Key.F12);

                Keys.Add(Key.Space);
                Keys.Add(Key.S);
                Keys.Add(Key.X);
                Keys.Add(Key.J);
                Keys.Add(Key.K);
                Keys.Add(Key.Q);
                Keys.Add(Key.P);

                Keys.Add(Key.Up);
                Keys.Add(Key.Down);
                Keys.Add(Key.Left);
                Keys.Add(Key.Right);
                Keys.Add(Key.Add);
                Keys.Add(Key.Subtract);
                Keys.Add(Key.Delete);
                Keys.Add(Key.Escape);
            }
        }

    }

}
