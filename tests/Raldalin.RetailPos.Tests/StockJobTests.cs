/*
 * Exercises stock-taking sheets, goods receipts, shelf locations and the goods list through the
 * Sort, Storage, Seat and ProductCategory services, checking stock in the server's snapshot. A
 * sheet is created from goods found by barcode and then counted line by line. Its differences are
 * confirmed, and it is then audited: state 2 sets stock to the counted quantities and state 3
 * leaves stock alone. The helpers read the sheet or line again on each call, so assertions see the
 * server's current state. Dispose reloads the seed and logs in again, so stock changes don't reach
 * the next test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using PosApiServer;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Request;
using Raldalin.RetailPos.Common.Response;
using Raldalin.RetailPos.Interface;
using Xunit;

namespace Raldalin.RetailPos.Tests
{
    /// <summary>Stock-taking, goods receipts, shelf locations, goods list.</summary>
    [Collection("pos")]
    public class StockJobTests : IDisposable
    {
        /// <summary>
        /// SKU ids as the sheet lines carry them, as strings.
        /// </summary>
        private const string Cola = "50011", RedShirt = "50021";
        private readonly PosServerFixture pos;

        public StockJobTests(PosServerFixture pos)
        {
            this.pos = pos;
            pos.LogIn();
        }

        /// <summary>Stock changes here: the seed's data (and a logged-in session) come back for the next test.</summary>
        public void Dispose()
        {
            // The seed reload ends the session, so the log-in is repeated for the next test.
            pos.Server.LoadSeed(ApiServer.DefaultSeedPath);
            pos.LogIn();
        }

        /// <summary>
        /// Fetches the sheet again on every call, so a test never reads a stale line.
        /// </summary>
        private static StockTakingListInfo Sheet(string id) => Api.SortService.ResponseStockTakingListQueryIdModel(id).DataInfo;

        private static StockTakingDetail Line(string id, string skuId) => Sheet(id).ListDetails.Single(d => d.productSkuId == skuId);

        /// <summary>A stock-taking of the goods the keywords find, as SortAddView submits it; returns its id.</summary>
        private static string NewTaking(params string[] keywords)
        {
            // Each keyword must find exactly one SKU; the found details go in as the sheet's
            // lines, with their SKU ids joined by commas as the target.
            var details = keywords.Select(k => Api.SortService.GetProductByKeyword(k)).ToList();
            var response = Api.SortService.ResponseStockTakingCreateModel(new StockTakingCreateRequestModel
            {
                storeId = "101", mode = 10, number = details.Count, details = details, companyId = "1",
                target = string.Join(",", details.Select(d => d.productSkuId)),
            });
            Assert.True(response.successed, response.message);
            // The created sheet's id comes back in the untyped response data.
            return (string)((JObject)response.data)["id"];
        }

        /// <summary>
        /// Mode 1 sets the line's count; mode 2 adds to it (95 then +2 gives 97 in J39). A null
        /// quantity leaves the line uncounted.
        /// </summary>
        private static StockTakingInventoryResponseModel Count(string id, string skuId, int? quantity, int mode = 1) =>
            Api.SortService.ResponseStockTakingInventoryModel(new List<StackTakingInitialInfo> { new StackTakingInitialInfo { id = Line(id, skuId).id, inventoryNum = quantity, mode = mode } }, id);

        /// <summary>
        /// Confirms every line, sending the counted quantity for counted lines and null for lines
        /// never counted.
        /// </summary>
        private static bool ConfirmAll(string id) =>
            Api.SortService.ResponseStockTakingConfirmModel(Sheet(id).ListDetails.Select(d => new StackTakingConfirmlInfo { id = d.id, inventoryNum = d.isStockTaking ? d.inventoryNum : null }).ToList(), id).IsOk;

        /// <summary>
        /// State 2 approves and state 3 rejects, as the tests below show by their effect on stock.
        /// </summary>
        private static StockTakingAuditResponseModel Audit(string id, int state) =>
            Api.SortService.ResponseStockTakingAuditModel(new StackTakingAuditInfo { id = id, state = state, auditNote = "checked" }, id);

        /// <summary>
        /// Reads the SKU's stock from the server snapshot rather than through a client service.
        /// </summary>
        private decimal Stock(long skuId) =>
            (decimal)pos.Server.Snapshot()["products"].SelectMany(p => p["Skus"]).Single(s => (long)s["Id"] == skuId)["Stock"];

        [Fact]
        public void J38_StockTakingIsCreatedWithGoodsFoundByKeyword()
        {
            Assert.Null(Api.SortService.GetProductByKeyword("T-shirt"));
            Assert.Equal(2, Api.SortService.ListStockTakingDetails.Count); // several SKUs: the clerk picks one

            var cola = Api.SortService.GetProductByKeyword("6900000000011");
            Assert.Equal(Cola, cola.productSkuId);

            var sheet = Sheet(NewTaking("6900000000011", "6900000000028"));
            Assert.Equal(1, sheet.state);
            Assert.Equal(2, sheet.number);
            Assert.Equal("Alice Owner", sheet.createUserName);
            // Each line records the stock at creation time: 100 for the cola and 20 for the second
            // barcode's SKU.
            Assert.Equal(new[] { "100", "20" }, sheet.ListDetails.Select(d => d.stockNum));
        }

        [Theory]
        [InlineData(20, "1", new[] { Cola })]                 // a category takes in its sub-categories
        [InlineData(30, "6002", new[] { RedShirt, "50022" })] // the goods on a shelf location
        public void J38_GoodsOfACategoryOrShelfLocationAreListedForCounting(int mode, string target, string[] skuIds)
        {
            Api.SortService.RequestStockTakingDetailModel = new StockTakingDetailRequestModel { StoreId = 101, Mode = mode, Target = target };
            var response = Api.SortService.ResponseStocktakingdetaiModel();
            Assert.True(response.successed, response.message);
            Assert.Equal(skuIds, response.ListStockTakingDetail.Select(d => d.productSkuId));

            // An empty target is refused.
            Api.SortService.RequestStockTakingDetailModel.Target = "";
            Assert.False(Api.SortService.ResponseStocktakingdetaiModel().successed);
        }

        [Fact]
        public void J39_CountsAreSavedAndAddedTo()
        {
            string id = NewTaking("6900000000011", "6900000000028");
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            var listed = Api.SortService.ResponseStockTakingQueryModel(new StockTakingQueryRequestModel { storeId = "101", state = 1, Page = 1, PageSize = 10, createTimes = today, CreateTimes = today });
            Assert.Contains(listed.DataInfo.ListStockTakingInfo, t => t.id == id);

            var saved = Count(id, Cola, 95);
            Assert.True(saved.IsOk, saved.message);
            // 95 counted, then 2 added, gives 97; the red shirt sent with null stays uncounted.
            Assert.True(Count(id, Cola, 2, mode: 2).IsOk);
            Assert.True(Count(id, RedShirt, null).IsOk);

            Assert.Equal("97", Line(id, Cola).inventoryNum);
            Assert.False(Line(id, RedShirt).isStockTaking);
        }

        [Fact]
        public void ACountBelowZeroIsRefused()
        {
            string id = NewTaking("6900000000011");
            Assert.True(Count(id, Cola, 3).IsOk);
            // 3 - 4 would go below zero and is refused, as is a count of -1; the line keeps its 3.
            Assert.False(Count(id, Cola, -4, mode: 2).IsOk);
            Assert.False(Count(id, Cola, -1).IsOk);
            Assert.Equal("3", Line(id, Cola).inventoryNum);
        }

        [Fact]
        public void J40_DifferencesAreListedAndConfirmed()
        {
            string id = NewTaking("6900000000011");
            Count(id, Cola, 95);
            // The list filter by difference finds the sheet only when isDiff is true, because 95
            // was counted against a stock of 100.
            bool Listed(bool isDiff) => Api.SortService.ResponseStockTakingQueryModel(new StockTakingQueryRequestModel { storeId = "101", state = 1, isDiff = isDiff })
                .DataInfo.ListStockTakingInfo.Any(t => t.id == id);
            Assert.True(Listed(true));
            Assert.False(Listed(false));
            Assert.False(Line(id, Cola).diffConfirm);

            var line = Line(id, Cola);
            // Confirming with a different quantity replaces the count: 96 against stock 100 gives
            // a profit and loss of -4.
            var confirmed = Api.SortService.ResponseStockTakingConfirmModel(new[] { new StackTakingConfirmlInfo { id = line.id, inventoryNum = "96" } }, id);
            Assert.True(confirmed.IsOk, confirmed.message);
            line = Line(id, Cola);
            Assert.True(line.diffConfirm);
            Assert.Equal("96", line.inventoryNum);
            Assert.Equal(-4m, decimal.Parse(line.profitLossNumber));
        }

        [Fact]
        public void J41_AuditSetsStockToTheCountedQuantity()
        {
            string id = NewTaking("6900000000011", "6900000000028");
            Count(id, Cola, 95);
            Count(id, RedShirt, 22);
            Assert.True(ConfirmAll(id));

            var audited = Audit(id, 2);
            Assert.True(audited.IsOk, audited.message);
            Assert.Equal(2, Sheet(id).state);
            // After approval, stock equals the counted quantities, and a new detail query shows 95
            // as the cola's stock.
            Assert.Equal(95m, Stock(50011));
            Assert.Equal(22m, Stock(50021));
            Api.SortService.RequestStockTakingDetailModel = new StockTakingDetailRequestModel { StoreId = 101, Mode = 10, Target = Cola };
            Assert.Equal("95", Api.SortService.ResponseStocktakingdetaiModel().ListStockTakingDetail.Single().stockNum);
            Assert.False(Audit(id, 3).IsOk); // audited once only
        }

        [Fact]
        public void ApprovalWaitsForConfirmedDifferencesWhileRejectionLeavesStock()
        {
            string id = NewTaking("6900000000011");
            Count(id, Cola, 90);
            // Approval is refused while the difference of 90 against 100 is unconfirmed.
            var refused = Audit(id, 2);
            Assert.False(refused.IsOk);
            Assert.Contains("not confirmed", refused.message);

            // Rejection succeeds without confirmation and leaves stock at the seed's 100.
            Assert.True(Audit(id, 3).IsOk);
            Assert.Equal(3, Sheet(id).state);
            Assert.Equal(100m, Stock(50011));
        }

        [Fact]
        public void J42_ProfitAndLossIsCountedAgainstStockAtThePrice()
        {
            string id = NewTaking("6900000000011", "6900000000028");
            Count(id, Cola, 95);      // 5 short at 3.50
            Count(id, RedShirt, 22);  // 2 over at 59.00
            ConfirmAll(id);
            var no = Sheet(id).no;
            StockTakingProfitlossResponseModel Query() => Api.SortService.ResponseStockTakingProfitlossModel(new StockTakingProfitlossRequestModel { storeId = "101", inventoryNo = no, PageSize = 20 });
            Assert.Empty(Query().DataInfo.ListProfitloss); // not audited yet

            Audit(id, 2);
            var rows = Query().DataInfo.ListProfitloss;
            // The cola is 5 short at 3.50 (-17.50) and the shirt 2 over at 59.00 (+118.00), so the
            // sheet's net is 100.50.
            Assert.Equal(new[] { -17.50m, 118.00m }, rows.Select(r => decimal.Parse(r.profitLossAmount)));
            Assert.Equal(100.50m, rows.Sum(r => decimal.Parse(r.profitLossAmount)));
            Assert.All(rows, r => Assert.Equal("Alice Owner", r.auditUserName));
        }

        [Fact]
        public void J43_AuditedGoodsReceiptAddsItsQuantitiesToStock()
        {
            var pending = Api.StorageService.GetStockPagerList(new GetStockPagerListRequestModel { StoreId = 101, AuditState = EAuditState.Unaudited, Page = 1, PageSize = 10 });
            Assert.True(pending.Successed, pending.Message);
            var receipt = Assert.Single(pending.Data.Data);
            Assert.Equal("RK202401050001", receipt.StockInOrderNo);
            Assert.Equal(34m, receipt.TotalCount);
            Assert.Equal(62.40m, receipt.TotalAmount);
            Assert.Equal("Cola 330ml", Api.StorageService.GetStockInOrderDetail(receipt.Id).Data.StockInOrderDetails[0].ProductName);

            var audit = new StockInAuditRequestModel { Id = receipt.Id, AuditState = EAuditState.AuditPass, AuditNote = "all there" };
            var done = Api.StorageService.StockInAudit(audit);
            Assert.True(done.Successed, done.Message);
            // Passing the receipt adds its quantities: the cola goes from the seed's 100 to 124.
            Assert.Equal(124m, Stock(50011));
            Assert.Equal(50m, Stock(50041));
            // The passed list now holds two receipts: this one and one already passed.
            Assert.Equal(2, Api.StorageService.GetStockPagerList(new GetStockPagerListRequestModel { StoreId = 101, AuditState = EAuditState.AuditPass }).Data.TotalCount);
            // A second audit of the same receipt is refused, and stock stays at 124.
            Assert.False(Api.StorageService.StockInAudit(audit).Successed); // received once only
            Assert.Equal(124m, Stock(50011));
        }

        [Fact]
        public void J44_ShelfLocationIsAddedRenamedFilledAndDeleted()
        {
            var added = Api.SeatService.CreateOrUpdate(new CreateContainerRequestModel { StoreId = 101, ContainerNo = "C-01" });
            Assert.True(added.Successed, added.Message);
            var seat = Api.SeatService.FindAnyAll(new FindAnyAllRequestModel { StoreId = 101, Page = 1, PageSize = 10 }).Data.Data.Single(c => c.ContainerNo == "C-01");
            Assert.Equal(0, seat.ProductNum);
            Assert.NotNull(seat.UpdateTime);

            Assert.True(Api.SeatService.CreateOrUpdate(new CreateContainerRequestModel { Id = seat.Id, StoreId = 101, ContainerNo = "C-02" }).Successed);
            // Assigning goods 50031 and 50041 to the location puts two goods on it after the
            // rename.
            Assert.True(Api.SeatService.SetProductContainer(new SetProductContainerRequestModel { Ids = "50031,50041", ProductContainerIds = seat.Id.ToString() }).Successed);
            seat = Api.SeatService.GetContainerInfo(seat.Id).Data;
            Assert.Equal("C-02", seat.ContainerNo);
            Assert.Equal(2, seat.ProductNum);
            Assert.Equal(1, Api.SeatService.GetContainerInfo(6001).Data.ProductNum); // the gum moved off A-01

            Assert.True(Api.SeatService.DeleteContainer(seat.Id).Successed);
            Assert.False(Api.SeatService.GetContainerInfo(seat.Id).Successed);
        }

        [Theory]
        [InlineData("")]
        [InlineData("   ")]
        public void J44_ShelfLocationWithoutANameIsRefused(string name)
        {
            var refused = Api.SeatService.CreateOrUpdate(new CreateContainerRequestModel { StoreId = 101, ContainerNo = name });
            Assert.False(refused.Successed);
            // The refused name adds nothing: the store keeps the two locations it had.
            Assert.Equal(2, Api.SeatService.FindAnyAll(new FindAnyAllRequestModel { StoreId = 101 }).Data.TotalCount);
        }

        [Fact]
        public void J45_GoodsAreListedByCategoryAndPriceRange()
        {
            var tree = Api.ProductCategoryService.GetProductCategoryTree(new GetProductCategoryTreeRequestModel { ParentId = 0, StoreId = 101, WithProductCount = true });
            Assert.True(tree.Successed, tree.Message);
            var drinks = tree.Data.First();
            Assert.Equal(new[] { "Drinks", "Clothing", "Fresh food", "Snacks" }, tree.Data.Select(c => c.CategoryName));
            Assert.Equal("Soft drinks", drinks.Children.Single().CategoryName);
            Assert.Equal(1, drinks.ProductCount);
            // Only brands with a name are counted.
            Assert.Equal(3, Api.ProductCategoryService.GetProductBrandTree(new GetProductBrandTreeRequestModel()).Data.Count(b => b.brandName != null));

            IEnumerable<string> Goods(string category, double? from, double? to) => Api.ProductCategoryService.GetPageList(new GetPageListRequestModel
            {
                StoreId = 101, ProductState = true, ProductCategoryId = category, StartSysPrice = from, EndSysPrice = to, Page = 1,
            }).Data.Data.Select(g => g.barCode);
            Assert.Equal(new[] { "6900000000011" }, Goods(drinks.Id.ToString(), null, null));
            // Without a category, the price range 2 to 13 finds three goods; the cola at 3.50 is
            // among them.
            Assert.Equal(new[] { "6900000000011", "2000031", "6900000000042" }, Goods(null, 2, 13));
            // The Drinks category's only good, the cola, is priced 3.50, below the range's start
            // of 4, so nothing is listed.
            Assert.Empty(Goods(drinks.Id.ToString(), 4, 100));
        }
    }
}
