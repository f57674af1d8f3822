/*
 * Holds one scan's values in an internal array that is created on the first write and resized on
 * later ones; DataSize keeps the count passed in, and Data returns the array itself.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;

namespace ThermoFisher.Foundation.IO
{
    public class UVScanData
    {
        private double[] m_pdData;

        private int m_nDataSize;

        public int DataSize
        {
            get
            {
                return this.m_nDataSize;
            }
        }

        public void WriteData(double[] data)
        {
            this.WriteData(data.Length, data);
        }

        /// <summary>
        /// dataSize sets the array length: CopyTo throws if data is longer, and a shorter data
        /// leaves zeros or earlier values at the end.
        /// </summary>
        public void WriteData(int dataSize, double[] data)
        {
            bool isFirstWrite = this.m_pdData == null;
            if (isFirstWrite)
            {
                this.m_pdData = new double[dataSize];
            }
            else
            {
                Array.Resize<double>(ref this.m_pdData, dataSize);
            }
            this.m_nDataSize = dataSize;
            data.CopyTo(this.m_pdData, 0);
        }
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public double[] Data
        {
            get
            {
                return this.m_pdData;
            }
        }
    }
}
