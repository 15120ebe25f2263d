/*
 * Holds a message string, set once in the constructor, as error information whose InterfaceType
 * reports IErrorInformationText rather than this class.
 */
using System;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

namespace Rendalor.SELNOVAN.CombiView.ErrorReporting
{
    public class ErrorInformationText : IErrorInformationText
    {
        private string text;


        public ErrorInformationText(string text)
        {
            // Stored as given with no null check, so Text can return null.
            this.text = text;
        }

        public Type InterfaceType
        {
            get { return typeof(IErrorInformationText); }

        }
        public string Text
        {
            get { return this.text; }
        }
    }
}
