/*
 * Exercises the cart services against the test server: bar codes, multi-spec products, quantity
 * and price changes, gift and rebuy offers, member prices, guides, held orders, a whole-order
 * discount, weighed goods and hot keys. The constructor logs in and resets the shared cart's
 * lines, held orders, member and guide. Every test works on that one static service. Scan looks a
 * code up and adds its single hit, and Priced re-prices the cart. Lines given to
 * AddShoppingCartItem reach the priced order through that pricing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>The cart services against the stand-in back office.</summary>
    [Collection("pos")]
    public class SellingJobTests
    {
        /// <summary>
        /// Bar codes of the seed's cola and gum, and the code of the weighed apples.
        /// </summary>
        private const string Cola = "6900000000011", Gum = "6900000000042", Apples = "2000031";
        private readonly PosServerFixture pos;

        public SellingJobTests(PosServerFixture pos)
        {
            this.pos = pos;
            // xUnit makes a new instance for each test, so this reset runs before every test.
            pos.LogIn();
            EmptyCart();
            // Held orders live in HistoricalListModels; clearing it keeps one test's held orders
            // out of the next test's list.
            Cart.HistoricalListModels = new List<HistoricalListModel>();
            Cart.CurrentMemberInfo = null;
            Cart.CurrentGuideInfo = null;
        }

        private static IShoppingCartService Cart => Api.ShoppingCartService;

        /// <summary>What the cart page does once a sale is paid or held.</summary>
        private static void EmptyCart()
        {
            // Both item lists and the last priced order are replaced with empty ones.
            Cart.ShoppingCartItems = new List<ShoppingCartItemRequestModel>();
            Cart.ShoppingCartItemRequestModels = new List<ShoppingCartItemRequestModel>();
            Cart.LastSaleOrderInfo = new SaleOrderInfoModel();
        }

        /// <summary>What the code box does: look the code up, add one of the first hit, re-price.</summary>
        private static SaleOrderInfoModel Scan(string code, decimal num = 1)
        {
            // Assert.Single below fails the test when the code matches no SKU or several.
            var found = Cart.GetProductByBarCode(new GetSkuProductRequestModel { Keyword = code });
            Assert.True(found.Successed, found.Message);
            var sku = Assert.Single(found.Data);
            Assert.True(Cart.AddShoppingCartItem(new ShoppingCartItemRequestModel
                { ProductType = EOrderProductType.Normal, ProductSkuId = sku.ProductSkuId, BarCode = sku.BarCode, Num = num }).Successed);
            return Priced();
        }

        private static SaleOrderInfoModel Priced(decimal discount = 0)
        {
            // The argument is the whole-order amount to charge; 0 leaves the cart's own price.
            var priced = Cart.SaleOrder(discount);
            Assert.True(priced.Successed, priced.Message);
            return priced.Data;
        }

        [Fact]
        public void ScanningABarCodeAddsAPricedLineAndAnUnknownCodeIsNotFound()
        {
            // Two colas at 3.50 give 7.00.
            var order = Scan(Cola, 2);
            var line = Assert.Single(order.Details);
            Assert.Equal(50011, line.ProductSkuId);
            Assert.Equal(2, line.TotalNum);
            Assert.Equal(3.50m, line.RetailPrice);
            Assert.Equal(7.00m, order.OrderAmount);

            // An unknown code is a successful search with no hits, not an error.
            var unknown = Cart.GetProductByBarCode(new GetSkuProductRequestModel { Keyword = "123" });
            Assert.True(unknown.Successed, unknown.Message);
            Assert.Empty(unknown.Data);
            // A line the back office does not price is dropped from the cart.
            Cart.AddShoppingCartItem(new ShoppingCartItemRequestModel { ProductType = EOrderProductType.Normal, BarCode = "123", Num = 1 });
            // The priced order still holds only the cola, and the confirmed lines drop the
            // unpriced one.
            Assert.Single(Priced().Details);
            Assert.Equal(50011, Assert.Single(Cart.ShoppingCartItemRequestModels).ProductSkuId);
        }

        [Fact]
        public void AMultiSpecProductIsAddedFromTheCatalogueByItsChosenSpecs()
        {
            // In store 101, category 2 holds only the shirt.
            var page = Api.ProductService.GetSalePagerList(new GetSalePageListRequestModel { StoreId = 101, ProductCategoryId = 2 });
            Assert.True(page.Successed, page.Message);
            var shirt = Assert.Single(page.Data.Data);
            Assert.Equal(ESkuType.MultipleSku, shirt.SkuType);

            // What MultiSpecView does: the chosen value of each spec, joined in spec order, names the SKU.
            var chosen = string.Join(",", shirt.ProductProductSpecifications.Select(spec => spec.SpecificationVals.Single(v => v.Name == "Blue" || v.Name == "L").Id));
            // The SKU whose SkuPropertyValId equals the joined value ids is the blue, large one:
            // SKU 50022 at 59.00.
            var sku = shirt.ProductSkus.Single(s => s.SkuPropertyValId == chosen);
            Cart.AddShoppingCartItem(new ShoppingCartItemRequestModel { ProductType = EOrderProductType.Normal, ProductSkuId = sku.Id, BarCode = sku.BarCode, Num = 1 });
            var line = Assert.Single(Priced().Details);
            Assert.Equal(50022, line.ProductSkuId);
            Assert.Equal(59.00m, line.RetailPrice);
        }

        [Fact]
        public void ChangingTheQuantityAndPriceOfALineRepricesIt()
        {
            Scan(Cola, 2);
            // ChangeShoppingCartItemNum adds to the line's quantity and DeleteShoppingCartItem
            // takes from it: 2 + 1 = 3, then 3 - 1 = 2.
            Assert.True(Cart.ChangeShoppingCartItemNum(CartItemType.Normal, 50011, 1).Successed);
            Assert.Equal(3, Assert.Single(Priced().Details).TotalNum);
            Assert.True(Cart.DeleteShoppingCartItem(CartItemType.Normal, 50011, 1).Successed);
            Assert.Equal(2, Assert.Single(Priced().Details).TotalNum);

            // What PriceChangeView hands back: the new price and quantity, replacing the line's.
            Cart.AddShoppingCartItem(new ShoppingCartItemRequestModel
                { ProductType = EOrderProductType.Normal, ProductSkuId = 50011, BarCode = Cola, ChangePrice = 3.00m, Num = 4, IsFromChange = true });
            // The changed price replaces 3.50: 4 × 3.00 = 12.00, and ManuallyChangePrice is the
            // whole cut, 4 × 0.50 = 2.00.
            var order = Priced();
            var line = Assert.Single(order.Details);
            Assert.Equal(4, line.TotalNum);
            Assert.Equal(3.00m, line.RetailPrice);
            Assert.Equal(2.00m, line.ManuallyChangePrice);
            Assert.Equal(12.00m, order.OrderAmount);
        }

        [Fact]
        public void AGiftOfferIsFetchedAndItsGoodsAddedFree()
        {
            Scan(Cola, 2);
            // true asks for gift offers; the same list is kept on the cart as
            // GivePromotionProductList.
            var offers = Cart.GetGiveOrChangeMarketing(true);
            Assert.True(offers.Successed, offers.Message);
            var offer = Assert.Single(offers.Data);
            Assert.Same(offers.Data, Cart.GivePromotionProductList);
            var gift = Assert.Single(offer.promotionChangeBuyProductDtos);
            Assert.Equal(50041, gift.productSkuId);

            // What the gift tiles hand back: the chosen goods as gift lines of the offer.
            Cart.AddShoppingCartItem(new List<ShoppingCartItemRequestModel> { new ShoppingCartItemRequestModel
                { ProductType = EOrderProductType.Give, PromotionId = offer.Id, ProductSkuId = gift.productSkuId, BarCode = gift.productSkuCode, Num = 1 } }, true);
            // The gift line is priced at zero, so the order stays at the 7.00 of two colas.
            var order = Priced();
            var line = order.Details.Single(d => d.ProductType == EOrderProductType.Give);
            Assert.Equal(0m, line.RetailPrice);
            Assert.Equal(7.00m, order.OrderAmount);
        }

        [Fact]
        public void ARebuyOfferSellsItsGoodsAtTheOfferPrice()
        {
            Scan("6900000000028");
            // false asks for rebuy offers, which the cart keeps in ChangePromotionProductList.
            var offers = Cart.GetGiveOrChangeMarketing(false);
            Assert.True(offers.Successed, offers.Message);
            var offer = Assert.Single(Cart.ChangePromotionProductList);
            var goods = Assert.Single(offer.promotionChangeBuyProductDtos);
            // The offer allows up to two of its goods, and both are taken.
            Assert.Equal(2, goods.limitNum);
            Cart.AddShoppingCartItem(new List<ShoppingCartItemRequestModel> { new ShoppingCartItemRequestModel
                { ProductType = EOrderProductType.Repurchase, PromotionId = offer.Id, ProductSkuId = goods.productSkuId, BarCode = goods.productSkuCode, Num = 2 } }, false);
            Assert.Equal(60.00m, Priced().OrderAmount);
        }

        [Fact]
        public void AnAttachedMemberGetsMemberLevelPrices()
        {
            // The member is found by mobile within the logged-in user's company.
            var found = Api.MemberService.FindMemberByKeyWord(new FindMemberByKeyWordRequestModel
                { CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId, KeyWord = "13800000002" });
            Assert.True(found.Successed, found.Message);
            Cart.CurrentMemberInfo = found.Data;

            // With Frank attached, the bar code lookup already reports his member price of 3.00
            // for cola.
            Assert.Equal(3.00m, Cart.GetProductByBarCode(new GetSkuProductRequestModel { Keyword = Cola }).Data.Single().MemberPrice);
            var order = Scan(Cola, 2);
            // The line uses the member price: 2 × 3.00 = 6.00 instead of 7.00, and the order
            // carries the member's name.
            Assert.Equal(3.00m, order.Details.Single().RetailPrice);
            Assert.Equal("Frank Member", order.BuyerName);
            Assert.Equal(6.00m, order.OrderAmount);
        }

        [Fact]
        public void TheChosenShoppingGuideIsSentWithTheOrder()
        {
            var guides = Api.ShoppingGuideService.GetShoppingGuideList();
            Assert.True(guides.Successed, guides.Message);
            // The guide is attached to the cart, and the next pricing puts their name on the
            // order.
            Cart.CurrentGuideInfo = guides.Data.Single(g => g.UserName == "Dave Guide");
            Assert.Equal("Dave Guide", Scan(Cola).GuiderName);
        }

        [Fact]
        public void AHeldOrderIsRecalledWithItsMemberAndGuideAndAnEmptyCartIsNotHeld()
        {
            // Holding an empty cart succeeds but stores nothing.
            Assert.True(Cart.Guadan("").Successed);
            Assert.Empty(Cart.GetGudanList().Data);
            Cart.CurrentGuideInfo = Api.ShoppingGuideService.GetShoppingGuideList().Data.First();
            Cart.CurrentMemberInfo = Api.MemberService.FindMemberByKeyWord(new FindMemberByKeyWordRequestModel { CompanyId = 1, KeyWord = "3001" }).Data;
            Scan(Cola, 2);
            // Holding the cart clears its member and guide.
            Assert.True(Cart.Guadan("back soon").Successed);
            Assert.Null(Cart.CurrentMemberInfo);
            Assert.Null(Cart.CurrentGuideInfo);
            EmptyCart();
            // A new gum sale is running when the held order is recalled.
            Scan(Gum);

            var held = Assert.Single(Cart.GetGudanList().Data);
            Assert.Equal("back soon", held.Memo);
            Assert.Equal(6.40m, held.TotalMoney);
            // Recalling takes the order off the held list.
            Assert.True(Cart.QuDan(held).Successed);
            Assert.Empty(Cart.GetGudanList().Data);
            // A change to the recalled cart stays out of the confirmed cart until it is priced.
            Assert.True(Cart.ChangeShoppingCartItemNum(CartItemType.Normal, 50011, 1).Successed);
            Assert.Equal(2, Assert.Single(Cart.ShoppingCartItemRequestModels).Num);
            var order = Priced();
            // After pricing, the recalled cart has three colas and no gum line, with Eve and the
            // first guide back on the order.
            Assert.Equal(3, Assert.Single(order.Details).TotalNum);
            Assert.Equal(50011, Assert.Single(order.Details).ProductSkuId);
            Assert.Equal("Eve Member", order.BuyerName);
            Assert.Equal("Carol Guide", order.GuiderName);
        }

        [Fact]
        public void AHeldOrderCanBeDeleted()
        {
            Scan(Cola);
            Cart.Guadan("");
            EmptyCart();
            Scan(Gum);
            Cart.Guadan("");
            // Two orders are held; the first in the list is deleted, and one remains.
            var first = Cart.GetGudanList().Data.First();
            Assert.True(Cart.DeleteGudan(first).Successed);
            Assert.DoesNotContain(first, Cart.GetGudanList().Data);
            Assert.Single(Cart.GetGudanList().Data);
        }

        [Fact]
        public void AWholeOrderDiscountChangesTheAmountToPay()
        {
            Scan(Cola, 4);
            // The value passed is the amount to charge, not the amount off: 4 × 3.50 = 14.00
            // charged at 11.90 records a manual discount of 2.10.
            Assert.Equal(11.90m, Priced(11.90m).OrderAmount);
            // Settlement carries the same amount into the order that CreateSaleOrder(false)
            // prices.
            Assert.True(Cart.Settlement(11.90m).Successed);
            var order = Api.OrderService.CreateSaleOrder(false);
            Assert.True(order.Successed, order.Message);
            Assert.Equal(11.90m, order.Data.OrderAmount);
            Assert.Equal(14.00m, order.Data.TotalAmount);
            Assert.Equal(2.10m, order.Data.ManualPreferentialAmount);
        }

        [Fact]
        public void AScaleReadingBecomesTheQuantityOfAWeighedLine()
        {
            // WeightService can't be made under Mono (SerialPort.ReceivedBytesThreshold is not implemented there): its frame parser is used.
            var frame = System.Text.Encoding.ASCII.GetBytes("ST,GS,+000.352kg\r\n");
            // The frame parser turns the ASCII scale frame into a valid, stable weight of 0.352.
            var reading = WeightService.GetWeightScaleInfo(frame);
            Assert.True(reading.IsValid);
            Assert.True(reading.IsStable);
            Assert.Equal(0.352m, reading.Weight);

            // What WeightGoodView hands back on Enter: the weight as the line quantity.
            Cart.AddShoppingCartItem(new ShoppingCartItemRequestModel { ProductType = EOrderProductType.Normal, ProductSkuId = 50031, BarCode = Apples, Num = reading.Weight });
            // The fractional weight is kept as the line quantity, and the order amount comes from
            // the server's price for the weighed SKU.
            var order = Priced();
            Assert.Equal(0.352m, order.Details.Single().TotalNum);
            Assert.Equal(4.51m, order.OrderAmount);
        }

        [Fact]
        public void TheCartsKeysRaiseTheirEventsAndLeaveEscToTheWindow()
        {
            // The cart page hands each key to IsCartHotKey; the main window already raised Esc through IsGlobalHotKey.
            int hung = 0, escaped = 0;
            // The counters show which events each key raises.
            EventHandler onHang = (s, e) => hung++, onEsc = (s, e) => escaped++;
            KeyEventCenter.OrderHanged += onHang;
            KeyEventCenter.EscPressed += onEsc;
            try
            {
                // F7 is a cart key and raises OrderHanged once.
                Assert.True(Api.HotkeyService.IsCartHotKey(Key.F7));
                // Escape counts as a cart key but does not raise EscPressed here.
                Assert.True(Api.HotkeyService.IsCartHotKey(Key.Escape));
                // The digit key 6 is not a cart key and raises nothing.
                Assert.False(Api.HotkeyService.IsCartHotKey(Key.D6));
                Assert.Equal(1, hung);
                Assert.Equal(0, escaped);
            }
            finally
            {
                // The static events drop the test's handlers whether or not an assert failed.
                KeyEventCenter.OrderHanged -= onHang;
                KeyEventCenter.EscPressed -= onEsc;
            }
        }
    }
}
