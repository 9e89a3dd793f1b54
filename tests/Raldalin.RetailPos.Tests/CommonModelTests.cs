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
            // A reply whose data holds a JSON array is read as the card list, one card per array
            // element.
            var card = Assert.Single(reply.MemberCardList);
            Assert.Equal("C001", card.CardNo);
            Assert.Equal(12.5m, card.CardBalance);
            // With no data the list is empty rather than null.
            Assert.Empty(new GetMemberCardListResponseModel().MemberCardList);
        }

        [Fact]
        public void ShorterCutsByDisplayWidth()
        {
            // Ten narrow characters keep eight and gain "...". Eight wide characters keep only
            // four, so a wide character counts as two.
            Assert.Equal("abcdefgh...", Formater.Shorter("abcdefghij"));
            Assert.Equal("会员钱包...", Formater.Shorter("会员钱包会员钱包"));
            Assert.Equal("abc", Formater.Shorter("abc"));
        }
    }
}
