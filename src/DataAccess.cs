/*
 * Keeps a save file named save.xml under Application.persistentDataPath as a flat list of elements
 * under a root node, with one element per key, and reads and writes string, float, int and bool
 * values by key. Each value is stored next to a second attribute holding Encoders.Md5Sum of its
 * text, and every read recomputes that sum and rejects the value when the two differ. Awake builds
 * the path and the XmlDocument and calls XmlInit. Each read and write method calls Awake itself
 * when doc is still null, and every write saves the whole document to disk at once.
 */
using UnityEngine;
using System.IO;
using System.Xml;


public class DataAccess{
	private string _fileName = "/save.xml";
	private string path = string.Empty;
	private XmlDocument doc;
	private FileInfo _info;
	private StreamWriter _writer;
	/// <summary>
	/// Shared across DataWrite calls; the child scan sets it to decide whether a new element must
	/// be appended.
	/// </summary>
	private bool _exist;
	/// <summary>
	/// Suffix for the checksum attribute name: key "coin" keeps its sum in attribute
	/// "coincelltank".
	/// </summary>
	private const string Key = "celltank";
	void Awake()
	{
		_exist = false;
		_info = new FileInfo(Application.persistentDataPath + _fileName);
		path = Application.persistentDataPath + _fileName;
		doc = new XmlDocument();
		// A null resolver keeps Load from fetching external DTDs or entities that the save file
		// references.
		doc.XmlResolver = null;
		XmlInit();
	}
	/// <summary>
	/// Makes sure doc has a root element. A missing file gets a fresh declaration plus an empty
	/// root, saved at once, and an existing file is loaded into doc.
	/// </summary>
	public void XmlInit()
	{
		if(_info.Exists == false)
		{
			XmlDeclaration Declaration = doc.CreateXmlDeclaration("1.0","UTF-8", null);//xml声明
			doc.AppendChild(Declaration);
			//创建根节点
			XmlElement root = doc.CreateElement("root");
			doc.AppendChild(root);
			//保存起来
			doc.Save(path);
		}else{
			// A file that is not well-formed XML is logged, deleted and replaced by a fresh empty
			// document, so all stored values are lost and loading does not stop.
			try{
				doc.Load(path);
			}catch(XmlException e){
				Debug.Log("xml is null" + e.ToString());
				_info.Delete();
				XmlDeclaration Declaration = doc.CreateXmlDeclaration("1.0","UTF-8", null);//xml声明
				doc.AppendChild(Declaration);
				//创建根节点
				XmlElement root = doc.CreateElement("root");
				doc.AppendChild(root);
				//保存起来
				doc.Save(path);
			}
		}
	}
	/// <summary>
	/// Stores val under key index in an element also named index. For example, DataWrite("coin",
	/// "5") yields a coin element with coin="5" and coincelltank holding Encoders.Md5Sum("5"), so
	/// index must be a valid XML name.
	/// </summary>
	public void DataWrite(string index, string val)
	{
		if(doc == null)
		{
			Awake();
		}
		// Relies on XmlInit having created or loaded a top-level element named root.
		XmlNode showroot = doc.SelectSingleNode("root");
		//获取root节点中的所有子节点
		XmlNodeList childs = showroot.ChildNodes;
		//遍历节点
		foreach (XmlNode child in childs) {
			// The cast assumes each child of root is an element; this class only ever appends
			// elements there.
			XmlElement element = (XmlElement)child;
			if (element.Name == index) {
				// A match updates both attributes in place, saves and breaks, so _exist stays true
				// and the append branch below is skipped.
				_exist = true;
				element.SetAttribute(index, val.ToString());
				element.SetAttribute(index + Key, Encoders.Md5Sum(val.ToString()) );
				doc.Save(path);
				break;
			}else{
				_exist = false;/////////////////一定要注意这句
			}
		}
		// No element named index was found, so a new one is appended with value and checksum, and
		// the file is saved.
		if (!_exist) {
			XmlElement element = doc.CreateElement(index);
			element.SetAttribute(index,val);
			element.SetAttribute(index + Key, Encoders.Md5Sum(val.ToString()) );
			showroot.AppendChild(element);
			doc.Save(path);
		}	
	}
	/// <summary>
	/// Same flow as the string overload with val.ToString(). The checksum is taken over that same
	/// text, so a read checks exactly what was written.
	/// </summary>
	public void DataWrite(string index, float val)
	{
		if(doc == null)
		{
			Awake();
		}
		XmlNode showroot = doc.SelectSingleNode("root");
		//获取root节点中的所有子节点
		XmlNodeList childs = showroot.ChildNodes;
		//遍历节点
		foreach (XmlNode child in childs) {
			XmlElement element = (XmlElement)child;
			if (element.Name == index) {
				_exist = true;
				element.SetAttribute(index, val.ToString());
				element.SetAttribute(index + Key, Encoders.Md5Sum(val.ToString()) );
				doc.Save(path);
				break;
			}else{
				_exist = false;/////////////////一定要注意这句
			}
		}
		if (!_exist) {
			XmlElement element = doc.CreateElement(index);
			element.SetAttribute(index,val.ToString());
			element.SetAttribute(index + Key, Encoders.Md5Sum(val.ToString()) );
			showroot.AppendChild(element);
			doc.Save(path);
		}	
	}
	/// <summary>
	/// Same flow as the string overload; for example, 42 is stored as the text "42" with the sum of
	/// "42".
	/// </summary>
	public void DataWrite(string index, int val)
	{
		if(doc == null)
		{
			Awake();
		}
		XmlNode showroot = doc.SelectSingleNode("root");
		//获取root节点中的所有子节点
		XmlNodeList childs = showroot.ChildNodes;
		//遍历节点
		foreach (XmlNode child in childs) {
			XmlElement element = (XmlElement)child;
			if (element.Name == index) {
				_exist = true;
				element.SetAttribute(index, val.ToString());
				element.SetAttribute(index + Key, Encoders.Md5Sum(val.ToString()) );
				doc.Save(path);
				break;
			}else{
				_exist = false;/////////////////一定要注意这句
			}
		}
		if (!_exist) {
			XmlElement element = doc.CreateElement(index);
			element.SetAttribute(index,val.ToString());
			element.SetAttribute(index + Key, Encoders.Md5Sum(val.ToString()) );
			showroot.AppendChild(element);
			doc.Save(path);
		}	
	}
	/// <summary>
	/// bool.ToString() writes "True" or "False", which DataReadBool turns back into a bool with
	/// bool.Parse.
	/// </summary>
	public void DataWrite(string index, bool val)
	{
		if(doc == null)
		{
			Awake();
		}
		XmlNode showroot = doc.SelectSingleNode("root");
		//获取root节点中的所有子节点
		XmlNodeList childs = showroot.ChildNodes;
		//遍历节点
		foreach (XmlNode child in childs) {
			XmlElement element = (XmlElement)child;
			if (element.Name == index) {
				_exist = true;
				element.SetAttribute(index, val.ToString());
				element.SetAttribute(index + Key, Encoders.Md5Sum(val.ToString()) );
				doc.Save(path);
				break;
			}else{
				_exist = false;/////////////////一定要注意这句
			}
		}
		if (!_exist) {
			XmlElement element = doc.CreateElement(index);
			element.SetAttribute(index,val.ToString());
			element.SetAttribute(index + Key, Encoders.Md5Sum(val.ToString()) );
			showroot.AppendChild(element);
			doc.Save(path);
		}	
	}
	/// <summary>
	/// Returns the stored text for index, or de when no element has that name. It returns an empty
	/// string when the stored checksum no longer matches the value, for example after the file was
	/// edited by hand.
	/// </summary>
	public string DataReadString(string index, string de = "")
    {
        if (doc == null)
        {
            Awake();
        }
        string res = string.Empty;
        bool isFind = false;
        XmlNode showroot = doc.SelectSingleNode("root");
		//获取root节点中的所有子节点
		XmlNodeList childs = showroot.ChildNodes;
		//遍历节点
        foreach (XmlNode child in childs)
        {
            XmlElement element = (XmlElement)child;
            if (element.Name == index)
            {
                isFind = true;
                if (Encoders.Md5Sum(element.GetAttribute(index)) == element.GetAttribute(index + Key))
                {//security
                    res = element.GetAttribute(index);
                }
                else
                {
                    res = string.Empty;
                }
            }
        }
        if(!isFind)
        {
            res = de;
        }
        return res;
    }
	
	/// <summary>
	/// Like DataReadString, but a checksum mismatch yields 0 rather than de. int.Parse throws when
	/// a matching value is not an integer, such as "2.5" written by the float overload.
	/// </summary>
	public int DataReadInt(string index, int de = 0){
		if(doc == null)
		{
			Awake();
		}
		int res = 0;
		bool isFind = false;
		XmlNode showroot = doc.SelectSingleNode("root");
		//获取root节点中的所有子节点
		XmlNodeList childs = showroot.ChildNodes;
		//遍历节点
		foreach (XmlNode child in childs) {
			XmlElement element = (XmlElement)child;
			if (element.Name == index) {
				isFind = true;
				if (Encoders.Md5Sum(element.GetAttribute(index)) == element.GetAttribute(index + Key)){//security
					res = int.Parse(element.GetAttribute(index));
				}else{
					res = 0;
				}
			}
		}
		if(!isFind)
		{
			res = de;
		}
		return res;
	}
	/// <summary>
	/// Float read: a missing key yields de, which has no default here and must be passed, and a
	/// mismatch yields 0f.
	/// </summary>
	public float DataReadFloat(string index, float de){
		if(doc == null)
		{
			Awake();
		}
		float res = 0;
		bool isFind = false;
		XmlNode showroot = doc.SelectSingleNode("root");
		//获取root节点中的所有子节点
		XmlNodeList childs = showroot.ChildNodes;
		//遍历节点
		foreach (XmlNode child in childs) {
			XmlElement element = (XmlElement)child;
			if (element.Name == index) {
				isFind = true;
				if (Encoders.Md5Sum(element.GetAttribute(index)) == element.GetAttribute(index + Key)){//security
					res = float.Parse(element.GetAttribute(index));
				}else{
					res = 0f;
				}
			}
		}
		if(!isFind)
		{
			res = de;
		}
		return res;
	}
	/// <summary>
	/// Bool read: a missing key yields de and a checksum mismatch yields false.
	/// </summary>
	public bool DataReadBool(string index, bool de){
		if(doc == null)
		{
			Awake();
		}
		bool res = false;
		bool isFind = false;
		XmlNode showroot = doc.SelectSingleNode("root");
		//获取root节点中的所有子节点
		XmlNodeList childs = showroot.ChildNodes;
		//遍历节点
		foreach (XmlNode child in childs) {
			XmlElement element = (XmlElement)child;
			if (element.Name == index) {
				isFind = true;
				if (Encoders.Md5Sum(element.GetAttribute(index)) == element.GetAttribute(index + Key)){//security
					res = bool.Parse(element.GetAttribute(index));
				}else{
					res = false;
				}
			}
		}
		if(!isFind)
		{
			res = de;
		}
		return res;
	}
}
