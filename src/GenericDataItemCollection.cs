using System;
using System.Diagnostics.CodeAnalysis;

namespace ThermoFisher.Foundation.IO
{
    /// <summary>
    /// One block of a status log, trailer extra or tune record as typed items: a label and a value
    /// per header field, in two arrays that always share one length. A value is null for a field
    /// with no data type (a label-only field).
    /// </summary>
    public class GenericDataItemCollection
    {
        private int arrayLength;
        private string[] labelsArray;
        private BaseGenericDataItem[] valuesArray;

        public GenericDataItemCollection(int length)
        {
            this.Length = length;
        }

        public GenericDataItemCollection()
        {
            this.Length = 0;
        }

        /// <summary>
        /// Negative lengths are ignored. Both arrays are resized together; growing keeps the
        /// existing entries and pads with null, shrinking drops the tail.
        /// </summary>
        public int Length
        {
            get
            {
                return arrayLength;
            }
            set
            {
                if (value >= 0)
                {
                    if (labelsArray == null)
                    {
                        labelsArray = new string[value];
                    }
                    else
                    {
                        Array.Resize(ref labelsArray, value);
                    }
                    if (valuesArray == null)
                    {
                        valuesArray = new BaseGenericDataItem[value];
                    }
                    else
                    {
                        Array.Resize(ref valuesArray, value);
                    }
                    arrayLength = value;
                }
            }
        }

        public int Count
        {
            get
            {
                return arrayLength;
            }
        }

        /// <summary>
        /// The value of field index; the indexes run from 0 to Length - 1.
        /// </summary>
        public BaseGenericDataItem this[int index]
        {
            get
            {
                return valuesArray[index];
            }
            set
            {
                valuesArray[index] = value;
            }
        }

        /// <summary>
        /// The live array: a later Length change replaces it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public string[] LabelsArray
        {
            get
            {
                return labelsArray;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
        public BaseGenericDataItem[] ValuesArray
        {
            get
            {
                return valuesArray;
            }
        }
    }
}
