/*
 * A one-way WPF value converter that turns a string into a script statement. Case-insensitively,
 * "DOCBIRD" and "PROFILE" map to fixed statements. A value starting with "#GALDEVIO" maps to
 * "GaldeVio." plus the text after the prefix up to the next '#', then '#'. Any other non-empty
 * string yields "Unknown", and null or empty yields the empty string. ConvertBack returns null, so
 * a binding gets nothing back from the target.
 */
using System;
using System.Windows;
using System.Windows.Data;


namespace ext_docBird_wdl.view
{
    /// <summary>
    /// Converter_GaldeVioScript
    /// </summary>
    public class Converter_GaldeVioScript : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Convert.
        /// </summary>
        public object Convert(object aObject, Type aTargetType, object aParameter, System.Globalization.CultureInfo aCultureInfo)
        {
            // The direct cast accepts only a string or null; a bound value of any other type
            // throws InvalidCastException.
            string anObjectAsString = (string) aObject;
            string anObjectGaldeVioScriptStatement = "";
            if (!string.IsNullOrEmpty(anObjectAsString))
            {
                // Each test uses ToUpper, so "DocBird" or "docbird" also match.
                if (anObjectAsString.ToUpper() == "DOCBIRD")
                {
                    anObjectGaldeVioScriptStatement = "GaldeVio.DocBird";
                }
                else
                {
                    if (anObjectAsString.ToUpper() == "PROFILE")
                    {
                        anObjectGaldeVioScriptStatement = "GaldeVio.Profile";
                    }
                    else
                    {
                        if (anObjectAsString.ToUpper().StartsWith("#GALDEVIO"))
                        {
                            // StartsWith held, so IndexOf returns 0 and the prefix is dropped. For
                            // example, "#GaldeVioFoo#Bar" becomes "Foo#Bar", is cut to "Foo", and
                            // yields "GaldeVio.Foo#".
                            string anObjectWithoutPrefix = anObjectAsString.Substring(anObjectAsString.ToUpper().IndexOf("#GALDEVIO") + "#GALDEVIO".Length);
                            // The test is > 0, so a '#' right after the prefix is kept:
                            // "#GALDEVIO#x" yields "GaldeVio.#x#".
                            if (anObjectWithoutPrefix.IndexOf("#") > 0)
                            {
                                anObjectWithoutPrefix = anObjectWithoutPrefix.Substring(0, anObjectWithoutPrefix.IndexOf("#"));
                            }

                            anObjectGaldeVioScriptStatement = "GaldeVio." + anObjectWithoutPrefix + "#";
                        }
                        else
                        {
                            if (anObjectAsString == "")
                            {
                                anObjectGaldeVioScriptStatement = anObjectAsString;
                            }
                            else
                            {
                                // Non-empty strings that match no case end here; for example
                                // "Project" yields "Unknown".
                                anObjectGaldeVioScriptStatement = "Unknown";
                            }
                        }
                    }
                }
            }
            // Null or empty input skips every branch and returns the initial empty string.
            return anObjectGaldeVioScriptStatement;
        }
        /// <summary>
        /// ConvertBack.
        /// </summary>
        public object ConvertBack(object aObject, Type aTargetType, object aParameter, System.Globalization.CultureInfo aCultureInfo)
        {
            return null;
        }
    }
}
