/*
 * Shows a read-only grid whose query is not written in the code: each mode reads a SQL template
 * from a configuration table, fills its {0}/{1} slots with quote-doubled static values, runs the
 * result and binds the returned table. Callers set the static fields, including the mode in LXID,
 * before showing the form, because Load reads them directly. In mode 2, double-clicking a row
 * opens a nested instance in mode 1 for that row's retailer, then switches back to mode 2. The
 * export button writes whatever the grid holds to an .xlsx file the user picks.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace mimenex
{
    public class LSSDD_LZMX : Form
    {
        /// <summary>
        /// These fields are static, so every instance of the form shares them. A caller must assign
        /// them before the form loads, and the nested detail form reads the same values.
        /// </summary>
        public static string AccountID;
        public static string WangDianID;
        public static DateTime StartDate;
        public static DateTime EndDate;
        public static string RetailerID;
        /// <summary>
        /// Only the values 1 and 2 are handled. Any other value leaves the grid empty and the
        /// export file name blank.
        /// </summary>
        public static int LXID;
        //1为累转明细页面
        //2为累转汇总页面

        private Sunisoft.IrisSkin.SkinEngine skinEngine1;
        private Button button2;
        private Button button1;
        private GroupBox groupBox1;
        private DataGridView dataGridView1;
        private IContainer components = null;

        public LSSDD_LZMX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b. A null value stays null, and
        /// AppendFormat then inserts it as an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        private void LSSDD_LZMX_Load(object sender, EventArgs e)
        {
            try
            {
                // The skin is applied here at load time because the designer leaves SkinFile null.
                skinEngine1.SkinFile = "Calmness.ssk";
                this.WindowState = FormWindowState.Normal;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.ReadOnly = true;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.AllowUserToAddRows = false;
                dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                dataGridView1.Font = new Font("微软雅黑", 11);
                dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.DefaultCellStyle.SelectionBackColor = Color.DarkCyan;
                // The two branches are separate ifs rather than if/else. Load never changes LXID,
                // so at most one of them runs.
                if (LXID == 1)
                {
                    this.Text = "零售商累转明细";
                    SimpleLoading loading = new SimpleLoading(this);
                    Wait wait = new Wait(loading);
                    wait.ShowLoading("签到明细正在处理请稍候……");
                    try
                    {
                        // The returned scalar is a composite format string, not data. The FLID=15
                        // template uses {0} for RetailerID.
                        string sql = @"SELECT   FLname 
  FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig]
  where  LXID=50  AND   FLID=15";
                        StringBuilder sb = new StringBuilder();
                        //新的数据字典打标签
                        sb.AppendFormat(SqlHelper.Scalar(sql), EscapeSql(RetailerID));
                        // Runs the text built from the filled-in template.
                        DataTable dt = SqlHelper.Table(sb.ToString());
                        if (dt.Rows.Count > 0)
                        {
                            // Clearing the source first drops the old columns before the new table
                            // is bound.
                            dataGridView1.DataSource = null;
                            dataGridView1.DataSource = dt;
                            // For example, 37 returned rows give the caption "累转明细： 37 条".
                            groupBox1.Text = "累转明细： " + dt.Rows.Count.ToString() + " 条";
                        }
                        else
                        {
                            dataGridView1.DataSource = null;
                            groupBox1.Text = "累转明细：  无数据";
                        }
                    }
                    catch (Exception ex)
                    {
                        wait.CloseWaitForm();
                        MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    finally
                    {
                        wait.CloseWaitForm();
                    }
                }

                // Mode 2 fills the FLID=16 template. Its slot {0} receives AccountID and {1}
                // receives WangDianID. RetailerID is not used here.
                if (LXID == 2)
                {
                    this.Text = "零售商累转明细";
                    SimpleLoading loading = new SimpleLoading(this);
                    Wait wait = new Wait(loading);
                    wait.ShowLoading("邀约明细正在处理请稍候……");
                    try
                    {
                        string sql = @"SELECT   FLname 
  FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig]
  where  LXID=50  AND   FLID=16";
                        StringBuilder sb = new StringBuilder();
                        //新的数据字典打标签
                        sb.AppendFormat(SqlHelper.Scalar(sql), EscapeSql(AccountID), EscapeSql(WangDianID));
                        DataTable dt = SqlHelper.Table(sb.ToString());
                        if (dt.Rows.Count > 0)
                        {
                            dataGridView1.DataSource = null;
                            dataGridView1.DataSource = dt;
                            // The caption counts rows as retailers, because the summary shows one
                            // row per retailer.
                            groupBox1.Text = "零售商个数：" + dt.Rows.Count.ToString() + "个  ";
                        }
                        else
                        {
                            dataGridView1.DataSource = null;
                            groupBox1.Text = "零售商明细：  无数据";
                        }
                    }
                    catch (Exception ex)
                    {
                        wait.CloseWaitForm();
                        MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    finally
                    {
                        wait.CloseWaitForm();
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches failures outside the query blocks, such as a missing skin file or a grid
                // setting that throws.
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // AllowUserToAddRows is false, so an empty result really gives zero rows here.
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("列表内无数据，请检查！       ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string file = "";
                string fileName = "";
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = "xlsx";
                saveFileDialog.Filter = "Excel文件|*.xlsx";

                // The suggested name ends in twelve digits: year, month, day, hour and minute.
                if (LXID == 1)
                {
                    fileName = "零售商累转明细" + DateTime.Now.ToString("yyyyMMddHHmm");
                }
                if (LXID == 2)
                {
                    fileName = "零售商累转汇总明细" + DateTime.Now.ToString("yyyyMMddHHmm");
                }
                saveFileDialog.FileName = fileName;
                saveFileDialog.ShowDialog();
                file = saveFileDialog.FileName;
                // On cancel, FileName keeps the suggested name, which has no dot, so the method
                // returns. A confirmed choice gets the xlsx extension and so contains a dot.
                if (file.IndexOf(".") < 0)
                {

                    return;
                }
                SimpleLoading loading = new SimpleLoading(this);
                Wait wait = new Wait(loading);
                wait.ShowLoading("数据正在导出……");
                try
                {
                    // Exports straight from the grid, so the file matches what is on screen.
                    SqlHelper.ExportExcel(file, dataGridView1);
                    wait.CloseWaitForm();
                    MessageBox.Show("数据导出成功!\r\n\r\n文件位置：" + file, "提示", MessageBoxButtons.OK);
                }
                catch (Exception ex)
                {
                    wait.CloseWaitForm();
                    MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                finally
                {
                    wait.CloseWaitForm();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Only the summary mode reacts. A double-click in a detail form opened from here does
        /// nothing.
        /// </summary>
        private void dataGridView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            //当双击时弹出零售商明细
            if (LXID == 2)
            {
                // With FullRowSelect on, double-clicking a cell selects its whole row. Exactly one
                // row must be selected.
                if (dataGridView1.SelectedRows.Count != 1)
                {
                    MessageBox.Show("请选择零售商！      ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The selected row's first cell, the retailer ID, becomes {0} of the detail template.
                RetailerID = dataGridView1.SelectedRows[0].Cells[0].Value.ToString();
                // The switch must come before the nested form is created, because its Load reads
                // the shared LXID.
                LXID = 1;
                LSSDD_LZMX detail = new LSSDD_LZMX();
                detail.ShowDialog();
                detail.Dispose();
                // ShowDialog is modal, so this runs only after the detail form closes. It puts
                // this form back in summary mode for later double-clicks and exports.
                LXID = 2;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires up the Click, MouseDoubleClick and Load handlers. The grid
        /// fills the group box and is anchored on all sides, so it resizes with the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LSSDD_LZMX));
            this.skinEngine1 = new Sunisoft.IrisSkin.SkinEngine(this);
            this.button2 = new Button();
            this.button1 = new Button();
            this.groupBox1 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.Location = new Point(968, 562);
            this.button2.MaximumSize = new Size(90, 50);
            this.button2.Name = "button2";
            this.button2.Size = new Size(89, 48);
            this.button2.TabIndex = 45;
            this.button2.Text = "退出";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.button1.Location = new Point(168, 562);
            this.button1.MaximumSize = new Size(90, 50);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 48);
            this.button1.TabIndex = 44;
            this.button1.Text = "导出";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(1196, 531);
            this.groupBox1.TabIndex = 43;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "零售商对赌累转明细";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.BackgroundColor = SystemColors.ButtonFace;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(6, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(1184, 500);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.MouseDoubleClick += new MouseEventHandler(this.dataGridView1_MouseDoubleClick);
            // 
            // LSSDD_LZMX
            // 
            this.AutoScaleDimensions = new SizeF(8F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1220, 622);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "LSSDD_LZMX";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "对赌管理累转明细";
            this.Load += new EventHandler(this.LSSDD_LZMX_Load);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
