using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    ///<summary>
    ///Provides api to use visa32.dll.
    ///</summary>
    public class VISAAPI
    {
        ///<summary>
        ///Creates a new session to the VISA resource manager.
        ///</summary>
        ///<param name="sesn">session</param>
        ///<returns>status</returns>
        [DllImport("visa32.dll", CharSet = CharSet.Auto)]
        public static extern Int32 viOpenDefaultRM(ref UInt32 sesn);

        ///<summary>
        ///Opens a session to the specified resource.
        ///</summary>
        ///<param name="session"></param>
        ///<param name="strcomd"></param>
        ///<param name="vinull"></param>
        ///<param name="vinul"></param>
        ///<param name="instrr"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viOpen(UInt32 session, string strcomd, UInt32 vinull, UInt32 vinul, ref UInt32 instrr);

        ///<summary>
        ///Writes data to a device.
        ///</summary>
        ///<param name="instr"></param>
        ///<param name="outStr"></param>
        ///<param name="strLen"></param>
        ///<param name="count"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viWrite(UInt32 instr, string outStr, Int32 strLen, ref UInt32 count);

        ///<summary>
        ///Reads data from a device.
        ///</summary>
        ///<param name="instr"></param>
        ///<param name="outStr"></param>
        ///<param name="strLen"></param>
        ///<param name="count"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viRead(UInt32 instr, [Out] StringBuilder outStr, UInt32 strLen, ref UInt32 count);

        ///<summary>
        ///Reads data from a device.
        ///</summary>
        ///<param name="instr"></param>
        ///<param name="outStr"></param>
        ///<param name="strLen"></param>
        ///<param name="count"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viRead(UInt32 instr, [Out] byte[] outStr, UInt32 strLen, ref UInt32 count);

        ///<summary>
        ///Closes a session, event, or find list.
        ///</summary>
        ///<param name="session"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viClose(UInt32 session);

        ///<summary>
        ///Flush device buffer.
        ///</summary>
        ///<param name="session"></param>
        ///<param name="mask"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viFlush([In] UInt32 session, [In] UInt16 mask);

        ///<summary>
        ///Retrieves the state of an attribute.
        ///Visa.Attr_Term_Char.Attr_Term_Char_Enabled . . . . . . True or False
        ///VisaTMO.Attr_Timeout_Value . . . . . . . . . . . . . . . . Time [ms]
        ///VisaChar.Attr_Term_Char. . . . . . . . . . . . . . . . . . 1Byte
        ///</summary>
        ///<param name="session"></param>
        ///<param name="attribute"></param>
        ///<param name="attrState"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viGetAttribute([In] UInt32 session, [In] UInt32 attribute, ref Int32 attrState);

        ///<summary>
        ///Retrieves the state of an attribute (string).
        ///</summary>
        ///<param name="session"></param>
        ///<param name="attribute"></param>
        ///<param name="attrState"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viGetAttribute(UInt32 session, UInt32 attribute,[Out] StringBuilder attrState);

        ///<summary>
        ///Queries a VISA system to locate the resources associated with a specific interface.
        ///</summary>
        ///<param name="session"></param>
        ///<param name="expr">DeviceType[Session ID Number]::Instrument ID::Stop bits[::INSTR]
        ///e.g., GPIB0::14::INSTR</param>
        ///<param name="findList"></param>
        ///<param name="retCnt"></param>
        ///<param name="desc"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viFindRsrc(UInt32 session, string expr, ref UInt32 findList, ref UInt32 retCnt, [Out] StringBuilder desc);

        ///<summary>
        ///Performs a formatted I/O write and read.
        ///</summary>
        ///<param name="session"></param>
        ///<param name="writeIn"></param>
        ///<param name="readOut"></param>
        ///<param name="result"></param>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int32 viQueryf(UInt32 session, string writeIn, string readOut, [Out] StringBuilder result);

        ///<summary>
        ///Returns the next resource from the list of resources found during a previous call to viFindRsrc.
        ///</summary>
        ///<returns></returns>
        [DllImport("visa32.dll", CharSet = CharSet.Ansi)]
        public static extern Int32 viFindNext(UInt32 findList, [Out] StringBuilder desc);
    }
}
