namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI {
    /// <summary>
    /// 全てのFundamentalの値を半角スペースにするためのメソッドを保持したインターフェース
    /// </summary>
    public interface IFundamentalContainer
    {
        /// <summary>
        /// 全ての値を半角スペースにする
        /// </summary>
        void ResetAll();


    }
}
