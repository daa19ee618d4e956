/*
 * Round-trips an object through an XML file. A left click fills a TestClass and writes it as XML
 * to Test.Rec under the persistent data path, and a right click reads that file back and logs its
 * fields. The static helpers share XmlSerializer: they convert to and from byte arrays, clone a
 * value by serializing then deserializing it, and convert UTF-8 strings. A read only works after a
 * save has created the file.
 */
using UnityEngine;


using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
public class ObjToByteTest : MonoBehaviour {

    private TestClass SaveTest;
    private TestClass ReadTest;
	void Update () {

        if (Input.GetMouseButtonDown(0))
        {
            SaveTest = new TestClass();
            SaveTest.aaa = 111;
            SaveTest.bbb = 222;
            SaveTest.ccc = 333;
            SaveTest.ddd = 44;
            SaveTest.fff = true;

            Debug.Log("SaveToLocal...");
            // Each left click overwrites the same file, because SaveToLocal opens it with
            // FileMode.Create.
            SaveToLocal<TestClass>(SaveTest, mPath);
        }
        if (Input.GetMouseButtonDown(1))
        {
            // If no file exists yet, FileMode.Open throws FileNotFoundException before anything is
            // logged.
            ReadTest = ReadFromLocal<TestClass>(mPath);

            Debug.Log(string.Format("{0},{1},{2},{3},{4}",
                ReadTest.aaa,
                ReadTest.bbb,
                ReadTest.ccc,
                ReadTest.ddd,
                ReadTest.fff));
        }
	}

    /// <summary>
    /// XmlSerializer writes only the public fields and properties and relies on the implicit public
    /// parameterless constructor.
    /// </summary>
    [System.Serializable]
    public class TestClass
    {

        public int aaa, bbb, ccc, ddd;
        public bool fff;
    }
    public string mPath
    {
        get
        {
            // The caller appends the file name directly, so a save goes to persistentDataPath +
            // "//Test.Rec".
            return Application.persistentDataPath + "//";
        }
    }
    /// <summary>    
    /// byte转换为string    
    /// </summary>    
    /// <param name="mbyte"></param>    
    /// <returns></returns>    
    public static string UTF8ByteArrayToString(byte[] mbyte)
    {
        System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
        return utf8.GetString(mbyte);
    }
    /// <summary>    
    /// string转换为UTF8byte    
    /// </summary>    
    /// <param name="pXmlString"></param>    
    /// <returns></returns>    
    public static byte[] StringToUTF8ByteArray(string pXmlString)
    {
        System.Text.UTF8Encoding utf8 = new System.Text.UTF8Encoding();
        return utf8.GetBytes(pXmlString);
    }

    /// <summary>  
    /// 拷贝一个值  
    /// </summary>  
    /// <typeparam name="T"></typeparam>  
    /// <param name="obj"></param>  
    /// <returns></returns>  
    public static T ValueClone<T>(T obj)
    {
        // Deserializing builds new objects, so the result shares no references with obj. Only
        // members that XmlSerializer handles survive the copy.
        var formatter = new XmlSerializer(typeof(T));
        var stream = new MemoryStream();
        formatter.Serialize(stream, obj);
        // The stream must be rewound after writing, or Deserialize would start reading at the end.
        stream.Seek(0, SeekOrigin.Begin);
        return (T)formatter.Deserialize(stream);
    }


    /// <summary>  
    /// 把一个类型序列化成byte[]  
    /// </summary>  
    /// <typeparam name="T"></typeparam>  
    /// <param name="obj"></param>  
    /// <returns></returns>  
    public static byte[] ToBytes<T>(T obj)
    {
        var formatter = new XmlSerializer(typeof(T));
        var stream = new MemoryStream();
        formatter.Serialize(stream, obj);
        // ToArray returns the whole buffer whatever the position is, so no rewind is needed here.
        return stream.ToArray();

    }

    /// <summary>  
    /// bytereader  
    /// </summary>  
    /// <param name="bytes"></param>  
    /// <returns></returns>  
    public static T BytesTo<T>(byte[] bytes)
    {
        var formatter = new XmlSerializer(typeof(T));
        var stream = new MemoryStream();
        stream.Write(bytes, 0, bytes.Length);
        stream.Seek(0, SeekOrigin.Begin);
        return (T)formatter.Deserialize(stream);
    }

    /// <summary>  
    /// 保存一个类型到本地  
    /// </summary>  
    /// <typeparam name="T"></typeparam>  
    /// <param name="obj"></param>  
    public static void SaveToLocal<T>(T obj, string path)
    {
        // The path is a directory prefix and the file name is fixed, so every type saved this way
        // shares one file.
        FileStream fs = new FileStream(path + "Test.Rec", FileMode.Create);
        // Returns the same stream it was given, which is still open so the caller can close it.
        fs = ToFileStream<T>(obj, fs);

        fs.Close();
        fs.Dispose();
        Debug.Log("SaveToLocal Success!" + path);
    }

    /// <summary>  
    /// 从本地读取一个对象  
    /// </summary>  
    /// <typeparam name="T"></typeparam>  
    /// <returns></returns>  
    public static T ReadFromLocal<T>(string path)
    {
        FileStream fs = new FileStream(path + "Test.Rec", FileMode.Open);
        return FileStreamTo<T>(fs);
    }

    private static FileStream ToFileStream<T>(T obj, FileStream fs)
    {
        var formatter = new XmlSerializer(typeof(T));
        //序列化对象，并将结果写入文件流。  
        formatter.Serialize(fs, obj);
        return fs;
    }

    private static T FileStreamTo<T>(FileStream fs)
    {
        var formatter = new XmlSerializer(typeof(T));
        try
        {
            return (T)formatter.Deserialize(fs);
        }
        finally
        {
            // The finally block closes the stream even when deserialization throws.
            fs.Close();
            fs.Dispose();
        }
    }

}
