namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// One entry of the call stack of a MATLAB error: where in which MATLAB function it arose.
    /// </summary>
    public class MatlabCallStackInfo
    {
        public MatlabCallStackInfo(string fileName, string functionName, int line)
        {
            this.FileName = fileName;
            this.FunctionName = functionName;
            this.Line = line;
        }

        public string FileName { get; private set; }

        public string FunctionName { get; private set; }

        public int Line { get; private set; }
    }
}
