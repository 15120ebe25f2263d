using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// This class encapsulates a generic list of exceptions.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1010:CollectionsShouldImplementGenericInterface", Justification = "This is only to be used for Exceptions.")]
    public class ExceptionList : IEnumerable
    {
        /// <summary>
        /// Generic collection of exceptions.
        /// </summary>
        private List<Exception> exceptions;

        /// <summary>
        /// Creates a list of the specified type.
        /// </summary>
        public ExceptionList()
        {
            exceptions = new List<Exception>();
        }

        /// <summary>
        /// Adds the specified exception to the list.
        /// </summary>
        /// <param name="ex">The exception to the list.</param>
        public void Add(Exception ex)
        {
            // Null is accepted here and comes back as a null Current during enumeration.
            exceptions.Add(ex);
        }

        /// <summary>
        /// Clears all exceptions from the list.
        /// </summary>
        public void Clear()
        {
            exceptions.Clear();
        }

        /// <summary>
        /// Gets the number of specified exception in the enumeration.
        /// </summary>
        public int Count
        {
            get { return exceptions.Count; }
        }

        /// <summary>
        /// Returns the enumerator for this collection.
        /// </summary>
        /// <returns>The enumerator for this collection.</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Returns the enumerator.
        /// </summary>
        /// <returns>The enumerator.</returns>
        public MyEnumerator GetEnumerator()
        {
            // foreach binds to this public MyEnumerator, which implements IDisposable, so foreach
            // disposes it when the loop ends.
            return new MyEnumerator(this);
        }

        /// <summary>
        /// This enumeration class that supports simple iteration over this generated list.
        /// </summary>
        public class MyEnumerator : IEnumerator, IDisposable
        {
            /// <summary>
            /// Reference to the generated list.
            /// </summary>
            private ExceptionList myExceptionList;

            /// <summary>
            /// Index of the current element; -1 indicates "not iterated state".
            /// </summary>
            private int index = -1;

            /// <summary>
            /// This enumeration class constructor.
            /// </summary>
            /// <param name="myExceptionList">List to be enumerated.</param>
            public MyEnumerator(ExceptionList myExceptionList)
            {
                this.myExceptionList = myExceptionList;
                index = -1;
            }

            /// <summary>
            /// Sets the enumerator to "not iterated state".
            /// </summary>
            public void Reset()
            {
                // After Reset, the next MoveNext moves to element 0.
                index = -1;
            }

            /// <summary>
            /// Returns the current element of the enumeration.
            /// </summary>
            public Exception Current
            {
                get
                {
                    // Valid only after MoveNext has returned true. Before that, or once the end is
                    // passed, the index is -1 or Count and the list indexer throws.
                    return myExceptionList.exceptions[index];
                }
            }

            /// <summary>
            /// Returns the current element of the enumeration.
            /// </summary>
            object IEnumerator.Current
            {
                get
                {
                    return Current;
                }
            }

            /// <summary>
            /// Advances the enumerator to the next element of the collection.
            /// </summary>
            /// <returns>True if the enumerator was advanced to an existing element.</returns>
            public bool MoveNext()
            {
                index++;

                // Count is read live on every call with no version check. Exceptions added during
                // a foreach are visited rather than rejected.
                return (index < myExceptionList.exceptions.Count);
            }

            /// <summary>
            /// Cleans up the enumeration.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Cleans up the enumeration.
            /// </summary>
            /// <param name="disposing">True to cleanup.</param>
            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    // Once the list reference is dropped, later MoveNext or Current calls throw
                    // NullReferenceException.
                    myExceptionList = null;
                }
            }
        }
    }
}
