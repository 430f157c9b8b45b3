/*
 * Shows a borderless menu of six image buttons and decides at load which ones the current user may
 * see. Load reads two SQL format strings from a config table. It fills the first with
 * SqlHelper.UserID and a per-button code to test rights, and fills the second with a running slot
 * number to fetch each visible button's coordinates. Each click handler first looks for an open
 * window with a given Name and raises it; otherwise it asks SqlHelper.QX and opens a new form. The
 * format strings and the slot counter are static, so every instance shares the values set by the
 * latest Load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace mimenex
{
    /// <summary>
    /// The order of the blocks in Load fixes the slot numbers: pictureBox1, 4, 2, 3, 5, then 6.
    /// Reordering those blocks changes which stored coordinates each button receives.
    /// </summary>
    public class PlatformMenuForm : Form
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Format string read from the config row with FLID=3. Here {0} takes the user ID and {1} a
        /// button code, and the query's scalar is converted to an int, where a value above zero
        /// shows the button.
        /// </summary>
        public static string PermissionQueryTemplate;
        /// <summary>
        /// Format string read from the config row with FLID=5. Here {0} takes the slot number, and
        /// the query must return a row whose first two columns are x and y.
        /// </summary>
        public static string Locationtpl;
        /// <summary>
        /// Reset to 0 on each Load and incremented only for buttons that are shown. Visible buttons
        /// therefore get consecutive slots 1, 2, 3 and so on, with no gaps.
        /// </summary>
        public static int BTID;
        private PictureBox pictureBox3;
        private PictureBox pictureBox2;
        private PictureBox pictureBox1;
        private PictureBox pictureBox4;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;

        public PlatformMenuForm()
        {
            // Set before InitializeComponent, which sets the same Dpi mode again together with 96
            // DPI base dimensions.
            AutoScaleMode = AutoScaleMode.Dpi;
            InitializeComponent();
        }

        private void PlatformMenuForm_Load(object sender, EventArgs e)
        {
            // One try covers all six checks. Any failure, such as a database error, an empty
            // location result or a coordinate outside the Int16 range, shows the message and
            // stops. Later buttons then stay hidden as the designer left them.
            try
            {
                string permissionSql = "SELECT   FLname \r\n  FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig]\r\n  where  LXID=0  AND   FLID=3  ";
                PermissionQueryTemplate = SqlHelper.Scalar(permissionSql);
                string locationSql = "SELECT   FLname \r\n  FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig]\r\n  where  LXID=0  AND   FLID=5  ";
                Locationtpl = SqlHelper.Scalar(locationSql);
                // Example: a user with rights to DNHSMGL and PushGL only gets pictureBox1 at slot
                // 1, pictureBox4 hidden, and pictureBox2 at slot 2.
                BTID = 0;
                // A null scalar converts to 0 and hides the button; a non-numeric one throws and
                // ends the whole load.
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "DNHSMGL"))) > 0)
                {
                    pictureBox1.Visible = true;
                    BTID++;
                    // Rows[0] requires at least one row for this slot. Only the first row's first
                    // two columns are read.
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    // Parsed as Int16, so stored coordinates must lie within -32768 to 32767 or
                    // the conversion throws.
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());
                    pictureBox1.Location = new Point(x, y);
                }
                else
                {
                    pictureBox1.Visible = false;
                }
                // Same pattern. This block runs second, so the button takes slot 2 when
                // pictureBox1 was shown and slot 1 otherwise.
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "DNHSXYHGL"))) > 0)
                {
                    pictureBox4.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());
                    pictureBox4.Location = new Point(x, y);
                }
                else
                {
                    pictureBox4.Visible = false;
                }
                // Third block; the slot it gets equals one plus the number of buttons already
                // shown above.
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "PushGL"))) > 0)
                {
                    pictureBox2.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());
                    pictureBox2.Location = new Point(x, y);
                }
                else
                {
                    pictureBox2.Visible = false;
                }
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "QSGL"))) > 0)
                {
                    pictureBox3.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());
                    pictureBox3.Location = new Point(x, y);
                }
                else
                {
                    pictureBox3.Visible = false;
                }
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "DNHSXPG"))) > 0)
                {
                    pictureBox5.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());
                    pictureBox5.Location = new Point(x, y);
                }
                else
                {
                    pictureBox5.Visible = false;
                }
                // Last block; afterwards BTID equals the number of visible buttons, from 0 to 6.
                if (Convert.ToInt32(SqlHelper.Scalar(string.Format(PermissionQueryTemplate, SqlHelper.UserID, "DNHSMBI"))) > 0)
                {
                    pictureBox6.Visible = true;
                    BTID++;
                    DataTable dt = SqlHelper.Table(string.Format(Locationtpl, BTID));
                    int x = Convert.ToInt16(dt.Rows[0][0].ToString());
                    int y = Convert.ToInt16(dt.Rows[0][1].ToString());
                    pictureBox6.Location = new Point(x, y);
                }
                else
                {
                    pictureBox6.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Shows only the exception text with a caption, without the icon the click
                // handlers use.
                MessageBox.Show(ex.Message, "提示");
            }
        }

        /// <summary>
        /// A window is recognised only when its Form.Name equals the string, not by its type. This
        /// check passes an empty code to SqlHelper.QX.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            try
            {
                bool alreadyOpen = false;
                // Iterates over a copied array, so changes to Application.OpenForms while forms
                // are activated cannot disturb the loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if ("DNHSMTJ" == form.Name)
                    {
                        MessageBox.Show("大农户扫码数据管理界面已打开！     ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        form.Activate();
                        form.Focus();
                        form.WindowState = FormWindowState.Normal;
                        // There is no break, so if several open forms share the name, each one
                        // gets the message and is raised.
                        alreadyOpen = true;
                    }
                }
                if (!alreadyOpen)
                {
                    // A zero result refuses entry. Any other value opens a new, modeless instance
                    // that this form keeps no reference to.
                    if (0 == SqlHelper.QX(""))
                    {
                        MessageBox.Show("您没有权限进入大农户扫码数据管理界面！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        new DNHSMTJ().Show();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same flow as pictureBox1_Click. It matches the name RobotPush and checks the code
        /// PushGL, the same code Load used to show this button.
        /// </summary>
        private void pictureBox2_Click(object sender, EventArgs e)
        {
            try
            {
                bool alreadyOpen = false;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if ("RobotPush" == form.Name)
                    {
                        MessageBox.Show("实销推送管理界面已打开！     ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        form.Activate();
                        form.Focus();
                        form.WindowState = FormWindowState.Normal;
                        alreadyOpen = true;
                    }
                }
                if (!alreadyOpen)
                {
                    if (0 == SqlHelper.QX("PushGL"))
                    {
                        MessageBox.Show("您没有权限进入实销推送管理界面！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        new RobotPush().Show();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same flow. It matches LSSQSGL and checks the code QSGL, the code Load used to show this
        /// button.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            try
            {
                bool alreadyOpen = false;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if ("LSSQSGL" == form.Name)
                    {
                        MessageBox.Show("零售商签收数据界面已打开！     ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        form.Activate();
                        form.Focus();
                        form.WindowState = FormWindowState.Normal;
                        alreadyOpen = true;
                    }
                }
                if (!alreadyOpen)
                {
                    if (0 == SqlHelper.QX("QSGL"))
                    {
                        MessageBox.Show("您没有权限进入零售商签收数据管理界面！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        new LSSQSGL().Show();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same flow. It matches the name DNHSXYHGL and passes an empty code to SqlHelper.QX.
        /// </summary>
        private void pictureBox4_Click(object sender, EventArgs e)
        {
            try
            {
                bool alreadyOpen = false;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if ("DNHSXYHGL" == form.Name)
                    {
                        MessageBox.Show("大农户扫码用户管理界面已打开！     ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        form.Activate();
                        form.Focus();
                        form.WindowState = FormWindowState.Normal;
                        alreadyOpen = true;
                    }
                }
                if (!alreadyOpen)
                {
                    if (0 == SqlHelper.QX(""))
                    {
                        MessageBox.Show("您没有权限进入大农户扫码用户管理界面！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        new DNHSXYHGL().Show();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same flow. It matches the name DNHSXPG and passes an empty code to SqlHelper.QX.
        /// </summary>
        private void pictureBox5_Click(object sender, EventArgs e)
        {
            try
            {
                bool alreadyOpen = false;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if ("DNHSXPG" == form.Name)
                    {
                        MessageBox.Show("实销扫码健康度评估界面已打开！   ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        form.Activate();
                        form.Focus();
                        form.WindowState = FormWindowState.Normal;
                        alreadyOpen = true;
                    }
                }
                if (!alreadyOpen)
                {
                    if (0 == SqlHelper.QX(""))
                    {
                        MessageBox.Show("您没有权限进入实销扫码健康度评估界面！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        new DNHSXPG().Show();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Same flow. It matches the name DNHSMBI and passes an empty code to SqlHelper.QX.
        /// </summary>
        private void pictureBox6_Click(object sender, EventArgs e)
        {
            try
            {
                bool alreadyOpen = false;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if ("DNHSMBI" == form.Name)
                    {
                        MessageBox.Show("实销扫码数据统计报表界面已打开！   ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        form.Activate();
                        form.Focus();
                        form.WindowState = FormWindowState.Normal;
                        alreadyOpen = true;
                    }
                }
                if (!alreadyOpen)
                {
                    if (0 == SqlHelper.QX(""))
                    {
                        MessageBox.Show("您没有权限进入实销扫码数据统计报表界面！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        new DNHSMBI().Show();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Disposes the designer container when present, then lets the Form base class release its
        /// controls and handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the six 235 by 60 image buttons, all hidden, at default spots in two rows at y 56
        /// and y 159, and wires their Click events and the Load event. The form has no border and
        /// white as its TransparencyKey, so white areas of the stretched background image show
        /// through.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mimenex.PlatformMenuForm));
            pictureBox3 = new System.Windows.Forms.PictureBox();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            pictureBox4 = new System.Windows.Forms.PictureBox();
            pictureBox5 = new System.Windows.Forms.PictureBox();
            pictureBox6 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox3
            // 
            pictureBox3.BackgroundImage = global::mimenex.Properties.Resources.零售商签收;
            pictureBox3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            pictureBox3.Location = new System.Drawing.Point(874, 56);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(235, 60);
            pictureBox3.TabIndex = 10;
            pictureBox3.TabStop = false;
            pictureBox3.Visible = false;
            pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox2
            // 
            pictureBox2.BackgroundImage = global::mimenex.Properties.Resources.实销推送;
            pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            pictureBox2.Location = new System.Drawing.Point(600, 56);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new System.Drawing.Size(235, 60);
            pictureBox2.TabIndex = 9;
            pictureBox2.TabStop = false;
            pictureBox2.Visible = false;
            pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
            // 
            // pictureBox1
            // 
            pictureBox1.BackgroundImage = global::mimenex.Properties.Resources.扫码数据统计;
            pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            pictureBox1.Location = new System.Drawing.Point(39, 56);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(235, 60);
            pictureBox1.TabIndex = 8;
            pictureBox1.TabStop = false;
            pictureBox1.Visible = false;
            pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // pictureBox4
            // 
            pictureBox4.BackgroundImage = global::mimenex.Properties.Resources.扫码用户管理;
            pictureBox4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            pictureBox4.Location = new System.Drawing.Point(320, 56);
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new System.Drawing.Size(235, 60);
            pictureBox4.TabIndex = 11;
            pictureBox4.TabStop = false;
            pictureBox4.Visible = false;
            pictureBox4.Click += new System.EventHandler(this.pictureBox4_Click);
            // 
            // pictureBox5
            // 
            pictureBox5.BackgroundImage = global::mimenex.Properties.Resources.实销数据评估;
            pictureBox5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            pictureBox5.Location = new System.Drawing.Point(39, 159);
            pictureBox5.Name = "pictureBox5";
            pictureBox5.Size = new System.Drawing.Size(235, 60);
            pictureBox5.TabIndex = 22;
            pictureBox5.TabStop = false;
            pictureBox5.Visible = false;
            pictureBox5.Click += new System.EventHandler(this.pictureBox5_Click);
            // 
            // pictureBox6
            // 
            pictureBox6.BackgroundImage = global::mimenex.Properties.Resources.实销数据报表;
            pictureBox6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            pictureBox6.Location = new System.Drawing.Point(320, 159);
            pictureBox6.Name = "pictureBox6";
            pictureBox6.Size = new System.Drawing.Size(235, 60);
            pictureBox6.TabIndex = 23;
            pictureBox6.TabStop = false;
            pictureBox6.Visible = false;
            pictureBox6.Click += new System.EventHandler(this.pictureBox6_Click);
            // 
            // PlatformMenuForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1149, 490);
            this.Controls.Add(pictureBox6);
            this.Controls.Add(pictureBox5);
            this.Controls.Add(pictureBox4);
            this.Controls.Add(pictureBox3);
            this.Controls.Add(pictureBox2);
            this.Controls.Add(pictureBox1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "Class03";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Class01";
            this.TransparencyKey = System.Drawing.Color.White;
            this.Load += new System.EventHandler(this.PlatformMenuForm_Load);
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox6)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
