/*
 * Extension helpers for building XmlDocument trees and reading LINQ to XML elements. They offer
 * child lookup that throws when a required child or attribute is missing, and typed readers that
 * parse an element's text as bool, long, int, uint or float.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace ApmdbLib.Extenstions
{
    public static class XmlDocCodeExtensions
    {
        /// <summary>
        /// parentNode must sit inside a document, because the new element is created through its
        /// OwnerDocument. The element is appended after any existing children and returned for
        /// further nesting.
        /// </summary>
        public static XmlNode AddChildElementNode(this XmlNode parentNode, string childNodeName, string namespaceUri)
        {
            XmlNode container = parentNode.OwnerDocument.CreateNode(XmlNodeType.Element, childNodeName, namespaceUri);
            parentNode.AppendChild(container);
            return container;
        }

        /// <summary>
        /// Works like the overload above, but also gives the new element one text node; XmlDocument
        /// escapes characters such as &lt; when it writes that text out.
        /// </summary>
        public static XmlNode AddChildElementNode(this XmlNode parentNode, string childNodeName, string textContent, string namespaceUri)
        {
            XmlNode childNode = parentNode.OwnerDocument.CreateNode(XmlNodeType.Element, childNodeName, namespaceUri);
            parentNode.AppendChild(childNode);

            XmlNode textNode = parentNode.OwnerDocument.CreateTextNode(textContent);
            childNode.AppendChild(textNode);
            return childNode;
        }

        //Linq
        public static IEnumerable<XElement> GetChildren(this XElement xmlElement, string childrenName)
        {
            if (string.IsNullOrEmpty(childrenName))
                throw new ArgumentNullException("childrenName");

            // Matches direct children only, and may yield an empty sequence; a plain string name
            // matches only children outside any namespace.
            IEnumerable<XElement> childs = xmlElement.Elements(childrenName);
            if (childs == null)
            {
                throw new NullReferenceException("No child node '" + childrenName + "' found.");
            }
            return childs;
        }

        public static bool HasChild(this XElement xmlElement, string childName)
        {
            if (string.IsNullOrEmpty(childName))
                throw new ArgumentNullException("childName");

            XElement child = xmlElement.Element(childName);
            return child != null;
        }

        public static XElement GetChild(this XElement xmlElement, string childName)
        {
            if (string.IsNullOrEmpty(childName))
                throw new ArgumentNullException("childName");

            // Returns the first direct child with that name; a missing child throws a
            // NullReferenceException whose message includes the name.
            XElement child = xmlElement.Element(childName);
            if (child == null)
            {
                throw new NullReferenceException("No child node '" + childName + "' found.");
            }
            return child;
        }

        public static bool GetBoolValue(this XElement xmlElement)
        {
            string value = xmlElement.GetStringValue();
            // The comparison is exact and case-sensitive, so "true" or " TRUE" throw.
            if (value.Equals("TRUE")) return true;
            if (value.Equals("FALSE")) return false;
            throw new Exception("Invalid element value '" + value + "'. Expecting TRUE or FALSE.");
        }

        public static long GetLongValue(this XElement xmlElement)
        {
            string value = xmlElement.GetStringValue();
            // long.Parse uses the current culture, while GetFloatValue parses with the invariant
            // culture so that "1.5" reads the same everywhere.
            return long.Parse(value);
        }

        public static float GetFloatValue(this XElement xmlElement)
        {
            string value = xmlElement.GetStringValue();
            return float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static int GetIntValue(this XElement xmlElement)
        {
            // In the default unchecked context the cast keeps the low 32 bits, so 4294967297 gives
            // 1.
            return (int)xmlElement.GetLongValue();
        }

        public static uint GetUintValue(this XElement xmlElement)
        {
            // In the default unchecked context negative values wrap: -1 gives 4294967295.
            return (uint)xmlElement.GetLongValue();
        }

        public static string GetStringValue(this XElement xmlElement)
        {
            // Value joins the text of all descendant text nodes, so an element with child elements
            // returns their combined text.
            string value = xmlElement.Value;
            return value ?? "";
        }
        

        public static string GetStringAttribute(this XElement xmlElement, string attributeName)
        {
            XAttribute attrib = xmlElement.Attribute(attributeName);
            if (attrib == null)
            {
                // A missing attribute throws an ArgumentNullException whose message names the
                // attribute.
                throw new ArgumentNullException("Xml Element has no attibute '" + attributeName + "'.");
            }
            return attrib.Value;
        }

        public static uint GetUintAttribute(this XElement xmlElement, string attributeName)
        {
            string attribute = xmlElement.GetStringAttribute(attributeName);
            return uint.Parse(attribute);
        }

        public static bool HasAttribute(this XElement xmlElement, string attributeName)
        {
            XAttribute attrib = xmlElement.Attribute(attributeName);
            // An attribute that is present but empty counts as absent.
            if (attrib == null) return false;
            string valueString = xmlElement.GetStringAttribute(attributeName);
            return string.IsNullOrEmpty(valueString) == false;
        }
    }
}
