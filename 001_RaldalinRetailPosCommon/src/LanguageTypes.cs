namespace Raldalin.RetailPos.Common
{
    using System.ComponentModel;

	/// <summary>
	/// Languages the UI can show; the numbering starts at 1, so 0 is no language.
	/// </summary>
	public enum LanguageTypes
	{
        /// <summary>
        /// 中文
        /// </summary>
        [Description("中文")]
        CN = 1,

        /// <summary>
        /// 英文
        /// </summary>
        [Description("英文")]
        EN = 2
	}
}
