/*
 * Binds the inherited XML document to a file chosen by a name. The constructor loads the file if
 * it exists, and Dispose writes the document back, creating the folder first. A using block
 * therefore loads, edits and saves in one scope.
 */
using WelreNor.Misc;
using System;

namespace WelreNor.DBService
{
    public class XmlDB : XML, IDisposable
    {
        private string _filename;

        #region as db's interface

        public static string GetXmlFilePath(string name){
            // Each name maps to its own .xml file in one fixed directory.
            string saveDir = "D:\\DB\\{0}.xml";
            return string.Format(saveDir, name);
        }

        public static string ReadXmlFile(string name)
        {
            string filename = GetXmlFilePath(name);
            return System.IO.File.ReadAllText(filename);
        }

        public XmlDB(string name)
        {
            _filename = GetXmlFilePath(name);
            if (System.IO.File.Exists(_filename))
            {
                // If the file is missing, XmlDoc stays empty and the file is created on Dispose.
                XmlDoc.Load(_filename);
            }
        }

        #endregion

        public void Dispose()
        {
            // The folder is created first because saving to a missing directory fails.
            PathHelper.CreateFolderForFile(_filename);
            XmlDoc.Save(_filename);
        }
    }
}
