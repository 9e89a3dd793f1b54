/*
 * Checks shared models with no server involved: a member card list parsed from a response's data
 * text, an order clone that shares no lines or pay info with its source, and how Formater.Shorter
 * cuts text.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Response;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    public class CommonModelTests
    {
        [Fact]
        public void MemberCardListIsReadFromTheDataArea()
        {
            var reply = new GetMemberCardListResponseModel
            {
                data = "[{\"Id\":7,\"CardNo\":\"C001\",\"CardName\":\"Gold\",\"CardBalance\":12.5,\"BindingState\":1}]"
            };
            var card = Assert.Single(reply.MemberCardList);
            Assert.Equal("C001", card.CardNo);
            Assert.Equal(12.5m, card.CardBalance);
            // A reply whose data was never set gives an empty list, not null or an error.
            Assert.Empty(new GetMemberCardListResponseModel().MemberCardList);
        }

        [Fact]
        public void AClonedOrderChangesApartFromItsSource()
        {
            var order = new OrderModel { Order = { new CartItemModel { GoodName = "Cola", Qty = 1 } }, ModelPayInfo = new PayInfoModel { PayAmount = 5 } };
            var copy = order.Clone();
            copy.Order[0].Qty = 2;
            copy.Order.Add(new CartItemModel());
            copy.ModelPayInfo.PayAmount = 9;
            // Changing the copy's line, its line list and its pay info leaves the source as it
            // was, while the values left alone carry over to the copy.
            Assert.Equal(1, Assert.Single(order.Order).Qty);
            Assert.Equal(5, order.ModelPayInfo.PayAmount);
            Assert.Equal("Cola", copy.Order[0].GoodName);
        }

        [Fact]
        public void ShorterCutsByDisplayWidth()
        {
            Assert.Equal("abcdefgh...", Formater.Shorter("abcdefghij"));
            // Ten narrow characters keep eight before the dots, but eight wide ones keep only
            // four, so each wide character counts as two.
            Assert.Equal("会员钱包...", Formater.Shorter("会员钱包会员钱包"));
            Assert.Equal("abc", Formater.Shorter("abc"));
        }
    }
}
