using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using static Raldalin.RetailPos.Interface.Api;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// 购物车：收银主页面。条码或关键字加商品，商品目录、赠品与换购，会员、导购，挂单取单，整单折扣，结账
    /// </summary>
    public partial class ShoppingCartView : UserControl
    {
        /// <summary>
        /// False while a pop-up covers the cart: the pop-ups call ErpEventCenter.ReloadShopCart(false)
        /// when they open and ReloadShopCart(true) when they close. The cart's keys act only while it
        /// is true.
        /// </summary>
        public static bool IsAlive { get; set; }

        /// <summary>
        /// The selected cart line: the one the delete, quantity and gift keys act on.
        /// </summary>
        private CartItem selected;

        private int catalogPage = 1;

        public ShoppingCartView()
        {
            InitializeComponent();
            Loaded += (s, e) =>
            {
                IsAlive = true;
                ShowCart();
                ShowCatalog();
                TbCode.Focus();
            };
            Unloaded += (s, e) => IsAlive = false;
            CodeKeyboard.PreviewClick += (s, e) => TbCode.Focus();

            // These events are static and their handlers are never removed; only the cart on
            // screen and uncovered acts on a key.
            KeyEventCenter.PaySelected += WhenAlive(Pay);
            KeyEventCenter.MemberSelected += WhenAlive(() => NavService.NavigateToPage<MemberSelectView>());
            KeyEventCenter.SaleSelected += WhenAlive(() => NavService.NavigateToPage<SalesView>());
            KeyEventCenter.OrderHanged += WhenAlive(HangOrder);
            KeyEventCenter.OrderDiscounted += WhenAlive(Discount);
            KeyEventCenter.GoodGifted += WhenAlive(GiveLine);
            KeyEventCenter.GoodDeleted += WhenAlive(DeleteLine);
            KeyEventCenter.FocusPressed += WhenAlive(() => TbCode.Focus());
            KeyEventCenter.QtyAdded += (s, isAdd) => { if (IsAlive) ChangeQty(isAdd ? 1 : -1); };
            KeyEventCenter.UpDownSelected += (s, isUp) => { if (IsAlive) SelectNext(isUp ? -1 : 1); };
            KeyEventCenter.KeyboardPressed += (s, isOn) => { if (IsAlive) KeyBoardHelper.SetKeyBoard(isOn); };
            ErpEventCenter.KeyboardChanged += (s, isOn) =>
            {
                if (isOn) NavService.NavigateToPage<KeyboardView>();
                else NavService.NavigateToPage<KeyboardNullView>();
            };

            ErpEventCenter.ShopCartReloaded += (s, isAlive) =>
            {
                IsAlive = isAlive;
                if (isAlive) ShowCart();
            };
            // Raised once a sale is paid: the next sale starts with an empty cart that takes keys again.
            ErpEventCenter.ShoppingCartClear += (s, e) =>
            {
                IsAlive = true;
                ClearCart();
            };
            ErpEventCenter.CurrentCustomerUpdated += (s, e) => Reprice();
            ErpEventCenter.CurrentSalesUpdated += (s, e) => ShowCart();
            ErpEventCenter.GuadanNumUpdated += (s, e) => ShowCart();
        }

        private static EventHandler WhenAlive(Action action)
        {
            return (s, e) => { if (IsAlive) action(); };
        }

        public static object[] GetViews()
        {
            return new object[]
            {
                new RegionView<MainLayout>("LayoutRegion", "MainLayout"),
                new RegionView<HeadBar>("HeaderRegion", "Header"),
                new RegionView<NavigationBar>("NavigationRegion", "Navigation"),
                CurrentView()
            };
        }

        public static object CurrentView()
        {
            return new RegionView<ShoppingCartView>("MainContent", "ShoppingCartView");
        }

        #region 键盘

        private void Uc_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // A cart key is acted on here and does not reach the code box; text typed in the code box
            // (letters, digits, space, signs) reaches the box.
            bool isText = e.Key == Key.Space || e.Key >= Key.D0 && e.Key <= Key.Z || e.Key >= Key.NumPad0 && e.Key <= Key.Divide || e.Key >= Key.Oem1 && e.Key <= Key.Oem102;
            if (IsAlive && !(isText && TbCode.IsKeyboardFocused)) e.Handled = Api.HotkeyService.IsCartHotKey(KeyBoardHelper.GetRealKey(e));
        }

        /// <summary>
        /// The button presses the key named by its Tag.
        /// </summary>
        private void Key_Click(object sender, RoutedEventArgs e)
        {
            Api.HotkeyService.IsCartHotKey((Key)Enum.Parse(typeof(Key), (string)((FrameworkElement)sender).Tag));
        }

        #endregion

        #region 购物车

        /// <summary>
        /// Prices the cart again (members' level prices, promotions, the whole-order change) and shows it.
        /// Lines the back office does not price leave the cart.
        /// </summary>
        private bool Reprice(decimal changedAmount = 0)
        {
            var result = Api.ShoppingCartService.SaleOrder(changedAmount);
            if (!result.Successed) MessageCenter.ShowCautionMessage(result.Message);
            ShowCart();
            return result.Successed;
        }

        private void ShowCart()
        {
            var cart = Api.ShoppingCartService;
            var before = selected?.Tag as SaleOrderDetailsModel;
            selected = null;
            CartStack.Children.Clear();
            foreach (var detail in cart.LastSaleOrderInfo?.Details ?? new List<SaleOrderDetailsModel>())
            {
                var item = new CartItem(detail) { Tag = detail };
                item.cartItem_CallBack = Select;
                CartStack.Children.Add(item);
                if (before != null && detail.ProductSkuId == before.ProductSkuId && detail.ProductType == before.ProductType) selected = item;
            }
            Select(selected ?? CartStack.Children.OfType<CartItem>().LastOrDefault());

            var order = cart.LastSaleOrderInfo ?? new SaleOrderInfoModel();
            TbQty.Text = order.ProductTotalNum.ToString("0.###");
            TbDiscount.Text = order.TotalDeductionAmount.ToString("f2");
            TbAmount.Text = order.OrderAmount.ToString("f2");
            TbMember.Text = cart.CurrentMemberInfo == null ? "" : cart.CurrentMemberInfo.RealName + " " + cart.CurrentMemberInfo.MobilePhone;
            TbGuide.Text = cart.CurrentGuideInfo?.UserName ?? "";
            BtnPick.Txt = "取单 (" + cart.HistoricalListModels.Count + ")";
            SyncSecondScreen(order);
        }

        /// <summary>
        /// 同步购物车客显
        /// </summary>
        private void SyncSecondScreen(SaleOrderInfoModel order)
        {
            // As PayView's: the custom screen receives a picture of the lines and the totals, while any
            // other display type receives only the amount over serial.
            if (!Api.SecondScreenService.IsOn) return;
            if (Api.SecondScreenService.ScreenType == CustomerScreenType.SecondScreenForCustomer)
            {
                CartStack.UpdateLayout();
                var picture = new RenderTargetBitmap(Math.Max(1, (int)CartStack.ActualWidth), Math.Max(1, (int)CartStack.ActualHeight), 96, 96, PixelFormats.Pbgra32);
                picture.Render(CartStack);

                var info = Api.SecondScreenService.Info;
                info.InfoType = SecondType.Cart;
                info.BmpSource = picture;
                info.OriginalPrice = order.ProductTotalAmount;
                info.FinalPrice = order.OrderAmount;
                info.DiscountPrice = order.TotalDeductionAmount;
                info.Qty = order.ProductTotalNum.ToString("0.###");

                ErpEventCenter.ChangeCart();
            }
            else
            {
                Api.SerialService.SentMsgToEscPos(order.OrderAmount, EscCmdType.Total);
            }
        }

        /// <summary>
        /// Empties the cart once its sale is paid or held: lines, last pricing, member and guide.
        /// </summary>
        private void ClearCart()
        {
            var cart = Api.ShoppingCartService;
            cart.ShoppingCartItems = new List<ShoppingCartItemRequestModel>();
            cart.ShoppingCartItemRequestModels = new List<ShoppingCartItemRequestModel>();
            cart.LastSaleOrderInfo = new SaleOrderInfoModel();
            cart.CurrentMemberInfo = null;
            cart.CurrentGuideInfo = null;
            ShowCart();
        }

        private bool IsEmpty()
        {
            if (Api.ShoppingCartService.ShoppingCartItemRequestModels.Count > 0) return false;
            MessageCenter.ShowMessage(NoticeDatas.TipNoSelectGood);
            return true;
        }

        private void Select(CartItem item)
        {
            foreach (CartItem line in CartStack.Children) line.IsCheck = line == item;
            selected = item;
            item?.BringIntoView();
        }

        private void SelectNext(int step)
        {
            var lines = CartStack.Children.OfType<CartItem>().ToList();
            if (lines.Count == 0) return;
            int index = Math.Max(0, Math.Min(lines.Count - 1, lines.IndexOf(selected) + step));
            Select(lines[index]);
        }

        private SaleOrderDetailsModel SelectedLine => (SaleOrderDetailsModel)selected.Tag;

        /// <summary>
        /// The selected line as the cart service names its kind of line.
        /// </summary>
        private CartItemType SelectedType()
        {
            switch (SelectedLine.ProductType)
            {
                case EOrderProductType.Give: return CartItemType.Gift;
                case EOrderProductType.Repurchase: return CartItemType.Repurchase;
                case EOrderProductType.ManualGive: return CartItemType.Give;
                default: return CartItemType.Normal;
            }
        }

        /// <summary>
        /// Runs a change to the selected line, then prices the cart again.
        /// </summary>
        private void ChangeLine(Func<CartItemType, OperateResult> change)
        {
            if (selected == null)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipNoSelectGood);
                return;
            }
            var result = change(SelectedType());
            if (!result.Successed) MessageCenter.ShowCautionMessage(result.Message);
            Reprice();
        }

        private void DeleteLine()
        {
            ChangeLine(type => Api.ShoppingCartService.DeleteShoppingCartItem(type, SelectedLine.ProductSkuId, SelectedLine.TotalNum));
        }

        private void ChangeQty(int num)
        {
            ChangeLine(type => Api.ShoppingCartService.ChangeShoppingCartItemNum(type, SelectedLine.ProductSkuId, num));
        }

        /// <summary>
        /// A new price and quantity for the selected line.
        /// </summary>
        private void PriceChange_Click(object sender, RoutedEventArgs e)
        {
            if (selected == null)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipNoSelectGood);
                return;
            }
            var view = NavService.NavigateToPage<PriceChangeView>();
            view.Set(selected);
            view.ChangePrice_CallBack = line =>
            {
                Api.ShoppingCartService.AddShoppingCartItem(line);
                Reprice();
            };
        }

        /// <summary>
        /// Gives the selected line free, or sells a line given free again.
        /// </summary>
        private void GiveLine()
        {
            ChangeLine(type => Api.ShoppingCartService.GiveShoppingCartItem(type, SelectedLine.ProductSkuId, type != CartItemType.Give));
        }

        #endregion

        #region 条码

        private void TbCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) Query_Click(null, null);
        }

        /// <summary>
        /// One plain hit goes straight into the cart; several hits, or goods that are weighed or
        /// priced at the till, are shown as tiles to pick from.
        /// </summary>
        private void Query_Click(object sender, RoutedEventArgs e)
        {
            string code = TbCode.Text.Trim();
            if (code == "")
            {
                MessageCenter.ShowMessage(NoticeDatas.TipKeywordEmpty);
                return;
            }
            var found = Api.ShoppingCartService.GetProductByBarCode(new GetSkuProductRequestModel { Keyword = code });
            if (!found.Successed || found.Data == null || found.Data.Count == 0)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipGetGoodFail);
                return;
            }
            TbCode.Text = "";
            var sku = found.Data[0];
            if (found.Data.Count > 1 || sku.SkuType == ESkuType.SingleSkuWithoutPrice || sku.ProductType == EProductType.Weighting)
            {
                ShowTiles(found.Data.Select(o => new CatalogItem(o)));
                return;
            }
            Api.ShoppingCartService.AddShoppingCartItem(new ShoppingCartItemRequestModel
            {
                ProductType = EOrderProductType.Normal,
                ProductSkuId = sku.ProductSkuId,
                BarCode = sku.BarCode,
                Num = 1
            });
            Reprice();
        }

        #endregion

        #region 商品目录、赠品、换购

        private void ShowTiles(IEnumerable<CatalogItem> tiles)
        {
            OfferStack.Children.Clear();
            GoodStack.Children.Clear();
            foreach (var tile in tiles)
            {
                tile.item_CallBack = skuId => Reprice();
                GoodStack.Children.Add(tile);
            }
        }

        /// <summary>
        /// One page of the goods on sale in the store.
        /// </summary>
        private void ShowCatalog()
        {
            var result = Api.ProductService.GetSalePagerList(new GetSalePageListRequestModel
            {
                StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id,
                Page = catalogPage,
                PageSize = 20
            });
            if (!result.Successed)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipRequestFail);
                return;
            }
            ShowTiles(result.Data.Data.Select(o => new CatalogItem(o)));
            BtnPrevious.IsEnabled = catalogPage > 1;
            BtnNext.IsEnabled = catalogPage < result.Data.PageCount;
        }

        private void Catalog_Click(object sender, RoutedEventArgs e)
        {
            ShowCatalog();
        }

        private void Previous_Click(object sender, RoutedEventArgs e)
        {
            catalogPage--;
            ShowCatalog();
        }

        private void Next_Click(object sender, RoutedEventArgs e)
        {
            catalogPage++;
            ShowCatalog();
        }

        private void Gift_Click(object sender, RoutedEventArgs e)
        {
            ShowOffers(true);
        }

        private void Rebuy_Click(object sender, RoutedEventArgs e)
        {
            ShowOffers(false);
        }

        /// <summary>
        /// The gift (or re-buy) offers the priced cart earns; picking one shows its goods.
        /// </summary>
        private void ShowOffers(bool isGive)
        {
            var result = Api.ShoppingCartService.GetGiveOrChangeMarketing(isGive);
            if (!result.Successed)
            {
                MessageCenter.ShowCautionMessage(result.Message);
                return;
            }
            OfferStack.Children.Clear();
            GoodStack.Children.Clear();
            foreach (var promotion in result.Data)
            {
                if (isGive) OfferStack.Children.Add(new FreeBieItem(promotion) { Item_CallBack = no => ShowOffer(promotion, true) });
                else OfferStack.Children.Add(new ReBuyItem(promotion) { Item_CallBack = no => ShowOffer(promotion, false) });
            }
        }

        /// <summary>
        /// The offer's goods, each with the quantity of it the cart already holds on this offer.
        /// </summary>
        private void ShowOffer(CreatePromotionDto promotion, bool isGive)
        {
            var type = isGive ? EOrderProductType.Give : EOrderProductType.Repurchase;
            GoodStack.Children.Clear();
            foreach (var goods in promotion.promotionChangeBuyProductDtos ?? new List<PromotionChangeBuyProductDto>())
            {
                goods.productNum = (int)Api.ShoppingCartService.ShoppingCartItemRequestModels
                    .Where(o => o.ProductType == type && o.PromotionId == goods.promotionId && o.ProductSkuId == goods.productSkuId).Sum(o => o.Num);
                var tile = new ReBuyCatalogItem(goods);
                tile.item_CallBack = (code, skuId, qty) => TakeOffer(type, isGive);
                GoodStack.Children.Add(tile);
            }
        }

        /// <summary>
        /// The chosen quantities of the offer's goods become the cart's gift (or re-buy) lines.
        /// </summary>
        private void TakeOffer(EOrderProductType type, bool isGive)
        {
            var lines = GoodStack.Children.OfType<ReBuyCatalogItem>().Where(o => o.Qty > 0).Select(o => new ShoppingCartItemRequestModel
            {
                ProductType = type,
                PromotionId = o.ProductInfo.promotionId,
                ProductSkuId = o.ProductInfo.productSkuId,
                BarCode = o.ProductInfo.productSkuCode,
                Num = o.Qty
            }).ToList();
            Api.ShoppingCartService.AddShoppingCartItem(lines, isGive);
            Reprice();
        }

        #endregion

        #region 挂单、取单、折扣、结账

        private void HangOrder()
        {
            if (IsEmpty()) return;
            if (!Api.OrderService.CanHangOrderMemo)
            {
                Hang("");
                return;
            }
            var view = NavService.NavigateToPage<HangOrderConfirmView>();
            // A null memo means the hold was cancelled.
            view.Confirm_CallBack = memo => { if (memo != null) Hang(memo); };
        }

        /// <summary>
        /// The held order keeps the lines, member and guide; the cart is then emptied.
        /// </summary>
        private void Hang(string memo)
        {
            if (!Api.ShoppingCartService.Guadan(memo).Successed)
            {
                MessageCenter.ShowMessage(NoticeDatas.TipHangOrderFail);
                return;
            }
            ClearCart();
        }

        private void Pick_Click(object sender, RoutedEventArgs e)
        {
            var view = NavService.NavigateToPage<OrderPickView>();
            view.orderPick_CallBack = skuId =>
            {
                NavService.NavigateToPage<PayNullView>();
                Reprice();
            };
        }

        /// <summary>
        /// The whole order is changed to the amount the discount view gives, then paid. A change the
        /// back office refuses throws, so the discount view stays and the pay page does not open.
        /// </summary>
        private void Discount()
        {
            if (IsEmpty()) return;
            var view = NavService.NavigateToPage<DiscountView>();
            view.Set(Api.ShoppingCartService.LastSaleOrderInfo.OrderAmount);
            view.discount_CallBack = amount =>
            {
                if (!Reprice(amount)) throw new InvalidOperationException("The discounted amount was refused.");
                Api.ShoppingCartService.Settlement(amount);
            };
        }

        private void Pay()
        {
            if (IsEmpty()) return;
            Api.ShoppingCartService.Settlement(0);
            Api.PayService.IsToRecharge = false;
            NavService.NavigateToPage<PayView>();
        }

        #endregion
    }
}
