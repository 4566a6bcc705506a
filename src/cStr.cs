using System;
using System.IO;
using System.Xml;

namespace CardReader
{
	/// <summary>
	/// 文本資源中心
	/// </summary>
	public static class cStr
	{
		/// <summary>
		/// Defualt Language Index
		/// </summary>
		public static int LanguageIndex;

		/// <summary>
		/// 是否支援多國語系
		/// </summary>
		private static bool hasLFile = false;
		
		public static string LanguageFile;

		/// <summary>
		/// 初始化類別
		/// </summary>
		/// <param name="appPath">設定多語系檔案位置</param>
		public static void Init(string appPath)
		{
			// 載入當地選定時區語系
			LanguageFile = appPath + Path.DirectorySeparatorChar + System.Globalization.CultureInfo.InstalledUICulture.Name + ".xml";
			LanguageIndex = System.Globalization.CultureInfo.InstalledUICulture.LCID;
			hasLFile = true;

			// With no file, GetStr returns "" for every key, so callers get their defaults.
			if(!File.Exists(LanguageFile))
			{
				LanguageFile = "";
				hasLFile = false;
			}
		}

		/// <summary>
		/// 初始化類別
		/// </summary>
		/// <param name="appPath">設定多語系檔案位置</param>
		public static void Init(string appPath,string FileName)
		{
			// 載入指定語系檔案
			LanguageFile = appPath + Path.DirectorySeparatorChar + FileName;
			// LanguageIndex still follows the installed UI culture, not the named file.
			LanguageIndex = System.Globalization.CultureInfo.InstalledUICulture.LCID;
			hasLFile = true;

			if(!File.Exists(LanguageFile))
			{
				LanguageFile = "";
				hasLFile = false;
			}
		}

		/// <summary>
		/// 取得文本
		/// </summary>
		/// <param name="Table">檔案結構中的節點</param>
		/// <param name="Field">欄位</param>
		/// <returns>節點中的文本,找不到時為空字串</returns>
		public static string GetStr(string Table,string Field)
		{
			// 傳回的文本
			string returnStr = "";
			// XML Doc
			XmlDocument Doc = new XmlDocument();
			// Keeps DTDs and external entities in the language file from being resolved.
			Doc.XmlResolver = null;
			
			// 文件不存在
			if(!hasLFile) 
			{
				Doc = null;
				return "";
			}

			// 載入XML
			Doc.Load(LanguageFile);

			// 取得資料
			XmlNode myNode = Doc.SelectSingleNode("LanguageData/"+Table+"/"+Field+"/text()");
			if(myNode != null)
			{
				returnStr=myNode.Value;
				// convert next-line mark
				returnStr = returnStr.Replace("\\n","\n");
				// The XML holds literal backslash sequences; they become real control characters
				// here.
				returnStr = returnStr.Replace("\\b","\b");
			}

			// 釋出資源
			myNode = null;
			Doc = null;

			return returnStr;
		}

		/// <summary>
		/// 字串替換
		/// </summary>
		/// <param name="str">The String need to replace</param>
		/// <param name="args">The Parameter</param>
		/// <returns>The string replaced</returns>
		public static string ParamStr(string str,params string[] args)
		{
			string returnStr=str;
			// 由最後一個參數往前替換, 以免 "#1" 先替換掉 "#10" 的開頭
			for(int i =args.Length-1; i>=0; i--)
			{
				// Placeholders start at one, so args[0] fills "#1".
				returnStr=returnStr.Replace("#"+(i+1),args[i]);
			}
			return returnStr;
		}

		/// <summary>
		/// 列出顯示日期時間時用的格式
		/// </summary>
		public static string DateTimeFormat 
		{
			get 
			{
				string returnStr=System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
				// Turns 12-hour patterns into 24-hour with a two-digit hour. Collapsing to "H:"
				// first keeps an existing "HH:" from becoming "HHH:". For example "h:mm:ss tt"
				// becomes "HH:mm:ss tt".
				returnStr = returnStr + " " + System.Globalization.DateTimeFormatInfo.CurrentInfo.LongTimePattern.Replace('h','H').Replace("HH:","H:").Replace("H:","HH:");
				return returnStr;
			}
		}

		/// <summary>
		/// 列出顯示日期時用的格式
		/// </summary>
		public static string DateFormat
		{
			get
			{
				return System.Globalization.DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
			}
		}

		/// <summary>
		/// 取得文本, 沒有資料時自動由 sDefault 取代
		/// </summary>
		public static string GetStr(string Table,string Field,string sDefault)
		{
			string sReturn;
			sReturn = GetStr(Table,Field);
			if( sReturn.Length == 0 )
				{
					return sDefault;
				}
			return sReturn;
		}

		public static string GetStr(string Table,string Field,string sDef,string sFile)
		{
			string sReturn = "";
			
			// File is not exist.
			if(!File.Exists(sFile))
			{
				// Unlike Init, a missing file here throws instead of yielding empty text.
				throw new Exception("File " + sFile + " is nod found");
			}

			// Load XML File
			XmlDocument m_XmlDoc = new XmlDocument();
			m_XmlDoc.XmlResolver = null;
			m_XmlDoc.Load(sFile);
			// "//" matches Field at any depth under Table. Unlike the two-argument GetStr, escapes
			// are left as written.
			XmlNode node = m_XmlDoc.SelectSingleNode(Table + "//" + Field + "/text()");
			if (node == null)
				return sDef;
			sReturn = node.Value;

			// Return
			return sReturn;
		}

		/// <summary>
		/// 轉換為double,轉換失敗時傳回0
		/// </summary>
		public static double ToDouble(string s)
		{
			double ret=0;
			// On failure TryParse sets ret to 0.
			double.TryParse(s, out ret);
			return ret;
		}

		/// <summary>
		/// 轉換為double,轉換失敗時傳回Default
		/// </summary>
		public static double ToDouble(string s, double Defautl)
		{
			double d = 0;
			if (System.Double.TryParse(s, System.Globalization.NumberStyles.Number, null, out d))
				return d;
			else 
				return Defautl;
		}

		public static string FilterStr(string str)
		{
			// Doubles single quotes for use inside a quoted SQL literal; null input throws.
			return str.Replace("'","''");
		}

	}
}
