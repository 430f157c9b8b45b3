/*
 * Shows the change log for one retailer and lets the user export it to an Excel file. On load the
 * grid is styled and a SQL template is read from a configuration table. The static RetailerID
 * fills the template's single placeholder, and the result is bound to the grid. With no rows, the
 * form warns and closes itself. The export button checks that the grid has rows, asks for a file
 * path, and hands the grid to SqlHelper.ExportExcel while a loading form is shown.
 */
#pragma warning disable 3003
#pragma warning disable 1591

namespace mimenex
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Sunisoft.IrisSkin;

    /// <summary>
    /// 零售商修改（纳管挪出）日志
    /// </summary>
    public class LSSXGJL : Form
    {
        /// <summary>
        /// Set by the caller before the form is shown. It is read only in the load handler, so
        /// changing it later has no effect until a new form loads.
        /// </summary>
        public static string RetailerID;
        private GroupBox groupBox1;
        private Button close;
        private Button button1;
        private DataGridView dataGridView1;
        private SkinEngine skinEngine1;
        private IContainer components = null;

        public LSSXGJL()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                // AllowUserToAddRows is turned off in the load handler, so this count holds only
                // data rows, and it is zero when loading found nothing to bind.
                if (dataGridView1.Rows.Count == 0)
                {
                    MessageBox.Show("列表内无数据，请检查！       ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string file = "";
                string fileName = "零售商日志记录";

                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.DefaultExt = "xlsx";
                saveFileDialog.Filter = "Excel文件|*.xlsx";
                saveFileDialog.FileName = fileName;
                // The dialog's result is ignored. On cancel, FileName keeps the preset "零售商日志记录",
                // which has no dot, so the check below returns.
                saveFileDialog.ShowDialog();
                file = saveFileDialog.FileName;
                // After OK, DefaultExt adds .xlsx when the user typed no extension, so a chosen
                // path normally contains a dot.
                if (file.IndexOf(".") < 0)
                {
                    return;
                }

                // The loading form has to be closed on every way out. Each inner branch closes it
                // before showing its message, and the finally block closes it again in case
                // anything else escapes.
                SimpleLoading loading = new SimpleLoading(this);
                Wait wait = new Wait(loading);
                wait.ShowLoading("数据正在导出……");

                try
                {
                    try
                    {
                        // The grid itself is passed in, so the export covers what the grid
                        // currently holds.
                        SqlHelper.ExportExcel(file, dataGridView1);

                        wait.CloseWaitForm();
                        MessageBox.Show("数据导出成功!\r\n\r\n文件位置：" + file, "提示", MessageBoxButtons.OK);
                    }
                    catch (Exception ex)
                    {
                        wait.CloseWaitForm();
                        MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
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

        private void close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LSSXGJL_Load(object sender, EventArgs e)
        {
            try
            {
                skinEngine1.SkinFile = @"Calmness.ssk";
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.ReadOnly = true;
                this.dataGridView1.RowHeadersVisible = false;
                this.dataGridView1.AllowUserToAddRows = false;
                this.dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                this.dataGridView1.Font = new Font("微软雅黑", 10F);
                this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;
                this.dataGridView1.DefaultCellStyle.SelectionBackColor = Color.DarkCyan;

                string sql = @"SELECT   FLname 
  FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig]
  where  LXID=31  AND   FLID=23";
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // Unlike the redemption query, this template takes only {0}, the escaped retailer
                // ID; a null ID is sent as ''.
                sb.AppendFormat(SqlHelper.Scalar(sql), (RetailerID ?? "").Replace("'", "''"));

                DataTable dt = SqlHelper.Table(sb.ToString());
                if (dt.Rows.Count > 0)
                {
                    this.dataGridView1.DataSource = null;
                    this.dataGridView1.DataSource = dt;

                    // For example, 12 rows give the caption "零售商操作日志记录： 12 条".
                    groupBox1.Text = "零售商操作日志记录： " + dt.Rows.Count.ToString() + " 条";
                }
                else
                {
                    // Closing from inside Load ends the form before the user can press Export on
                    // an empty grid.
                    MessageBox.Show("无零售商操作日志记录！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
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
        /// Designer layout. The window is capped at 836 by 541 with maximize disabled, so the
        /// grid's anchoring barely changes its size.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LSSXGJL));
            this.groupBox1 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.close = new Button();
            this.button1 = new Button();
            this.skinEngine1 = new SkinEngine(this);
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(796, 402);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "日志记录";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = SystemColors.ButtonFace;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(6, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(784, 371);
            this.dataGridView1.TabIndex = 2;
            // 
            // close
            // 
            this.close.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.close.Location = new Point(587, 434);
            this.close.MaximumSize = new Size(100, 50);
            this.close.Name = "close";
            this.close.Size = new Size(100, 46);
            this.close.TabIndex = 78;
            this.close.Text = "退出";
            this.close.UseVisualStyleBackColor = true;
            this.close.Click += new EventHandler(this.close_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.button1.Location = new Point(124, 434);
            this.button1.MaximumSize = new Size(100, 50);
            this.button1.Name = "button1";
            this.button1.Size = new Size(100, 46);
            this.button1.TabIndex = 79;
            this.button1.Text = "导出";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // LSSXGJL
            // 
            this.AutoScaleDimensions = new SizeF(8F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(820, 502);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.close);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MaximumSize = new Size(836, 541);
            this.Name = "LSSXGJL";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "零售商操作日志记录";
            this.Load += new EventHandler(this.LSSXGJL_Load);
            this.groupBox1.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }

}
