/*
 * Loads language strings from the file named on the command line, or else by installed language,
 * then prints a title, a greeting and the current time.
 */
using System;
using CardReader;

namespace CardReader.Example
{
	/// <summary>
	/// cStr 使用範例
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			// 有指定檔名時載入該檔案, 否則依安裝的語系載入
			if(args.Length > 0)
				cStr.Init(AppContext.BaseDirectory, args[0]);
			else
				cStr.Init(AppContext.BaseDirectory);

			Console.WriteLine(cStr.GetStr("Main","Title","Card Reader"));
			Console.WriteLine(cStr.ParamStr(cStr.GetStr("Main","Welcome","Welcome, #1!"), Environment.UserName));
			Console.WriteLine(DateTime.Now.ToString(cStr.DateTimeFormat));
		}
	}
}
