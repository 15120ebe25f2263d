namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// The name and description of an applet or of one of its nodes, handed to the viewer.
    /// </summary>
    public abstract class BaseAppletNodeInformation
    {
        protected BaseAppletNodeInformation(string name, string description)
        {
            Name = name;
            Description = description;
        }

        public string Name { get; private set; }

        public string Description { get; private set; }
    }
}
