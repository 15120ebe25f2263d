namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    /// <summary>
    /// Input port numbers as VisaMain.GetPort reports them: 1 to 12, and 13 for Off.
    /// </summary>
    public enum Ltev2x_InputPort
    {
        PORT1 = 1, PORT2, PORT3, PORT4, PORT5, PORT6, PORT7, PORT8, PORT9, PORT10, PORT11, PORT12, OFF
    }

    /// <summary>
    /// Output port numbers as VisaMain.GetPort reports them: 1 to 12, and 13 for Off.
    /// </summary>
    public enum Ltev2x_OutputPort
    {
        PORT1 = 1, PORT2, PORT3, PORT4, PORT5, PORT6, PORT7, PORT8, PORT9, PORT10, PORT11, PORT12, OFF
    }
}
