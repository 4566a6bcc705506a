/*
 * Tests the static cStr helper: each test writes a language file into a fresh temporary folder,
 * loads it by Init or by file path, and checks lookups, placeholders, culture formats, number
 * parsing and quote doubling.
 */
using System;
using System.Globalization;
using System.IO;
using Xunit;

namespace CardReader.Tests
{
	/// <summary>
	/// cStr 為靜態類別, 所有測試放在同一類別中依序執行
	/// </summary>
	public class cStrTests
	{
		/// <summary>
		/// 在自己的暫存資料夾寫入語系檔案
		/// </summary>
		static string WriteFile(string name, string xml)
		{
			string dir = Directory.CreateTempSubdirectory().FullName;
			File.WriteAllText(Path.Combine(dir, name), xml);
			return dir;
		}

		/// <summary>
		/// 暫時使用指定的文化特性
		/// </summary>
		static void WithCulture(CultureInfo c, Action a)
		{
			// Restoring in finally keeps a failing assertion from leaving the changed culture for
			// later tests.
			CultureInfo old = CultureInfo.CurrentCulture;
			CultureInfo.CurrentCulture = c;
			try { a(); } finally { CultureInfo.CurrentCulture = old; }
		}

		[Fact]
		public void InitByCultureLoadsCultureFileAndConvertsEscapes()
		{
			// The file is named after the installed UI culture so the one-argument Init loads it;
			// the verbatim string keeps backslash escapes literal for GetStr to convert.
			string dir = WriteFile(CultureInfo.InstalledUICulture.Name + ".xml",
				@"<LanguageData><Main><Title>a\nb\bc</Title></Main></LanguageData>");
			cStr.Init(dir);
			Assert.Equal("a\nb\bc", cStr.GetStr("Main", "Title"));
		}

		[Fact]
		public void InitByNameLoadsNamedFileOrGivesDefault()
		{
			string dir = WriteFile("zh-TW.xml", "<LanguageData><Main><Title>讀卡機</Title></Main></LanguageData>");
			cStr.Init(dir, "zh-TW.xml");
			Assert.Equal("讀卡機", cStr.GetStr("Main", "Title", "x"));
			Assert.Equal("x", cStr.GetStr("Main", "Missing", "x"));
		}

		[Fact]
		public void InitWithoutFileGivesEmptyOrDefault()
		{
			// Without the file, LanguageFile is empty and lookups give the default, or an empty
			// string.
			cStr.Init(Directory.CreateTempSubdirectory().FullName, "none.xml");
			Assert.Equal("", cStr.LanguageFile);
			Assert.Equal("", cStr.GetStr("Main", "Title"));
			Assert.Equal("x", cStr.GetStr("Main", "Title", "x"));
		}

		[Fact]
		public void GetStrFromFileFindsFieldAtAnyDepth()
		{
			string file = Path.Combine(WriteFile("any.xml", @"<Root><A><B><Key>a\nb</Key></B></A></Root>"), "any.xml");
			// Reading a named file directly leaves escapes unconverted, finds Key nested under A
			// and B, and throws for a missing file.
			Assert.Equal(@"a\nb", cStr.GetStr("Root", "Key", "x", file));
			Assert.Equal("x", cStr.GetStr("Root", "Missing", "x", file));
			Assert.Throws<Exception>(() => cStr.GetStr("Root", "Key", "x", file + ".none"));
		}

		[Fact]
		public void ParamStrFillsNumberedPlaceholders()
		{
			Assert.Equal("b then a", cStr.ParamStr("#2 then #1", "a", "b"));
			// #10 must be replaced whole, not read as #1 followed by 0.
			Assert.Equal("a j", cStr.ParamStr("#1 #10", "a", "b", "c", "d", "e", "f", "g", "h", "i", "j"));
		}

		[Fact]
		public void FormatsFollowCurrentCultureWithTwoDigit24Hour()
		{
			CultureInfo c = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			c.DateTimeFormat.ShortDatePattern = "yyyy/M/d";
			c.DateTimeFormat.LongTimePattern = "h:mm:ss tt";
			WithCulture(c, () =>
			{
				Assert.Equal("yyyy/M/d", cStr.DateFormat);
				// The short date and long time patterns join with a space, 12-hour h becomes HH,
				// and the tt marker stays.
				Assert.Equal("yyyy/M/d HH:mm:ss tt", cStr.DateTimeFormat);
				c.DateTimeFormat.LongTimePattern = "HH:mm";
				Assert.Equal("yyyy/M/d HH:mm", cStr.DateTimeFormat);
			});
		}

		[Fact]
		public void ToDoubleGivesZeroOrDefaultForNonNumbers()
		{
			CultureInfo c = (CultureInfo)CultureInfo.InvariantCulture.Clone();
			c.NumberFormat.NumberGroupSeparator = ".";
			c.NumberFormat.NumberDecimalSeparator = ",";
			WithCulture(c, () =>
			{
				Assert.Equal(0, cStr.ToDouble("abc"));
				Assert.Equal(-1, cStr.ToDouble("abc", -1));
				// With dot grouping and comma decimals, parsing follows the current culture.
				Assert.Equal(1234.5, cStr.ToDouble("1.234,5", -1));
			});
		}

		[Fact]
		public void FilterStrDoublesSingleQuotes()
		{
			Assert.Equal("O''Neil''s", cStr.FilterStr("O'Neil's"));
		}
	}
}
