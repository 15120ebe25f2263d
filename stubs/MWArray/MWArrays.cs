// Stand-in for the MATLAB .NET array types (namespace MathWorks.MATLAB.NET.Arrays of the MATLAB runtime's MWArray
// assembly), which no package registry serves. Only the members the generators 015/022 and the SRW applet 012 call
// are here. The arrays hold the values given to them in managed memory; MATLAB indexing is 1-based and column-major.
using System;
using System.Collections.Generic;

namespace MathWorks.MATLAB.NET.Arrays
{
    /// <summary>Whether a numeric array holds real or complex values.</summary>
    public enum MWArrayComplexity
    {
        Real
    }

    /// <summary>The part of a numeric array that is read.</summary>
    public enum MWArrayComponent
    {
        Real
    }

    /// <summary>The element type of a numeric array.</summary>
    public enum MWNumericType
    {
        Single
    }

    /// <summary>Base of the MATLAB arrays passed to and returned by compiled MATLAB functions.</summary>
    public abstract class MWArray : IDisposable
    {
        public static implicit operator MWArray(string value)
        {
            return new MWCharArray(value);
        }

        public static implicit operator MWArray(double value)
        {
            return new MWNumericArray(value);
        }

        /// <summary>The values are managed, so there is nothing to release.</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>A MATLAB character array.</summary>
    public class MWCharArray : MWArray
    {
        private readonly string value;

        public MWCharArray(string value)
        {
            this.value = value;
        }

        public static implicit operator MWCharArray(string value)
        {
            return new MWCharArray(value);
        }

        public override string ToString()
        {
            return value;
        }
    }

    /// <summary>A MATLAB numeric array; its values are kept as doubles in column-major order.</summary>
    public class MWNumericArray : MWArray
    {
        private readonly int[] dimensions;
        private readonly double[] values;

        /// <summary>The empty array [].</summary>
        internal MWNumericArray()
        {
            dimensions = new[] { 0, 0 };
            values = new double[0];
        }

        public MWNumericArray(double value)
        {
            dimensions = new[] { 1, 1 };
            values = new[] { value };
        }

        /// <summary>A zero-filled array of the given dimensions.</summary>
        public MWNumericArray(MWArrayComplexity complexity, MWNumericType numericType, int[] dimensions)
        {
            this.dimensions = (int[])dimensions.Clone();
            int count = 1;
            foreach (int dimension in dimensions)
            {
                count *= dimension;
            }
            values = new double[count];
        }

        public static implicit operator MWNumericArray(double value)
        {
            return new MWNumericArray(value);
        }

        /// <summary>The element at the 1-based subscripts, one per dimension.</summary>
        public MWNumericArray this[params int[] indices]
        {
            get { return new MWNumericArray(values[Offset(indices)]); }
            set { values[Offset(indices)] = value.Scalar(); }
        }

        public int ToScalarInteger()
        {
            return (int)Scalar();
        }

        /// <summary>All elements in column-major order.</summary>
        public Array ToVector(MWArrayComponent component)
        {
            return (double[])values.Clone();
        }

        private double Scalar()
        {
            if (values.Length != 1)
            {
                throw new InvalidOperationException("The array is not a scalar.");
            }
            return values[0];
        }

        private int Offset(int[] indices)
        {
            int offset = 0;
            int stride = 1;
            for (int i = 0; i < indices.Length; i++)
            {
                if (indices[i] < 1 || indices[i] > dimensions[i])
                {
                    throw new IndexOutOfRangeException();
                }
                offset += (indices[i] - 1) * stride;
                stride *= dimensions[i];
            }
            return offset;
        }
    }

    /// <summary>A MATLAB struct array with a fixed set of fields.</summary>
    public class MWStructArray : MWArray
    {
        private readonly Dictionary<string, MWArray[]> fields = new Dictionary<string, MWArray[]>();

        public MWStructArray(int rows, int columns, string[] fieldNames)
        {
            NumberOfElements = rows * columns;
            foreach (string fieldName in fieldNames)
            {
                fields.Add(fieldName, new MWArray[NumberOfElements]);
            }
        }

        public int NumberOfElements { get; }

        /// <summary>A field of the element at the 1-based index; a field the struct was not created with throws.</summary>
        public MWArray this[string fieldName, params int[] index]
        {
            get { return fields[fieldName][index[0] - 1]; }
            set { fields[fieldName][index[0] - 1] = value; }
        }
    }

    /// <summary>A MATLAB array wrapping a .NET object, handed to MATLAB functions as a callback.</summary>
    public class MWObjectArray : MWArray
    {
        public MWObjectArray(object value)
        {
            Object = value;
        }

        /// <summary>The .NET object the array wraps; the SRW packet generator clears it after the call.</summary>
        public object Object { get; set; }
    }
}
