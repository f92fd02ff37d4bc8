/*
 * Reads and writes SOMParameters and AppParameters objects as XML files with XmlSerializer, and on
 * load replaces the caller's object through the ref parameter. Only the AppParameters load catches
 * failures: it shows an error dialog and leaves the passed object as it was, so the caller keeps
 * its defaults.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace Data_Mediator
{
  public class XmlHandler
  {
		public XmlHandler()
		{
		}
    
    public void Load(string fileName, ref SOMParameters somParams)
    {
      // The serializer is built from the runtime type of somParams, so a null argument throws
      // before any file is opened.
      XmlSerializer ser = new XmlSerializer(somParams.GetType());
      using (StreamReader sin = new StreamReader(fileName))
      {
        somParams = (SOMParameters)ser.Deserialize(sin);
        sin.Close();
      }
    }

    public void Save(string fileName, ref SOMParameters somParams)
    {
      XmlSerializer ser = new XmlSerializer(somParams.GetType());
      // This StreamWriter constructor overwrites an existing file rather than appending.
      using (StreamWriter sout = new StreamWriter(fileName))
      {
        ser.Serialize(sout, somParams);
        sout.Close();
      }
    }

    public void Load(string fileName, ref AppParameters appParams)
    {
      try
      {
        XmlSerializer ser = new XmlSerializer(appParams.GetType());
        using (StreamReader sin = new StreamReader(fileName))
        {
          appParams = (AppParameters)ser.Deserialize(sin);
          sin.Close();
        }
      }
      catch(Exception ex)
      {
        MessageBox.Show("Could not load application configuration?!" + "\r\n" +
          "Reason: " + ex.Message + "\r\n" +
          "Reverting to defaults.",
          "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    public void Save(string fileName, ref AppParameters appParams)
    {
      XmlSerializer ser = new XmlSerializer(appParams.GetType());
      using (StreamWriter sout = new StreamWriter(fileName))
      {
        ser.Serialize(sout, appParams);
        sout.Close();
      }
    }
  }
}
