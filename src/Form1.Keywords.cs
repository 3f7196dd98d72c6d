/*
 * Runs the keyword insertion, title combination, mail-name and character-code buttons of the main
 * form. Keyword insertion goes from StartInsertKey to InsertKey, which reads the keyword list once
 * per pass. For each .htm, .html or .txt file, InsertKey hides link spaces with BeforeInsert, puts
 * the picked keywords at evenly spaced spaces, restores the text with AfterInsert, writes the
 * result to the destination folder and deletes the source. StartTKD writes every ordered
 * combination of six keyword boxes and StartTKDRand writes random ones; both stop at the count
 * box. ProcessGmail runs on its own thread and recurses through MakeGmail, and ChangeACode wraps
 * ChangeCode.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;


namespace Taobao
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each of the three path boxes must hold at least three characters. It then runs InsertKey
		/// doCnt times with the same folders. Because InsertKey deletes every source file it
		/// writes, unless the output took its place, a later pass only finds files still left in
		/// srcdir.
		/// </summary>
		private void StartInsertKey(string ext)
		{
			if(txtKeySrcDir.Text.Length < 3)
			{
				MessageBox.Show(this, "请选择要插入关键词的毛文本所在的文件夹");
				txtKeySrcDir.Focus();
				return;
			}
			string srcdir = txtKeySrcDir.Text.Trim();

			if(txtKeyFile.Text.Length < 3)
			{
				MessageBox.Show(this, "请选择要插入的关键词列表文件");
				txtKeyFile.Focus();
				return;
			}
			string keyfile =txtKeyFile.Text.Trim();


			if(txtKeyDestDir.Text.Length < 3)
			{
				MessageBox.Show(this, "请选择插入关键词后的文本保存的文件夹");
				txtKeyDestDir.Focus();
				return;
			}
			string destdir = txtKeyDestDir.Text.Trim();

			int cnt = (int)(this.nKeyCnt.Value);
			int doCnt = (int)(this.nDoCnt.Value);
			// Every pass re-reads the keyword file, so each pass starts with the full keyword
			// pool.
			for(int j = 1; j <= doCnt; j++)
			{
				ShowLog("开始执行第" + j + "次操作",1);
				InsertKey(srcdir, destdir, keyfile, cnt, ext);
			}
            // Opens the destination folder in the shell once all passes are done.
            Process.Start(destdir);
		}
		private void InsertKey(string srcdir, string destdir, string keyfile, int cnt, string ext)
		{
			// The list is read twice. The first read counts the non-blank lines so the array can
			// be sized exactly, and the second fills it with the trimmed lines. Each stored key
			// gets a trailing space so it stays apart from the word that follows it.
			StreamReader sr = new StreamReader(keyfile,Encoding.Default);
			int cntLine = 0;
			string strText = "";
			while( (strText = sr.ReadLine()) != null )
			{
				strText = strText.Trim();
				if( strText.Length > 0)
				{
					cntLine ++;
				}
			}
			sr.Close();
			string[] keys = new string[cntLine];
			int ind = 0;
			sr = new StreamReader(keyfile,Encoding.Default);
			while( (strText = sr.ReadLine()) != null )
			{
				strText = strText.Trim();
				if( strText.Length > 0)
				{
					keys[ind++] = strText + " ";
				}
			}
			sr.Close();

			// keyCnt is the live size of the pool. Entries at or beyond it have been used and are
			// not picked again within this call.
			int keyCnt = keys.Length;
			Random rd = new Random((int)DateTime.Now.Ticks);

			// The combo text chooses the encoding. Anything other than Default, ASCII or Unicode,
			// blank included, falls back to UTF-8.
			Encoding encSrc = Encoding.UTF8;
			if(this.cbCodeSrc.Text.Equals("Default"))
				encSrc = Encoding.Default;
			else if(this.cbCodeSrc.Text.Equals("ASCII"))
				encSrc = Encoding.ASCII;
			else if(this.cbCodeSrc.Text.Equals("Unicode"))
				encSrc = Encoding.Unicode;

			Encoding encDest = Encoding.UTF8;
			if(this.cbCodeDest.Text.Equals("Default"))
				encDest = Encoding.Default;
			else if(this.cbCodeDest.Text.Equals("ASCII"))
				encDest = Encoding.ASCII;
			else if(this.cbCodeDest.Text.Equals("Unicode"))
				encDest = Encoding.Unicode;
			DirectoryInfo src_dir = new DirectoryInfo(srcdir);
			FileInfo[] fileSrc = src_dir.GetFiles();
			foreach(FileInfo file in fileSrc)
			{
				// Pumps the message loop so the form keeps responding while this work runs on the
				// UI thread.
				Application.DoEvents();
				Thread.Sleep(0);

				string fext = file.Extension.ToLower();
				if(fext.Equals(".htm") || fext.Equals(".html") || fext.Equals(".txt"))
				{
					// Once the pool is empty the run stops, and the remaining files stay untouched
					// in srcdir.
					if(keyCnt < 1)
					{
						ShowLog("关键词已用完，停止处理",1);
						return;
					}
					string filename = file.FullName;
					ShowLog("开始处理文件:" + filename,1);
					
					sr = new StreamReader(filename,encSrc);
					string srctext = sr.ReadToEnd();
					sr.Close();

					// Slots stay empty strings when the pool runs out partway through a file.
					string[] keytext = new string[cnt];
					for(int i = 0; i < cnt; i++)
					{
						keytext[i] = "";
					}
					
					//随机取出cnt行关键词
					for(int i = 0; i < cnt ; i ++)
					{
						// Picks without replacement: the chosen slot is overwritten by the last
						// live key and the pool shrinks. For example, with pool [a,b,c] and index
						// 0, keytext gets a and the pool becomes [c,b].
						if(keyCnt > 0)
						{
							int ind1 = rd.Next(0,keyCnt);
							keytext[i] = keys[ind1];
							keys[ind1] = keys[keyCnt - 1];
							keyCnt--;
						}
					}
					// pickedCnt counts the keywords actually picked. It can be lower than cnt when
					// the pool ran short.
					int pickedCnt = 0;
					for(int i = 0; i < cnt; i++)
					{
						if(keytext[i].Length > 0)
							pickedCnt++;
					}
					int spaceCnt;
					// The text needs at least pickedCnt+1 spaces outside links, so it can be
					// split into pickedCnt+1 runs with a keyword at each boundary. If there are too
					// few, addcnt1 spaces are inserted at equal steps and the count is redone. For
					// example, a 100-character text with 1 space and 3 keywords gets spaces
					// inserted at 20, 40 and 60.
					while(true)
					{
						Application.DoEvents();
						Thread.Sleep(0);
						spaceCnt = 0;
						// Runs on every loop, so any spaces inserted inside a link are hidden
						// before the next count.
						srctext = BeforeInsert(srctext);
						string restext1 = srctext;
						int ind1 = restext1.IndexOf(" ");
						while( ind1 >= 0)
						{
							restext1 = restext1.Substring(ind1 + 1);
							spaceCnt ++;
							ind1 = restext1.IndexOf(" ");
						}

						if(spaceCnt >= pickedCnt + 1)
							break;
						else
						{
							ShowLog("3",2);
							//插入空格
							int addcnt1 = pickedCnt - spaceCnt + 1;
							int ave1 = srctext.Length/ (addcnt1 + 2);
							for(int i = 1; i <= addcnt1; i ++)
							{
								srctext = srctext.Insert(ave1 * i, " ");
							}
						}
					}
					// spacesPerRun is the number of spaces in each run. insertPos first holds
					// the ordinal of the space that ends each run: 10 spaces and 3 keywords give
					// 2, and ordinals 2, 4 and 6.
					int spacesPerRun = spaceCnt/(pickedCnt + 1);
					int[] insertPos = new int[pickedCnt];
					for(int i = 0; i < pickedCnt; i ++)
					{
						insertPos[i] = spacesPerRun * (i + 1);
					}
					int curpos = 0, tmpc = 0;	
					int indt = srctext.IndexOf(" ");
					// Walks the spaces in order and replaces each target ordinal with the
					// character index just after that space, so each keyword lands right after a
					// space.
					while(indt >= 0 && tmpc < pickedCnt)
					{
						Application.DoEvents();
						Thread.Sleep(0);
						curpos ++;
						if(curpos == insertPos[tmpc])
						{
							insertPos[tmpc] = indt + 1;
							tmpc ++;
						}
						indt = srctext.IndexOf(" ",indt + 1);
					}
					// Inserts from the last position backwards so earlier offsets stay valid.
					// Going forwards would shift every later offset by the length of the inserted
					// keyword.
					for(int j = pickedCnt - 1; j >= 0; j -- )
					{
						srctext = srctext.Insert(insertPos[j], keytext[j]);
					}
					// Turns the link markers back into spaces.
					srctext = AfterInsert(srctext);

					// The output keeps the base name, swaps in ext and uses the destination
					// encoding. The extension filter above ensures the name contains a dot.
					string destfile = destdir+"\\"+file.Name.Substring(0, file.Name.LastIndexOf("."))+ext;
					StreamWriter sw = new StreamWriter(destfile,false,encDest);
					sw.Write(srctext);
					sw.Close();
					// The source is deleted only after the write has finished, so a later pass
					// does not pick the file up again. When the output was written over the
					// source itself (same folder and extension), it is kept.
					if(!new FileInfo(destfile).FullName.Equals(filename, StringComparison.OrdinalIgnoreCase))
						File.Delete(filename);
				}
			}
			ShowLog("所有文件处理完成...",1);
		}
		/// <summary>
		/// Lowercases &lt;A and &lt;/A&gt; and marks the space in &lt;br /&gt; with |||||. Inside
		/// each &lt;a ... up to &lt;/a&gt;, every space is also replaced with |||||, so InsertKey
		/// never counts a space inside a link. For example, 'x &lt;a href=u&gt;go now&lt;/a&gt; y'
		/// becomes 'x &lt;a|||||href=u&gt;go|||||now&lt;/a&gt; y'. An &lt;a with no closing
		/// &lt;/a&gt; leaves the rest of the text as it was.
		/// </summary>
		public string BeforeInsert(string instr)
		{ 
			string restr = "";
			instr = instr.Replace("<A","<a").Replace("</A>","</a>").Replace("<br />","<br|||||/>").Replace("<BR />","<br|||||/>");
			int ind = instr.IndexOf("<a");
			while(ind >= 0 )
			{
				restr = restr + instr.Substring(0, ind);
				instr = instr.Substring(ind);
				int ind2 = instr.IndexOf("</a>");
				if(ind2 < 0)
					break;
				restr = restr + instr.Substring(0, ind2).Replace(" ", "|||||");
				instr = instr.Substring(ind2);
				ind = instr.IndexOf("<a");
			}
			restr = restr + instr;
			return restr;
		}
		/// <summary>
		/// Any ||||| already present in the input also becomes a space.
		/// </summary>
		public string AfterInsert(string instr)
		{
			return instr.Replace("|||||", " ");
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fdlg = new FolderBrowserDialog();
			// The dialog starts in the application folder. The trailing backslash is removed so
			// the path can be joined with a "\\" later.
			fdlg.SelectedPath = Application.StartupPath;
			if (fdlg.ShowDialog() == DialogResult.OK)
				this.txtKeySrcDir.Text = fdlg.SelectedPath.TrimEnd('\\');
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fdlg = new FolderBrowserDialog();
			fdlg.SelectedPath = Application.StartupPath;
			if (fdlg.ShowDialog() == DialogResult.OK)
				this.txtKeyDestDir.Text = fdlg.SelectedPath.TrimEnd('\\');
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			//选择关键词列表
			OpenFileDialog fdlg = new OpenFileDialog();
			fdlg.InitialDirectory = Application.StartupPath;
			// Only .txt keyword lists can be chosen.
			fdlg.Filter = "TXT文件|*.txt";
			if(fdlg.ShowDialog(this) != DialogResult.OK)
				return;
			txtKeyFile.Text = fdlg.FileName; 
		}

		/// <summary>
		/// Runs the local registration check. It then compares three characters of txtRegCode, each
		/// at the position given by an entry of st[2] modulo 21, with the expected character stored
		/// after that entry; any parse or range error counts as unregistered. Next, reg_info[0] or
		/// the machine-code box must equal MC(), and st needs at least four entries. Only then does
		/// insertion run with .txt output.
		/// </summary>
		private void btnKeyTxt_Click(object sender, System.EventArgs e)
		{
            //检验Key值
            if (!CheckRegInfoLocal())
            {
                NoReg();
                return;
            }

            //检验Key值
            try
            {
                string[] key_reg1 = st[2].Split(',');
                int reInd = int.Parse(key_reg1[0]);
                string regHex = txtRegCode.Text.Substring(reInd % 21, 1);
                if (!regHex.Equals(key_reg1[1]))
                {
                    NoReg();
                    return;
                }
                reInd = int.Parse(key_reg1[2]);
                regHex = txtRegCode.Text.Substring(reInd % 21, 1);
                if (!regHex.Equals(key_reg1[3]))
                {
                    NoReg();
                    return;
                }
                reInd = int.Parse(key_reg1[4]);
                regHex = txtRegCode.Text.Substring(reInd % 21, 1);
                if (!regHex.Equals(key_reg1[5]))
                {
                    NoReg();
                    return;
                }
            }
            catch (System.Exception reg_err)
            {
                NoReg();
                return;
            }

            // Passes when either reg_info[0] or the typed machine code equals MC().
            if (!reg_info[0].Equals(MC()) && !txtMachineCode.Text.Trim().Equals(MC()))
            {
                NoReg();
                return;
            }

            if (st.Length < 4)
            {
                NoReg();
                return;
            }
			StartInsertKey(".txt");
		}

		/// <summary>
		/// Uses the same registration gate as btnKeyTxt_Click, then exports every combination.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e)
		{
            //检验Key值
            if (!CheckRegInfoLocal())
            {
                NoReg();
                return;
            }

            //检验Key值
            try
            {
                string[] key_reg1 = st[2].Split(',');
                int reInd = int.Parse(key_reg1[0]);
                string regHex = txtRegCode.Text.Substring(reInd % 21, 1);
                if (!regHex.Equals(key_reg1[1]))
                {
                    NoReg();
                    return;
                }
                reInd = int.Parse(key_reg1[2]);
                regHex = txtRegCode.Text.Substring(reInd % 21, 1);
                if (!regHex.Equals(key_reg1[3]))
                {
                    NoReg();
                    return;
                }
                reInd = int.Parse(key_reg1[4]);
                regHex = txtRegCode.Text.Substring(reInd % 21, 1);
                if (!regHex.Equals(key_reg1[5]))
                {
                    NoReg();
                    return;
                }
            }
            catch (System.Exception reg_err)
            {
                NoReg();
                return;
            }

            if (!reg_info[0].Equals(MC()) && !txtMachineCode.Text.Trim().Equals(MC()))
            {
                NoReg();
                return;
            }

            if (st.Length < 4)
            {
                NoReg();
                return;
            }
			StartTKD();
		}

		/// <summary>
		/// Writes the ordered cross product of the six boxes, with box 1 outermost and parts joined
		/// by txtSep, and stops after nTDKcnt lines. When a box's End option is checked, its word
		/// is also added to a comma list written after "::". An empty box splits to a single empty
		/// string, so it still adds a separator and an empty part to each line.
		/// </summary>
		private void StartTKD()
		{
			SaveFileDialog fdlg = new SaveFileDialog();
			fdlg.Filter = "TXT文件(*.txt)|*.txt";
			if (fdlg.ShowDialog() != DialogResult.OK)
				return;
			string destfile = fdlg.FileName;
			string sep = this.txtSep.Text;
			long TDKcnt = (long)this.nTDKcnt.Value;
			string strKey1 = txtKey1.Text.Trim().Replace("\r","");
			string strKey2 = txtKey2.Text.Trim().Replace("\r","");
			string strKey3 = txtKey3.Text.Trim().Replace("\r","");
			string strKey4 = txtKey4.Text.Trim().Replace("\r","");
			string strKey5 = txtKey5.Text.Trim().Replace("\r","");
			string strKey6 = txtKey6.Text.Trim().Replace("\r","");
			string[] keys1 = strKey1.Split(new char[]{'\n'});
			string[] keys2 = strKey2.Split(new char[]{'\n'});
			string[] keys3 = strKey3.Split(new char[]{'\n'});
			string[] keys4 = strKey4.Split(new char[]{'\n'});
			string[] keys5 = strKey5.Split(new char[]{'\n'});
			string[] keys6 = strKey6.Split(new char[]{'\n'});
			// Writes in the system ANSI encoding, while the random export uses UTF-8.
			StreamWriter sw = new StreamWriter(destfile,false,Encoding.Default);
			long doneTDKcnt = 0;
			for(int i1 = 0; i1 < keys1.Length; i1 ++)
			{
				Application.DoEvents();
				string tstr1 = keys1[i1];
				string tkey = "";
				string tend = "";
				// Each collected word ends with a comma. TrimEnd removes the trailing commas when
				// the line is written.
				if(ckEnd1.Checked)
					tend = tstr1 + ",";
				tkey = tend;
				if(keys2.Length < 1)
				{
					sw.WriteLine(tstr1 + (tkey.Length > 0 ? "::" + tkey.TrimEnd(new char[]{','}) : ""));
					doneTDKcnt ++;
					if(doneTDKcnt >= TDKcnt)
						break;
				}
				for(int i2 = 0; i2 < keys2.Length; i2 ++)
				{
					Application.DoEvents();
					string tstr2 = keys2[i2];
					string tend2 = "";
					if(ckEnd2.Checked)
						tend2 = tstr2 + ",";
					tkey = tend + tend2;
					if(keys3.Length < 1)
					{
						sw.WriteLine(tstr1 + sep + tstr2 + (tkey.Length > 0 ? "::" + tkey.TrimEnd(new char[]{','}) : ""));
						doneTDKcnt ++;
						if(doneTDKcnt >= TDKcnt)
							break;
					}
					for(int i3 = 0; i3 < keys3.Length; i3 ++)
					{
						Application.DoEvents();
						string tstr3 = keys3[i3];
						string tend3 = "";
						if(ckEnd3.Checked)
							tend3 = tstr3 + ",";
						tkey = tend + tend2 + tend3;
						if(keys4.Length < 1)
						{
							sw.WriteLine(tstr1 + sep + tstr2 + sep + tstr3 + (tkey.Length > 0 ? "::" + tkey.TrimEnd(new char[]{','}) : ""));	
							doneTDKcnt ++;
							if(doneTDKcnt >= TDKcnt)
								break;
						}
						for(int i4 = 0; i4 < keys4.Length; i4 ++)
						{
							Application.DoEvents();
							string tstr4 = keys4[i4];
							string tend4 = "";
							if(ckEnd4.Checked)
								tend4 = tstr4 + ",";
							tkey = tend + tend2 + tend3 + tend4;
							if(keys5.Length < 1)
							{
								sw.WriteLine(tstr1 + sep + tstr2 + sep + tstr3 + sep + tstr4 + (tkey.Length > 0 ? "::" + tkey.TrimEnd(new char[]{','}) : ""));	
								doneTDKcnt ++;
								if(doneTDKcnt >= TDKcnt)
									break;
							}
							for(int i5 = 0; i5 < keys5.Length; i5 ++)
							{
								Application.DoEvents();
								string tstr5 = keys5[i5];
								string tend5 = "";
								if(ckEnd5.Checked)
									tend5 = tstr5 + ",";
								tkey = tend + tend2 + tend3 + tend4 + tend5;
								if(keys6.Length < 1)
								{
									sw.WriteLine(tstr1 + sep + tstr2 + sep + tstr3 + sep + tstr4 + sep + tstr5 + (tkey.Length > 0 ? "::" + tkey.TrimEnd(new char[]{','}) : ""));	
									doneTDKcnt ++;
									if(doneTDKcnt >= TDKcnt)
										break;
								}
								for(int i6 = 0; i6 < keys6.Length; i6 ++)
								{
									Application.DoEvents();
									string tstr6 = keys6[i6];
									string tend6 = "";
									if(ckEnd6.Checked)
										tend6 = tstr6 + ",";
									tkey = tend + tend2 + tend3 + tend4 + tend5 + tend6;
									sw.WriteLine(tstr1 + sep + tstr2 + sep + tstr3 + sep + tstr4 + sep + tstr5 + sep + tstr6 + (tkey.Length > 0 ? "::" + tkey.TrimEnd(new char[]{','}) : ""));	
									doneTDKcnt ++;
									// A break only leaves its own loop. The checks after each loop
									// carry the stop outward one level at a time.
									if(doneTDKcnt >= TDKcnt)
										break;
								}
								if(doneTDKcnt >= TDKcnt)
									break;
							}
							if(doneTDKcnt >= TDKcnt)
								break;
						}
						if(doneTDKcnt >= TDKcnt)
							break;
					}
					if(doneTDKcnt >= TDKcnt)
						break;
				}
				if(doneTDKcnt >= TDKcnt)
					break;
			}
			sw.Close();
			ShowLog("导出TKD排列组合数据完成...",1);
		}

		private void button8_Click(object sender, System.EventArgs e)
		{
            //检验Key值
            if (!CheckRegInfoLocal())
            {
                NoReg();
                return;
            }

            //检验Key值
            try
            {
                string[] key_reg1 = st[2].Split(',');
                int reInd = int.Parse(key_reg1[0]);
                string regHex = txtRegCode.Text.Substring(reInd % 21, 1);
                if (!regHex.Equals(key_reg1[1]))
                {
                    NoReg();
                    return;
                }
                reInd = int.Parse(key_reg1[2]);
                regHex = txtRegCode.Text.Substring(reInd % 21, 1);
                if (!regHex.Equals(key_reg1[3]))
                {
                    NoReg();
                    return;
                }
                reInd = int.Parse(key_reg1[4]);
                regHex = txtRegCode.Text.Substring(reInd % 21, 1);
                if (!regHex.Equals(key_reg1[5]))
                {
                    NoReg();
                    return;
                }
            }
            catch (System.Exception reg_err)
            {
                NoReg();
                return;
            }

            if (!reg_info[0].Equals(MC()) && !txtMachineCode.Text.Trim().Equals(MC()))
            {
                NoReg();
                return;
            }

            if (st.Length < 4)
            {
                NoReg();
                return;
            }
			// Uses the same registration gate, then exports random combinations.
			StartTKDRand();
		}

		/// <summary>
		/// Writes exactly nTDKcnt lines. Each line takes one random word from every non-empty box
		/// in order, joined by txtSep, and adds the words of End-checked boxes after "::",
		/// separated by commas. A box with no text counts as zero words and is skipped rather than
		/// adding an empty part.
		/// </summary>
		private void StartTKDRand()
		{
			SaveFileDialog fdlg = new SaveFileDialog();
			fdlg.Filter = "TXT文件(*.txt)|*.txt";
			if (fdlg.ShowDialog() != DialogResult.OK)
				return;
			string destfile = fdlg.FileName;
			string sep = this.txtSep.Text;
			long TDKcnt = (long)this.nTDKcnt.Value;
            string strKey1 = txtKey1.Text.Trim().Trim(new char[]{'\r', '\n'}).Replace("\r","");
			string strKey2 = txtKey2.Text.Trim().Trim(new char[]{'\r', '\n'}).Replace("\r","");
			string strKey3 = txtKey3.Text.Trim().Trim(new char[]{'\r', '\n'}).Replace("\r","");
			string strKey4 = txtKey4.Text.Trim().Trim(new char[]{'\r', '\n'}).Replace("\r","");
			string strKey5 = txtKey5.Text.Trim().Trim(new char[]{'\r', '\n'}).Replace("\r","");
			string strKey6 = txtKey6.Text.Trim().Trim(new char[]{'\r', '\n'}).Replace("\r","");
			StreamWriter sw = new StreamWriter(destfile,false,Encoding.UTF8);
			long doneTDKcnt = 0;

			string[] keys1 = strKey1.Split(new char[]{'\r','\n'});
			int keysCnt1 = keys1.Length;
            if (strKey1.Length < 1)
			{
				keysCnt1 = 0;
			}
			string[] keys2 = strKey2.Split(new char[]{'\r','\n'});
			int keysCnt2 = keys2.Length;
			if(strKey2.Length < 1)
			{
				keysCnt2 = 0;
			}
			string[] keys3 = strKey3.Split(new char[]{'\r','\n'});
			int keysCnt3 = keys3.Length;
			if(strKey3.Length < 1)
			{
				keysCnt3 = 0;
			}
			string[] keys4 = strKey4.Split(new char[]{'\r','\n'});
			int keysCnt4 = keys4.Length;
			if(strKey4.Length < 1)
			{
				keysCnt4 = 0;
			}
			string[] keys5 = strKey5.Split(new char[]{'\r','\n'});
			int keysCnt5 = keys5.Length;
			if(strKey5.Length < 1)
			{
				keysCnt5 = 0;
			}
			string[] keys6 = strKey6.Split(new char[]{'\r','\n'});
			int keysCnt6 = keys6.Length;
			if(strKey6.Length < 1)
			{
				keysCnt6 = 0;
			}
			// One generator, seeded from the clock, serves the whole run.
			Random rd = new Random((int)DateTime.Now.Ticks);
			for( ; doneTDKcnt < TDKcnt; doneTDKcnt ++)
			{
				string tstr = "";
				string suffix = "";
				int curInd = 0;
				// With Need checked, a box draws without replacement and is refilled from its text
				// once used up, so every word appears once per cycle. With Need unchecked, the
				// count never drops and words can repeat.
				if(keysCnt1 < 1 && ckNeed1.Checked)
				{
					keys1 = strKey1.Split(new char[]{'\r','\n'});
					keysCnt1 = keys1.Length;
					if(strKey1.Length < 1)
					{
						keysCnt1 = 0;
					}
				}
				if(keysCnt1 > 0)
				{
					curInd = rd.Next(0, keysCnt1);
					tstr = keys1[curInd];
					if (ckEnd1.Checked)
					{
						suffix = keys1[curInd];
					}
					if(ckNeed1.Checked)
					{
						// Swaps the last live word into the picked slot. For example, keys1
						// [a,b,c] with pick 0 becomes [c,b,c] with count 2, so only c and b can be
						// drawn next.
						keys1[curInd] = keys1[keysCnt1 - 1];
						keysCnt1 --;
					}
				}
				if(keysCnt2 < 1 && ckNeed2.Checked)
				{
					keys2 = strKey2.Split(new char[]{'\r','\n'});
					keysCnt2 = keys2.Length;
					if(strKey2.Length < 1)
					{
						keysCnt2 = 0;
					}
				}
				if(keysCnt2 > 0)
				{
					curInd = rd.Next(0, keysCnt2);
					tstr += (tstr.Length > 0 ? sep : "") + keys2[curInd];
					if (ckEnd2.Checked)
					{
						suffix += (suffix.Length > 0 ? ",": "") + keys2[curInd];
					}
					if(ckNeed2.Checked)
					{
						keys2[curInd] = keys2[keysCnt2 - 1];
						keysCnt2 --;
					}
				}
				if(keysCnt3 < 1 && ckNeed3.Checked)
				{
					keys3 = strKey3.Split(new char[]{'\r','\n'});
					keysCnt3 = keys3.Length;
					if(strKey3.Length < 1)
					{
						keysCnt3 = 0;
					}
				}
				if(keysCnt3 > 0)
				{
					curInd = rd.Next(0, keysCnt3);
					tstr += (tstr.Length > 0 ? sep : "") + keys3[curInd];
					if (ckEnd3.Checked)
					{
						suffix += (suffix.Length > 0 ? ",": "") + keys3[curInd];
					}
					if(ckNeed3.Checked)
					{
						keys3[curInd] = keys3[keysCnt3 - 1];
						keysCnt3 --;
					}
				}
				if(keysCnt4 < 1 && ckNeed4.Checked)
				{
					keys4 = strKey4.Split(new char[]{'\r','\n'});
					keysCnt4 = keys4.Length;
					if(strKey4.Length < 1)
					{
						keysCnt4 = 0;
					}
				}
				if(keysCnt4 > 0)
				{
					curInd = rd.Next(0, keysCnt4);
					tstr += (tstr.Length > 0 ? sep : "") + keys4[curInd];
					if (ckEnd4.Checked)
					{
						suffix += (suffix.Length > 0 ? ",": "") + keys4[curInd];
					}
					if(ckNeed4.Checked)
					{
						keys4[curInd] = keys4[keysCnt4 - 1];
						keysCnt4 --;
					}
				}
				if(keysCnt5 < 1 && ckNeed5.Checked)
				{
					keys5 = strKey5.Split(new char[]{'\r','\n'});
					keysCnt5 = keys5.Length;
					if(strKey5.Length < 1)
					{
						keysCnt5 = 0;
					}
				}
				if(keysCnt5 > 0)
				{
					curInd = rd.Next(0, keysCnt5);
					tstr += (tstr.Length > 0 ? sep : "") + keys5[curInd];
					if (ckEnd5.Checked)
					{
						suffix += (suffix.Length > 0 ? ",": "") + keys5[curInd];
					}
					if(ckNeed5.Checked)
					{
						keys5[curInd] = keys5[keysCnt5 - 1];
						keysCnt5 --;
					}
				}
				if(keysCnt6 < 1 && ckNeed6.Checked)
				{
					keys6 = strKey6.Split(new char[]{'\r','\n'});
					keysCnt6 = keys6.Length;
					if(strKey6.Length < 1)
					{
						keysCnt6 = 0;
					}
				}
				if(keysCnt6 > 0)
				{
					curInd = rd.Next(0, keysCnt6);
					tstr += (tstr.Length > 0 ? sep : "") + keys6[curInd];
					if (ckEnd6.Checked)
					{
						suffix += (suffix.Length > 0 ? ",": "") + keys6[curInd];
					}
					if(ckNeed6.Checked)
					{
						keys6[curInd] = keys6[keysCnt6 - 1];
						keysCnt6 --;
					}
				}

				// For example, parts red and shoe with sep " " and End checked on box 1 give "red
				// shoe::red".
				sw.WriteLine(tstr + (suffix.Length > 0 ? "::" + suffix : ""));	
			}
			sw.Close();
			ShowLog("导出TKD随机组合数据完成...",1);
		}

		/// <summary>
		/// Asks for an output folder first, then requires the name list. ProcessGmail runs on a new
		/// thread so the form stays free during long outputs.
		/// </summary>
		private void button9_Click(object sender, System.EventArgs e)
		{
            FolderBrowserDialog fdlg = new FolderBrowserDialog();
			fdlg.SelectedPath = Application.StartupPath;
			string destpath = "";
			if (fdlg.ShowDialog() == DialogResult.OK)
			{
				destpath = fdlg.SelectedPath;
			}
			else
			{
				return;
			}

			if(txtGmailName.Text.Length < 1)
			{
				MessageBox.Show(this, "请输入要生成的单词列表");
				return;
			}

			//生成gmail算法
			Thread th1 = new Thread(new ParameterizedThreadStart(ProcessGmail));
			th1.Start(destpath);
		}
		private void ProcessGmail(object odest)
		{
			string destpath = (string)odest;
			string names = txtGmailName.Text.Trim();
			string[] names1 = names.Split(new char[]{'\n'});
			foreach(string n1 in names1)
			{
				string n2 = n1.Trim();
				// Shorter names are skipped because the recursion needs separate first and last
				// letters.
				if(n2.Length < 2)
					continue;
				string filename = destpath.TrimEnd('\\') + "\\" + n2 + ".txt";
				ShowLog("开始生成:" + filename, 1);
				StreamWriter sw = new StreamWriter(filename,false,Encoding.UTF8);
				string[] dots = new string[2]{"",	"."};
				char[] ca = n2.ToCharArray();
				MakeGmail(dots, ca, sw, ca[0].ToString(), ca[ca.Length - 1].ToString(), 1);
				ShowLog("成功生成:" + filename, 1);
				sw.Close();
			}
			ShowLog("所有Gmail文件生成结束", 1);
		}
		/// <summary>
		/// i is the index of the next inner letter, start already holds the letters before it, and
		/// end is the last letter. Each level tries no dot and then a dot before ca[i]. At the last
		/// index, the dot choice goes between start and end and the line is written.
		/// </summary>
		private void MakeGmail(string[] dots, char[] ca, StreamWriter sw, string start, string end, int i)
		{
			for(int j = 0; j < dots.Length; j ++)
			{
				if(i == ca.Length - 1)
				{
					sw.WriteLine(start  + dots[j] + end + "@gmail.com");
				}
				else
				{
					MakeGmail(dots, ca, sw, start + dots[j] + ca[i].ToString(),end, i + 1);
				}
			}
		}

		private void button11_Click(object sender, System.EventArgs e)
		{
            //检验Key值
            if (!CheckRegInfoLocal())
            {
                NoReg();
                return;
            }

			// Only the first non-blank line of the source box is converted; later lines are
			// ignored.
			string src = this.txtCodeSrc.Text.Trim();
			string[] tmpstr = src.Split(new char[]{'\n','\r'});
			foreach(string tsrc in tmpstr)
			{
				string tdest = tsrc.Trim();
				if(tdest.Length > 0)
				{
					string tde = ChangeACode(tdest);
					this.txtCodeDest.Text = tde;
					break;
				}
			}
			ShowLog("处理完成...", 1);
		}
		/// <summary>
		/// Keeps ASCII characters other than space as they are. Every other UTF-16 code unit, space
		/// included, becomes a decimal numeric character reference; for example, "a 中" becomes
		/// "a&amp;#32;&amp;#20013;".
		/// </summary>
		private string ChangeCode(string src1)
		{
			string des1 = "";
			for(int ti = 0; ti < src1.Length; ti ++)
			{
				char tchar = src1[ti];
				int tchar1 = tchar;
				if(tchar1 < 128 && tchar != ' ')
				{
					des1 = des1 + tchar;
				}
				else
				{
					des1 = des1 + "&#" + tchar1 + ";";
				}
			}
			return des1;
		}
		/// <summary>
		/// Converts only the text between a leading '&gt;{' and a trailing '}&lt;' or '}['; both
		/// markers and everything outside them are kept as typed. For example,
		/// '&lt;b&gt;{café}&lt;/b&gt;' keeps '&lt;b&gt;{' and '}&lt;/b&gt;' and turns café into
		/// caf&amp;#233;. A marker at index 0 is not used, because pos1 must be above zero.
		/// </summary>
		private string ChangeACode(string src1)
		{
			string pre1 = "";
			string src2 = "";
			string suff1 = "";
			int pos1 = src1.IndexOf(">{");
			if(pos1 > 0)
			{
				pre1 = src1.Substring(0, pos1 + 2);
				src1 = src1.Substring(pos1 + 2);
			}
			pos1 = src1.IndexOf("}<");
			if(pos1 < 0)
			{
				pos1 = src1.IndexOf("}[");
			}
			if(pos1 > 0)
			{
				suff1 = src1.Substring(pos1);
				src1 = src1.Substring(0, pos1);
			}
			src2 = ChangeCode(src1);
			return pre1 + src2 + suff1;
		}
		private void button12_Click(object sender, System.EventArgs e)
		{
			//复制
			Clipboard.SetText(this.txtCodeDest.Text.Trim());
		}
	}
}
