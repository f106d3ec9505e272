using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace UScanWebSpider
{
    [Serializable]
    public class UrlManagerSettings
    {
        private List<string> m_URLList;
        private int m_DefaultSearchDepth;
        private int m_iNoOfThreads;
        private string strExcludeURL;

        /// <summary>
        /// URL's to exclude for searching
        /// </summary>
        public string ExcludeURL
        {
            get { return strExcludeURL; }
            set { strExcludeURL = value; }
        }
        public int NoOfThreads
        {
            get { return m_iNoOfThreads; }
            set
            {
                m_iNoOfThreads = value;
            }
        }
        /// <summary>
        /// Get / Set the URL's you want to search
        /// </summary>
        public List<String> URLList
        {
            get { return m_URLList; }
            set { m_URLList = value; }
        }

        /// <summary>
        ///  Get / Set Default Search Depth
        /// </summary>
        public int DefaultSearchDepth
        {
            get { return m_DefaultSearchDepth; }
            set { m_DefaultSearchDepth = value; }
        }
        /// <summary>
        /// These values are what a failed load returns.
        /// </summary>
        public UrlManagerSettings()
        {
            m_URLList = new List<string>();
            strExcludeURL = String.Empty;
            m_DefaultSearchDepth = 0;
            m_iNoOfThreads = 0;
        }
        /// <summary>
        /// save the URL
        /// </summary>
        public void SaveUrlDetais(UrlManagerSettings UrlManagersaveSettings)
        {
            //Get application data folder
            String strApplicationData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            //Append our folder within application data folder
            String result = System.IO.Path.Combine(strApplicationData, "UScan");
            // Does nothing if the folder already exists.
            System.IO.Directory.CreateDirectory(result);

            //Create a file stream object to write the settings file
            FileStream SettingsdataFileStream = null;
            XmlSerializer CofigxmlSerializer = null;

            try
            {
                //Specify Path for the file
                SettingsdataFileStream = new FileStream(result + "//Settings.xml", FileMode.Create);

                // XmlSerializer writes the public read/write properties and needs the public
                // parameterless constructor; renaming a property changes the element name and
                // older files then load without that value.
                CofigxmlSerializer = new XmlSerializer(typeof(UrlManagerSettings));
                //serialize
                CofigxmlSerializer.Serialize(SettingsdataFileStream, UrlManagersaveSettings);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // The stream is closed even when serialization fails, which can leave a partly
                // written file that the next load treats as unreadable.
                if (SettingsdataFileStream != null)
                {
                    SettingsdataFileStream.Close();
                }
            }

        }
        /// <summary>
        /// Never returns null, either the deserialized settings or a fresh default instance.
        /// </summary>
        public static UrlManagerSettings URLManagerLink_Load()
        {
            //Get application data folder
            String strApplicationData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            //Append our folder within application data folder
            String result = System.IO.Path.Combine(strApplicationData, "UScan");
            System.IO.Directory.CreateDirectory(result);

            //Create a file stream object to read the settings file
            FileStream SettingsdataFileStream = null;
            try
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(UrlManagerSettings));
                // FileMode.Open throws when Settings.xml does not exist yet, and the catch below
                // turns that into default settings.
                SettingsdataFileStream = new FileStream(result + "//Settings.xml", FileMode.Open);// Stream to read from the Settings.xml file

                return (UrlManagerSettings)deserializer.Deserialize(SettingsdataFileStream);
            }
            catch (Exception)
            {
                // A missing, locked or malformed file all end here, so callers get an empty URL
                // list, an empty exclude string, and zero depth and thread count rather than an
                // exception.
                return new UrlManagerSettings();
            }
            finally
            {

                // Null when the FileStream constructor threw, so there is nothing to close.
                if (SettingsdataFileStream != null)//Close the stream
                {
                    SettingsdataFileStream.Close();
                    SettingsdataFileStream.Dispose();
                }
            }
        }
    }
}
