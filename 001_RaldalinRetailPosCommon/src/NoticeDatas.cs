/*
 * Defines the popup notices the POS shows as public static NoticeInfo fields, each built once by
 * an object initializer and read through the class name. Entries are grouped into member center,
 * product entry and pricing, cart, stored value and cards, checkout, general results and operation
 * prompts. Success entries use NoticeType.Succeed and all others NoticeType.Caution. Every entry
 * closes itself except the four confirmation prompts, which set IsAutoClose to false and label
 * both buttons; three of those use Period 4 while the exit prompt keeps 3. The fields are not
 * readonly, so assigning a new NoticeInfo to one changes it for every later reader.
 */
using Raldalin.RetailPos.Common.Enums;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 弹窗数据
    /// </summary>
    public class NoticeDatas
    {
        /// <summary>
        /// The body is empty and the class declares no instance members, so a NoticeDatas object
        /// carries no state of its own. Every notice is a static field reached through the type
        /// name, whether or not an instance exists. The static field initializers run before the
        /// first of those fields is read, so each notice is created only once per application
        /// domain rather than once per instance.
        /// </summary>
        public NoticeDatas()
        {

        }

        #region 会员中心

        /// <summary>
        /// 新增会员成功
        /// </summary>
        public static NoticeInfo TipMemberAddSucceed = new NoticeInfo
        {
            Message = "更新成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "绑定实体卡",
            TipCancel = "完成",
            Period = 3
        };

        /// <summary>
        /// 新增会员失败
        /// </summary>
        public static NoticeInfo TipMemberAddFail = new NoticeInfo
        {
            Message = "更新失败！",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "绑定实体卡",
            TipCancel = "完成",
            Period = 3
        };

        /// <summary>
        /// 密码重置成功
        /// </summary>
        public static NoticeInfo TipPasswordResetSucceed = new NoticeInfo
        {
            Message = "密码修改为888888",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        #endregion
        /// <summary>
        /// 选择商品规格
        /// </summary>
        public static NoticeInfo TipSelectSpec = new NoticeInfo
        {
            Message = "请选择商品规格",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 不允许负库存销售
        /// </summary>
        public static NoticeInfo TipNegativeSale = new NoticeInfo
        {
            Message = "不允许负库存销售",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 改价金额不允许小于零
        /// </summary>
        public static NoticeInfo TipChangePriceBelowZero = new NoticeInfo
        {
            Message = "改价金额不能小于零",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 更改价格失败
        /// </summary>
        public static NoticeInfo TipChangePrice = new NoticeInfo
        {
            Message = "改价金额不能大于系统售价",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 数量不允许小于零
        /// </summary>
        public static NoticeInfo TipQtyBelowZero = new NoticeInfo
        {
            Message = "商品数量不能小于零",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 网络请求失败
        /// </summary>
        public static NoticeInfo TipRequestFail = new NoticeInfo
        {
            Message = "数据请求失败，请稍后再试",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 获取商品失败
        /// </summary>
        public static NoticeInfo TipGetGoodFail = new NoticeInfo
        {
            Message = "获取商品失败",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 收银挂单失败
        /// </summary>
        public static NoticeInfo TipHangOrderFail = new NoticeInfo
        {
            Message = "挂单失败",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        #region 门店购物车
        /// <summary>
        /// 无选中任何商品
        /// </summary>
        public static NoticeInfo TipNoSelectGood = new NoticeInfo
        {
            Message = "无选中商品",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        #endregion

        #region 门店储值、会员卡
        /// <summary>
        /// 实体卡信息为空
        /// </summary>
        public static NoticeInfo TipEmptyCardInfo = new NoticeInfo
        {
            Message = "实体卡信息不能为空",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 实体卡已绑定
        /// </summary>
        public static NoticeInfo TipCardUsed = new NoticeInfo
        {
            Message = "该实体卡已绑定",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 充值金额不能为零
        /// </summary>
        public static NoticeInfo TipRechargeAmountZero = new NoticeInfo
        {
            Message = "充值金额不能为零",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        #endregion

        /// <summary>
        /// 获取订单失败
        /// </summary>
        public static NoticeInfo TipGetOrderFail = new NoticeInfo
        {
            Message = "获取订单失败",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        #region 收银
        /// <summary>
        /// 获取付款方式失败
        /// </summary>
        public static NoticeInfo TipGetPayMethodFail = new NoticeInfo
        {
            Message = "获取支付方式失败",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 支付金额不能大于尚欠金额
        /// </summary>
        public static NoticeInfo TipIncomeMoreThanOwe = new NoticeInfo
        {
            Message = "支付金额不能大于尚欠金额",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        #endregion

        #region 通用
        /// <summary>
        /// 通用添加成功
        /// </summary>
        public static NoticeInfo TipAddSucceed = new NoticeInfo
        {
            Message = "添加成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 通用添加失败
        /// </summary>
        public static NoticeInfo TipAddFail = new NoticeInfo
        {
            Message = "添加失败！",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 通用审批成功
        /// </summary>
        public static NoticeInfo TipAuditSucceed = new NoticeInfo
        {
            Message = "审批成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 通用审批失败
        /// </summary>
        public static NoticeInfo TipAuditFail = new NoticeInfo
        {
            Message = "审批失败！",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 通用更新成功
        /// </summary>
        public static NoticeInfo TipUpdateSucceed = new NoticeInfo
        {
            Message = "更新成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 通用更新失败
        /// </summary>
        public static NoticeInfo TipUpdateFail = new NoticeInfo
        {
            Message = "更新失败！",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 通用提交成功
        /// </summary>
        public static NoticeInfo TipSubmitSucceed = new NoticeInfo
        {
            Message = "提交成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 通用提交失败
        /// </summary>
        public static NoticeInfo TipSubmitFail = new NoticeInfo
        {
            Message = "提交失败！",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 通用保存成功
        /// </summary>
        public static NoticeInfo TipSaveSucceed = new NoticeInfo
        {
            Message = "保存成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 通用保存失败
        /// </summary>
        public static NoticeInfo TipSaveFail = new NoticeInfo
        {
            Message = "保存失败！",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 货位选择为空
        /// </summary>
        public static NoticeInfo TipSeatEmpty = new NoticeInfo
        {
            Message = "货位选择不能为空",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 没有货位选项
        /// </summary>
        public static NoticeInfo TipContainerEmpty = new NoticeInfo
        {
            Message = "请先设置货位",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 搜索条件为空
        /// </summary>
        public static NoticeInfo TipKeywordEmpty = new NoticeInfo
        {
            Message = "搜索条件不能为空",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 目录选择为空
        /// </summary>
        public static NoticeInfo TipDirEmpty = new NoticeInfo
        {
            Message = "目录选择不能为空",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };

        /// <summary>
        /// 数量不能为空
        /// </summary>
        public static NoticeInfo TipQtyEmpty = new NoticeInfo
        {
            Message = "数量不能为空",
            Type = NoticeType.Caution,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        /// <summary>
        /// 设置保存生效提示
        /// </summary>
        public static NoticeInfo TipSaveAndRestartSucceed = new NoticeInfo
        {
            Message = "设置成功，重启后生效！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "确定",
            Period = 3
        };
        #endregion

        #region 操作

        /// <summary>
        /// 返回前的提示
        /// </summary>
        public static NoticeInfo TipBeforeExit = new NoticeInfo
        {
            Message = "确定退出吗？",
            Type = NoticeType.Caution,
            IsAutoClose = false,
            TipConfirm = "退出",
            TipCancel = "返回",
            Period = 3
        };

        /// <summary>
        /// 绑定成功提示
        /// </summary>
        public static NoticeInfo TipBindingSucceed = new NoticeInfo
        {
            Message = "绑定成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "完成",
            Period = 3
        };

        /// <summary>
        /// 充值成功提示
        /// </summary>
        public static NoticeInfo TipRechargeSucceed = new NoticeInfo
        {
            Message = "充值成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "完成",
            Period = 3
        };

        /// <summary>
        /// 删除成功提示
        /// </summary>
        public static NoticeInfo TipDeleteSucceed = new NoticeInfo
        {
            Message = "删除成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "完成",
            Period = 3
        };

        /// <summary>
        /// 编辑成功提示
        /// </summary>
        public static NoticeInfo TipEditSucceed = new NoticeInfo
        {
            Message = "编辑成功！",
            Type = NoticeType.Succeed,
            IsAutoClose = true,
            TipConfirm = "",
            TipCancel = "完成",
            Period = 3
        };

        /// <summary>
        /// 重新激活前的提示
        /// </summary>
        public static NoticeInfo TipBeforeReactive = new NoticeInfo
        {
            Message = "确定重新激活？",
            Type = NoticeType.Caution,
            IsAutoClose = false,
            TipConfirm = "重新激活",
            TipCancel = "返回",
            Period = 4
        };

        /// <summary>
        /// 删除货位前的提示
        /// </summary>
        public static NoticeInfo TipBeforeDeleteSeat = new NoticeInfo
        {
            Message = "确定删除该货位？",
            Type = NoticeType.Caution,
            IsAutoClose = false,
            TipConfirm = "确定",
            TipCancel = "取消",
            Period = 4
        };

        /// <summary>
        /// 取消订单前的提示
        /// </summary>
        public static NoticeInfo TipBeforeCancelOrder = new NoticeInfo
        {
            Message = "确定取消该订单？",
            Type = NoticeType.Caution,
            IsAutoClose = false,
            TipConfirm = "确定",
            TipCancel = "取消",
            Period = 4
        };

        #endregion

    }
}
