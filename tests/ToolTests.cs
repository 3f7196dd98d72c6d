/*
 * Drives Form1's text tools through its private methods and click handlers: news TXT folders to
 * one CSV, keyword insertion into articles, title combinations, Gmail dot variants, character-code
 * conversion and the news page generator. Inputs are written to fresh folders from App.TempDir and
 * results are read back from disk, while Dialogs captures the prompts that refuse missing input.
 * Runs that end by opening a folder go through OpenFolder.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Taobao.Tests
{
	public class ToolTests
	{
		/// <summary>
		/// The run ends by opening the destination folder; this Mono finds no handler for a folder
		/// (Process.Start throws "Cannot find the specified file"), so that last step is let pass.
		/// </summary>
		static void OpenFolder(Action run)
		{
			// Record.Exception gives null when the run completes. Any exception of another type
			// fails the test, with its full text as the message.
			Exception e = Record.Exception(run);
			Assert.True(e == null || e is System.ComponentModel.Win32Exception, e?.ToString());
		}

		[Fact]
		public void NewsFolderBecomesOneCsvWithDatesSteppingBackwards()
		{
			Form1 f = App.Fresh();
			string src = App.TempDir();
			// a.txt has a comma in its title and quotes plus a line break in its body. Its record
			// must therefore drop the comma from the title, double the quotes and span two lines,
			// so four files give five lines.
			File.WriteAllText(Path.Combine(src, "a.txt"), "标题,一\n第一行\"引号\"\n第二行", Encoding.UTF8);
			File.WriteAllText(Path.Combine(src, "b.txt"), "标题二\n内容二", Encoding.UTF8);
			File.WriteAllText(Path.Combine(src, "d.txt"), "标题四\n内容四", Encoding.UTF8);
			Directory.CreateDirectory(Path.Combine(src, "sub"));
			File.WriteAllText(Path.Combine(src, "sub", "c.txt"), "标题三\n内容三", Encoding.UTF8);
			// With two articles per day counting back from 10 March, the first two records are
			// dated 2026-3-10 and the third 2026-3-9. Dates are written without leading zeros.
			App.Get<DateTimePicker>(f, "dtp").Value = new DateTime(2026, 3, 10);
			App.Get<NumericUpDown>(f, "nCntPerDay").Value = 2;
			App.Get<CheckBox>(f, "ckFanXiang").Checked = true;
			// ckAllDir also takes in the sub folder, and the final assertion expects that folder's
			// c.txt to be the last record.
			App.Get<CheckBox>(f, "ckAllDir").Checked = true;
			App.Get<ComboBox>(f, "cbEncoding").Text = "UTF-8";
			string csv = Path.Combine(App.TempDir(), "news.csv");
			// ProcessDir is called directly, so none of button3's input checks run.
			App.Call(f, "ProcessDir", src, csv, "{日期},{标题},{内容}");
			string[] lines = File.ReadAllLines(csv, Encoding.UTF8);
			Assert.Equal(5, lines.Length);
			Assert.Contains("标题一,\"第一行\"\"引号\"\"", string.Join("", lines));
			Assert.Contains("第二行\"", lines);
			Assert.Equal(new[] { "2026-3-10", "2026-3-10", "2026-3-9" }, lines.Where(l => l.StartsWith("2026")).Take(3).Select(l => l.Split(',')[0]));
			Assert.EndsWith(",标题三,\"内容三\"", lines.Last());
		}

		[Fact]
		public void NewsCsvAsksForMatchingFieldsAndASourceFolder()
		{
			Form1 f = App.Fresh();
			using (Dialogs d = new Dialogs())
			{
				App.Get<TextBox>(f, "txtTitle").Text = "日期,标题";
				App.Get<TextBox>(f, "txtLine").Text = "{日期},{标题},{内容}";
				// The header has two fields and the template three, so the first click is refused.
				// The second click then fails only on the empty source folder.
				App.Click(f, "button3_Click");
				App.Get<TextBox>(f, "txtTitle").Text = "日期,标题,内容";
				App.Get<TextBox>(f, "txtSrcDir").Text = "";
				App.Click(f, "button3_Click");
				Assert.Equal(new[] { "标题行字段数应与每行数据字段数一致", "请选择新闻TXT文件所在的文件夹" }, d.Seen);
			}
		}

		[Fact]
		public void KeywordsGoIntoEachArticleOnceAndTheSourcesAreRemoved()
		{
			Form1 f = App.Fresh();
			string src = App.TempDir(), dest = App.TempDir();
			string keys = Path.Combine(App.TempDir(), "keys.txt");
			// With two keywords per file and two text articles (the jpg is skipped), each of K1 to
			// K4 must appear exactly once across both outputs. The empty line among the keywords
			// is not one of them.
			File.WriteAllLines(keys, new[] { "K1", "K2", "", "K3", "K4" });
			File.WriteAllText(Path.Combine(src, "a.txt"), "one two three four five six", Encoding.UTF8);
			// The link in b.html must come out unchanged, so no keyword may be placed inside its
			// tag or its text.
			File.WriteAllText(Path.Combine(src, "b.html"), "x <a href=u>go now</a> y z w", Encoding.UTF8);
			File.WriteAllText(Path.Combine(src, "c.jpg"), "not text");
			App.Get<TextBox>(f, "txtKeySrcDir").Text = src;
			App.Get<TextBox>(f, "txtKeyFile").Text = keys;
			App.Get<TextBox>(f, "txtKeyDestDir").Text = dest;
			App.Get<NumericUpDown>(f, "nKeyCnt").Value = 2;
			// Output is written as UTF-16 under the extension passed in, so a.txt becomes a.htm.
			// The processed sources are deleted and only c.jpg is left.
			App.Get<ComboBox>(f, "cbCodeDest").Text = "Unicode";
			OpenFolder(() => App.Call(f, "StartInsertKey", ".htm"));
			Assert.Equal(new[] { "c.jpg" }, Directory.GetFiles(src).Select(Path.GetFileName));
			string a = File.ReadAllText(Path.Combine(dest, "a.htm"), Encoding.Unicode);
			string b = File.ReadAllText(Path.Combine(dest, "b.htm"), Encoding.Unicode);
			Assert.Contains("<a href=u>go now</a>", b);
			string both = a + b;
			// Each keyword with its trailing space is counted by how much the text shrinks when it
			// is removed. For example, one 'K1 ' in a 40-character text leaves 37 characters, and
			// (40-37)/3 = 1.
			Assert.All(new[] { "K1 ", "K2 ", "K3 ", "K4 " }, k => Assert.Equal(1, (both.Length - both.Replace(k, "").Length) / k.Length));
			// Removing the K words gives back the original words in their order, so keywords are
			// only added between words.
			Assert.Equal("one two three four five six", string.Join(" ", a.Split(' ').Where(w => !w.StartsWith("K") && w != "")));

			// This pass writes into the source folder itself and overwrites d.txt, still as
			// UTF-16. Empty words are filtered out, so only word order is checked and the leading
			// space is not.
			File.WriteAllText(Path.Combine(src, "d.txt"), " one two three four five");
			App.Get<TextBox>(f, "txtKeyDestDir").Text = src;
			App.Get<NumericUpDown>(f, "nKeyCnt").Value = 1;
			OpenFolder(() => App.Call(f, "StartInsertKey", ".txt"));
			string d = File.ReadAllText(Path.Combine(src, "d.txt"), Encoding.Unicode);
			Assert.Equal("one two three four five", string.Join(" ", d.Split(' ').Where(w => !w.StartsWith("K") && w != "")));
		}

		[Fact]
		public void KeywordInsertionStopsWhenTheKeywordsRunOut()
		{
			Form1 f = App.Fresh();
			string src = App.TempDir(), dest = App.TempDir();
			string keys = Path.Combine(App.TempDir(), "keys.txt");
			// One keyword for two files: the first file uses it and the second finds none left.
			// One source file therefore stays and one output file exists.
			File.WriteAllLines(keys, new[] { "K1" });
			File.WriteAllText(Path.Combine(src, "a.txt"), "one two three");
			File.WriteAllText(Path.Combine(src, "b.txt"), "four five six");
			App.Get<TextBox>(f, "txtKeySrcDir").Text = src;
			App.Get<TextBox>(f, "txtKeyFile").Text = keys;
			App.Get<TextBox>(f, "txtKeyDestDir").Text = dest;
			OpenFolder(() => App.Call(f, "StartInsertKey", ".txt"));
			Assert.Single(Directory.GetFiles(src));
			Assert.Single(Directory.GetFiles(dest));
			Assert.Contains("关键词已用完，停止处理", App.Log(f));
		}

		[Fact]
		public void KeywordInsertionAsksForEachPath()
		{
			Form1 f = App.Fresh();
			using (Dialogs d = new Dialogs())
			{
				// Each call fills in one more path, so the three prompts appear in the order the
				// checks run: source folder, keyword file, destination folder.
				App.Call(f, "StartInsertKey", ".htm");
				App.Get<TextBox>(f, "txtKeySrcDir").Text = "/tmp";
				App.Call(f, "StartInsertKey", ".htm");
				App.Get<TextBox>(f, "txtKeyFile").Text = "/tmp/keys.txt";
				App.Call(f, "StartInsertKey", ".htm");
				Assert.Equal(new[] { "请选择要插入关键词的毛文本所在的文件夹", "请选择要插入的关键词列表文件", "请选择插入关键词后的文本保存的文件夹" }, d.Seen);
			}
		}

		[Fact]
		public void LinkSpacesAreHiddenWhileKeywordsGoIn()
		{
			Form1 f = App.Fresh();
			// Spaces inside a link from its opening tag to </a>, and inside tags such as <br />,
			// become '|||||', and tag names are lowercased. The unclosed '<a b' is left as it is.
			// AfterInsert turns the markers back into spaces but keeps the lowercase.
			string hidden = f.BeforeInsert("x <A href=u>go now</A> y<br />z <a b");
			Assert.Equal("x <a|||||href=u>go|||||now</a> y<br|||||/>z <a b", hidden);
			Assert.Equal("x <a href=u>go now</a> y<br />z <a b", f.AfterInsert(hidden));
		}

		[Fact]
		public void OrderedCombinationsStopAtTheCount()
		{
			Form1 f = App.Fresh();
			string file = Path.Combine(App.TempDir(), "tkd.txt");
			// Two lists of two words with a count of 3 give the in-order combinations a-x, a-y and
			// b-x, then stop. Each line joins the slots with '-', leaving empty slots for the
			// unused lists, and ckEnd1 adds '::' and the first list's word.
			App.Get<TextBox>(f, "txtKey1").Text = "a\r\nb";
			App.Get<TextBox>(f, "txtKey2").Text = "x\r\ny";
			App.Get<TextBox>(f, "txtSep").Text = "-";
			App.Get<NumericUpDown>(f, "nTDKcnt").Value = 3;
			App.Get<CheckBox>(f, "ckEnd1").Checked = true;
			// Dialogs(file) answers the save dialog with this path.
			using (new Dialogs(file))
				App.Call(f, "StartTKD");
			Assert.Equal(new[] { "a-x----::a", "a-y----::a", "b-x----::b" }, File.ReadAllLines(file));
		}

		[Fact]
		public void RandomCombinationsUseEveryNeededWordOncePerCycle()
		{
			Form1 f = App.Fresh();
			string file = Path.Combine(App.TempDir(), "rand.txt");
			App.Get<TextBox>(f, "txtKey1").Text = "a\r\nb";
			App.Get<TextBox>(f, "txtKey3").Text = "x";
			App.Get<TextBox>(f, "txtSep").Text = " ";
			App.Get<NumericUpDown>(f, "nTDKcnt").Value = 4;
			// With list 1 required, every two lines form a cycle that uses a and b once each, so a
			// count of 4 gives two halves that sort to the same pair. ckEnd3 adds '::' and list
			// 3's word.
			App.Get<CheckBox>(f, "ckNeed1").Checked = true;
			App.Get<CheckBox>(f, "ckEnd3").Checked = true;
			using (new Dialogs(file))
				App.Call(f, "StartTKDRand");
			string[] lines = File.ReadAllLines(file);
			Assert.Equal(4, lines.Length);
			Assert.Equal(new[] { "a x::x", "b x::x" }, lines.Take(2).OrderBy(l => l));
			Assert.Equal(new[] { "a x::x", "b x::x" }, lines.Skip(2).OrderBy(l => l));
		}

		[Fact]
		public void GmailNamesGetEveryDottedVariant()
		{
			Form1 f = App.Fresh();
			string file = Path.Combine(Application.StartupPath, "abc.txt");
			File.Delete(file);
			using (Dialogs d = new Dialogs())
			{
				// The first click, with no names, only prompts. For 'abc' the two gaps between
				// letters give 2^2 = 4 dotted variants, while the one-letter x has no gap and gets
				// no file. The test waits for the final log line before reading the file.
				App.Click(f, "button9_Click");
				App.Get<TextBox>(f, "txtGmailName").Text = "abc\r\nx";
				App.Click(f, "button9_Click");
				App.Until(() => App.Log(f).Contains("所有Gmail文件生成结束"));
				Assert.Equal(new[] { "请输入要生成的单词列表" }, d.Seen);
			}
			Assert.Equal(new[] { "abc@gmail.com", "ab.c@gmail.com", "a.bc@gmail.com", "a.b.c@gmail.com" }, File.ReadAllLines(file));
			Assert.False(File.Exists(Path.Combine(Application.StartupPath, "x.txt")));
			File.Delete(file);
		}

		[Fact]
		public void CodesAreConvertedCopiedAndCleared()
		{
			Form1 f = App.Fresh();
			// The space and 中 become decimal references (32 and 20013) while the letter a stays.
			// ChangeACode converts only inside braces, so the tags, '[c d' and the text after '>'
			// are left as they are.
			Assert.Equal("a&#32;&#20013;", App.Call(f, "ChangeCode", "a 中"));
			Assert.Equal("<b>{caf&#233;}</b>", App.Call(f, "ChangeACode", "<b>{café}</b>"));
			Assert.Equal("x>{a&#32;b}[c d", App.Call(f, "ChangeACode", "x>{a b}[c d"));
			App.Get<TextBox>(f, "txtCodeDest").Text = " 结果 ";
			// The result is trimmed before it goes to the clipboard.
			App.Click(f, "button12_Click");
			Assert.Equal("结果", Clipboard.GetText());
			App.Get<TextBox>(f, "txtCodeSrc").Text = "源";
			App.Click(f, "button13_Click");
			Assert.Equal("", App.Get<TextBox>(f, "txtCodeSrc").Text);
		}

		[Fact]
		public void NewsPagesAskForInputsThenWriteTheFilesAndKeepTheCount()
		{
			Form1 f = App.Fresh();
			string target = App.TempDir();
			using (Dialogs d = new Dialogs())
			{
				// Each click adds one more input, so the prompts arrive in order: input 1, input
				// 2, then the target folder.
				App.Get<NumericUpDown>(f, "nNewsCnt").Value = 3;
				App.Click(f, "btnNews_Click");
				App.Get<TextBox>(f, "txtNewsInput1").Text = string.Join("\r\n", Enumerable.Range(1, 12).Select(i => "新闻" + i + "\t\thttp://n/" + i));
				App.Click(f, "btnNews_Click");
				App.Get<TextBox>(f, "txtNewsInput2").Text = "图1\timg1\thttp://p/1\n图2\timg2";
				App.Click(f, "btnNews_Click");
				Assert.Equal(new[] { "请输入参数1，每行一条记录", "请输入参数2，每行一条记录", "请选择要保存输出文件的文件夹" }, d.Seen);
			}
			App.Get<TextBox>(f, "txtNewsTarget").Text = target;
			App.Click(f, "btnNews_Click");
			// A count of 3 gives three pages named 1.txt to 3.txt. The first page is expected to
			// hold nine '<ul ' blocks.
			Assert.Equal(new[] { "1.txt", "2.txt", "3.txt" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));
			string page = File.ReadAllText(Path.Combine(target, "1.txt"));
			Assert.Matches("<a href=\"http://n/\\d+\">新闻\\d+</a><br/>", page);
			Assert.Contains("src=\"img1\"></a><br><a href=\"http://p/1\">图1</a>", page);
			Assert.Equal(9, page.Split(new[] { "<ul " }, StringSplitOptions.None).Length - 1);
			// A new form that runs LoadNewsCnt gets 3 back, so the generator stored the count.
			Form1 next = new Form1();
			App.Call(next, "LoadNewsCnt");
			Assert.Equal(3m, App.Get<NumericUpDown>(next, "nNewsCnt").Value);
		}
	}
}
