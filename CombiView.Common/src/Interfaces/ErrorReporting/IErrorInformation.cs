/*
 * Base for the detail items in an error report, each exposing an InterfaceType value.
 */
using System;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting
{
    public interface IErrorInformation
    {
        Type InterfaceType { get; }
    }
}
