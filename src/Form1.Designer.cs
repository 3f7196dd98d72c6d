/*
 * Form1 的窗体设计器部分：控件、托盘图标、菜单和热键，以及 Form1.cs、Form1.Keywords.cs、
 * Form1.CodeNews.cs 调用的字段和方法（日志、注册信息、机器码、商品搜索的启动、翻译的 POST）。
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Threading;
using System.Management;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using OleDb = System.Data.OleDb;

namespace Taobao
{
	public partial class Form1
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem miStart;
		private System.Windows.Forms.MenuItem miStop;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.TabControl tabCtl;
		private System.Windows.Forms.TabPage tabLog;
		private System.Windows.Forms.TextBox txtLog;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.TabPage tabSet;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtLine;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtSrcDir;
		private System.Windows.Forms.Button btnDir;
		private System.Windows.Forms.CheckBox ckAllDir;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dtp;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown nCntPerDay;
		private System.Windows.Forms.CheckBox ckFanXiang;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox cbEncoding;
		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.TabPage tabKey;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtKeySrcDir;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtKeyFile;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtKeyDestDir;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown nKeyCnt;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.NumericUpDown nDoCnt;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.ComboBox cbCodeSrc;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox cbCodeDest;
		private System.Windows.Forms.Button btnKeyHtm;
		private System.Windows.Forms.Button btnKeyTxt;
		private System.Windows.Forms.TabPage tabTKD;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtSep;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.NumericUpDown nTDKcnt;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox txtKey1;
		private System.Windows.Forms.CheckBox ckEnd1;
		private System.Windows.Forms.CheckBox ckNeed1;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtKey2;
		private System.Windows.Forms.CheckBox ckEnd2;
		private System.Windows.Forms.CheckBox ckNeed2;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtKey3;
		private System.Windows.Forms.CheckBox ckEnd3;
		private System.Windows.Forms.CheckBox ckNeed3;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox txtKey4;
		private System.Windows.Forms.CheckBox ckEnd4;
		private System.Windows.Forms.CheckBox ckNeed4;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox txtKey5;
		private System.Windows.Forms.CheckBox ckEnd5;
		private System.Windows.Forms.CheckBox ckNeed5;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.TextBox txtKey6;
		private System.Windows.Forms.CheckBox ckEnd6;
		private System.Windows.Forms.CheckBox ckNeed6;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button8;
		private System.Windows.Forms.TabPage tabGmail;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox txtGmailName;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.TabPage tabCode;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtCodeSrc;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtCodeDest;
		private System.Windows.Forms.Button button11;
		private System.Windows.Forms.Button button14;
		private System.Windows.Forms.Button button10;
		private System.Windows.Forms.Button button15;
		private System.Windows.Forms.Button button16;
		private System.Windows.Forms.Button button12;
		private System.Windows.Forms.Button button13;
		private System.Windows.Forms.TabPage tabNews;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtNewsInput1;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtNewsInput2;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.TextBox txtNewsTarget;
		private System.Windows.Forms.Button button17;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.NumericUpDown nNewsCnt;
		private System.Windows.Forms.Button btnNews;
		private System.Windows.Forms.TabPage tabReg;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.TextBox txtMachineCode;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtRegCode;
		private System.Windows.Forms.Button btnReg;
		private System.Windows.Forms.Label lbRegState;
		private System.Windows.Forms.LinkLabel lnHelp;

		private string[] reg_info=new string[]{"","","","","","","0"};
		private string[] st;
		private int status=0;
		private string dns="srv1.example";
		private int SoftId=1;
		private string curver="";
		private string sContact="http://srv1.example/soft/help.htm";
		private bool bHide=false;
		private bool bStop=true;
		private bool bStart=false;
		private bool bSuspend=false;
		private bool bCheckRegInfo=false;
		private Thread TBack;
		private int seq=0;

		[DllImport("user32.dll")]
		public static extern bool RegisterHotKey(IntPtr hWnd,int id,KeyModifiers fsModifiers,Keys vk);
		[DllImport("user32.dll")]
		public static extern bool UnregisterHotKey(IntPtr hWnd,int id);

		public Form1()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.miStart = new System.Windows.Forms.MenuItem();
			this.miStop = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.tabCtl = new System.Windows.Forms.TabControl();
			this.tabLog = new System.Windows.Forms.TabPage();
			this.txtLog = new System.Windows.Forms.TextBox();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.tabSet = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtLine = new System.Windows.Forms.TextBox();
			this.button2 = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSrcDir = new System.Windows.Forms.TextBox();
			this.btnDir = new System.Windows.Forms.Button();
			this.ckAllDir = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dtp = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.nCntPerDay = new System.Windows.Forms.NumericUpDown();
			this.ckFanXiang = new System.Windows.Forms.CheckBox();
			this.label6 = new System.Windows.Forms.Label();
			this.cbEncoding = new System.Windows.Forms.ComboBox();
			this.button3 = new System.Windows.Forms.Button();
			this.tabKey = new System.Windows.Forms.TabPage();
			this.label7 = new System.Windows.Forms.Label();
			this.txtKeySrcDir = new System.Windows.Forms.TextBox();
			this.button4 = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.txtKeyFile = new System.Windows.Forms.TextBox();
			this.button5 = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.txtKeyDestDir = new System.Windows.Forms.TextBox();
			this.button6 = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.nKeyCnt = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.nDoCnt = new System.Windows.Forms.NumericUpDown();
			this.label12 = new System.Windows.Forms.Label();
			this.cbCodeSrc = new System.Windows.Forms.ComboBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cbCodeDest = new System.Windows.Forms.ComboBox();
			this.btnKeyHtm = new System.Windows.Forms.Button();
			this.btnKeyTxt = new System.Windows.Forms.Button();
			this.tabTKD = new System.Windows.Forms.TabPage();
			this.label14 = new System.Windows.Forms.Label();
			this.txtSep = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.nTDKcnt = new System.Windows.Forms.NumericUpDown();
			this.label16 = new System.Windows.Forms.Label();
			this.txtKey1 = new System.Windows.Forms.TextBox();
			this.ckEnd1 = new System.Windows.Forms.CheckBox();
			this.ckNeed1 = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtKey2 = new System.Windows.Forms.TextBox();
			this.ckEnd2 = new System.Windows.Forms.CheckBox();
			this.ckNeed2 = new System.Windows.Forms.CheckBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtKey3 = new System.Windows.Forms.TextBox();
			this.ckEnd3 = new System.Windows.Forms.CheckBox();
			this.ckNeed3 = new System.Windows.Forms.CheckBox();
			this.label19 = new System.Windows.Forms.Label();
			this.txtKey4 = new System.Windows.Forms.TextBox();
			this.ckEnd4 = new System.Windows.Forms.CheckBox();
			this.ckNeed4 = new System.Windows.Forms.CheckBox();
			this.label20 = new System.Windows.Forms.Label();
			this.txtKey5 = new System.Windows.Forms.TextBox();
			this.ckEnd5 = new System.Windows.Forms.CheckBox();
			this.ckNeed5 = new System.Windows.Forms.CheckBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtKey6 = new System.Windows.Forms.TextBox();
			this.ckEnd6 = new System.Windows.Forms.CheckBox();
			this.ckNeed6 = new System.Windows.Forms.CheckBox();
			this.button7 = new System.Windows.Forms.Button();
			this.button8 = new System.Windows.Forms.Button();
			this.tabGmail = new System.Windows.Forms.TabPage();
			this.label22 = new System.Windows.Forms.Label();
			this.txtGmailName = new System.Windows.Forms.TextBox();
			this.button9 = new System.Windows.Forms.Button();
			this.tabCode = new System.Windows.Forms.TabPage();
			this.label25 = new System.Windows.Forms.Label();
			this.txtCodeSrc = new System.Windows.Forms.TextBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txtCodeDest = new System.Windows.Forms.TextBox();
			this.button11 = new System.Windows.Forms.Button();
			this.button14 = new System.Windows.Forms.Button();
			this.button10 = new System.Windows.Forms.Button();
			this.button15 = new System.Windows.Forms.Button();
			this.button16 = new System.Windows.Forms.Button();
			this.button12 = new System.Windows.Forms.Button();
			this.button13 = new System.Windows.Forms.Button();
			this.tabNews = new System.Windows.Forms.TabPage();
			this.label24 = new System.Windows.Forms.Label();
			this.txtNewsInput1 = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.txtNewsInput2 = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.txtNewsTarget = new System.Windows.Forms.TextBox();
			this.button17 = new System.Windows.Forms.Button();
			this.label28 = new System.Windows.Forms.Label();
			this.nNewsCnt = new System.Windows.Forms.NumericUpDown();
			this.btnNews = new System.Windows.Forms.Button();
			this.tabReg = new System.Windows.Forms.TabPage();
			this.label29 = new System.Windows.Forms.Label();
			this.txtMachineCode = new System.Windows.Forms.TextBox();
			this.label30 = new System.Windows.Forms.Label();
			this.txtRegCode = new System.Windows.Forms.TextBox();
			this.btnReg = new System.Windows.Forms.Button();
			this.lbRegState = new System.Windows.Forms.Label();
			this.lnHelp = new System.Windows.Forms.LinkLabel();
			this.tabCtl.SuspendLayout();
			this.tabLog.SuspendLayout();
			this.tabSet.SuspendLayout();
			this.tabKey.SuspendLayout();
			this.tabTKD.SuspendLayout();
			this.tabGmail.SuspendLayout();
			this.tabCode.SuspendLayout();
			this.tabNews.SuspendLayout();
			this.tabReg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nCntPerDay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nKeyCnt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nDoCnt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nTDKcnt)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nNewsCnt)).BeginInit();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
						this.menuItem5,
			this.menuItem6,
			this.menuItem7});
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			this.menuItem5.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
						this.menuItem1,
			this.miStart,
			this.miStop,
			this.menuItem14});
			this.menuItem5.Text = "文件(&F)";
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.Text = "隐藏窗口";
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// miStart
			// 
			this.miStart.Index = 1;
			this.miStart.Text = "开始搜索";
			this.miStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// miStop
			// 
			this.miStop.Index = 2;
			this.miStop.Text = "停止搜索";
			this.miStop.Click += new System.EventHandler(this.miStop_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 3;
			this.menuItem14.Text = "添加采集项目";
			this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
						this.menuItem2,
			this.menuItem4,
			this.menuItem10});
			this.menuItem6.Text = "查看(&V)";
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 0;
			this.menuItem2.Text = "运行日志";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click_1);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 1;
			this.menuItem4.Text = "新闻转CSV";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click_1);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 2;
			this.menuItem10.Text = "软件注册";
			this.menuItem10.Click += new System.EventHandler(this.menuItem10_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
						this.menuItem12,
			this.menuItem13});
			this.menuItem7.Text = "帮助(&H)";
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 0;
			this.menuItem12.Text = "使用帮助";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 1;
			this.menuItem13.Text = "联系我们";
			this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenu = this.contextMenu1;
			this.notifyIcon1.Icon = System.Drawing.SystemIcons.Application;
			this.notifyIcon1.Text = "淘宝工具";
			this.notifyIcon1.Visible = true;
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
						this.menuItem3,
			this.menuItem9,
			this.menuItem11,
			this.menuItem8});
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 0;
			this.menuItem3.Text = "显示运行日志";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click_1);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 1;
			this.menuItem9.Text = "显示新闻转CSV";
			this.menuItem9.Click += new System.EventHandler(this.menuItem9_Click);
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 2;
			this.menuItem11.Text = "软件注册";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 3;
			this.menuItem8.Text = "停止当前操作";
			this.menuItem8.Click += new System.EventHandler(this.button1_Click);
			// 
			// tabCtl
			// 
			this.tabCtl.Controls.Add(this.tabLog);
			this.tabCtl.Controls.Add(this.tabSet);
			this.tabCtl.Controls.Add(this.tabKey);
			this.tabCtl.Controls.Add(this.tabTKD);
			this.tabCtl.Controls.Add(this.tabGmail);
			this.tabCtl.Controls.Add(this.tabCode);
			this.tabCtl.Controls.Add(this.tabNews);
			this.tabCtl.Controls.Add(this.tabReg);
			this.tabCtl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabCtl.Location = new System.Drawing.Point(0, 0);
			this.tabCtl.Name = "tabCtl";
			this.tabCtl.SelectedIndex = 0;
			this.tabCtl.Size = new System.Drawing.Size(704, 466);
			this.tabCtl.TabIndex = 0;
			this.tabCtl.Click += new System.EventHandler(this.tabCtl_Click);
			// 
			// tabLog
			// 
			this.tabLog.Controls.Add(this.btnStop);
			this.tabLog.Controls.Add(this.btnStart);
			this.tabLog.Controls.Add(this.txtLog);
			this.tabLog.Location = new System.Drawing.Point(4, 22);
			this.tabLog.Name = "tabLog";
			this.tabLog.Size = new System.Drawing.Size(696, 440);
			this.tabLog.TabIndex = 0;
			this.tabLog.Text = "运行日志";
			this.tabLog.UseVisualStyleBackColor = true;
			// 
			// txtLog
			// 
			this.txtLog.Location = new System.Drawing.Point(8, 8);
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLog.Size = new System.Drawing.Size(680, 390);
			this.txtLog.TabIndex = 0;
			// 
			// btnStart
			// 
			this.btnStart.Location = new System.Drawing.Point(8, 406);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(100, 23);
			this.btnStart.TabIndex = 1;
			this.btnStart.Text = "开始搜索";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnStop
			// 
			this.btnStop.Location = new System.Drawing.Point(116, 406);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(100, 23);
			this.btnStop.TabIndex = 2;
			this.btnStop.Text = "停止搜索";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// tabSet
			// 
			this.tabSet.Controls.Add(this.button3);
			this.tabSet.Controls.Add(this.cbEncoding);
			this.tabSet.Controls.Add(this.label6);
			this.tabSet.Controls.Add(this.ckFanXiang);
			this.tabSet.Controls.Add(this.nCntPerDay);
			this.tabSet.Controls.Add(this.label5);
			this.tabSet.Controls.Add(this.dtp);
			this.tabSet.Controls.Add(this.label4);
			this.tabSet.Controls.Add(this.ckAllDir);
			this.tabSet.Controls.Add(this.btnDir);
			this.tabSet.Controls.Add(this.txtSrcDir);
			this.tabSet.Controls.Add(this.label3);
			this.tabSet.Controls.Add(this.button2);
			this.tabSet.Controls.Add(this.txtLine);
			this.tabSet.Controls.Add(this.label2);
			this.tabSet.Controls.Add(this.button1);
			this.tabSet.Controls.Add(this.txtTitle);
			this.tabSet.Controls.Add(this.label1);
			this.tabSet.Location = new System.Drawing.Point(4, 22);
			this.tabSet.Name = "tabSet";
			this.tabSet.Size = new System.Drawing.Size(696, 440);
			this.tabSet.TabIndex = 1;
			this.tabSet.Text = "新闻转CSV";
			this.tabSet.UseVisualStyleBackColor = true;
			this.tabSet.Click += new System.EventHandler(this.tabSet_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 14);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(78, 12);
			this.label1.TabIndex = 3;
			this.label1.Text = "标题行字段：";
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(110, 10);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(480, 21);
			this.txtTitle.TabIndex = 4;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(598, 9);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(80, 23);
			this.button1.TabIndex = 5;
			this.button1.Text = "保存";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 44);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 12);
			this.label2.TabIndex = 6;
			this.label2.Text = "每行数据格式：";
			// 
			// txtLine
			// 
			this.txtLine.Location = new System.Drawing.Point(110, 40);
			this.txtLine.Name = "txtLine";
			this.txtLine.Size = new System.Drawing.Size(480, 21);
			this.txtLine.TabIndex = 7;
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point(598, 39);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(80, 23);
			this.button2.TabIndex = 8;
			this.button2.Text = "保存";
			this.button2.UseVisualStyleBackColor = true;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(8, 74);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(90, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "TXT文件夹：";
			// 
			// txtSrcDir
			// 
			this.txtSrcDir.Location = new System.Drawing.Point(110, 70);
			this.txtSrcDir.Name = "txtSrcDir";
			this.txtSrcDir.Size = new System.Drawing.Size(480, 21);
			this.txtSrcDir.TabIndex = 10;
			// 
			// btnDir
			// 
			this.btnDir.Location = new System.Drawing.Point(598, 69);
			this.btnDir.Name = "btnDir";
			this.btnDir.Size = new System.Drawing.Size(80, 23);
			this.btnDir.TabIndex = 11;
			this.btnDir.Text = "浏览...";
			this.btnDir.UseVisualStyleBackColor = true;
			this.btnDir.Click += new System.EventHandler(this.btnDir_Click);
			// 
			// ckAllDir
			// 
			this.ckAllDir.AutoSize = true;
			this.ckAllDir.Location = new System.Drawing.Point(110, 100);
			this.ckAllDir.Name = "ckAllDir";
			this.ckAllDir.Size = new System.Drawing.Size(120, 16);
			this.ckAllDir.TabIndex = 12;
			this.ckAllDir.Text = "包含子文件夹";
			this.ckAllDir.UseVisualStyleBackColor = true;
			this.ckAllDir.Click += new System.EventHandler(this.ckAllDir_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 130);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 12);
			this.label4.TabIndex = 13;
			this.label4.Text = "起始日期：";
			// 
			// dtp
			// 
			this.dtp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtp.Location = new System.Drawing.Point(110, 126);
			this.dtp.Name = "dtp";
			this.dtp.Size = new System.Drawing.Size(160, 21);
			this.dtp.TabIndex = 14;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(290, 130);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(66, 12);
			this.label5.TabIndex = 15;
			this.label5.Text = "每天条数：";
			// 
			// nCntPerDay
			// 
			this.nCntPerDay.Location = new System.Drawing.Point(362, 126);
			this.nCntPerDay.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.nCntPerDay.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nCntPerDay.Name = "nCntPerDay";
			this.nCntPerDay.Size = new System.Drawing.Size(80, 21);
			this.nCntPerDay.TabIndex = 16;
			this.nCntPerDay.Value = new decimal(new int[] {10, 0, 0, 0});
			this.nCntPerDay.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
			// 
			// ckFanXiang
			// 
			this.ckFanXiang.AutoSize = true;
			this.ckFanXiang.Location = new System.Drawing.Point(460, 128);
			this.ckFanXiang.Name = "ckFanXiang";
			this.ckFanXiang.Size = new System.Drawing.Size(100, 16);
			this.ckFanXiang.TabIndex = 17;
			this.ckFanXiang.Text = "日期倒序";
			this.ckFanXiang.UseVisualStyleBackColor = true;
			this.ckFanXiang.Click += new System.EventHandler(this.ckFanXiang_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(8, 160);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(66, 12);
			this.label6.TabIndex = 18;
			this.label6.Text = "文件编码：";
			// 
			// cbEncoding
			// 
			this.cbEncoding.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbEncoding.Items.AddRange(new object[] {
			"Default",
			"UTF-8",
			"ASCII"});
			this.cbEncoding.Location = new System.Drawing.Point(110, 156);
			this.cbEncoding.Name = "cbEncoding";
			this.cbEncoding.SelectedIndex = 0;
			this.cbEncoding.Size = new System.Drawing.Size(160, 20);
			this.cbEncoding.TabIndex = 19;
			// 
			// button3
			// 
			this.button3.Location = new System.Drawing.Point(110, 190);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(120, 23);
			this.button3.TabIndex = 20;
			this.button3.Text = "开始转换";
			this.button3.UseVisualStyleBackColor = true;
			this.button3.Click += new System.EventHandler(this.button3_Click);
			// 
			// tabKey
			// 
			this.tabKey.Controls.Add(this.btnKeyTxt);
			this.tabKey.Controls.Add(this.btnKeyHtm);
			this.tabKey.Controls.Add(this.cbCodeDest);
			this.tabKey.Controls.Add(this.label13);
			this.tabKey.Controls.Add(this.cbCodeSrc);
			this.tabKey.Controls.Add(this.label12);
			this.tabKey.Controls.Add(this.nDoCnt);
			this.tabKey.Controls.Add(this.label11);
			this.tabKey.Controls.Add(this.nKeyCnt);
			this.tabKey.Controls.Add(this.label10);
			this.tabKey.Controls.Add(this.button6);
			this.tabKey.Controls.Add(this.txtKeyDestDir);
			this.tabKey.Controls.Add(this.label9);
			this.tabKey.Controls.Add(this.button5);
			this.tabKey.Controls.Add(this.txtKeyFile);
			this.tabKey.Controls.Add(this.label8);
			this.tabKey.Controls.Add(this.button4);
			this.tabKey.Controls.Add(this.txtKeySrcDir);
			this.tabKey.Controls.Add(this.label7);
			this.tabKey.Location = new System.Drawing.Point(4, 22);
			this.tabKey.Name = "tabKey";
			this.tabKey.Size = new System.Drawing.Size(696, 440);
			this.tabKey.TabIndex = 2;
			this.tabKey.Text = "插入关键词";
			this.tabKey.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 14);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(78, 12);
			this.label7.TabIndex = 21;
			this.label7.Text = "文本文件夹：";
			// 
			// txtKeySrcDir
			// 
			this.txtKeySrcDir.Location = new System.Drawing.Point(110, 10);
			this.txtKeySrcDir.Name = "txtKeySrcDir";
			this.txtKeySrcDir.Size = new System.Drawing.Size(480, 21);
			this.txtKeySrcDir.TabIndex = 22;
			// 
			// button4
			// 
			this.button4.Location = new System.Drawing.Point(598, 9);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(80, 23);
			this.button4.TabIndex = 23;
			this.button4.Text = "浏览...";
			this.button4.UseVisualStyleBackColor = true;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(8, 44);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(78, 12);
			this.label8.TabIndex = 24;
			this.label8.Text = "关键词列表：";
			// 
			// txtKeyFile
			// 
			this.txtKeyFile.Location = new System.Drawing.Point(110, 40);
			this.txtKeyFile.Name = "txtKeyFile";
			this.txtKeyFile.Size = new System.Drawing.Size(480, 21);
			this.txtKeyFile.TabIndex = 25;
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(598, 39);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(80, 23);
			this.button5.TabIndex = 26;
			this.button5.Text = "浏览...";
			this.button5.UseVisualStyleBackColor = true;
			this.button5.Click += new System.EventHandler(this.button5_Click);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(8, 74);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(78, 12);
			this.label9.TabIndex = 27;
			this.label9.Text = "保存文件夹：";
			// 
			// txtKeyDestDir
			// 
			this.txtKeyDestDir.Location = new System.Drawing.Point(110, 70);
			this.txtKeyDestDir.Name = "txtKeyDestDir";
			this.txtKeyDestDir.Size = new System.Drawing.Size(480, 21);
			this.txtKeyDestDir.TabIndex = 28;
			// 
			// button6
			// 
			this.button6.Location = new System.Drawing.Point(598, 69);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(80, 23);
			this.button6.TabIndex = 29;
			this.button6.Text = "浏览...";
			this.button6.UseVisualStyleBackColor = true;
			this.button6.Click += new System.EventHandler(this.button6_Click);
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(8, 104);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(90, 12);
			this.label10.TabIndex = 30;
			this.label10.Text = "每篇关键词数：";
			// 
			// nKeyCnt
			// 
			this.nKeyCnt.Location = new System.Drawing.Point(110, 100);
			this.nKeyCnt.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.nKeyCnt.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nKeyCnt.Name = "nKeyCnt";
			this.nKeyCnt.Size = new System.Drawing.Size(80, 21);
			this.nKeyCnt.TabIndex = 31;
			this.nKeyCnt.Value = new decimal(new int[] {3, 0, 0, 0});
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(210, 104);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(66, 12);
			this.label11.TabIndex = 32;
			this.label11.Text = "执行次数：";
			// 
			// nDoCnt
			// 
			this.nDoCnt.Location = new System.Drawing.Point(282, 100);
			this.nDoCnt.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.nDoCnt.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nDoCnt.Name = "nDoCnt";
			this.nDoCnt.Size = new System.Drawing.Size(80, 21);
			this.nDoCnt.TabIndex = 33;
			this.nDoCnt.Value = new decimal(new int[] {1, 0, 0, 0});
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(8, 134);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(78, 12);
			this.label12.TabIndex = 34;
			this.label12.Text = "原文件编码：";
			// 
			// cbCodeSrc
			// 
			this.cbCodeSrc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCodeSrc.Items.AddRange(new object[] {
			"UTF-8",
			"Default",
			"ASCII",
			"Unicode"});
			this.cbCodeSrc.Location = new System.Drawing.Point(110, 130);
			this.cbCodeSrc.Name = "cbCodeSrc";
			this.cbCodeSrc.SelectedIndex = 0;
			this.cbCodeSrc.Size = new System.Drawing.Size(120, 20);
			this.cbCodeSrc.TabIndex = 35;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(250, 134);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(78, 12);
			this.label13.TabIndex = 36;
			this.label13.Text = "新文件编码：";
			// 
			// cbCodeDest
			// 
			this.cbCodeDest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCodeDest.Items.AddRange(new object[] {
			"UTF-8",
			"Default",
			"ASCII",
			"Unicode"});
			this.cbCodeDest.Location = new System.Drawing.Point(334, 130);
			this.cbCodeDest.Name = "cbCodeDest";
			this.cbCodeDest.SelectedIndex = 0;
			this.cbCodeDest.Size = new System.Drawing.Size(120, 20);
			this.cbCodeDest.TabIndex = 37;
			// 
			// btnKeyHtm
			// 
			this.btnKeyHtm.Location = new System.Drawing.Point(110, 164);
			this.btnKeyHtm.Name = "btnKeyHtm";
			this.btnKeyHtm.Size = new System.Drawing.Size(120, 23);
			this.btnKeyHtm.TabIndex = 38;
			this.btnKeyHtm.Text = "生成HTM文件";
			this.btnKeyHtm.UseVisualStyleBackColor = true;
			this.btnKeyHtm.Click += new System.EventHandler(this.btnKeyHtm_Click);
			// 
			// btnKeyTxt
			// 
			this.btnKeyTxt.Location = new System.Drawing.Point(240, 164);
			this.btnKeyTxt.Name = "btnKeyTxt";
			this.btnKeyTxt.Size = new System.Drawing.Size(120, 23);
			this.btnKeyTxt.TabIndex = 39;
			this.btnKeyTxt.Text = "生成TXT文件";
			this.btnKeyTxt.UseVisualStyleBackColor = true;
			this.btnKeyTxt.Click += new System.EventHandler(this.btnKeyTxt_Click);
			// 
			// tabTKD
			// 
			this.tabTKD.Controls.Add(this.button8);
			this.tabTKD.Controls.Add(this.button7);
			this.tabTKD.Controls.Add(this.ckNeed6);
			this.tabTKD.Controls.Add(this.ckEnd6);
			this.tabTKD.Controls.Add(this.txtKey6);
			this.tabTKD.Controls.Add(this.label21);
			this.tabTKD.Controls.Add(this.ckNeed5);
			this.tabTKD.Controls.Add(this.ckEnd5);
			this.tabTKD.Controls.Add(this.txtKey5);
			this.tabTKD.Controls.Add(this.label20);
			this.tabTKD.Controls.Add(this.ckNeed4);
			this.tabTKD.Controls.Add(this.ckEnd4);
			this.tabTKD.Controls.Add(this.txtKey4);
			this.tabTKD.Controls.Add(this.label19);
			this.tabTKD.Controls.Add(this.ckNeed3);
			this.tabTKD.Controls.Add(this.ckEnd3);
			this.tabTKD.Controls.Add(this.txtKey3);
			this.tabTKD.Controls.Add(this.label18);
			this.tabTKD.Controls.Add(this.ckNeed2);
			this.tabTKD.Controls.Add(this.ckEnd2);
			this.tabTKD.Controls.Add(this.txtKey2);
			this.tabTKD.Controls.Add(this.label17);
			this.tabTKD.Controls.Add(this.ckNeed1);
			this.tabTKD.Controls.Add(this.ckEnd1);
			this.tabTKD.Controls.Add(this.txtKey1);
			this.tabTKD.Controls.Add(this.label16);
			this.tabTKD.Controls.Add(this.nTDKcnt);
			this.tabTKD.Controls.Add(this.label15);
			this.tabTKD.Controls.Add(this.txtSep);
			this.tabTKD.Controls.Add(this.label14);
			this.tabTKD.Location = new System.Drawing.Point(4, 22);
			this.tabTKD.Name = "tabTKD";
			this.tabTKD.Size = new System.Drawing.Size(696, 440);
			this.tabTKD.TabIndex = 3;
			this.tabTKD.Text = "关键词组合";
			this.tabTKD.UseVisualStyleBackColor = true;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(8, 14);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(54, 12);
			this.label14.TabIndex = 40;
			this.label14.Text = "分隔符：";
			// 
			// txtSep
			// 
			this.txtSep.Location = new System.Drawing.Point(70, 10);
			this.txtSep.Name = "txtSep";
			this.txtSep.Size = new System.Drawing.Size(60, 21);
			this.txtSep.TabIndex = 41;
			this.txtSep.Text = " ";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(150, 14);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(66, 12);
			this.label15.TabIndex = 42;
			this.label15.Text = "生成条数：";
			// 
			// nTDKcnt
			// 
			this.nTDKcnt.Location = new System.Drawing.Point(222, 10);
			this.nTDKcnt.Maximum = new decimal(new int[] {100000000, 0, 0, 0});
			this.nTDKcnt.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nTDKcnt.Name = "nTDKcnt";
			this.nTDKcnt.Size = new System.Drawing.Size(100, 21);
			this.nTDKcnt.TabIndex = 43;
			this.nTDKcnt.Value = new decimal(new int[] {1000, 0, 0, 0});
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(8, 44);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(66, 12);
			this.label16.TabIndex = 44;
			this.label16.Text = "关键词1：";
			// 
			// txtKey1
			// 
			this.txtKey1.Location = new System.Drawing.Point(8, 62);
			this.txtKey1.Multiline = true;
			this.txtKey1.Name = "txtKey1";
			this.txtKey1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKey1.Size = new System.Drawing.Size(105, 300);
			this.txtKey1.TabIndex = 45;
			// 
			// ckEnd1
			// 
			this.ckEnd1.AutoSize = true;
			this.ckEnd1.Location = new System.Drawing.Point(8, 370);
			this.ckEnd1.Name = "ckEnd1";
			this.ckEnd1.Size = new System.Drawing.Size(50, 16);
			this.ckEnd1.TabIndex = 46;
			this.ckEnd1.Text = "尾词";
			this.ckEnd1.UseVisualStyleBackColor = true;
			// 
			// ckNeed1
			// 
			this.ckNeed1.AutoSize = true;
			this.ckNeed1.Location = new System.Drawing.Point(60, 370);
			this.ckNeed1.Name = "ckNeed1";
			this.ckNeed1.Size = new System.Drawing.Size(50, 16);
			this.ckNeed1.TabIndex = 47;
			this.ckNeed1.Text = "必用";
			this.ckNeed1.UseVisualStyleBackColor = true;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(121, 44);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(66, 12);
			this.label17.TabIndex = 48;
			this.label17.Text = "关键词2：";
			// 
			// txtKey2
			// 
			this.txtKey2.Location = new System.Drawing.Point(121, 62);
			this.txtKey2.Multiline = true;
			this.txtKey2.Name = "txtKey2";
			this.txtKey2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKey2.Size = new System.Drawing.Size(105, 300);
			this.txtKey2.TabIndex = 49;
			// 
			// ckEnd2
			// 
			this.ckEnd2.AutoSize = true;
			this.ckEnd2.Location = new System.Drawing.Point(121, 370);
			this.ckEnd2.Name = "ckEnd2";
			this.ckEnd2.Size = new System.Drawing.Size(50, 16);
			this.ckEnd2.TabIndex = 50;
			this.ckEnd2.Text = "尾词";
			this.ckEnd2.UseVisualStyleBackColor = true;
			// 
			// ckNeed2
			// 
			this.ckNeed2.AutoSize = true;
			this.ckNeed2.Location = new System.Drawing.Point(173, 370);
			this.ckNeed2.Name = "ckNeed2";
			this.ckNeed2.Size = new System.Drawing.Size(50, 16);
			this.ckNeed2.TabIndex = 51;
			this.ckNeed2.Text = "必用";
			this.ckNeed2.UseVisualStyleBackColor = true;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(234, 44);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(66, 12);
			this.label18.TabIndex = 52;
			this.label18.Text = "关键词3：";
			// 
			// txtKey3
			// 
			this.txtKey3.Location = new System.Drawing.Point(234, 62);
			this.txtKey3.Multiline = true;
			this.txtKey3.Name = "txtKey3";
			this.txtKey3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKey3.Size = new System.Drawing.Size(105, 300);
			this.txtKey3.TabIndex = 53;
			// 
			// ckEnd3
			// 
			this.ckEnd3.AutoSize = true;
			this.ckEnd3.Location = new System.Drawing.Point(234, 370);
			this.ckEnd3.Name = "ckEnd3";
			this.ckEnd3.Size = new System.Drawing.Size(50, 16);
			this.ckEnd3.TabIndex = 54;
			this.ckEnd3.Text = "尾词";
			this.ckEnd3.UseVisualStyleBackColor = true;
			// 
			// ckNeed3
			// 
			this.ckNeed3.AutoSize = true;
			this.ckNeed3.Location = new System.Drawing.Point(286, 370);
			this.ckNeed3.Name = "ckNeed3";
			this.ckNeed3.Size = new System.Drawing.Size(50, 16);
			this.ckNeed3.TabIndex = 55;
			this.ckNeed3.Text = "必用";
			this.ckNeed3.UseVisualStyleBackColor = true;
			// 
			// label19
			// 
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(347, 44);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(66, 12);
			this.label19.TabIndex = 56;
			this.label19.Text = "关键词4：";
			// 
			// txtKey4
			// 
			this.txtKey4.Location = new System.Drawing.Point(347, 62);
			this.txtKey4.Multiline = true;
			this.txtKey4.Name = "txtKey4";
			this.txtKey4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKey4.Size = new System.Drawing.Size(105, 300);
			this.txtKey4.TabIndex = 57;
			// 
			// ckEnd4
			// 
			this.ckEnd4.AutoSize = true;
			this.ckEnd4.Location = new System.Drawing.Point(347, 370);
			this.ckEnd4.Name = "ckEnd4";
			this.ckEnd4.Size = new System.Drawing.Size(50, 16);
			this.ckEnd4.TabIndex = 58;
			this.ckEnd4.Text = "尾词";
			this.ckEnd4.UseVisualStyleBackColor = true;
			// 
			// ckNeed4
			// 
			this.ckNeed4.AutoSize = true;
			this.ckNeed4.Location = new System.Drawing.Point(399, 370);
			this.ckNeed4.Name = "ckNeed4";
			this.ckNeed4.Size = new System.Drawing.Size(50, 16);
			this.ckNeed4.TabIndex = 59;
			this.ckNeed4.Text = "必用";
			this.ckNeed4.UseVisualStyleBackColor = true;
			// 
			// label20
			// 
			this.label20.AutoSize = true;
			this.label20.Location = new System.Drawing.Point(460, 44);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(66, 12);
			this.label20.TabIndex = 60;
			this.label20.Text = "关键词5：";
			// 
			// txtKey5
			// 
			this.txtKey5.Location = new System.Drawing.Point(460, 62);
			this.txtKey5.Multiline = true;
			this.txtKey5.Name = "txtKey5";
			this.txtKey5.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKey5.Size = new System.Drawing.Size(105, 300);
			this.txtKey5.TabIndex = 61;
			// 
			// ckEnd5
			// 
			this.ckEnd5.AutoSize = true;
			this.ckEnd5.Location = new System.Drawing.Point(460, 370);
			this.ckEnd5.Name = "ckEnd5";
			this.ckEnd5.Size = new System.Drawing.Size(50, 16);
			this.ckEnd5.TabIndex = 62;
			this.ckEnd5.Text = "尾词";
			this.ckEnd5.UseVisualStyleBackColor = true;
			// 
			// ckNeed5
			// 
			this.ckNeed5.AutoSize = true;
			this.ckNeed5.Location = new System.Drawing.Point(512, 370);
			this.ckNeed5.Name = "ckNeed5";
			this.ckNeed5.Size = new System.Drawing.Size(50, 16);
			this.ckNeed5.TabIndex = 63;
			this.ckNeed5.Text = "必用";
			this.ckNeed5.UseVisualStyleBackColor = true;
			// 
			// label21
			// 
			this.label21.AutoSize = true;
			this.label21.Location = new System.Drawing.Point(573, 44);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(66, 12);
			this.label21.TabIndex = 64;
			this.label21.Text = "关键词6：";
			// 
			// txtKey6
			// 
			this.txtKey6.Location = new System.Drawing.Point(573, 62);
			this.txtKey6.Multiline = true;
			this.txtKey6.Name = "txtKey6";
			this.txtKey6.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKey6.Size = new System.Drawing.Size(105, 300);
			this.txtKey6.TabIndex = 65;
			// 
			// ckEnd6
			// 
			this.ckEnd6.AutoSize = true;
			this.ckEnd6.Location = new System.Drawing.Point(573, 370);
			this.ckEnd6.Name = "ckEnd6";
			this.ckEnd6.Size = new System.Drawing.Size(50, 16);
			this.ckEnd6.TabIndex = 66;
			this.ckEnd6.Text = "尾词";
			this.ckEnd6.UseVisualStyleBackColor = true;
			// 
			// ckNeed6
			// 
			this.ckNeed6.AutoSize = true;
			this.ckNeed6.Location = new System.Drawing.Point(625, 370);
			this.ckNeed6.Name = "ckNeed6";
			this.ckNeed6.Size = new System.Drawing.Size(50, 16);
			this.ckNeed6.TabIndex = 67;
			this.ckNeed6.Text = "必用";
			this.ckNeed6.UseVisualStyleBackColor = true;
			// 
			// button7
			// 
			this.button7.Location = new System.Drawing.Point(8, 400);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(120, 23);
			this.button7.TabIndex = 68;
			this.button7.Text = "顺序组合";
			this.button7.UseVisualStyleBackColor = true;
			this.button7.Click += new System.EventHandler(this.button7_Click);
			// 
			// button8
			// 
			this.button8.Location = new System.Drawing.Point(136, 400);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(120, 23);
			this.button8.TabIndex = 69;
			this.button8.Text = "随机组合";
			this.button8.UseVisualStyleBackColor = true;
			this.button8.Click += new System.EventHandler(this.button8_Click);
			// 
			// tabGmail
			// 
			this.tabGmail.Controls.Add(this.button9);
			this.tabGmail.Controls.Add(this.txtGmailName);
			this.tabGmail.Controls.Add(this.label22);
			this.tabGmail.Location = new System.Drawing.Point(4, 22);
			this.tabGmail.Name = "tabGmail";
			this.tabGmail.Size = new System.Drawing.Size(696, 440);
			this.tabGmail.TabIndex = 4;
			this.tabGmail.Text = "Gmail名称";
			this.tabGmail.UseVisualStyleBackColor = true;
			// 
			// label22
			// 
			this.label22.AutoSize = true;
			this.label22.Location = new System.Drawing.Point(8, 14);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(138, 12);
			this.label22.TabIndex = 70;
			this.label22.Text = "单词列表(每行一个)：";
			// 
			// txtGmailName
			// 
			this.txtGmailName.Location = new System.Drawing.Point(8, 32);
			this.txtGmailName.Multiline = true;
			this.txtGmailName.Name = "txtGmailName";
			this.txtGmailName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtGmailName.Size = new System.Drawing.Size(400, 340);
			this.txtGmailName.TabIndex = 71;
			// 
			// button9
			// 
			this.button9.Location = new System.Drawing.Point(8, 382);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(120, 23);
			this.button9.TabIndex = 72;
			this.button9.Text = "生成Gmail名称";
			this.button9.UseVisualStyleBackColor = true;
			this.button9.Click += new System.EventHandler(this.button9_Click);
			// 
			// tabCode
			// 
			this.tabCode.Controls.Add(this.button13);
			this.tabCode.Controls.Add(this.button12);
			this.tabCode.Controls.Add(this.button16);
			this.tabCode.Controls.Add(this.button15);
			this.tabCode.Controls.Add(this.button10);
			this.tabCode.Controls.Add(this.button14);
			this.tabCode.Controls.Add(this.button11);
			this.tabCode.Controls.Add(this.txtCodeDest);
			this.tabCode.Controls.Add(this.label23);
			this.tabCode.Controls.Add(this.txtCodeSrc);
			this.tabCode.Controls.Add(this.label25);
			this.tabCode.Location = new System.Drawing.Point(4, 22);
			this.tabCode.Name = "tabCode";
			this.tabCode.Size = new System.Drawing.Size(696, 440);
			this.tabCode.TabIndex = 5;
			this.tabCode.Text = "代码转换";
			this.tabCode.UseVisualStyleBackColor = true;
			// 
			// label25
			// 
			this.label25.AutoSize = true;
			this.label25.Location = new System.Drawing.Point(8, 14);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(54, 12);
			this.label25.TabIndex = 73;
			this.label25.Text = "源代码：";
			this.label25.Click += new System.EventHandler(this.label25_Click);
			// 
			// txtCodeSrc
			// 
			this.txtCodeSrc.Location = new System.Drawing.Point(8, 32);
			this.txtCodeSrc.Multiline = true;
			this.txtCodeSrc.Name = "txtCodeSrc";
			this.txtCodeSrc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCodeSrc.Size = new System.Drawing.Size(680, 160);
			this.txtCodeSrc.TabIndex = 74;
			// 
			// label23
			// 
			this.label23.AutoSize = true;
			this.label23.Location = new System.Drawing.Point(8, 232);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(66, 12);
			this.label23.TabIndex = 75;
			this.label23.Text = "转换结果：";
			// 
			// txtCodeDest
			// 
			this.txtCodeDest.Location = new System.Drawing.Point(8, 250);
			this.txtCodeDest.Multiline = true;
			this.txtCodeDest.Name = "txtCodeDest";
			this.txtCodeDest.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCodeDest.Size = new System.Drawing.Size(680, 180);
			this.txtCodeDest.TabIndex = 76;
			// 
			// button11
			// 
			this.button11.Location = new System.Drawing.Point(8, 200);
			this.button11.Name = "button11";
			this.button11.Size = new System.Drawing.Size(80, 23);
			this.button11.TabIndex = 77;
			this.button11.Text = "首行转换";
			this.button11.UseVisualStyleBackColor = true;
			this.button11.Click += new System.EventHandler(this.button11_Click);
			// 
			// button14
			// 
			this.button14.Location = new System.Drawing.Point(94, 200);
			this.button14.Name = "button14";
			this.button14.Size = new System.Drawing.Size(80, 23);
			this.button14.TabIndex = 78;
			this.button14.Text = "逐行转换";
			this.button14.UseVisualStyleBackColor = true;
			this.button14.Click += new System.EventHandler(this.button14_Click);
			// 
			// button10
			// 
			this.button10.Location = new System.Drawing.Point(180, 200);
			this.button10.Name = "button10";
			this.button10.Size = new System.Drawing.Size(100, 23);
			this.button10.TabIndex = 79;
			this.button10.Text = "逐行生成文件";
			this.button10.UseVisualStyleBackColor = true;
			this.button10.Click += new System.EventHandler(this.button10_Click);
			// 
			// button15
			// 
			this.button15.Location = new System.Drawing.Point(286, 200);
			this.button15.Name = "button15";
			this.button15.Size = new System.Drawing.Size(80, 23);
			this.button15.TabIndex = 80;
			this.button15.Text = "翻译";
			this.button15.UseVisualStyleBackColor = true;
			this.button15.Click += new System.EventHandler(this.button15_Click);
			// 
			// button16
			// 
			this.button16.Location = new System.Drawing.Point(372, 200);
			this.button16.Name = "button16";
			this.button16.Size = new System.Drawing.Size(100, 23);
			this.button16.TabIndex = 81;
			this.button16.Text = "翻译并转换";
			this.button16.UseVisualStyleBackColor = true;
			this.button16.Click += new System.EventHandler(this.button16_Click);
			// 
			// button12
			// 
			this.button12.Location = new System.Drawing.Point(478, 200);
			this.button12.Name = "button12";
			this.button12.Size = new System.Drawing.Size(80, 23);
			this.button12.TabIndex = 82;
			this.button12.Text = "复制结果";
			this.button12.UseVisualStyleBackColor = true;
			this.button12.Click += new System.EventHandler(this.button12_Click);
			// 
			// button13
			// 
			this.button13.Location = new System.Drawing.Point(564, 200);
			this.button13.Name = "button13";
			this.button13.Size = new System.Drawing.Size(80, 23);
			this.button13.TabIndex = 83;
			this.button13.Text = "清空";
			this.button13.UseVisualStyleBackColor = true;
			this.button13.Click += new System.EventHandler(this.button13_Click);
			// 
			// tabNews
			// 
			this.tabNews.Controls.Add(this.btnNews);
			this.tabNews.Controls.Add(this.nNewsCnt);
			this.tabNews.Controls.Add(this.label28);
			this.tabNews.Controls.Add(this.button17);
			this.tabNews.Controls.Add(this.txtNewsTarget);
			this.tabNews.Controls.Add(this.label27);
			this.tabNews.Controls.Add(this.txtNewsInput2);
			this.tabNews.Controls.Add(this.label26);
			this.tabNews.Controls.Add(this.txtNewsInput1);
			this.tabNews.Controls.Add(this.label24);
			this.tabNews.Location = new System.Drawing.Point(4, 22);
			this.tabNews.Name = "tabNews";
			this.tabNews.Size = new System.Drawing.Size(696, 440);
			this.tabNews.TabIndex = 6;
			this.tabNews.Text = "新闻页生成";
			this.tabNews.UseVisualStyleBackColor = true;
			// 
			// label24
			// 
			this.label24.AutoSize = true;
			this.label24.Location = new System.Drawing.Point(8, 14);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(138, 12);
			this.label24.TabIndex = 84;
			this.label24.Text = "参数1(标题 网址)：";
			// 
			// txtNewsInput1
			// 
			this.txtNewsInput1.Location = new System.Drawing.Point(8, 32);
			this.txtNewsInput1.Multiline = true;
			this.txtNewsInput1.Name = "txtNewsInput1";
			this.txtNewsInput1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNewsInput1.Size = new System.Drawing.Size(335, 300);
			this.txtNewsInput1.TabIndex = 85;
			// 
			// label26
			// 
			this.label26.AutoSize = true;
			this.label26.Location = new System.Drawing.Point(353, 14);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(174, 12);
			this.label26.TabIndex = 86;
			this.label26.Text = "参数2(标题 图片 网址)：";
			// 
			// txtNewsInput2
			// 
			this.txtNewsInput2.Location = new System.Drawing.Point(353, 32);
			this.txtNewsInput2.Multiline = true;
			this.txtNewsInput2.Name = "txtNewsInput2";
			this.txtNewsInput2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtNewsInput2.Size = new System.Drawing.Size(335, 300);
			this.txtNewsInput2.TabIndex = 87;
			// 
			// label27
			// 
			this.label27.AutoSize = true;
			this.label27.Location = new System.Drawing.Point(8, 346);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(78, 12);
			this.label27.TabIndex = 88;
			this.label27.Text = "保存文件夹：";
			// 
			// txtNewsTarget
			// 
			this.txtNewsTarget.Location = new System.Drawing.Point(92, 342);
			this.txtNewsTarget.Name = "txtNewsTarget";
			this.txtNewsTarget.Size = new System.Drawing.Size(500, 21);
			this.txtNewsTarget.TabIndex = 89;
			// 
			// button17
			// 
			this.button17.Location = new System.Drawing.Point(598, 341);
			this.button17.Name = "button17";
			this.button17.Size = new System.Drawing.Size(80, 23);
			this.button17.TabIndex = 90;
			this.button17.Text = "浏览...";
			this.button17.UseVisualStyleBackColor = true;
			this.button17.Click += new System.EventHandler(this.button17_Click);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Location = new System.Drawing.Point(8, 376);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(78, 12);
			this.label28.TabIndex = 91;
			this.label28.Text = "生成文件数：";
			// 
			// nNewsCnt
			// 
			this.nNewsCnt.Location = new System.Drawing.Point(92, 372);
			this.nNewsCnt.Maximum = new decimal(new int[] {100000, 0, 0, 0});
			this.nNewsCnt.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.nNewsCnt.Name = "nNewsCnt";
			this.nNewsCnt.Size = new System.Drawing.Size(80, 21);
			this.nNewsCnt.TabIndex = 92;
			this.nNewsCnt.Value = new decimal(new int[] {10, 0, 0, 0});
			// 
			// btnNews
			// 
			this.btnNews.Location = new System.Drawing.Point(92, 404);
			this.btnNews.Name = "btnNews";
			this.btnNews.Size = new System.Drawing.Size(120, 23);
			this.btnNews.TabIndex = 93;
			this.btnNews.Text = "生成新闻页";
			this.btnNews.UseVisualStyleBackColor = true;
			this.btnNews.Click += new System.EventHandler(this.btnNews_Click);
			// 
			// tabReg
			// 
			this.tabReg.Controls.Add(this.lnHelp);
			this.tabReg.Controls.Add(this.lbRegState);
			this.tabReg.Controls.Add(this.btnReg);
			this.tabReg.Controls.Add(this.txtRegCode);
			this.tabReg.Controls.Add(this.label30);
			this.tabReg.Controls.Add(this.txtMachineCode);
			this.tabReg.Controls.Add(this.label29);
			this.tabReg.Location = new System.Drawing.Point(4, 22);
			this.tabReg.Name = "tabReg";
			this.tabReg.Size = new System.Drawing.Size(696, 440);
			this.tabReg.TabIndex = 7;
			this.tabReg.Text = "软件注册";
			this.tabReg.UseVisualStyleBackColor = true;
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(8, 24);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(54, 12);
			this.label29.TabIndex = 94;
			this.label29.Text = "机器码：";
			// 
			// txtMachineCode
			// 
			this.txtMachineCode.Location = new System.Drawing.Point(80, 20);
			this.txtMachineCode.Name = "txtMachineCode";
			this.txtMachineCode.ReadOnly = true;
			this.txtMachineCode.Size = new System.Drawing.Size(400, 21);
			this.txtMachineCode.TabIndex = 95;
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(8, 54);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(54, 12);
			this.label30.TabIndex = 96;
			this.label30.Text = "注册码：";
			// 
			// txtRegCode
			// 
			this.txtRegCode.Location = new System.Drawing.Point(80, 50);
			this.txtRegCode.Name = "txtRegCode";
			this.txtRegCode.Size = new System.Drawing.Size(400, 21);
			this.txtRegCode.TabIndex = 97;
			// 
			// btnReg
			// 
			this.btnReg.Location = new System.Drawing.Point(490, 49);
			this.btnReg.Name = "btnReg";
			this.btnReg.Size = new System.Drawing.Size(80, 23);
			this.btnReg.TabIndex = 98;
			this.btnReg.Text = "注册";
			this.btnReg.UseVisualStyleBackColor = true;
			this.btnReg.Click += new System.EventHandler(this.btnReg_Click);
			// 
			// lbRegState
			// 
			this.lbRegState.AutoSize = true;
			this.lbRegState.Location = new System.Drawing.Point(80, 84);
			this.lbRegState.Name = "lbRegState";
			this.lbRegState.Size = new System.Drawing.Size(200, 12);
			this.lbRegState.TabIndex = 99;
			this.lbRegState.Text = "注册状态：未注册";
			// 
			// lnHelp
			// 
			this.lnHelp.AutoSize = true;
			this.lnHelp.Location = new System.Drawing.Point(80, 114);
			this.lnHelp.Name = "lnHelp";
			this.lnHelp.Size = new System.Drawing.Size(200, 12);
			this.lnHelp.TabIndex = 100;
			this.lnHelp.Text = "如何获得注册码?";
			this.lnHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnHelp_LinkClicked);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(704, 466);
			this.Controls.Add(this.tabCtl);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "淘宝工具";
			this.Activated += new System.EventHandler(this.Form1_Activated);
			this.Click += new System.EventHandler(this.Form1_Click);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Validated += new System.EventHandler(this.Form1_Validated);
			this.tabCtl.ResumeLayout(false);
			this.tabLog.ResumeLayout(false);
			this.tabLog.PerformLayout();
			this.tabSet.ResumeLayout(false);
			this.tabSet.PerformLayout();
			this.tabKey.ResumeLayout(false);
			this.tabKey.PerformLayout();
			this.tabTKD.ResumeLayout(false);
			this.tabTKD.PerformLayout();
			this.tabGmail.ResumeLayout(false);
			this.tabGmail.PerformLayout();
			this.tabCode.ResumeLayout(false);
			this.tabCode.PerformLayout();
			this.tabNews.ResumeLayout(false);
			this.tabNews.PerformLayout();
			this.tabReg.ResumeLayout(false);
			this.tabReg.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nCntPerDay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nKeyCnt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nDoCnt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nTDKcnt)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nNewsCnt)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			try
			{
				DataBase DB=new DataBase();
				DataSet ds=DB.ExecuteCmd4DataSet(new OleDb.OleDbCommand("select [name],[value] from [var]"));
				foreach(DataRow row in ds.Tables[0].Rows)
				{
					string value=row["value"].ToString();
					switch(row["name"].ToString())
					{
						case "news_title":
							this.txtTitle.Text=value;
							break;
						case "news_line":
							this.txtLine.Text=value;
							break;
						case "all_dir":
							this.ckAllDir.Checked=value.Equals("1");
							break;
						case "cnt_per_day":
							this.nCntPerDay.Value=decimal.Parse(value);
							break;
						case "date_fanxiang":
							this.ckFanXiang.Checked=value.Equals("1");
							break;
					}
				}
			}
			catch(Exception er)
			{
				ShowLog(er.Message,101);
			}
			LoadNewsCnt();
			try
			{
				GetRegInfo();
				ShowRegInfo();
			}
			catch(Exception er)
			{
				ShowLog(er.Message,101);
			}
			RegisterHotKey(this.Handle,100,KeyModifiers.Control|KeyModifiers.Alt,Keys.T);
			try
			{
				CheckUpdate();
			}
			catch(Exception er)
			{
				ShowLog(er.Message,101);
			}
			try
			{
				CheckRegInfo();
			}
			catch(Exception er)
			{
				ShowLog(er.Message,101);
			}
		}

		protected override void WndProc(ref Message m)
		{
			const int WM_HOTKEY=0x0312;
			if(m.Msg==WM_HOTKEY&&m.WParam.ToInt32()==100)
			{
				if(bHide)
					menuItem3_Click_1(this,EventArgs.Empty);
				else
					HideMain();
			}
			base.WndProc(ref m);
		}

		public void ShowLog(string msg,int level)
		{
			if(this.InvokeRequired)
			{
				this.BeginInvoke(new Action<string,int>(ShowLog),new object[]{msg,level});
				return;
			}
			this.txtLog.AppendText(DateTime.Now.ToString("HH:mm:ss")+" "+msg+"\r\n");
		}

		private void HideMain()
		{
			this.Hide();
			bHide=true;
		}

		private void ExitApp()
		{
			bStop=true;
			this.notifyIcon1.Visible=false;
			this.Closing-=new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			Application.Exit();
		}

		/// <summary>
		/// reg_info: [0]机器码 [1]注册码 [2]-[4]验证用的随机数 [5]服务器的验证结果 [6]注册状态
		/// </summary>
		private void GetRegInfo()
		{
			reg_info[0]=MC();
			DataBase DB=new DataBase();
			object reg_code=DB.ExecuteCmdScalar(new OleDb.OleDbCommand("select [value] from [var] where [name]='reg_code'"));
			reg_info[1]=reg_code==null?"":reg_code.ToString();
			Random rd=new Random((int)DateTime.Now.Ticks);
			reg_info[2]=rd.Next(1,1000).ToString();
			reg_info[3]=rd.Next(1,1000).ToString();
			reg_info[4]=rd.Next(1,1000).ToString();
		}

		private void ShowRegInfo()
		{
			this.txtMachineCode.Text=reg_info[0];
			this.txtRegCode.Text=reg_info[1];
			this.lbRegState.Text=CheckRegInfoLocal()?"注册状态：已注册":"注册状态：未注册";
		}

		private void NoReg()
		{
			this.tabCtl.SelectedTab=this.tabReg;
			MessageBox.Show(this,"软件尚未注册，请输入注册码进行注册");
		}

		private bool CheckRegInfoLocal()
		{
			return bCheckRegInfo&&st!=null&&reg_info[6].Equals("1");
		}

		private string GetCpuID()
		{
			ManagementClass mc=new ManagementClass("Win32_Processor");
			ManagementObjectCollection moc=mc.GetInstances();
			string strCpuID="";
			foreach(ManagementObject mo in moc)
			{
				strCpuID=mo["ProcessorId"].ToString();
				break;
			}
			return strCpuID;
		}

		private string GetDiskVolumeSerialNumber()
		{
			ManagementObject disk=new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
			disk.Get();
			return disk.GetPropertyValue("VolumeSerialNumber").ToString();
		}

		private string TransGName(string gname)
		{
			return WebUtility.HtmlDecode(gname).Trim();
		}

		private string Post(string url,string para)
		{
			byte[] data=System.Text.Encoding.UTF8.GetBytes(para);
			HttpWebRequest httpRequest=(HttpWebRequest)WebRequest.Create(url);
			httpRequest.Method="POST";
			httpRequest.ContentType="application/x-www-form-urlencoded";
			httpRequest.ContentLength=data.Length;
			Stream requestStream=httpRequest.GetRequestStream();
			requestStream.Write(data,0,data.Length);
			requestStream.Close();
			HttpWebResponse httpResponse=(HttpWebResponse)httpRequest.GetResponse();
			StreamReader Reader=new StreamReader(httpResponse.GetResponseStream(),System.Text.Encoding.UTF8);
			string rs=Reader.ReadToEnd();
			Reader.Close();
			httpResponse.Close();
			return rs;
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			if(bStart)
				return;
			bStart=true;
			bStop=false;
			SearchGoods();
			//搜索中关闭窗口时,Mono的DoEvents会吞掉退出消息
			if(this.IsDisposed)
				Environment.Exit(0);
		}

		/// <summary>
		/// 依次搜索每个采集项目的淘宝店铺
		/// </summary>
		private void SearchGoods()
		{
			DataBase DB=new DataBase();
			DataSet ds=DB.ExecuteCmd4DataSet(new OleDb.OleDbCommand("select url from proj order by pid"));
			foreach(DataRow row in ds.Tables[0].Rows)
			{
				if(bStop)
					break;
				FindGoodsTB(row["url"].ToString());
			}
			bStart=false;
			ShowLog("商品搜索已结束",1);
		}

		private void menuItem14_Click(object sender, System.EventArgs e)
		{
			new Project(0).ShowDialog(this);
		}
	}
}
