/*
 * Nine41XmlNode describes one XML element to emit: its NodeType, its DataType, its name, its value
 * held as a boxed object, and a list of name/value attributes. Each constructor sets only the
 * parts it receives and leaves the rest at their defaults.
 */
using System.Collections.Generic;

namespace Syvetix.EFP.Nine41Classes
{
    public class Nine41XmlAttributes
    {
        public string name;
        public string value;

        public Nine41XmlAttributes(string attributeName, string attributeValue)
        {
            name = attributeName;
            value = attributeValue;
        }
    }

    public class Nine41XmlNode
    {
        public NodeType nodeType;
        public DataType dataType;
        /// <summary>
        /// This defaults to an empty string when the constructor that takes only a NodeType is
        /// used.
        /// </summary>
        public string nodeName = "";
        public object dataValue;
        /// <summary>
        /// It starts as an empty list, but constructors that take an attributes argument replace it
        /// with the caller's list reference, so passing null leaves it null.
        /// </summary>
        public List<Nine41XmlAttributes> AttributeList = new List<Nine41XmlAttributes>();

        public Nine41XmlNode(NodeType node, DataType data, string name, object value,
            List<Nine41XmlAttributes> attributes)
        {
            nodeType = node;
            dataType = data;
            nodeName = name;
            dataValue = value;
            AttributeList = attributes;
        }

        public Nine41XmlNode(NodeType node, DataType data, string name, object value)
        {
            nodeType = node;
            dataType = data;
            nodeName = name;
            dataValue = value;
        }

        public Nine41XmlNode(NodeType node, string name)
        {
            nodeType = node;
            nodeName = name;
        }

        public Nine41XmlNode(NodeType nodeType)
        {
            this.nodeType = nodeType;
        }

        public Nine41XmlNode(NodeType node, string name, List<Nine41XmlAttributes> attributes)
        {
            nodeType = node;
            nodeName = name;
            AttributeList = attributes;
        }
    }
}
