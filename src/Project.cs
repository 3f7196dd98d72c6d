/*
 * Shows a dialog that adds or edits a row of the proj table, holding a name, a URL and include and
 * exclude lists. The id passed to the constructor picks the mode, and Project_Load fills the
 * fields when a row with that id exists. The save button checks the input, then inserts or updates
 * through DataBase and closes the dialog with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Taobao
{
    public class Project : Form
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Project));
            this.label1 = new System.Windows.Forms.Label();
            this.txtProjName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtInclude = new System.Windows.Forms.TextBox();
            this.txtExclude = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "项目名称：";
            // 
            // txtProjName
            // 
            this.txtProjName.Location = new System.Drawing.Point(80, 17);
            this.txtProjName.Name = "txtProjName";
            this.txtProjName.Size = new System.Drawing.Size(483, 21);
            this.txtProjName.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "网站地址：";
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(80, 46);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(483, 21);
            this.txtUrl.TabIndex = 3;
            this.txtUrl.Text = "http://";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(9, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 65);
            this.label3.TabIndex = 4;
            this.label3.Text = "网址必须包含字符串(每行1个)：";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(9, 178);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 72);
            this.label4.TabIndex = 5;
            this.label4.Text = "网址不能包含字符串(每行1个)：";
            // 
            // txtInclude
            // 
            this.txtInclude.Location = new System.Drawing.Point(80, 77);
            this.txtInclude.Multiline = true;
            this.txtInclude.Name = "txtInclude";
            this.txtInclude.Size = new System.Drawing.Size(483, 95);
            this.txtInclude.TabIndex = 6;
            // 
            // txtExclude
            // 
            this.txtExclude.Location = new System.Drawing.Point(80, 178);
            this.txtExclude.Multiline = true;
            this.txtExclude.Name = "txtExclude";
            this.txtExclude.Size = new System.Drawing.Size(483, 92);
            this.txtExclude.TabIndex = 7;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(205, 276);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(83, 23);
            this.button1.TabIndex = 8;
            this.button1.Text = "保存";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(318, 276);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(83, 23);
            this.button2.TabIndex = 9;
            this.button2.Text = "取消";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Project
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(575, 309);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtExclude);
            this.Controls.Add(this.txtInclude);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtProjName);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Project";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加采集项目";
            this.Load += new System.EventHandler(this.Project_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label label1;
        private TextBox txtProjName;
        private Label label2;
        private TextBox txtUrl;
        private Label label3;
        private Label label4;
        private TextBox txtInclude;
        private TextBox txtExclude;
        private Button button1;
        private Button button2;
        /// <summary>
        /// A pid of 0 means a new project, and a positive pid is the proj row being edited.
        /// Project_Load resets pid to 0 when no row has that id, so a later save inserts a new row.
        /// </summary>
        private int pid;
        public Project(int id)
        {
            InitializeComponent();
            pid = id;
        }

        private void Project_Load(object sender, EventArgs e)
        {
            // Uses the shared-connection path of DataBase: Open, then ExecuteCmd4Reader, then the
            // reader is closed before db.Close.
            if (pid > 0)
            {
                DataBase db = new DataBase();
                OleDbCommand cmd = new OleDbCommand("select pname,url,include,exclude from proj where pid=" + pid);
                db.Open();
                OleDbDataReader rd = db.ExecuteCmd4Reader(cmd);
                if (rd.Read())
                {
                    txtProjName.Text = rd.GetString(0);
                    txtUrl.Text = rd.GetString(1);
                    txtInclude.Text = rd.GetString(2);
                    txtExclude.Text = rd.GetString(3);
                    this.Text = "修改采集项目";
                }
                else
                    pid = 0;
                rd.Close();
                db.Close();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (txtProjName.Text.Trim().Length < 1)
            {
                MessageBox.Show(this, "采集项目名称不能为空");
                txtProjName.Focus();
                return;
            }
            if (txtUrl.Text.Trim().Length < 1)
            {
                MessageBox.Show(this, "采集项目URL网址不能为空");
                txtUrl.Focus();
                return;
            }
            if (!txtUrl.Text.Trim().StartsWith("http://")
                && !txtUrl.Text.Trim().StartsWith("HTTP://"))
            {
                MessageBox.Show(this, "采集项目URL网址必须以http://开头");
                txtUrl.Focus();
                return;
            }

            if (pid == 0)
            {
                DataBase db = new DataBase();
                // The ? placeholders are positional, so the values must be added in the same order
                // as the columns in the SQL. Single quotes are removed from every value before it
                // is saved.
                OleDbCommand cmd = new OleDbCommand("insert into proj(pname,url,include,exclude) values(?,?,?,?)");
                cmd.Parameters.AddWithValue("?", txtProjName.Text.Trim().Replace("'", ""));
                cmd.Parameters.AddWithValue("?", txtUrl.Text.Trim().Replace("'", ""));
                cmd.Parameters.AddWithValue("?", txtInclude.Text.Trim().Replace("'", ""));
                cmd.Parameters.AddWithValue("?", txtExclude.Text.Trim().Replace("'", ""));
                db.ExecuteCmdNonQuery(cmd);
                MessageBox.Show(this, "采集项目[" + txtProjName.Text.Trim() + "]添加成功");
            }
            else
            {
                DataBase db = new DataBase();
                // pid is placed into the SQL text as an integer, and the edited fields are bound
                // as parameters in the same order as in the insert.
                OleDbCommand cmd = new OleDbCommand("update proj set pname=?,url=?,include=?,exclude=? where pid=" + pid);
                cmd.Parameters.AddWithValue("?", txtProjName.Text.Trim().Replace("'", ""));
                cmd.Parameters.AddWithValue("?", txtUrl.Text.Trim().Replace("'", ""));
                cmd.Parameters.AddWithValue("?", txtInclude.Text.Trim().Replace("'", ""));
                cmd.Parameters.AddWithValue("?", txtExclude.Text.Trim().Replace("'", ""));
                db.ExecuteCmdNonQuery(cmd);
                MessageBox.Show(this, "采集项目[" + txtProjName.Text.Trim() + "]修改成功");
            }
            // ExecuteCmdNonQuery throws on failure, so this line runs only after the insert or
            // update has succeeded.
            this.DialogResult = DialogResult.OK;
        }
    }
}
