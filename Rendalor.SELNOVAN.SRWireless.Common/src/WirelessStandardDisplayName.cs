/*
 * Holds the display text for each wireless standard as public string constants. They fall into
 * three groups: single standards, auto-ID and MIMO combinations, and 80+80 sequential or
 * concurrent setups. Because they are const, callers compile the text into their own code, so a
 * changed string reaches other assemblies only after they are rebuilt.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	
	/// <summary>
	/// Class for Wireless Standard Enumeration
	/// Single Responsibility Principles: This class NEED TO BE MODIFIED if the Wireless change is happened
	/// </summary>
	public static class WirelessStandardDisplayName
	{
		// None
		public const string None = "";

		// Simple
		public const string CW = "CW";
		/// <summary>
		/// The WLAN SISO entries share one prefix and differ only in the 802.11 amendment letters
		/// at the end.
		/// </summary>
		public const string WLanA = "WLAN SISO 802.11a";
		public const string WLanB = "WLAN SISO 802.11b";
		public const string WLanG = "WLAN SISO 802.11g";
		public const string WLanN = "WLAN SISO 802.11n";
        public const string WLanAC = "WLAN SISO 802.11ac";
        public const string WLanAX = "WLAN SISO 802.11ax";
        public const string WLanBE = "WLAN SISO 802.11be";
        public const string WLanP = "WLAN SISO 802.11p";

		public const string Bluetooth = "Bluetooth BR/EDR";
		public const string BluetoothLowEnergy = "Bluetooth Low Energy";

		// Combination
		public const string WLanDsssAuto = "WLAN SISO Auto-ID DSSS";
		public const string WLanOfdmAuto = "WLAN SISO Auto-ID OFDM";
        public const string WLanOfdmAuto320MHz = "WLAN SISO Auto-ID OFDM 320MHz";
		public const string BTAuto = "Bluetooth Auto-ID";
		public const string WLanCompositeMimo = "WLAN MIMO Composite";
		public const string WLanSequentialMimo = "WLAN MIMO Sequential";
		/// <summary>
		/// MIMO True entries, and the 80+80 entries below, come in pairs whose text differs only in
		/// the (P) or (S) suffix.
		/// </summary>
		public const string WLanTrueMimoM = "WLAN MIMO True (P)";
		public const string WLanTrueMimoS = "WLAN MIMO True (S)";

        // CdS/CCS
        public const string WlanSeq8080Siso = "WLAN Seq 80+80 SISO";
        public const string WlanConcurrent8080SisoM = "WLAN Con 80+80 SISO (P)";
        public const string WlanConcurrent8080SisoS = "WLAN Con 80+80 SISO (S)";

        public const string WlanSeq8080TMimoM = "WLAN Seq 80+80 MIMO True (P)";
        public const string WlanSeq8080TMimoS = "WLAN Seq 80+80 MIMO True (S)";

        public const string WlanConcurrent8080TMimoM = "WLAN Con 80+80 MIMO True (P)";
        public const string WlanConcurrent8080TMimoS = "WLAN Con 80+80 MIMO True (S)";
    }
}
