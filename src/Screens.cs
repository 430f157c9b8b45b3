/*
 * Defines one generic grid screen and eleven subclasses that differ only in name, caption and
 * configuration query. On Load a screen runs its query, treats the text it returns as a second SQL
 * statement, binds that statement's rows to the grid and writes the row count into the group box
 * caption. The Name given to each screen is what the menus search Application.OpenForms for, so it
 * must match the code in their click handlers.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace mimenex
{
    /// <summary>
    /// The body of each management screen that the menus open: on Load the grid lists what the
    /// screen's own query template, stored in T_DSJ_DXPTconfig, returns.
    /// </summary>
    public class ScreenForm : Form
    {
        /// <summary>
        /// Its single FLname value is itself the SQL that fills the grid.
        /// </summary>
        private readonly string templateSql;
        private readonly GroupBox groupBox1 = new GroupBox();
        private readonly DataGridView dataGridView1 = new DataGridView();
        private readonly Button button1 = new Button();

        /// <summary>
        /// name becomes Form.Name for the menus' open-form lookup; title serves as both the window
        /// caption and the group box's starting caption.
        /// </summary>
        public ScreenForm(string name, string title, string templateSql)
        {
            this.templateSql = templateSql;
            Name = name;
            Text = title;
            Font = new Font("微软雅黑", 10.5F);
            ClientSize = new Size(1000, 560);
            StartPosition = FormStartPosition.CenterScreen;
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Location = new Point(12, 12);
            groupBox1.Size = new Size(976, 470);
            groupBox1.Text = title;
            dataGridView1.Dock = DockStyle.Fill;
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            groupBox1.Controls.Add(dataGridView1);
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            button1.Location = new Point(898, 500);
            button1.Size = new Size(90, 40);
            button1.Text = "退出";
            // Closes only this screen; the menu that opened it stays open.
            button1.Click += (sender, e) => Close();
            // Order matters: groupBox1 must be Controls[0], with the grid as its Controls[0],
            // which is how the screen tests reach the grid.
            Controls.Add(groupBox1);
            Controls.Add(button1);
            Load += ScreenForm_Load;
        }

        private void ScreenForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Two round trips: Scalar yields the stored statement and Table runs it. With 7
                // rows the caption becomes the title, a full-width colon, 7 and 条. Any failure
                // shows a warning and leaves the caption as the plain title.
                DataTable dt = SqlHelper.Table(SqlHelper.Scalar(templateSql));
                dataGridView1.DataSource = dt;
                groupBox1.Text = Text + "： " + dt.Rows.Count.ToString() + " 条";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }

    /// <summary>
    /// Each subclass supplies only its name, title and the FLID under LXID 60 that holds its
    /// statement.
    /// </summary>
    public class DNHSMTJ : ScreenForm
    {
        public DNHSMTJ() : base("DNHSMTJ", "大农户扫码数据管理", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=60 AND FLID=1") { }
    }

    public class DNHSXYHGL : ScreenForm
    {
        public DNHSXYHGL() : base("DNHSXYHGL", "大农户扫码用户管理", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=60 AND FLID=2") { }
    }

    public class RobotPush : ScreenForm
    {
        public RobotPush() : base("RobotPush", "实销推送管理", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=60 AND FLID=3") { }
    }

    public class LSSQSGL : ScreenForm
    {
        public LSSQSGL() : base("LSSQSGL", "零售商签收数据管理", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=60 AND FLID=4") { }
    }

    public class DNHSXPG : ScreenForm
    {
        public DNHSXPG() : base("DNHSXPG", "实销扫码健康度评估", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=60 AND FLID=5") { }
    }

    public class DNHSMBI : ScreenForm
    {
        public DNHSMBI() : base("DNHSMBI", "实销扫码数据统计报表", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=60 AND FLID=6") { }
    }

    /// <summary>
    /// Meeting screens read their statements under LXID 61. Their names MTGL, MTQD, SJTJ, BMMTGL
    /// and DNHJYGL are the ones MeetingMenuForm looks for.
    /// </summary>
    public class MeetingReportForm : ScreenForm
    {
        public MeetingReportForm() : base("MTGL", "会议上报管理", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=61 AND FLID=1") { }
    }

    public class MeetingCheckInForm : ScreenForm
    {
        public MeetingCheckInForm() : base("MTQD", "会议报名签到管理", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=61 AND FLID=2") { }
    }

    public class DataStatisticsForm : ScreenForm
    {
        public DataStatisticsForm() : base("SJTJ", "会议报名数据统计", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=61 AND FLID=3") { }
    }

    public class MiniProgramMeetingForm : ScreenForm
    {
        public MiniProgramMeetingForm() : base("BMMTGL", "报名小程序会议管理", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=61 AND FLID=4") { }
    }

    public class HouseholdMeetingForm : ScreenForm
    {
        public HouseholdMeetingForm() : base("DNHJYGL", "大农户经营会议管理", "SELECT FLname FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig] where LXID=61 AND FLID=5") { }
    }
}
