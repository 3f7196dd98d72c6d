/*
 * Turns pasted text into per-line output: each non-blank input line passes through ChangeCode or
 * ChangeACode and is then joined into txtCodeDest or written to its own numbered .txt file. One
 * translate handler shows the strings picked from a web translator's reply, and the other also
 * runs them through ChangeCode. The news part turns two tab-separated lists into HTML link and
 * picture fragments and writes nNewsCnt files of random picks, keeping the count in news.ini.
 * DataBase wraps OLE DB access to a Jet file beside the executable, and most of its methods open
 * and close a connection on each call.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.OleDb;
using System.IO;
using System.Management;
namespace Taobao
{
    public partial class Form1
    {
        /// <summary>
        /// 按不同编码方式处理代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button10_Click(object sender, EventArgs e)
        {
            // Every code-processing handler first checks CheckRegInfoLocal and calls NoReg instead
            // of doing any work when that check fails.
            if (!CheckRegInfoLocal())
            {
                NoReg();
                return;
            }
            FolderBrowserDialog d = new FolderBrowserDialog();
            // The dialog starts in the program folder, and cancelling it returns before any file
            // is written.
            d.SelectedPath = Application.StartupPath;
            string f = "";
            if (d.ShowDialog(this) == DialogResult.OK)
            {
                f = d.SelectedPath;
            }
            else
            {
                return;
            }
            // Output files are numbered from 1 in input order and count only non-blank lines, so
            // blank lines leave no gaps: the lines "a", "", "b" give 1.txt and 2.txt.
            int i = 1;
            string srcStrs = txtCodeSrc.Text.Trim();
            // Splitting on both '\n' and '\r' leaves an empty entry inside every Windows line
            // break, and the trim and length check below drop those entries.
            foreach (string src1 in srcStrs.Split(new char[] { '\n', '\r' }))
            {
                string str1 = src1.Trim();
                if (str1.Length > 0)
                {
                    string dst1 = ChangeACode(str1);
                    // Each file is overwritten, so a second run into the same folder replaces
                    // 1.txt, 2.txt and so on, but higher-numbered files left by a longer earlier
                    // run remain.
                    StreamWriter sw = new StreamWriter(f + "\\" + i + ".txt", false);
                    sw.WriteLine(dst1);
                    sw.Close();
                    i++;
                }
            }
            
            // Opens the chosen folder in the shell so the user sees the new files.
            System.Diagnostics.Process.Start(f);
            ShowLog("处理完成...", 1);
        }

        /// <summary>
        /// 清空上面的文本框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button13_Click(object sender, EventArgs e)
        {
            txtCodeSrc.Text = "";
        }

        /// <summary>
        /// 逐行转换代码并显示结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button14_Click(object sender, EventArgs e)
        {
            if (!CheckRegInfoLocal())
            {
                NoReg();
                return;
            }
            string str1 = txtCodeSrc.Text.Trim();
            // StringSplitOptions.None keeps the empty entries that CRLF breaks produce, and the
            // length test in the loop skips them.
            string[] strs = str1.Split(new char[] { '\n', '\r' }, StringSplitOptions.None);
            string result="";
            for (int i = 0; i < strs.Length; i++)
            {
                string str2 = strs[i].Trim();
                if (str2.Length > 0)
                {
                    string str3 = ChangeCode(str2);
                    // Each converted line ends with a bare '\n', so the result has one line per
                    // non-blank input line and a trailing '\n'.
                    result += str3 + "\n";
                }
            }
            txtCodeDest.Text = result;
            ShowLog("处理完成...", 1);
        }

        /// <summary>
        /// GOOGLE 翻译数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button15_Click(object sender, EventArgs e)
        {
            if (!CheckRegInfoLocal())
            {
                NoReg();
                return;
            }
            string str1 = txtCodeSrc.Text.Trim();
            // The text is sent as form field q, escaped as form data, so spaces go as %20 and
            // characters such as & + % = stay part of the text.
            string para1 = "q=" + Uri.EscapeDataString(str1);
            string src1 = Post("http://translate.google.cn/translate_a/t?client=t&hl=en&sl=en&tl=ja&ie=UTF-8&oe=UTF-8&multires=1&oc=2&otf=1&rom=1&ssel=0&tsel=0&pc=1", para1);
            // The reply is cut at the first "]]," and the text after each '["' up to the next
            // quote is appended in order. For a reply starting [["A","B"]], the cut leaves
            // [["A","B", the first '["' is found at index 1, "A" is kept, and no further '["'
            // follows, so the result is "A".
            int index1 = src1.IndexOf("]],");
            if (index1 < 0)
            {
                ShowLog("翻译出错,返回的数据格式不正确", 1);
                return;
            }
            src1 = src1.Substring(0, index1);
            int index2 = src1.IndexOf("[\"");
            str1 = "";
            while (index2 > 0)
            {
                src1 = src1.Substring(index2 + 2);
                str1 += src1.Substring(0, src1.IndexOf("\""));
                index2 = src1.IndexOf("[\"");
            }
            // Line breaks arrive escaped as backslash-n and backslash-r, so they are turned into
            // real breaks before the text is shown.
            str1 = str1.Replace("\\n", "\n").Replace("\\r", "\r");
            txtCodeDest.Text = str1;
        }

        /// <summary>
        /// 自动翻译数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button16_Click(object sender, EventArgs e)
        {
            if (!CheckRegInfoLocal())
            {
                NoReg();
                return;
            }
            // Sends the same request and parses the reply the same way as button15_Click, but the
            // translated text then goes through the per-line ChangeCode pass instead of straight
            // into txtCodeDest.
            string str1 = txtCodeSrc.Text.Trim();
            string para1 = "q=" + Uri.EscapeDataString(str1);
            string src1 = Post("http://translate.google.cn/translate_a/t?client=t&hl=en&sl=en&tl=ja&ie=UTF-8&oe=UTF-8&multires=1&oc=2&otf=1&rom=1&ssel=0&tsel=0&pc=1", para1);
            int index1 = src1.IndexOf("]],");
            if (index1 < 0)
            {
                ShowLog("翻译出错,返回的数据格式不正确", 1);
                return;
            }
            src1 = src1.Substring(0, index1);
            int index2 = src1.IndexOf("[\"");
            str1 = "";
            while (index2 > 0)
            {
                src1 = src1.Substring(index2 + 2);
                str1 += src1.Substring(0, src1.IndexOf("\""));
                index2 = src1.IndexOf("[\"");
            }
            str1 = str1.Replace("\\n", "\n").Replace("\\r", "\r");

            string strs = "";
            // Each translated line is converted on its own, and empty pieces from CRLF breaks are
            // skipped.
            foreach (string src2 in str1.Split(new char[] { '\n', '\r' }))
            {
                string str2 = src2.Trim();
                if (str2.Length > 0)
                {
                    string str3 = ChangeCode(str2);
                    strs = strs + str3 + "\n";
                }
            }
            // Clearing the box and then calling AppendText leaves the caret at the end of the new
            // text.
            txtCodeDest.Text = "";
            txtCodeDest.AppendText(strs);
            ShowLog("处理完成...", 1);
        }

        private void label25_Click(object sender, EventArgs e)
        {

        }

        #region 自动生成新闻页
        /// <summary>
        /// 选择保存目标文件夹
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button17_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fileDialog = new FolderBrowserDialog();
            // Only a confirmed choice changes txtNewsTarget, and cancelling keeps the previous
            // folder.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                txtNewsTarget.Text = fileDialog.SelectedPath;
            }
        }

        /// <summary>
        /// 将生成文件数量保存到news.ini中
        /// </summary>
        private void SaveNewsCnt()
        {
            string strValue = nNewsCnt.Value.ToString();

            // news.ini holds only the count on its first line, and each save rewrites the file in
            // UTF-8.
            StreamWriter f1 = new StreamWriter(Application.StartupPath + "\\news.ini", false, Encoding.UTF8);
            f1.WriteLine(strValue);
            f1.Close();
        }

        /// <summary>
        /// 读取news.ini文件到生成文件数量
        /// </summary>
        private void LoadNewsCnt()
        {
            // Any failure is swallowed and leaves nNewsCnt unchanged. This covers a missing file,
            // an empty file (read as an empty line), text that doesn't parse as a number, and a
            // number outside the control's range.
            try
            {
                StreamReader f1 = new StreamReader(Application.StartupPath + "\\news.ini", Encoding.UTF8);
                string strValue = (f1.ReadLine() ?? "").Trim();
                f1.Close();
                try
                {
                    decimal value = decimal.Parse(strValue);
                    nNewsCnt.Value = value;
                }
                catch (Exception)
                {
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 处理用户输入的数据
        /// </summary>
        /// <param name="src1"></param>
        /// <returns></returns>
        private string ProcessNewsSrc(string src1)
        {
            // Each Replace pass halves the tab runs, and the loop repeats until no double tab is
            // left: four tabs become two and then one, so empty columns can't shift later fields.
            // Inputs are trimmed before this call, so a run can't start at index 0, where the > 0
            // test would miss it.
            while (src1.IndexOf("\t\t") > 0)
                src1 = src1.Replace("\t\t", "\t");
            return src1;
        }

        /// <summary>
        /// 按用户指定参数生成新闻页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNews_Click(object sender, EventArgs e)
        {
            // The count is saved before any input check, so it is kept even when generation stops
            // on a missing input.
            SaveNewsCnt();

            string strInput1 = txtNewsInput1.Text.Trim();
            if (strInput1.Length < 1)
            {
                MessageBox.Show(this,"请输入参数1，每行一条记录");
                return;
            }

            string strInput2 = txtNewsInput2.Text.Trim();
            if (strInput2.Length < 1)
            {
                MessageBox.Show(this, "请输入参数2，每行一条记录");
                return;
            }

            string strTarget = txtNewsTarget.Text.Trim();
            if (strTarget.Length < 1)
            {
                MessageBox.Show(this,"请选择要保存输出文件的文件夹");
                return;
            }

            // DoEvents between steps lets the form repaint and show ShowLog messages while this
            // work runs on the UI thread.
            Application.DoEvents();

            strInput1 = ProcessNewsSrc(strInput1);
            Application.DoEvents();
            strInput2 = ProcessNewsSrc(strInput2);
            Application.DoEvents();
            string[] strs1, strs2;
            strs1 = NewsGetRealLine(strInput1);
            Application.DoEvents();
            strs2 = NewsGetRealLine(strInput2);
            Application.DoEvents();
            //对1处理
            for (int i = 0; i < strs1.Length; i++)
            {
                string str1 = strs1[i];
                int index1 = str1.IndexOf("\t");
                if (index1 < 0)
                    index1 = str1.IndexOf("http://");
                if (index1 > 0)
                {
                    string url1 = str1.Substring(0, index1);
                    string strdst = str1.Substring(index1).TrimStart();
                    strs1[i] = "<a href=\"" + strdst + "\">" + url1 + "</a><br/>";
                }
                else
                {
                    strs1[i] = str1 + "<br/>";
                }
            }
            ShowLog("输入参数1处理完成", 1);
            Application.DoEvents();
            //对2处理
            for (int j = 0; j < strs2.Length; j++)
            {
                string str1 = strs2[j].Trim();
                string[] sstr1 = str1.Split(new char[] { '\t' });
                string title1 = "";
                string img1 = "";
                string url1 = "";
                // Part-2 columns are title, image and URL in that order. A missing column throws
                // IndexOutOfRangeException, which is caught so that field stays empty, and any
                // columns after the third are ignored.
                try
                {
                    title1 = sstr1[0];
                }catch(Exception){}
                try
                {
                    img1 = sstr1[1];
                }
                catch (Exception) { }
                try
                {
                    url1 = sstr1[2];
                }
                catch (Exception) { }

                // Each part-2 entry becomes an image capped at 180 pixels that links to the URL,
                // with the title as a text link below it.
                strs2[j] = "<a href=\"" + url1 + "\"><img style=\"max-width: 180px;max-height: 180px; width: expression(this.width > 180 && this.width > this.height ? 180 : true);height: expresion(this.height > 180 ? 180 : true);\"  src=\"" + img1 + "\"></a><br><a href=\"" + url1 + "\">" + title1 + "</a>";

            }
            ShowLog("输入参数2处理完成", 1);
            Application.DoEvents();

            //生成文件过程

            Random r = new Random((int)DateTime.Now.Ticks);
            int cnt = (int)(nNewsCnt.Value);
            // n is drawn once per run, from 5 to 10 inclusive, so every file in the run gets the
            // same number of part-1 lines.
            int n = r.Next(5, 11);
            for (int i = 1; i <= cnt; i++)
            {
                string strFile = strTarget + "\\" + i + ".txt";
                ShowLog("正在生成文件：" + strFile, 1);
                Application.DoEvents();
                // except stores the indexes already used, in the form ",3,7,", so a lookup for
                // ",k," can't match part of a longer number such as 13.
                string except = ",";
                StreamWriter fs = new StreamWriter(strFile,false,Encoding.UTF8);
                fs.WriteLine("");
                for (int j = 0; j < n; j++)
                {
                    int k = r.Next(0, strs1.Length);
                    // Each part-1 index is used at most once per file unless the list has fewer
                    // than n lines, in which case repeats are allowed from the start. A repeated
                    // draw undoes the step with j-- and draws again, so with 8 lines and n = 8 the
                    // loop runs until every line has been picked.
                    if (except.IndexOf("," + k + ",") < 0 || strs1.Length < n)
                    {
                        except += k + ",";
                        fs.WriteLine(strs1[k]);
                    }
                    else
                        j--;
                }
                // except is reset for the picture grid but not between its three rows, so pictures
                // are unique across the whole grid. Each row's threshold (3, 6, 9) is the number
                // of pictures placed by the end of that row, and a shorter list allows repeats in
                // that row. With 7 entries, rows one and two hold six different pictures and row
                // three may repeat any of the seven.
                except = ",";
                fs.WriteLine("<div style=\"width:740px;\">");
                for (int j1 = 0; j1 < 3; j1++)
                {
                    int k = r.Next(0, strs2.Length);
                    if (except.IndexOf("," + k + ",") < 0 || strs2.Length < 3)
                    {
                        except += k + ",";
                        fs.WriteLine("<ul style=\"width:30%; height:280px; float:left; text-align:center;\">" + strs2[k] + "</ul>");
                    }
                    else
                        j1--;
                }
                fs.WriteLine("<br class=\"clearBoth\">");
                for (int j2 = 0; j2 < 3; j2++)
                {
                    int k = r.Next(0, strs2.Length);
                    if (except.IndexOf("," + k + ",") < 0 || strs2.Length < 6)
                    {
                        except += k + ",";
                        fs.WriteLine("<ul style=\"width:30%; height:280px; float:left; text-align:center;\">" + strs2[k] + "</ul>");
                    }
                    else
                        j2--;
                }
                fs.WriteLine("<br class=\"clearBoth\">");
                for (int j3 = 0; j3 < 3; j3++)
                {
                    int k = r.Next(0, strs2.Length);
                    if (except.IndexOf("," + k + ",") < 0 || strs2.Length < 9)
                    {
                        except += k + ",";
                        fs.WriteLine("<ul style=\"width:30%; height:280px; float:left; text-align:center;\">" + strs2[k] + "</ul>");
                    }
                    else
                        j3--;
                }
                fs.WriteLine("</div>");
                fs.WriteLine("<br class=\"clearBoth\">");

                fs.Close();
            }
            ShowLog("所有新闻文件生成成功", 1);
        }
        /// <summary>
        /// Splits on '\n' only, trims each line, and returns the non-blank lines in order, counting
        /// them first so the array is sized exactly. Trimming also removes the '\r' of CRLF text:
        /// "a\r\n\r\nb" splits to "a\r", "\r", "b" and returns {"a","b"}.
        /// </summary>
        private string[] NewsGetRealLine(string src1)
        {
            string[] s1 = src1.Split(new char[] { '\n' });
            int cnt = 0;
            for (int i1=0;i1<s1.Length;i1++)
            {
                s1[i1] = s1[i1].Trim();
                if (s1[i1].Length > 0)
                    cnt++;
            }
            string[] rs1 = new string[cnt];
            int j = 0, k = 0;
            while (j<s1.Length)
            {
                if (s1[j].Length > 0)
                    rs1[k++] = s1[j];
                j++;
            }
            return rs1;
        }
        #endregion

        /// <summary>
        /// Each modifier has its own bit, so values combine with |: Control | Shift is 6.
        /// </summary>
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            Windows = 8
        }
    }
    /// <summary>
    /// Holds the connection string for a Jet file in the program folder. The shared con is used by
    /// Open, Close, ExecuteCmd4Reader, ExecuteCmdNonQuery, ExecuteCmdScalar and the two-argument
    /// ExecuteCmd4DataSet, while the remaining methods open a new local connection on each call.
    /// </summary>
    public class DataBase
    {
        private string strConn;
        private OleDbConnection con;
        public DataBase()
        {
            // The default constructor targets config.mdb in the program folder.
            strConn = "Provider = Microsoft.Jet.Oledb.4.0;Data Source = " + Application.StartupPath + "\\config.mdb" + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER";
            con = new OleDbConnection(strConn);
        }
        public DataBase(string conStr)
        {
            // conStr is a file name relative to Application.StartupPath, not a full connection
            // string.
            strConn = "Provider = Microsoft.Jet.Oledb.4.0;Data Source = " + Application.StartupPath + "\\" + conStr + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER";
            con = new OleDbConnection(strConn);
        }
        public DataBase(string conStr,string pwd)
        {
            // Works like the one-argument constructor, but the password comes from the caller.
            strConn = "Provider = Microsoft.Jet.Oledb.4.0;Data Source = " + Application.StartupPath + "\\" + conStr + ";Jet OLEDB:Database Password=" + pwd;
            con = new OleDbConnection(strConn);
        }
        public void Open()
        {
            con.Open();
        }
        public DataSet ExecuteCmd4DataSet(OleDbCommand cmd, string dataMember)
        {
            cmd.Connection = con;
            // This opens the shared con itself, so con must not already be open after a call to
            // Open, because opening an open OleDbConnection throws.
            con.Open();
            OleDbDataAdapter ada = new OleDbDataAdapter(cmd);
            DataSet ds = new DataSet();
            try
            {
                ada.Fill(ds, dataMember);
            }
            finally
            {
                con.Close();
            }
            return ds;
        }
        public void Close()
        {
            con.Close();
        }
        public OleDbDataReader ExecuteCmd4Reader(OleDbCommand cmd)
        {
            // This doesn't open con: the caller must call Open first, read the reader, close it,
            // and then call Close.
            cmd.Connection = con;
            OleDbDataReader dr = cmd.ExecuteReader();
            return dr;
        }
        /// <summary>
        /// ExecuteCmdNonQuery 修改更新特定的数据，内定参数为 OleDbCommand cmd
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public int ExecuteCmdNonQuery(OleDbCommand cmd)
        {
            cmd.Connection = con;
            // Opens con for this one command and closes it in finally, even when execution throws.
            // Errors are rethrown as a plain Exception with the same message, and a successful
            // call returns the number of affected rows.
            con.Open();
            int retValue = 0;
            try
            {
                retValue = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
            return retValue;
        }
        /// <summary>
        /// ExecuteCmd4DataSet根据制定的数据返回 DataSet
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public DataSet ExecuteCmd4DataSet(OleDbCommand cmd)
        {
            // Unlike the two-argument overload, this one uses its own local connection, so it
            // doesn't depend on the state of con.
            OleDbConnection con = new OleDbConnection(strConn);
            cmd.Connection = con;
            con.Open();
            OleDbDataAdapter ada = new OleDbDataAdapter(cmd);
            DataSet ds = new DataSet();
            try
            {
                ada.Fill(ds);
            }
            finally
            {
                con.Close();
            }
            return ds;
        }
        public object ExecuteCmdScalar(OleDbCommand cmd)
        {
            cmd.Connection = con;
            con.Open();
            // ExecuteScalar gives the first column of the first row, or null when there are no
            // rows.
            object ret;
            try
            {
                ret = cmd.ExecuteScalar();
            }
            finally
            {
                con.Close();
            }
            return ret;
        }
        /// <summary>
        /// ExecuteCmds提供OleDbCommand[] 数组功能
        /// </summary>
        /// <param name="cmds"></param>
        /// <returns></returns>
        public int ExecuteCmds(OleDbCommand[] cmds)
        {
            // All commands run on one new connection inside one transaction. On an OleDbException
            // every earlier command is rolled back and the message is rethrown, and success
            // returns 0, not a row count.
            OleDbConnection con = new OleDbConnection(strConn);
            try
            {
                con.Open();
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }
            OleDbTransaction tran = con.BeginTransaction();
            try
            {
                foreach (OleDbCommand cmd in cmds)
                {
                    cmd.Connection = con;
                    cmd.Transaction = tran;
                    cmd.ExecuteNonQuery();
                }
                tran.Commit();
                return 0;
            }
            catch (OleDbException ex)
            {
                tran.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }
        /// <summary>
        /// ExecuteNonQuery 全名为 ExecuteOleDbNonQuery
        /// </summary>
        /// <param name="strOleDb"></param>
        /// <returns></returns>
        public int ExecuteNonQuery(string strOleDb)
        {
            // Runs one SQL string on its own connection and returns 0 rather than the number of
            // affected rows.
            OleDbConnection con = new OleDbConnection(strConn);
            OleDbCommand cmd = new OleDbCommand(strOleDb, con);
            con.Open();
            try
            {
                cmd.ExecuteNonQuery();
            }
            finally
            {
                con.Close();
            }
            return 0;
        }

        /// <summary>
        /// ExecuteOleDbs提供strOleDb[]数组的功能
        /// </summary>
        /// <param name="strOleDbs"></param>
        /// <returns></returns>
        public int ExecuteOleDbs(string[] strOleDbs)
        {
            OleDbConnection con = new OleDbConnection(strConn);
            // One command object is reused and gets new text for each statement, all under one
            // transaction, so a failing statement rolls back the ones before it.
            OleDbCommand cmd = new OleDbCommand();
            try
            {
                con.Open();
            }
            catch (OleDbException ex)
            {
                throw new Exception(ex.Message);
            }
            OleDbTransaction tran = con.BeginTransaction();
            try
            {
                cmd.Connection = con;
                cmd.Transaction = tran;
                foreach (string str in strOleDbs)
                {
                    cmd.CommandText = str;
                    cmd.ExecuteNonQuery();
                }
                tran.Commit();
                return 0;
            }
            catch (OleDbException ex)
            {
                tran.Rollback();
                throw new Exception(ex.Message);
            }
            finally
            {
                cmd.Dispose();
                con.Close();
            }
        }

        /// <summary>
        /// 根据提供的字符串返回DataSet
        /// </summary>
        /// <param name="strOleDb"></param>
        /// <returns></returns>
        public DataSet Execute4DataSet(string strOleDb)
        {
            OleDbConnection con = new OleDbConnection(strConn);
            con.Open();
            // The adapter is built from the SQL text on the already-open local connection and
            // fills a single DataSet.
            OleDbDataAdapter ada = new OleDbDataAdapter(strOleDb, con);
            DataSet ds = new DataSet();
            try
            {
                ada.Fill(ds);
            }
            finally
            {
                con.Close();
            }
            return ds;
        }
    }

}
