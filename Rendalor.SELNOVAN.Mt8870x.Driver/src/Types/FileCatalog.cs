/*
 * Holds FileInformation entries appended through the internal AddFile in call order, exposes them
 * as a read-only view, and ToString renders a count followed by each relative path,
 * comma-separated.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{

    [TypeConverter(typeof(FileCatalogTypeConverter))]
    public class FileCatalog
    {
        List<FileInformation> fileInfoList;

        public FileCatalog()
        {
            fileInfoList = new List<FileInformation>();
        }

        public ReadOnlyCollection<FileInformation> Files
        {
            get
            {
                // Wraps the live list rather than a copy, so files added later appear through a
                // view returned earlier.
                return new ReadOnlyCollection<FileInformation>(fileInfoList);
            }
        }

        public override string ToString()
        {
            if (fileInfoList.Count == 0)
            {
                return "0";
            }
            else
            {
                // The count leads the text, e.g. two files "a/x.txt" and "b/y.txt" give
                // "2,a/x.txt,b/y.txt".
                StringBuilder csv = new StringBuilder(String.Format("{0}", fileInfoList.Count));
                foreach (FileInformation fileInfo in fileInfoList)
                {
                    csv.AppendFormat(",{0}", fileInfo.RelativeFilePath);
                }
                return csv.ToString();
            }
        }

        internal void AddFile(FileInformation file)
        { 
            fileInfoList.Add(file);
        }
    }
}
