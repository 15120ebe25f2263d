namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Manager
{
    /// <summary>
    /// ノードガイドテーブルクラス
    /// </summary>
    class NodeGuidTable
    {
        /// <summary>
        /// サンプル
        /// </summary>
        public const string Sample = "9F72B19B-70D6-4063-961D-FBBFAA4F8AB3";

        /// <summary>
        /// IEEE802.15.4
        /// </summary>
        public const string IEEE802_15_4 = "25398D72-900D-4E9E-A575-6DE693D7F64A";

        /// <summary>
        /// 低消費電力無線パン
        /// </summary>
        public const string LRWPAN = "F07FA01F-B655-4930-89DD-C092263D93E0";
    }
}
