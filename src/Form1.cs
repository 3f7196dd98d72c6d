/*
 * Handles the main window's menu, button and checkbox events: it shows or hides the form, switches
 * tabs and saves settings rows in the var table. CheckRegInfo sends the machine and registration
 * values to a chain of servers. It keeps the reply fields in reg_info and st, and btnKeyHtm_Click
 * and button3_Click check those fields again locally before they do any work. FindGoodsTB
 * downloads a shop's pages, cuts item links, names and prices out of the HTML by string searching,
 * and inserts them into the goods table. button3_Click writes a CSV header, and ProcessDir then
 * appends one row per TXT file, walking subfolders when asked. Long loops call
 * Application.DoEvents and poll bStop so the Stop buttons can end them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.Win32;
using System.Management;
using System.Diagnostics;
using utils;
using OleDb = System.Data.OleDb;


namespace Taobao
{
	/// <summary>
	/// Form1 的摘要说明。
	/// </summary>
	public partial class Form1 : System.Windows.Forms.Form
	{
		private void Form1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Hotkey id 100 must match the id used when it was registered. It is released while
			// Handle still belongs to this window, before ExitApp runs.
			UnregisterHotKey(this.Handle, 100); 

			ExitApp();
		}


//hide
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			HideMain();
		}

		private void menuItem2_Click_1(object sender, System.EventArgs e)
		{
			this.tabCtl.SelectedTab=this.tabLog;
		}

		private void menuItem3_Click_1(object sender, System.EventArgs e)
		{
			// Brings the form back from hidden or minimized. Clearing bHide lets other code see
			// the window as visible again.
			this.Show();
			this.WindowState=FormWindowState.Normal;
			bHide=false;
			this.tabCtl.SelectedTab=this.tabLog;
		}

		private void menuItem4_Click_1(object sender, System.EventArgs e)
		{
			this.tabCtl.SelectedTab=this.tabSet;
		}

		private void menuItem9_Click(object sender, System.EventArgs e)
		{
			this.Show();
			this.WindowState=FormWindowState.Normal;
			bHide=false;
			this.tabCtl.SelectedTab=this.tabSet;
		}
		/// <summary>
		/// Pauses the background thread TBack while settings change. Any exception, such as the
		/// thread not being in a state that can be suspended, is swallowed. Pair each call with
		/// AfterUpdateConf, which resumes the thread only if it is still alive.
		/// </summary>
		private void BeforeUpdateConf()
		{
			try{
				if(TBack!=null)
					TBack.Suspend();
			}catch(Exception)
			{}
		}
		private void AfterUpdateConf()
		{
			try{
				if(TBack!=null&&TBack.IsAlive)
					TBack.Resume();
			}catch(Exception)
			{}
		}

		private void menuItem10_Click(object sender, System.EventArgs e)
		{
			this.tabCtl.SelectedTab=this.tabReg;
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			this.Show();
			this.WindowState=FormWindowState.Normal;
			bHide=false;
			this.tabCtl.SelectedTab=this.tabReg;
		}

		private void btnReg_Click(object sender, System.EventArgs e)
		{
			// Saves the entered code into the reg_code row of var and mirrors it into reg_info[1].
			// It sets reg_info[6] to "1" before the online CheckRegInfo, which may overwrite that
			// value. An empty box stops before anything is written.
			this.status=0;
			if(this.txtRegCode.Text.Length<1)
			{
				MessageBox.Show("请输入注册码");
				return;
			}
			DataBase DB=new DataBase();
			OleDb.OleDbCommand cmd=new OleDb.OleDbCommand("update var set [value]=? where [name]='reg_code'");
			cmd.Parameters.AddWithValue("value",this.txtRegCode.Text);
			DB.ExecuteCmdNonQuery(cmd);
			this.reg_info[1]=this.txtRegCode.Text;
			this.reg_info[6]="1";
			this.ShowRegInfo();
			ShowLog("注册码更新成功,正在进行注册验证",1);
			CheckRegInfo();
		}

		/// <summary>
		/// Reads soft_id and version from ver.mdb and asks the version server. On a newer version
		/// it downloads update.exe, starts it and exits. A leftover update.exe from an earlier run
		/// is deleted first, and failures are ignored in case the file is still locked.
		/// </summary>
		private void CheckUpdate()
		{
			if(File.Exists("update.exe"))
			{
				try
				{
					File.Delete("update.exe");
				}
				catch(Exception)
				{
				}
			}
			ShowLog("正在检查版本状态",1);
			DataBase DB=new DataBase("ver.mdb");
			OleDb.OleDbCommand cmd=new OleDb.OleDbCommand("select soft_id,[version],soft_name from ver");
			DB.Open();
			OleDb.OleDbDataReader myReader= DB.ExecuteCmd4Reader(cmd);
			int soft_id=0;
			int soft_version=0;
			string soft_name="";
			if (myReader.Read())
			{				
				soft_id=myReader.GetInt32(0);
				soft_version=myReader.GetInt32(1);
				curver=soft_version.ToString();
				// A dot goes before the last digit of the version integer: 31 becomes "3.1", shown
				// as "V3.1". The default 0 becomes "V.0".
				curver="V"+curver.Insert(curver.Length-1,".");
				soft_name=myReader.GetString(2);
			}	
			myReader.Close();
			DB.Close();
			  
			string url="http://"+dns+"/soft/ver.php?sid="+soft_id+"&ver="+soft_version;
			HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
			httpRequest.KeepAlive=false;   
			HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
			Stream responseStream= httpResponse.GetResponseStream();
			StreamReader Reader=new StreamReader(responseStream,System.Text.Encoding.Default); 
			string rs=Reader.ReadToEnd();
			Reader.Close();
			// The reply is read as key=value; pairs, cutting after each key and up to the next
			// semicolon. rno 0 means an error and 1 means up to date. Any other value goes on to
			// read ver and upd, so "rno=2;ver=32;upd=U;" yields ver "32" and upd_url "U".
			rs=rs.Substring(rs.IndexOf("rno=")+4);
			int rno=int.Parse(rs.Substring(0,rs.IndexOf(";")));
			if(rno==0)
			{
				ShowLog("检查版本状态出错："+rno.ToString(),1);
				return;
			}
			if(rno==1)
			{
				ShowLog("当前版本已是最新版",1);
				return;
			}
			rs=rs.Substring(rs.IndexOf("ver=")+4);
			string ver=rs.Substring(0,rs.IndexOf(";"));

			rs=rs.Substring(rs.IndexOf("upd=")+4);
			string upd_url=rs.Substring(0,rs.IndexOf(";"));

			MessageBox.Show(soft_name+" 检测到有新版本["+ver+"]，需要升级才能使用,点击确定进行自动升级,点确定后请耐心等待30-60秒钟,升级完成后软件会自动运行");
			// Records the announced version in ver.mdb before the download starts.
			cmd.CommandText="update ver set new_ver=?";
			cmd.Parameters.AddWithValue("new_ver",ver);
			DB.ExecuteCmdNonQuery(cmd);
			WebClient wc = new WebClient(); 
			wc.DownloadFile(upd_url, "update.exe"); 
			// Waits one second after the download, then starts the updater. bStop is set so loops
			// that poll it stop before ExitApp.
			Thread.Sleep(1000);
			Process.Start("update.exe");
			bStop=true;
			ExitApp();

		}

		private bool Cracked()
		{
			// True when either Cracked2 or Cracked3 reports a match; both run the identical test.
			return Cracked2()||Cracked3();
		}
		private bool Cracked2()
		{
			// Returns true when a non-empty registration code is not 16 or more uppercase letters
			// or digits. It also returns true when the lowercased window title contains any string
			// produced by code.decode. An empty code by itself never triggers it.
			string reg_code=txtRegCode.Text.Trim();
			Regex reg_match=new Regex("^[0-9A-Z]{16,}$");
			string st_form_title=this.Text.ToLower();
			if((reg_code.Length>0&&!reg_match.IsMatch(reg_code))||st_form_title.IndexOf(code.decode("30772;35303;"))>=0||st_form_title.IndexOf(code.decode("36719;20210;31441;"))>=0||st_form_title.IndexOf(code.decode("112;107;103;102;121;113;"))>=0||st_form_title.IndexOf(code.decode("115;97;103;58;32;"))>=0||st_form_title.IndexOf(code.decode("100;107;127;98;38;36;"))>=0||st_form_title.IndexOf(code.decode("99;108;58;60;32;35;"))>=0||st_form_title.IndexOf(code.decode("121;109;102;107;104;125;121;115;"))>=0||st_form_title.IndexOf(code.decode("104;119;49;57;40;"))>=0)	
			{
				return true;
			}
			return false;
		}
		
		private bool Cracked3()
		{
			// Same test as Cracked2, line for line.
			string reg_code=txtRegCode.Text.Trim();
			Regex reg_match=new Regex("^[0-9A-Z]{16,}$");
			string st_form_title=this.Text.ToLower();
			if((reg_code.Length>0&&!reg_match.IsMatch(reg_code))||st_form_title.IndexOf(code.decode("30772;35303;"))>=0||st_form_title.IndexOf(code.decode("36719;20210;31441;"))>=0||st_form_title.IndexOf(code.decode("112;107;103;102;121;113;"))>=0||st_form_title.IndexOf(code.decode("115;97;103;58;32;"))>=0||st_form_title.IndexOf(code.decode("100;107;127;98;38;36;"))>=0||st_form_title.IndexOf(code.decode("99;108;58;60;32;35;"))>=0||st_form_title.IndexOf(code.decode("121;109;102;107;104;125;121;115;"))>=0||st_form_title.IndexOf(code.decode("104;119;49;57;40;"))>=0)	
			{
				return true;
			}
			return false;
		}
		private void CheckRegInfo()
		{
			// GetRegInfo fills reg_info first: index 0 is the machine code, 1 the registration
			// code, and 2 to 4 the numbers sent as t1 to t3. If the stored machine code differs
			// from MC(), the method ends at NoReg with no network call. On success bCheckRegInfo
			// becomes true; any exception sets it false and logs a message.
			this.GetRegInfo();

			if(!reg_info[0].Equals(MC()))
			{				
                NoReg();
                return;
			}
			try
			{
				string rs="";
				// Tries servers in turn. A request that throws, or a reply without '|', moves dns
				// to the next host and loops again. After the last host, dns goes back to the
				// first and an exception is thrown to the outer catch, so at most five requests
				// are made per call.
				while(true)
				{
					string url="http://"+dns+"/soft/ckr0.php?sid="+SoftId.ToString()+"&ver=31&mc="+reg_info[0]+"&rc="+reg_info[1]+"&t1="+reg_info[2]+"&t2="+reg_info[3]+"&t3="+reg_info[4];
					
					HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
					httpRequest.KeepAlive=false;   	
					httpRequest.Timeout=30000;				
					rs="";
					try
					{
						HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
						Stream responseStream= httpResponse.GetResponseStream();
						StreamReader Reader=new StreamReader(responseStream,System.Text.Encoding.Default); 
						rs=Reader.ReadToEnd();
						Reader.Close();
						httpResponse.Close();
					}
					catch(System.Exception er)
					{
						if(dns.Equals("srv1.example")){dns="srv2.example";continue;}
						if(dns.Equals("srv2.example")){dns="srv3.example";continue;}
						if(dns.Equals("srv3.example")){dns="srv4.example";continue;}
						if(dns.Equals("srv4.example")){dns="srv5.example";continue;}
						dns="srv1.example";
                    
						throw er;//抛出异常继续处理
					}
					if(rs.IndexOf("|")>=0)break;
					if(dns.Equals("srv1.example"))dns="srv2.example";
					else if(dns.Equals("srv2.example"))dns="srv3.example";
					else if(dns.Equals("srv3.example"))dns="srv4.example";
					else if(dns.Equals("srv4.example"))dns="srv5.example";
					else
					{
						dns="srv1.example";
						throw new System.Exception("访问服务器时网络出错");//抛出异常继续处理
					}
				}
				// The reply is split on '|': st[0] goes to reg_info[5] and st[1] to reg_info[6].
				// st[2] and st[3] stay in st for the local checks in the button handlers.
				st=rs.Split('|');
				reg_info[5]=st[0];
				reg_info[6]=st[1];
                
				//check kr,确认正版
				int t1=int.Parse(reg_info[2]);
				int t2=int.Parse(reg_info[3]);
				int t3=int.Parse(reg_info[4]);
				// reg_info[5] must equal a value built from t3 mod 4. 0 gives t1+t2, 1 gives
				// |t1-t2|, 2 gives t1*t2, and 3 gives t1's digits followed by t2's, parsed as a
				// number. For t1=12, t2=5, t3=7: 7 mod 4 is 3, so data is 125. A negative t3
				// matches no branch and leaves data at 0; a mismatch sets reg_info[6] to "2".
				t3%=4;
				int data=0;
				
				if(t3==0)
				{
					data=t1+t2;
				}
				else if(t3==1)
				{
					data=Math.Abs(t1-t2);
				}
				else if(t3==2)
				{
					data=t1*t2;
				}
				else if(t3==3)
				{
					data=int.Parse(reg_info[2]+reg_info[3]);
				}
				if(int.Parse(reg_info[5])!=data)
				{
					reg_info[6]="2";
				}

				
				bCheckRegInfo=true;
			}
			catch(Exception)
			{
				bCheckRegInfo=false;
				ShowLog(code.decode("25552;20128;27872;20864;20465;24699;22825;36153;12;36835;20936;31230;38063;21562;23614;33238;21224;20937;27497;25500;20212;"),101);
			}
			ShowRegInfo();
		}

		private void RunWhenStart(bool Started,string name,string path)
		{
			// Adds or removes a value under the machine-wide HKLM Run key, which Windows starts at
			// logon. A failure to set the value is logged with the tag RunWhenStart1. Deleting a
			// value that isn't there throws, and that exception is ignored.
			RegistryKey HKLM = Registry.LocalMachine; 

			RegistryKey runs = HKLM.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");     

			if(Started)
			{
				try{
					runs.SetValue(name,path);
					HKLM.Close();
				}catch(Exception er)
				{
					ShowLog(er.Message+"RunWhenStart1",101);
				}
			}
			else
			{
				try{
					runs.DeleteValue(name);
					HKLM.Close();
				}catch(Exception)
				{}
			}
			runs.Close();
		}

		private void lnHelp_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowHelp();
		}

		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}
		private void ShowHelp()
		{
			// Opens sContact with the shell's default handler. If that throws, it tries Internet
			// Explorer at two fixed install paths and silently gives up if both fail.
			try{
				Process.Start(sContact);
			}
			catch(Exception)
			{
				try{
					Process.Start("C:\\Program Files\\Internet Explorer\\IEXPLORE.EXE",sContact);
				}
				catch(Exception)
				{
					try{
						Process.Start("D:\\Program Files\\Internet Explorer\\IEXPLORE.EXE",sContact);
					}
					catch(Exception)
					{
					}
				}
			}
		}

		private void menuItem13_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		private void Form1_Activated(object sender, System.EventArgs e)
		{
			// Only pumps pending window messages; the three handlers below do the same.
			Application.DoEvents();
		}

		private void Form1_Validated(object sender, System.EventArgs e)
		{
			Application.DoEvents();
		}

		private void Form1_Click(object sender, System.EventArgs e)
		{
			Application.DoEvents();
		}

		private void tabCtl_Click(object sender, System.EventArgs e)
		{
			Application.DoEvents();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Only sets bStop. Loops notice it at their next check, so FindGoodsTB stops before
			// its next page or item.
			if(!bStop)
			{
				ShowLog("开始停止当前操作",1);
				bStop=true;
			}
		}

		private void miStop_Click(object sender, System.EventArgs e)
		{
			// Clears bStart and bSuspend and sets bStop, the same as btnStop_Click.
			Application.DoEvents();
			bStart=false;
			bStop=true;
			bSuspend=false;
			Application.DoEvents();
		}

		private bool get()
		{
			// Runs the same title and code-format test as Cracked2. The two literal codes below
			// also count as a match. FindGoodsTB calls this before storing any items and exits the
			// app on true.
			string reg_code=txtRegCode.Text.Trim();
			Regex reg_match=new Regex("^[0-9A-Z]{16,}$");
			string st_form_title=this.Text.ToLower();
			if((reg_code.Length>0&&!reg_match.IsMatch(reg_code))||st_form_title.IndexOf(code.decode("30772;35303;"))>=0||st_form_title.IndexOf(code.decode("36719;20210;31441;"))>=0||st_form_title.IndexOf(code.decode("112;107;103;102;121;113;"))>=0||st_form_title.IndexOf(code.decode("115;97;103;58;32;"))>=0||st_form_title.IndexOf(code.decode("100;107;127;98;38;36;"))>=0||st_form_title.IndexOf(code.decode("99;108;58;60;32;35;"))>=0||st_form_title.IndexOf(code.decode("121;109;102;107;104;125;121;115;"))>=0||st_form_title.IndexOf(code.decode("104;119;49;57;40;"))>=0)
			{
				return true;
			}

			if(reg_code.Equals("ANGEL")||reg_code.Equals("QQ10000001"))
			{
				return true;
			}
			return false;

		}

		private void wlog(string txt)
		{
			// Overwrites err.log in the current directory, since append is false. Only the latest
			// message remains.
			StreamWriter wsr=new StreamWriter("err.log",false);

			wsr.WriteLine(txt);
			wsr.Close();
		}
		
		private void wlog(string txt,string file)
		{
			// Overwrites the given file with txt; the owner name is saved this way.
			StreamWriter wsr=new StreamWriter(file,false);

			wsr.WriteLine(txt);
			wsr.Close();
		}


		private string rlog(string file)
		{
			// Reads the whole file; a missing file makes the constructor throw.
			StreamReader sr=new StreamReader(file);


			string rs=sr.ReadToEnd();
			sr.Close();
			return rs;
		}

		private string MC()
		{
			// The machine code is the CPU id followed by the disk volume serial, joined with no
			// separator. reg_info[0] and the machine code box are compared against it.
			string mc=GetCpuID();
			mc+=GetDiskVolumeSerialNumber();
			return mc;
		}

		/// <summary>
		/// 搜索淘宝商城店铺的商品
		/// </summary>
		private void FindGoodsTB(string shop)
		{
			Application.DoEvents();
			if(!shop.StartsWith("http://"))
			{
				ShowLog("淘宝店铺地址["+shop+"]不正确,请重新输入",1);
				return;
			}
			Application.DoEvents();
            string ret_txt="";
			ShowLog("开始搜索淘宝店铺["+shop+"]",1);

			WebClient MyWebClient=new WebClient(); 
			Application.DoEvents();
			StreamReader sr;

			try{
				sr=new StreamReader(MyWebClient.OpenRead(shop),System.Text.Encoding.Default);
				ret_txt=sr.ReadToEnd();
				sr.Close();

			}catch(System.Exception er){
				ShowLog("读取淘宝店铺["+shop+"]出错:"+er.Message,1);
				return;
			}
			//**********获得店主	

			int iq=ret_txt.IndexOf("hCard fn");

			// If "hCard fn" appears after the first character, the owner name follows that marker.
			// Otherwise the name follows the first link after the shopkeeper label. Either way the
			// name is the text between the next '>' and '<', and any parsing exception ends the
			// search.
			string owner="";
			try{
				if(iq>0)	//集市店铺取得店主信息
				{
                
					owner=ret_txt.Substring(iq);
				}
				else	//商城店铺取得店主信息
				{
					owner=ret_txt.Substring(ret_txt.IndexOf("掌\u3000\u3000柜："));
					owner=owner.Substring(owner.IndexOf("http://"));
				}
				owner=owner.Substring(owner.IndexOf(">")+1);
				owner=owner.Substring(0,owner.IndexOf("<"));
			}catch(System.Exception er){
				ShowLog("读取淘宝店铺["+shop+"]店主出错:"+er.Message,1);
				return;
			}
			wlog(owner,Application.StartupPath+"\\owner.ini");
			//**********结束获得店主



			iq=ret_txt.LastIndexOf("查看所有宝贝");
			if(iq<1)
				iq=ret_txt.LastIndexOf("?search=y");
			if(iq<1)
			{
				ShowLog("淘宝店铺["+shop+"]不存在1",1);
				return;
			}
			Application.DoEvents();
			ret_txt=ret_txt.Substring(0,iq);
			ret_txt=ret_txt.Substring(ret_txt.LastIndexOf("http:"));
            shop=ret_txt.Substring(0,ret_txt.IndexOf(".com")+4);
			// The first search page, sorted by sales, is fetched only to read the page count.
			sr=new StreamReader(MyWebClient.OpenRead(shop+"/?price1=&price2=&search=y&pageNum=1&scid=0&keyword=&orderType=hotsell&old_starts=&categoryp=&pidvid=&viewType=grid&isNew=&ends=&baobei_type="),System.Text.Encoding.Default);
			ret_txt=sr.ReadToEnd();
			sr.Close();
			string old_ret_txt=ret_txt;
			// The page count is the number after the '/' in the last "page-info" block, up to the
			// next '<', so "page-info">1/7<" gives 7. If that parse fails, the first "page-info"
			// block is tried instead. The -2 value marks a failed parse, and any count below 0
			// ends the search.
			ret_txt=ret_txt.Substring(ret_txt.LastIndexOf("page-info"));
			ret_txt=ret_txt.Substring(ret_txt.IndexOf("/")+1);			
			int total_page=-1;
			Application.DoEvents();
			try
			{
				ret_txt=ret_txt.Substring(0,ret_txt.IndexOf("<"));
				total_page=int.Parse(ret_txt);
			}catch(Exception)
			{
				total_page=-2;
			}
			if(total_page<0)
			{
				//解析红钻模板的
				ret_txt=old_ret_txt;
				ret_txt=ret_txt.Substring(ret_txt.IndexOf("page-info"));
				ret_txt=ret_txt.Substring(ret_txt.IndexOf("/")+1);	
				total_page=-1;
				Application.DoEvents();
				try
				{
					ret_txt=ret_txt.Substring(0,ret_txt.IndexOf("<"));
					total_page=int.Parse(ret_txt);
				}catch(Exception)
				{
					total_page=-2;
				}
			}
			if(total_page<0)
			{
				ShowLog("淘宝店铺["+shop+"]不存在2",1);
				return;
			}
			Application.DoEvents();
			ShowLog("淘宝店铺["+shop+"]共有["+ret_txt+"]页",1);
			DataBase DB=new DataBase();
			OleDb.OleDbCommand cmd =new OleDb.OleDbCommand();
			int icgoods=0;
			// get() runs before any item is stored. On true it starts a process with a decoded
			// string and exits the app.
			if(get())
			{				
				Process.Start(code.decode("104;112;124;124;42;59;55;107;87;83;6;21;1;1;0;9;110;39;39;33;127;39;55;58;20;75;11;30;17;23;19;25;228;170;224;248;253;"));
				ExitApp();
			}						
			Application.DoEvents();
			// Pages 1 to total_page are fetched sorted by newest. step records how far parsing
			// got, so the catch can log it with the message. An error skips only the current page.
			for(int i=1;i<=total_page;i++)
			{
				int step=0;
				try{
					Application.DoEvents();
					if(bStop)return;
					sr=new StreamReader(MyWebClient.OpenRead(shop+"/?price1=&price2=&search=y&pageNum="+i.ToString()+"&scid=0&keyword=&orderType=_newOn&old_starts=&categoryp=&pidvid=&viewType=grid&isNew=&baobei_type="),System.Text.Encoding.Default);
					ret_txt=sr.ReadToEnd();
					sr.Close();

					//替换所有的单引号为双引号,便于处理
					ret_txt=ret_txt.Replace("'","\"");
					step=1;

					// The item list lies between two next-page markers. Text is kept from 10
					// characters past the first marker, cut at the second marker, and started at
					// the "shop-list" block. A page without the first marker is logged and
					// skipped.
					iq=ret_txt.IndexOf("<span>下一页</span>");
					step=2;

					if(iq<1)
						iq=ret_txt.IndexOf("下一页</a>");
					if(iq<1)
					{
						ShowLog("在淘宝店铺["+shop+"]的第["+i.ToString()+"]页找不到商品",1);
						continue;
					}
					ret_txt=ret_txt.Substring(iq+10);
					step=3;


					iq=ret_txt.IndexOf("<span>下一页</span>");
					step=2;

					if(iq<1)
						iq=ret_txt.IndexOf("下一页</a>");

					ret_txt=ret_txt.Substring(0,iq);					
					ret_txt=ret_txt.Substring(ret_txt.IndexOf("class=\"shop-list"));
					step=4;

					int cnt=0;
					iq=ret_txt.IndexOf("<li");//<li class="first" data="item1">
					while(iq>0)
					{
						Application.DoEvents();
						if(bStop)return;
						step=5;
						iq=ret_txt.IndexOf("<li");
						if(iq<0)break;
						ret_txt=ret_txt.Substring(iq+4);
						string ctxt=ret_txt.Substring(0,ret_txt.IndexOf("</li>"));
						step=6;
						
						//抽取url
						ctxt=ctxt.Substring(ctxt.IndexOf("http://item."));
						string url=ctxt.Substring(0,ctxt.IndexOf("\""));
						url=url.Substring(url.IndexOf("=")+1);
						if(url.IndexOf("&")>0)
						{
							url=url.Substring(0,url.IndexOf("&"));
						}
						step=7;
						
						//抽取商品名称
						string gname=ctxt.Substring(0,ctxt.LastIndexOf("元"));
						
						iq=gname.IndexOf("title=\"");
						string gname_title="";
						if(iq>0)
						{
							gname=gname.Substring(gname.IndexOf("title=\"")+7);
							gname_title=gname.Substring(0,gname.IndexOf("\""));
						}
						else
						{
							gname=gname.Substring(gname.IndexOf("permalink")+11);
							gname_title=gname.Substring(0,gname.IndexOf("<")).Trim();
						}

						//抽取商品价格
						string price=ctxt.Substring(0,ctxt.LastIndexOf("元"));
						// The price is the trimmed text between the last '>' and the last yuan
						// sign. The sign is added back when the price is stored.
						price=price.Substring(price.LastIndexOf(">")+1).Trim();
						
						cmd.CommandText="insert into goods(gid,gname,price) values(?,?,?)";
						cmd.Parameters.Clear();
						cmd.Parameters.AddWithValue("gid",url);
						cmd.Parameters.AddWithValue("gname",TransGName(gname_title));
						cmd.Parameters.AddWithValue("price",price+"元");
						// A failed insert is ignored and is not counted in cnt or icgoods.
						try{
							DB.ExecuteCmdNonQuery(cmd);
							cnt++;
							icgoods++;
						}
						catch(Exception)
						{
						}
						iq=ret_txt.IndexOf("<li");//<li class="first" data="item1">
					}
					Application.DoEvents();					
					ShowLog("在淘宝店铺["+shop+"]的第["+i.ToString()+"]页找到["+cnt.ToString()+"]个商品",1);
				}catch(System.Exception er)
				{
					ShowLog(step.ToString()+er.Message,1);
				}
			}
			ShowLog("淘宝店铺["+shop+"]商品搜索完毕,共找到["+icgoods.ToString()+"]个商品",1);
		}
		
		private void btnStop_Click(object sender, System.EventArgs e)
		{
			// Same flag changes as miStop_Click.
			Application.DoEvents();
			bStart=false;
			bStop=true;
			bSuspend=false;
			Application.DoEvents();
		}

		private void tabSet_Click(object sender, System.EventArgs e)
		{
		
		}

		private void button1_Click_1(object sender, EventArgs e)
		{
			DataBase DB=new DataBase();
			OleDb.OleDbCommand cmd=new OleDb.OleDbCommand("update [var] set [value]=? where [name]='news_title'");
			// Fullwidth commas become ASCII commas and line breaks are removed, so the saved list
			// splits on ',' the same way button3_Click splits it.
			cmd.Parameters.AddWithValue("value",this.txtTitle.Text.Replace("，",",").Replace("\n","").Replace("\r","").Trim());
			DB.ExecuteCmdNonQuery(cmd);
			
			this.ShowLog("新闻标题行字段列表保存成功",1);			
		}

		private void button2_Click(object sender, EventArgs e)
		{
			DataBase DB=new DataBase();
			OleDb.OleDbCommand cmd=new OleDb.OleDbCommand("update [var] set [value]=? where [name]='news_line'");
			cmd.Parameters.AddWithValue("value",this.txtLine.Text.Replace("，",",").Replace("\n","").Replace("\r","").Trim());
			DB.ExecuteCmdNonQuery(cmd);
			
			this.ShowLog("新闻每行数据格式保存成功",1);	
		}

		private void ckAllDir_Click(object sender, EventArgs e)
		{
			// Saved as "0" or "1" in all_dir. ProcessDir reads the checkbox itself, not this row.
			string value="0";
			if(this.ckAllDir.Checked)
				value="1";
			DataBase DB=new DataBase();
			OleDb.OleDbCommand cmd=new OleDb.OleDbCommand("update [var] set [value]='"+value+"' where [name]='all_dir'");
			DB.ExecuteCmdNonQuery(cmd);
		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			DataBase DB=new DataBase();
			// Saves the rows-per-day count that ProcessDir uses to step the date.
			OleDb.OleDbCommand cmd=new OleDb.OleDbCommand("update [var] set [value]='"+this.nCntPerDay.Value+"' where [name]='cnt_per_day'");
			DB.ExecuteCmdNonQuery(cmd);
		}

		private void btnDir_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog fbd=new FolderBrowserDialog();
			if(fbd.ShowDialog()==DialogResult.OK)
			{
				this.txtSrcDir.Text=fbd.SelectedPath;
			}
		}

		private void button3_Click(object sender, EventArgs e)
		{
			string title=this.txtTitle.Text.Replace("，",",").Replace("\n","").Replace("\r","").Trim();
			string line=this.txtLine.Text.Replace("，",",").Replace("\n","").Replace("\r","").Trim();
			// The header and the row template must have the same number of comma fields.
			string[] ts=title.Split(',');
			string[] ls=line.Split(',');
			if(ts.Length!=ls.Length)
			{
				MessageBox.Show(this,"标题行字段数应与每行数据字段数一致");
				return;
			}
			string src_dir=this.txtSrcDir.Text;
			if(src_dir.Length<2)
			{
				MessageBox.Show(this,"请选择新闻TXT文件所在的文件夹");
				return; 
			}
			// Several local registration checks follow. Any failed check calls NoReg and stops
			// before a file is chosen.
			if(!CheckRegInfoLocal())
			{
                NoReg();
                return;
			}
			try
			{
				// st[2] holds three pairs of a number and a character. Each number mod 21 picks a
				// position in the registration code that must hold that character. For the pair
				// 25,"K", 25 mod 21 is 4, so the character at index 4 must be "K". A short code or
				// a bad field throws and ends at NoReg.
				string[] rkk=st[2].Split(',');				
				int m=int.Parse(rkk[0]);
				if(!this.txtRegCode.Text.Substring(m%21,1).Equals(rkk[1]))
				{
                    NoReg();
                    return;
				}
				m=int.Parse(rkk[2]);
				if(!this.txtRegCode.Text.Substring(m%21,1).Equals(rkk[3]))
				{
                    NoReg();
                    return;
				}
				m=int.Parse(rkk[4]);
				if(!this.txtRegCode.Text.Substring(m%21,1).Equals(rkk[5]))
				{
                    NoReg();
                    return;
				}
			}
			catch(System.Exception)
			{
                NoReg();
                return;
			}
			// Passes when either the stored reg_info[0] or the machine code box equals MC().
			if(!reg_info[0].Equals(MC())&&!this.txtMachineCode.Text.Trim().Equals(MC()))
			{
                NoReg();
                return;
			}
			if(st.Length<4)
			{
                NoReg();
                return;
			}
			string[] strkk=st[3].Split(',');			
			// The first field of st[3], once decoded, must equal this fixed address.
			if(!code.decode(strkk[0]).Equals("http://suggest.taobao.com/sug?code=utf-8&extras=1&callback=KISSY.Suggest.callback&q="))
			{
				NoReg();
				return;
			}
			
			SaveFileDialog sfd=new SaveFileDialog();
			sfd.Filter="CSV文件(*.csv)|*.csv";
			if(sfd.ShowDialog()!=DialogResult.OK)
			{
				return;
			}
			string csvf=sfd.FileName;
			// Creates the CSV with the header line in UTF-8; ProcessDir appends rows after it. seq
			// is reset so date stepping starts from zero rows.
			StreamWriter sw=new StreamWriter(csvf,false,System.Text.Encoding.UTF8);
			sw.WriteLine(title);
			sw.Close();
			this.tabCtl.SelectedTab=this.tabLog;
			this.seq=0;
			ProcessDir(src_dir,csvf,line);
			this.tabCtl.SelectedTab=this.tabSet;			
			ShowLog("新闻TXT文件转CSV文件转换完成",1);
		}
		public void ProcessDir(string src,string target,string line)
		{
			// Appends one CSV row per *.txt file in src. The file's first line is its title, with
			// commas and quotes removed. The rest becomes the content, wrapped in quotes with
			// inner quotes doubled. These values and the date fill the {日期}, {标题} and {内容}
			// placeholders in line.
			DateTime dt=this.dtp.Value;
			long cnt_per_day=(long)this.nCntPerDay.Value;
			ShowLog("开始读取文件夹["+src+"]下的新闻TXT文件",1);
			string[] fs=System.IO.Directory.GetFiles(src,"*.txt");
			StreamWriter sw=new StreamWriter(target,true,System.Text.Encoding.UTF8);
			for(int i=0;i<fs.Length;i++)
			{
				string file=fs[i];
				ShowLog("开始读取["+file+"]",1);
				// Encoding follows cbEncoding: "UTF-8" or "ASCII", and any other text means the
				// system default.
				System.Text.Encoding encoding=System.Text.Encoding.Default;
				if(this.cbEncoding.Text.Equals("UTF-8"))
				{
					encoding=System.Text.Encoding.UTF8;
				}
				else if(this.cbEncoding.Text.Equals("ASCII"))
				{
					encoding=System.Text.Encoding.ASCII;
				}
				System.IO.StreamReader reader=new System.IO.StreamReader(file,encoding);
				string title=(reader.ReadLine()??"").Replace(",","").Replace("\"","");
				string content="\""+reader.ReadToEnd().Replace("\"","\"\"")+"\"";
				reader.Close();
				sw.WriteLine(line.Replace("{日期}",dt.ToString("yyyy-M-d")).Replace("{标题}",title).Replace("{内容}",content));
				// seq counts rows across all folders in one run. After every cnt_per_day rows, the
				// date moves back a day when ckFanXiang is checked and forward otherwise. With
				// cnt_per_day 3, rows 1 to 3 share a date and row 4 gets the next one. A
				// cnt_per_day of 0 makes the modulo throw. dt restarts from dtp.Value in each
				// recursive call, but seq carries over.
				seq++;
				if(seq%cnt_per_day==0)
				{
					if(this.ckFanXiang.Checked)
					{
						dt=dt.AddDays(-1);
					}
					else
					{
						dt=dt.AddDays(1);
					}
				}				
			}
			// The writer is closed before recursing, because each subfolder call opens the same
			// target for appending.
			sw.Close();
			if(this.ckAllDir.Checked)
			{
				string[] subdirs=System.IO.Directory.GetDirectories(src);
				for(int i=0;i<subdirs.Length;i++)
				{
					ProcessDir(subdirs[i],target,line);
				}
			}
		}

		private void ckFanXiang_Click(object sender, EventArgs e)
		{
			// Saved as "0" or "1" in date_fanxiang. ProcessDir reads the checkbox directly.
			string value="0";
			if(this.ckFanXiang.Checked)
				value="1";
			DataBase DB=new DataBase();
			OleDb.OleDbCommand cmd=new OleDb.OleDbCommand("update [var] set [value]='"+value+"' where [name]='date_fanxiang'");
			DB.ExecuteCmdNonQuery(cmd);
		}

		private void btnKeyHtm_Click(object sender, EventArgs e)
		{
			// Runs the same local checks as button3_Click, except the st[3] address check, then
			// starts StartInsertKey with ".htm".
			if(!CheckRegInfoLocal())
			{
                NoReg();
                return;
			}
			try
			{
				string[] rkk=st[2].Split(',');				
				int m=int.Parse(rkk[0]);
				if(!this.txtRegCode.Text.Substring(m%21,1).Equals(rkk[1]))
				{
                    NoReg();
                    return;
				}
				m=int.Parse(rkk[2]);
				if(!this.txtRegCode.Text.Substring(m%21,1).Equals(rkk[3]))
				{
                    NoReg();
                    return;
				}
				m=int.Parse(rkk[4]);
				if(!this.txtRegCode.Text.Substring(m%21,1).Equals(rkk[5]))
				{
                    NoReg();
                    return;
				}
			}
			catch(System.Exception)
			{
                NoReg();
                return;
			}
			if(!reg_info[0].Equals(MC())&&!this.txtMachineCode.Text.Trim().Equals(MC()))
			{
                NoReg();
                return;
			}
			if(st.Length<4)
			{
                NoReg();
                return;
			}
			StartInsertKey(".htm");
		}
	}
}
