/*
 * Loads Chinese–English string pairs from config/LanguagePack.xml under the application startup
 * folder and hands them to Lang as one flat list. The private Read overloads deserialize the file
 * into whatever type the caller's placeholder object has.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

namespace Utility.ServoDataStructure
{
    public class LanguagePackage
    {
        public string CH_String { get; set; }
        public string EN_String { get; set; }
        
        public void ReadLanguagePackXML()
        {               
            // The empty list is both the type hint for deserialization and the fallback: if the
            // file is missing or unreadable, Read's result is ignored and an empty list reaches
            // Lang.Add.
            object tmpObj = new List<LanguagePackage>();
            Read(ref tmpObj, Application.StartupPath + "/config/LanguagePack.xml");
            List<LanguagePackage> packages = tmpObj as List<LanguagePackage>;
            List<string> pairs = new List<string>();
            // Pairs are flattened in order, so index 2k holds a Chinese string and 2k+1 its
            // English counterpart.
            packages.ForEach(item =>
            {
                pairs.Add(item.CH_String);
                pairs.Add(item.EN_String);
            });          
            Lang.Add(pairs);
        }

        private static bool Read(ref object o, string filePath)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }
            return Read(ref o, new StreamReader(filePath));
        }
        private static bool Read(ref object o, StreamReader myReader)
        {
            try
            {
                // The placeholder's runtime type selects the serializer, and the result replaces
                // the caller's reference; on any exception the reference is left as it was.
                o = new XmlSerializer(o.GetType()).Deserialize(myReader);
            }
            catch (System.Exception )
            {
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so the file is released either way.
                myReader.Close();
            }
            return true;
        }
    }
}
