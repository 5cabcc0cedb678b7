/*
 * Reads and writes flat lists of objects in an XML file whose root element is DocumentValue. Each
 * child element stands for one object, named after its class, and each grandchild element holds
 * one property, named after the property. GetNodes loads the file, builds objects from the element
 * text by reflection, and then writes the document back. SaveToFile loads the file, clears the
 * root, rebuilds one element per object from its property values and saves. Both start with Open,
 * so the file must already exist and have a DocumentValue root.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Reflection;

namespace PrinoTro.BackUp.Notify.DataAccess
{
    /// <summary>
    /// XML文件操作类
    /// </summary>
    public class XMLHelper
    {
        /// <summary>
        /// 文件完全路径
        /// </summary>
        private string fileName;
        /// <summary>
        /// XML文档对象
        /// </summary>
        private XmlDocument xmlDocument;
        /// <summary>
        ///初始化对象
        /// </summary>
        /// <param name="fileName">完全路径</param>
        public XMLHelper(string fileName)
        {
            this.fileName = fileName;
            xmlDocument = new XmlDocument();
            // With no resolver, Load does not fetch external resources such as DTDs that the file
            // refers to.
            xmlDocument.XmlResolver = null;
        }
        /// <summary>
        /// 打开XMl文件
        /// </summary>
        void Open()
        {
            // Load replaces the document's content on each call, so every GetNodes or SaveToFile
            // starts from what is currently on disk.
            if (string.IsNullOrEmpty(fileName))
                throw new ArgumentNullException("Error:100001");
            xmlDocument.Load(fileName);
        }
        /// <summary>
        /// 保存XML文件到
        /// </summary>
        /// <returns>成功为true；否则为false</returns>
        bool Save()
        {
            try
            {
                // Every exception is caught below, including the one thrown here, and the caller
                // sees only false.
                if (string.IsNullOrEmpty(fileName)||xmlDocument==null)
                    throw new ArgumentNullException("Error:100002");
                xmlDocument.Save(fileName);
                return true;
            }
            catch (Exception ex)
            {
                //保存文档失败
                return false;
            }
        }
        /// <summary>
        /// 文件完全路径
        /// 属性
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }
        /// <summary>
        /// 获取某个类型的集合
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <returns>集合</returns>
        public List<T> GetNodes<T>()
        {
            XmlNodeList xmlNodeLists = null;
            List<T> resultNodes = new List<T>();
            try
            {
                Open();
                // If there is no DocumentValue root, SelectSingleNode returns null and ChildNodes
                // throws, which goes to the outer catch.
                xmlNodeLists = xmlDocument.SelectSingleNode("DocumentValue").ChildNodes;
                var type = typeof(T);
                T tempe;
                //遍历所有的根节点
                foreach (XmlNode xmlNode in xmlNodeLists)
                {
                    // An instance is created for every child element, even one whose name is not
                    // T's class name, so such an element still adds an object with default
                    // property values.
                    tempe = (T)type.Assembly.CreateInstance(type.FullName);
                    //将类型对象转成XmlElement对象
                    XmlElement xmlElement = (XmlElement)xmlNode;
                    //判断名字是否是指定类型
                    if (xmlElement.Name == type.Name)
                    {
                        foreach (XmlNode xmlNodeTemp in xmlElement.ChildNodes)
                        {
                            try
                            {
                                // Empty text leaves the property at its constructor value. Other
                                // text is converted to the property's type; for example, "5"
                                // becomes the int 5 for an int property. A conversion error, or a
                                // name with no matching property, goes to the inner catch.
                                if (!string.IsNullOrEmpty(xmlNodeTemp.InnerText))
                                    tempe.GetType().GetProperty(xmlNodeTemp.Name).SetValue(tempe, Convert.ChangeType(xmlNodeTemp.InnerText, tempe.GetType().GetProperty(xmlNodeTemp.Name).PropertyType), null);
                            }
                            catch (Exception ex)
                            {
                                // ChangeType(null, ...) yields null, so a reference-type property
                                // is set to null; a value-type property, or a name that matches no
                                // property, is skipped and keeps its default.
                                PropertyInfo property = tempe.GetType().GetProperty(xmlNodeTemp.Name);
                                if (property != null && !property.PropertyType.IsValueType)
                                    property.SetValue(tempe, Convert.ChangeType( null, property.PropertyType), null);
                            }
                        }
                    }
                    resultNodes.Add(tempe);
                }
            }
            catch (Exception ex)
            {
                //返回空值
                resultNodes = null;
                // On any failure the loaded document is saved back unchanged and an
                // ArgumentNullException is thrown, so callers never receive the null list.
                Save();
                throw new ArgumentNullException("Error:100003");

            }
            // A successful read also rewrites the file from the loaded document, and Save's result
            // is ignored.
            Save();
            return resultNodes;

        }
        /// <summary>
        /// 保存XML文件
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public bool SaveToFile<T>(List<T> list)
        {
            bool result = false;
            try
            {
                Open();
                XmlNode root=xmlDocument.SelectSingleNode("DocumentValue");
                // RemoveAll drops the root's children and attributes, so the file ends up holding
                // only the objects in list, and an empty list leaves an empty root.
                root.RemoveAll();
                foreach (var temp in list)
                {
                    // Only reference-type items are written; value-type items are skipped.
                    if (temp.GetType().IsClass)
                    {
                        //创建元素
                        
                        XmlElement xmlElement = xmlDocument.CreateElement(temp.GetType().Name);
                        // Each public property becomes a child element named after the property,
                        // which is the name GetNodes later matches.
                        PropertyInfo[] properties = temp.GetType().GetProperties();                        
                        foreach (PropertyInfo p in properties)
                        {
                            try
                            {
                                // A value whose ToString is only its type name, such as a
                                // collection, is written as empty text, so list-valued
                                // properties are not stored.
                                object value = p.GetValue(temp, null);
                                xmlElement.AppendChild(xmlDocument.CreateElement(p.Name)).InnerText = value != null && value.ToString() != value.GetType().ToString() ? value.ToString() : string.Empty;
                            }
                            catch (Exception ex)
                            {
                                // A getter that throws still produces an empty element, which
                                // GetNodes reads back as the property's default.
                                xmlElement.AppendChild(xmlDocument.CreateElement(p.Name)).InnerText = string.Empty;
                                
                            }
                            
                        }
                        root.AppendChild(xmlElement);
                        
                    }
                }
                // false when the file could not be written, so the data was not persisted.
                result = Save();
            }
            catch (Exception ex)
            {
                // A failed Open (missing file or no DocumentValue root) or a null list ends here
                // with false, before anything is written.
                result = false;
            }
            return result;
        }
    }
}
