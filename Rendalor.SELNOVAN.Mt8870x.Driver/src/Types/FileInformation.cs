/*
 * Immutable pair of a relative path and a file name, set once by the internal constructor;
 * FileCatalog's ToString reads only RelativeFilePath.
 */
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    [Serializable]
    public class FileInformation
    {
        string relativeFilePath;
        string fileName;

        internal FileInformation(string relativeFilePath,string fileName)
        {
            this.relativeFilePath = relativeFilePath;
            this.fileName = fileName;
        }

        public string RelativeFilePath
        {
            get { return relativeFilePath; }
        }

        public string FileName
        {
            get { return fileName; }
        }
    }
}
