/*
 * Keeps a delegate taking a sender object and EventArgs, supplied at construction.
 */
using System;
using System.Windows;

namespace System
{
    class RoutedEventHandler
    {
        private Action<object, EventArgs> execute;

        public RoutedEventHandler(Action<object, EventArgs> execute)
        {
            this.execute = execute;
        }
    }
}
