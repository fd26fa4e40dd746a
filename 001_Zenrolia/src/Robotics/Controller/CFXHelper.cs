using System;
using System.Linq;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using System.Xml.Linq;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// CFX Helper to read/write controller.cfx 
    /// </summary>
    public static class CFXHelper
    {
        /// <summary>
        /// Write string in controller.cfx
        /// </summary>
        /// <param name="x_elt">xml element </param>
        /// <param name="x_eltName">string name </param>
        /// <param name="x_eltValue">string value </param>
        public static void writeStringElement(XElement x_elt, string x_eltName, string x_eltValue)
        {
            writeObjectElement(x_elt, "String", x_eltName, x_eltValue);
        }        

        /// <summary>
        /// Write boolean in controller.cfx
        /// </summary>
        /// <param name="x_elt">xml element </param>
        /// <param name="x_eltName">string name </param>
        /// <param name="x_eltValue">boolean value </param>
        public static void writeBooleanElement(XElement x_elt, string x_eltName, bool x_eltValue)
        {
            writeObjectElement(x_elt, "Bool", x_eltName, x_eltValue);
        }

        /// <summary>
        /// Write object in controller.cfx
        /// </summary>
        /// <param name="x_elt">xml element </param>
        /// <param name="x_tagName">xml tag </param>
        /// <param name="x_eltName">attribute name </param>
        /// <param name="x_eltValue">attribute value </param>
        public static void writeObjectElement(XElement x_elt, string x_tagName, string x_eltName, object x_eltValue)
        {
            // Finds the existing element of this tag by its name attribute; if several match, only
            // the first one is updated.
            XElement l_subElt = x_elt.Elements(x_tagName).FirstOrDefault((XElement _v0) => _v0.Attribute("name") != null && _v0.Attribute("name").Value == x_eltName);
            if (l_subElt == null)
            {
                // New elements are appended at the end of the parent.
                l_subElt = new XElement(x_tagName, new XAttribute ("name", x_eltName));
                x_elt.Add(l_subElt);
            }            
            // Also sets the value on a just-created element; a null value removes the
            // attribute.
            l_subElt.SetAttributeValue ("value", x_eltValue);         
        }

        /// <summary>
        /// Write board in controller.cfx
        /// </summary>
        /// <param name="x_elt">xml element </param>
        /// <param name="x_index">number of slot </param>
        /// <param name="x_boardValue">boards value </param>
        public static void writeStarc2SlotBoard(XElement x_elt, int x_index, string x_boardValue)
        {
            // The index is compared as the current culture's integer text.
            XElement strcSlot = x_elt.Elements("Starc2SlotsBoard").FirstOrDefault((XElement _v0) => _v0.Attribute("index") != null && _v0.Attribute("index").Value == x_index.ToString());
            if (strcSlot == null)
            {
                strcSlot = new XElement("Starc2SlotsBoard", new XAttribute ("index", x_index.ToString()), new XAttribute ("value", x_boardValue));
                x_elt.Add(strcSlot);
                // Returns early because the value is already set, unlike writeObjectElement.
                return;
            }
            strcSlot.SetAttributeValue ("value", x_boardValue);
        }
    }
}
