using System;
using System.Xml;
using System.IO;


namespace LANDAVIK.LandavikUtils
{
    /// <summary>
    /// Reads and edits a fixed XML file; every call reloads it from disk, so changes made by other
    /// programs are seen at once.
    /// </summary>
    public static class LandavikConfig
    {
        //LANDAVIK Common configuration settings
        static string strConfigFile = "C:\\Landavik\\Bin\\LOCA.xml";

        /// <summary>
        /// With no resolver, external DTDs and entities are not fetched while loading.
        /// </summary>
        static XmlDocument objLandavikConfig = new XmlDocument { XmlResolver = null };

        /// <summary>
        /// Returns the value of the given property.
        /// </summary>
        /// <param name="id">Property tag.</param>
        /// <param name="defaultValue">If tag value not exists this value will be return</param>
        /// <param name="IsValueExisting">Returns true if value associated with tag if found.</param>
        /// <returns></returns>
        public static string GetProperty(string id, string defaultValue, ref bool IsValueExisting)
        {
            return GetNodeValue("Properties", id, defaultValue, ref IsValueExisting);
        }

        /// <summary>
        /// Returns the value tied to the given label.
        /// </summary>
        /// <param name="id"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static string GetLabel(string id, string defaultValue)
        {
            bool IsValueExisting = false;
            return GetNodeValue("Labels", id, defaultValue, ref IsValueExisting);
        }
        /// <summary>
        /// Reads LOCA.xml and returns Value associated with given tag.
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="id"></param>
        /// <param name="defaultValue"></param>
        /// <param name="IsValueExisting"></param>
        /// <returns></returns>
        private static string GetNodeValue(string nodeName, string id, string defaultValue, ref bool IsValueExisting)
        {
            // Any failure, such as a bad file, is swallowed and the default is returned.
            try
            {
                if (IsConfigFileExists())
                {
                    objLandavikConfig.Load(strConfigFile);

                    XmlNodeList nodes = objLandavikConfig.GetElementsByTagName(nodeName);

                    // If the section appears more than once or not at all, the lookup gives up and
                    // returns the default.
                    if (nodes != null && nodes.Count == 1)
                    {
                        XmlNode parentNode = nodes.Item(0);
                        for (int i = 0; i < parentNode.ChildNodes.Count; i++)
                        {
                            XmlNode node = parentNode.ChildNodes[i];
                            // A child without an id attribute, or a comment or text node, is
                            // passed over.
                            string attrValue = node.Attributes?["id"]?.Value;

                            // Matching is case-sensitive and the first matching child wins when
                            // ids repeat.
                            if (!string.IsNullOrEmpty(attrValue) && id.Equals(attrValue))
                            {
                                IsValueExisting = true;
                                return node.InnerText;
                            }
                        }
                    }
                }
                else
                {
                }
            }
            catch (Exception)
            {

            }
            IsValueExisting = false;
            return defaultValue;
        }

        /// <summary>
        /// Creates a new TAG entry inside LOCA.xml config file. 
        /// If a parent is given then creates a tag as we child otherwise, creates at root level element.
        /// </summary>
        /// <param name="tag">New element name</param>
        /// <param name="parent">(optional) Parent element name, pass empty string if no parent</param>
        /// <param name="value">Value associated with new element</param>
        public static void CreateTag(string tag, string parent, string value)
        {
            if (IsConfigFileExists())
            {
                objLandavikConfig.Load(strConfigFile);

                XmlNode newElem = objLandavikConfig.CreateNode(XmlNodeType.Element, tag, "");
                // An empty value leaves an empty element; a null value is not empty and is
                // assigned as InnerText.
                if (value != "") newElem.InnerText = value;

                if (parent != "")
                {
                    XmlNode parentNode;
                    XmlNodeList nodes = objLandavikConfig.GetElementsByTagName(parent);
                    // A missing parent is created under the root; if the name repeats anywhere,
                    // the first match in document order is used.
                    if (nodes.Count == 0)
                    {
                        XmlNode newParentElem = objLandavikConfig.CreateNode(XmlNodeType.Element, parent, "");
                        XmlElement root = objLandavikConfig.DocumentElement;
                        parentNode = root.AppendChild(newParentElem);
                    }
                    else
                    {
                        parentNode = nodes[0];
                    }
                    parentNode.AppendChild(newElem);
                }
                else
                {
                    XmlElement root = objLandavikConfig.DocumentElement;
                    root.AppendChild(newElem);
                }
                objLandavikConfig.Save(strConfigFile);
            }
        }
        /// <summary>
        /// Deletes tag/element in LOCA.xml config file. 
        /// </summary>
        /// <param name="tag">The tag to be deleted</param>
        public static void DeleteTag(string tag)
        {
            try
            {
                if (IsConfigFileExists())
                {
                    objLandavikConfig.Load(strConfigFile);

                    XmlNodeList nodes = objLandavikConfig.GetElementsByTagName(tag);
                    if (nodes.Count != 0)
                    {
                        nodes[0].ParentNode.RemoveChild(nodes[0]);
                    }
                    objLandavikConfig.Save(strConfigFile);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the value associated with the given tag.
        /// </summary>
        /// <param name="tag">The tag whose value is to be found in LOCA.xml</param>
        /// <returns>Value associated with the tag.</returns>
        public static string GetTagValue(string tag)
        {
            if (IsConfigFileExists())
            {
                objLandavikConfig.Load(strConfigFile);

                XmlNodeList nodes = objLandavikConfig.GetElementsByTagName(tag);
                if (nodes.Count != 0)
                {
                    return nodes[0].InnerText;
                }
            }
            return "";
        }
        private static bool IsConfigFileExists()
        {
            return File.Exists(strConfigFile);
        }

        /// <summary>
        /// Checks whether "LOCA.XML" config file present in bin directory.
        /// </summary>
        /// <returns></returns>
        public static bool CheckConfigFileExistence()
        {
            return File.Exists(strConfigFile);
        }
    }//LandavikConfig Class
}
