namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config
{
    using System.IO;
    using System.Xml.Serialization;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

    /// <summary>
    /// base class for Serializer sub class
    /// </summary>
    public class CvXmlSerializer
    {
        /// <summary> file name prefix </summary>
        public const string Filename = "";

        /// <summary>
        /// Input RF port
        /// this used by the some models which has Temperature module
        /// then output port also.
        /// </summary>
        public PortSelector00 InputPort00;

        /// <summary>
        /// Output RF port
        /// this used by the some models which has Temperature module
        /// </summary>
        public PortSelector00 OutputPort00;

        /// <summary>
        /// Input RF port
        /// this used by the some models which has oneport 
        /// </summary>
        public PortSelector InputPort;

        /// <summary>
        /// Output RF port
        /// this used by the some models which has oneport 
        /// </summary>
        public string OutputPort;

        /// <summary>
        /// write to file
        /// </summary>
        /// <param name="filename">filename</param>
        public void SaveFile(string filename)
        {
            // FileMode.Create overwrites any existing file of the same name.
            using (var mReader = new FileStream(filename, System.IO.FileMode.Create))
            {
                // Uses the runtime type, so the public fields of a subclass such as
                // SmallCellSettings are written too, not only the base fields.
                XmlSerializer nSerializer = new XmlSerializer(this.GetType());
                nSerializer.Serialize(mReader, this);
            }
        }

        /// <summary>
        /// read file
        /// </summary>
        /// <typeparam name="T">class of setting</typeparam>
        /// <param name="filename">filename</param>
        /// <returns>return object</returns>
        public static T ReadFile<T>(string filename)
        {
            // Opens the file read-only. FileMode.Open throws if the file does not exist.
            using (var mReader = new FileStream(filename, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer nSerializer = new XmlSerializer(typeof(T));
                // T must match the type that wrote the file, or Deserialize throws.
                return (T)nSerializer.Deserialize(mReader);
            }
        }
    }
}
