/*
 * Builds a borderless menu of up to five image buttons, showing only those the current user holds
 * a grant for and placing them at positions read from the database. On Load, two SQL templates are
 * fetched from T_DSJ_DXPTconfig. One, formatted with the user ID and a code, yields a count that
 * decides a button's visibility. The other, formatted with a slot number, yields that slot's x and
 * y. Each granted button takes the next slot through the shared counter BTID, so positions pack in
 * check order. A click re-checks the grant through SqlHelper.QX and opens the screen form only if
 * no open form already carries that screen's name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace mimenex
{
    public class MeetingMenuForm : Form
    {
        /// <summary>
        /// Each picture box is a menu button; which grant code and screen it belongs to is fixed by
        /// MeetingMenuForm_Load and the click handlers, not by the number in its name.
        /// </summary>
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private System.ComponentModel.IContainer components = null;

        public MeetingMenuForm()
        {
            // InitializeComponent sets this again along with AutoScaleDimensions of 96 by 96, so
            // the designer layout scales from a 96 DPI baseline.
            AutoScaleMode = AutoScaleMode.Dpi;
            InitializeComponent();
        }
        /// <summary>
        /// Static, so it is shared by every instance and overwritten on each Load; in
        /// string.Format, {0} receives SqlHelper.UserID and {1} a grant code such as MTGL.
        /// </summary>
        public static string PermissionQueryTemplate;
        /// <summary>
        /// Static and reloaded on Load; formatted with a slot number as {0}, it must yield at least
        /// one row whose first two columns are that slot's x and y.
        /// </summary>
        public static string Locationtpl;
        private void MeetingMenuForm_Load(object sender, EventArgs e)
        {
            try
            {


                // Both templates are read fresh on every Load, so edits to these configuration
                // rows take effect the next time a menu opens.
                string permissionSql = "SELECT   FLname \r\n  FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig]\r\n  where  LXID=0  AND   FLID=3  ";
                PermissionQueryTemplate = SqlHelper.Scalar(permissionSql);
                string locationSql = "SELECT   FLname \r\n  FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig]\r\n  where  LXID=0  AND   FLID=5  ";
                Locationtpl=SqlHelper.Scalar(locationSql);
                // BTID is static, so without this reset a second opening would continue counting
                // from the first and ask for slots beyond the stored ones.
                BTID = 0;
                // Checks run in a fixed order (MTGL, MTQD, SJTJ, BMMTGL, XCXMTGL) and each granted
                // button takes the next slot. If only SJTJ and XCXMTGL are granted, pictureBox2
                // gets slot 1 and pictureBox3 slot 2, whatever their designer positions. A
                // non-numeric count throws and ends all remaining checks in the catch.
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID,"MTGL"))) > 0)
                {
                    pictureBox5.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    // An empty result throws IndexOutOfRangeException and a value outside the
                    // Int16 range throws OverflowException; either way the buttons not yet checked
                    // stay hidden.
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());

                    this.pictureBox5.Location = new System.Drawing.Point(x, y);
                }
                else
                {
                    pictureBox5.Visible = false;
                }
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "MTQD"))) > 0)
                {
                    pictureBox1.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());

                    this.pictureBox1.Location = new System.Drawing.Point(x, y);
                }
                else
                {
                    pictureBox1.Visible = false;
                }
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "SJTJ"))) > 0)
                {
                    pictureBox2.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());

                    this.pictureBox2.Location = new System.Drawing.Point(x, y);
                }
                else
                {
                    pictureBox2.Visible = false;
                }
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "BMMTGL"))) > 0)
                {
                    pictureBox4.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());

                    this.pictureBox4.Location = new System.Drawing.Point(x, y);
                }
                else
                {
                    pictureBox4.Visible = false;
                }
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "XCXMTGL"))) > 0)
                {
                    pictureBox3.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());

                    this.pictureBox3.Location = new System.Drawing.Point(x, y);
                }
                else
                {
                    pictureBox3.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Buttons handled before the failure keep their new state; later ones stay as the
                // designer left them, hidden.
                MessageBox.Show(ex.Message,"提示");
            }
        }
        /// <summary>
        /// Counts the buttons placed so far during the current Load and is the slot number passed
        /// to Locationtpl.
        /// </summary>
        public static int BTID;
        /// <summary>
        /// 会议报名签到
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // The open-form check comes before the grant check, so an open screen is brought
            // forward even if the grant was revoked since. The grant is checked again here because
            // it can change after Load made the button visible.
            try {
                bool alreadyOpen = false;//标记，用于判断该窗体是否已经打开过
                // Matches on Form.Name, which MeetingCheckInForm sets to MTQD. The loop runs over
                // a snapshot array and does not break, so every form with that name is restored.
                foreach (Form frm in Application.OpenForms.Cast<Form>().ToArray())//遍历所有已打开的窗体
                {
                    if ("MTQD" == frm.Name)
                    {
                        MessageBox.Show("会议报名签到管理界面已打开！     ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frm.Activate();//如果该窗体已经打开，则让它获得焦点
                        frm.Focus();
                        frm.WindowState = FormWindowState.Normal;//还原窗体
                        alreadyOpen = true;
                    }

                }
                if (!alreadyOpen)
                {
                    // Only a result of 0 refuses; any other value lets the screen open.
                    if (SqlHelper.QX("MTQD") == 0)
                    {
                        MessageBox.Show("您没有权限进入会议报名签到管理界面！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Shown modeless, so the menu stays usable while the screen's own Load fills
                    // its grid.
                    new MeetingCheckInForm().Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
           
        }

        /// <summary>
        /// 会议报名数据统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            try
            {
                bool alreadyOpen = false;//标记，用于判断该窗体是否已经打开过
                foreach (Form frm in Application.OpenForms.Cast<Form>().ToArray())//遍历所有已打开的窗体
                {
                    // SJTJ is the Name DataStatisticsForm gives itself, so a statistics screen
                    // opened from anywhere is found.
                    if ("SJTJ" == frm.Name)
                    {
                        MessageBox.Show("会议报名数据统计界面已打开！     ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frm.Activate();//如果该窗体已经打开，则让它获得焦点
                        frm.Focus();
                        frm.WindowState = FormWindowState.Normal;//还原窗体
                        alreadyOpen = true;
                    }

                }
                if (!alreadyOpen)
                {
                    if (SqlHelper.QX("SJTJ") == 0)
                    {
                        MessageBox.Show("您没有权限进入会议报名数据统计界面！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    new DataStatisticsForm().Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
        }

        /// <summary>
        /// Opens HouseholdMeetingForm, recognised as already open by its Name DNHJYGL.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            try
            {
                bool alreadyOpen = false;//标记，用于判断该窗体是否已经打开过
                foreach (Form frm in Application.OpenForms.Cast<Form>().ToArray())//遍历所有已打开的窗体
                {
                    if ("DNHJYGL" == frm.Name)
                    {
                        MessageBox.Show("大农户经营会议管理界面已打开！             ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frm.Activate();//如果该窗体已经打开，则让它获得焦点
                        frm.Focus();
                        frm.WindowState = FormWindowState.Normal;//还原窗体
                        alreadyOpen = true;
                    }

                }
                if (!alreadyOpen)
                {
                    if (SqlHelper.QX("") == 0)
                    {
                        MessageBox.Show("您没有权限进入大农户经营会议管理界面！          ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    new HouseholdMeetingForm().Show();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
        }

        /// <summary>
        /// Opens MiniProgramMeetingForm, whose Name BMMTGL is what the loop below matches.
        /// </summary>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            try
            {
                bool alreadyOpen = false;//标记，用于判断该窗体是否已经打开过
                foreach (Form frm in Application.OpenForms.Cast<Form>().ToArray())//遍历所有已打开的窗体
                {
                    if ("BMMTGL" == frm.Name)
                    {
                        MessageBox.Show("报名小程序会议管理界面已打开！             ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frm.Activate();//如果该窗体已经打开，则让它获得焦点
                        frm.Focus();
                        frm.WindowState = FormWindowState.Normal;//还原窗体
                        alreadyOpen = true;
                    }

                }
                if (!alreadyOpen)
                {
                    if (SqlHelper.QX("") == 0)
                    {
                        MessageBox.Show("您没有权限进入报名小程序会议管理界面！   ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    new MiniProgramMeetingForm().Show();
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
           
        }

        /// <summary>
        /// Opens MeetingReportForm, named MTGL, the same code Load used to decide this button's
        /// visibility.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            //上报管理
            try
            {
                bool alreadyOpen = false;//标记，用于判断该窗体是否已经打开过
                foreach (Form frm in Application.OpenForms.Cast<Form>().ToArray())//遍历所有已打开的窗体
                {
                    if ("MTGL" == frm.Name)
                    {
                        MessageBox.Show("会议上报管理界面已打开！             ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        frm.Activate();//如果该窗体已经打开，则让它获得焦点
                        frm.Focus();
                        frm.WindowState = FormWindowState.Normal;//还原窗体
                        alreadyOpen = true;
                    }

                }
                if (!alreadyOpen)
                {
                    if (SqlHelper.QX("MTGL") == 0)
                    {
                        MessageBox.Show("您没有权限进入会议上报管理界面！   ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    new MeetingReportForm().Show();
                }
            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not from a finalizer;
        /// the base class then releases the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the five buttons hidden at designer positions and hooks their clicks and the
        /// Load handler. BeginInit/EndInit and SuspendLayout/ResumeLayout batch the setup so layout
        /// runs once at the end. White is the transparency key, so white areas of the background
        /// image show through the borderless form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MeetingMenuForm));
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.pictureBox4 = new PictureBox();
            this.pictureBox5 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackgroundImage = global::mimenex.Properties.Resources.小程序会议管理;
            this.pictureBox3.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox3.Location = new System.Drawing.Point(43, 178);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(235, 60);
            this.pictureBox3.TabIndex = 14;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = global::mimenex.Properties.Resources.会议报名;
            this.pictureBox2.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox2.Location = new System.Drawing.Point(320, 64);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(235, 60);
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Visible = false;
            this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::mimenex.Properties.Resources.会议报名签到;
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(605, 64);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(235, 60);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackgroundImage = global::mimenex.Properties.Resources.会议报名会议管理;
            this.pictureBox4.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox4.Location = new System.Drawing.Point(885, 64);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(235, 60);
            this.pictureBox4.TabIndex = 15;
            this.pictureBox4.TabStop = false;
            this.pictureBox4.Visible = false;
            this.pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
            // 
            // pictureBox5
            // 
            this.pictureBox5.BackgroundImage = global::mimenex.Properties.Resources.会议上报管理;
            this.pictureBox5.BackgroundImageLayout = ImageLayout.Zoom;
            this.pictureBox5.Location = new System.Drawing.Point(43, 64);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(235, 60);
            this.pictureBox5.TabIndex = 16;
            this.pictureBox5.TabStop = false;
            this.pictureBox5.Visible = false;
            this.pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // MeetingMenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1149, 490);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(5);
            this.Name = "Class06";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Class01";
            this.TransparencyKey = System.Drawing.Color.White;
            this.Load += new System.EventHandler(this.MeetingMenuForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
