using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>J16-J22: a sale goes cart → OrderService → PayService as PayView does it.</summary>
    [Collection("pos")]
    public class PayJobTests
    {
        private const long Cola = 50011, Gum = 50041, Shirt = 50021;
        private readonly PosServerFixture pos;

        public PayJobTests(PosServerFixture pos) => this.pos = pos;

        /// <summary>Fills the cart and settles it as the cart page does, then prices it as PayView does on Loaded.</summary>
        private SaleOrderInfoModel Checkout(long? memberId, params (long Sku, decimal Num)[] lines)
        {
            pos.LogIn();
            var cart = Api.ShoppingCartService;
            cart.ShoppingCartItemRequestModels = new List<ShoppingCartItemRequestModel>();
            cart.CurrentMemberInfo = memberId == null ? null : Api.MemberService.FindMemberById(memberId.Value).Data;
            cart.CurrentGuideInfo = null;
            foreach (var (sku, num) in lines)
            {
                Assert.True(cart.AddShoppingCartItem(new ShoppingCartItemRequestModel { ProductSkuId = sku, Num = num, ProductType = EOrderProductType.Normal }).Successed);
                Assert.True(cart.SaleOrder().Successed);
            }
            Assert.True(cart.Settlement(0).Successed);
            Api.OrderService.IsSubZero = false;
            var priced = Api.OrderService.CreateSaleOrder(false);
            Assert.True(priced.Successed, priced.Message);
            return priced.Data;
        }

        private JObject Stored(string table, long id) =>
            pos.Server.Snapshot()[table].OfType<JObject>().Single(o => (long)o["Id"] == id);

        private decimal Stock(long sku) =>
            pos.Server.Snapshot()["products"].SelectMany(p => p["Skus"]).Single(s => (long)s["Id"] == sku).Value<decimal>("Stock");

        [Fact]
        public void CreatingTheOrderStoresItUnpaidWithItsLines()
        {
            var priced = Checkout(null, (Cola, 2), (Shirt, 1));
            var created = Api.OrderService.CreateSaleOrder(true);

            Assert.True(created.Successed, created.Message);
            Assert.True(created.Data.Id > 0);
            Assert.Equal(priced.OrderAmount, created.Data.OrderAmount);
            Assert.Equal(EOrderState.NoPay, created.Data.State);
            var stored = Stored("orders", created.Data.Id);
            Assert.Equal(2, stored["Details"].Count());
            Assert.Equal(created.Data.OrderNo, (string)stored["OrderNo"]);
            Assert.Equal(1001, (long)stored["CashierUid"]);
            Assert.Equal(created.Data.Id, Api.OrderService.GetSaleOrderDetail(created.Data.Id).Data.Id);
        }
    }
}
