/*
 * Shows the logistics-code redemption rows for one retailer in one year. On load the grid is
 * styled, the year picker is set to its first entry, and the retailer's name is looked up to build
 * the window title. The query button looks the name up again and reads a SQL template from a
 * configuration table. It fills the template's two placeholders with the retailer ID and the year,
 * then binds the result to the grid and writes a row count and a total into the group box caption.
 * Both handlers overwrite the static LSSName.
 */
#pragma warning disable 3003
#pragma warning disable 1591

namespace mimenex
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Sunisoft.IrisSkin;

    /// <summary>
    /// 零售商物流码兑换明细
    /// Lists one retailer's redemptions for a chosen year. The caller sets the static LSSID
    /// before showing the form, and an unset ID is queried as an empty string.
    /// </summary>
    public class LSSWLMDHlist2021 : Form
    {
        private GroupBox groupBox1;
        private DataGridView dataGridView1;
        private SkinEngine skinEngine1;
        private GroupBox groupBox2;
        private Label label6;
        /// <summary>
        /// Year picker; its text goes into the title, the query and the totals caption.
        /// </summary>
        private ComboBox NF;
        private Button button1;
        private Button SelectDXJL;
        private System.ComponentModel.IContainer components = null;

        public LSSWLMDHlist2021()
        {
            this.AutoScaleMode = AutoScaleMode.Dpi;
            InitializeComponent();
        }

        private void LSSWLMDHlist2021_Load(object sender, EventArgs e)
        {
            try
            {
                // The designer leaves SkinFile null, so the skin is applied only once the form
                // loads.
                skinEngine1.SkinFile = @"Calmness.ssk";
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.ReadOnly = true;
                this.dataGridView1.RowHeadersVisible = false;
                this.dataGridView1.AllowUserToAddRows = false;
                this.dataGridView1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Single;
                this.dataGridView1.Font = new Font("微软雅黑", 11F);
                this.dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
                this.dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridView1.DefaultCellStyle.SelectionBackColor = Color.CornflowerBlue;

                // The items run 2022, 2021, 2023, 2024, 2025, so index 0 selects 2022 and not the
                // earliest year.
                NF.SelectedIndex = 0;

                // Single quotes are doubled so that an ID such as A'1 is sent as A''1 inside the
                // literal, and a null ID is queried as ''.
                LSSName = SqlHelper.Scalar("SELECT   Name   FROM   [dbo].[T_WLGZ_Retailer]   WHERE   ID='" + (LSSID ?? "").Replace("'", "''") + "'");

                // For example, the name "X" with the default year gives the title
                // "X——2022年物流码兑换明细".
                this.Text = LSSName + "——" + NF.Text.Trim() + "年物流码兑换明细";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 零售商
        /// </summary>
        public static string LSSID;
        /// <summary>
        /// 零售商名称
        /// </summary>
        public static string LSSName;

        private void button1_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void SelectDXJL_Click(object sender, EventArgs e)
        {
            try
            {
                // The name is read again so the title follows the current LSSID and the year
                // picked now.
                LSSName = SqlHelper.Scalar("SELECT   Name   FROM   [dbo].[T_WLGZ_Retailer]   WHERE   ID='" + (LSSID ?? "").Replace("'", "''") + "'");
                this.Text = LSSName + "——" + NF.Text.Trim() + "年物流码兑换明细";

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string sql = @"SELECT   FLname 
  FROM [ValneZo].[dbo].[T_DSJ_DXPTconfig]
  where  LXID=35 AND   FLID=29";
                // The fetched text is used as a composite format string: {0} receives the escaped
                // retailer ID and {1} the trimmed, escaped year. A stray brace in the template
                // makes AppendFormat throw, and the catch below reports that.
                sb.AppendFormat(SqlHelper.Scalar(sql), (LSSID ?? "").Replace("'", "''"), NF.Text.Trim().Replace("'", "''"));

                DataTable dt = SqlHelper.Table(sb.ToString());
                if (dt.Rows.Count == 0)
                {
                    // Clearing the grid keeps rows from an earlier year from staying on screen
                    // next to the warning.
                    this.dataGridView1.DataSource = null;
                    MessageBox.Show(LSSName + " 暂无" + NF.Text.Trim() + "年物流码兑换明细数据！        ", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Setting DataSource to null first drops the previous table's columns before
                    // the new table is bound.
                    this.dataGridView1.DataSource = null;
                    this.dataGridView1.DataSource = dt;

                    // Sums the 件数 column. When every value is null, Compute returns DBNull, whose
                    // text is empty, so "0" is shown instead. Three rows with 2, 5 and 1 give a
                    // caption ending "3条   合计件数： 8".
                    string total = dt.Compute("sum(件数)", "true").ToString();
                    if (total == "")
                    {
                        total = "0";
                    }
                    groupBox1.Text = NF.Text.Trim() + "年物流码兑换明细：   " + dt.Rows.Count.ToString() + "条   合计件数： " + total;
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
        /// Designer layout. The filter box sits above the results box, and only the results box and
        /// its grid stretch with the window.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LSSWLMDHlist2021));
            this.groupBox1 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.skinEngine1 = new SkinEngine(this);
            this.groupBox2 = new GroupBox();
            this.label6 = new Label();
            this.NF = new ComboBox();
            this.SelectDXJL = new Button();
            this.button1 = new Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new Point(12, 121);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(904, 356);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "兑换明细：";
            // 
            // dataGridView1
            // 
            this.dataGridView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridView1.BackgroundColor = SystemColors.ButtonFace;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(7, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(891, 317);
            this.dataGridView1.TabIndex = 0;
            // 
            // skinEngine1
            // 
            this.skinEngine1.SerialNumber = "";
            this.skinEngine1.SkinFile = null;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.button1);
            this.groupBox2.Controls.Add(this.SelectDXJL);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.NF);
            this.groupBox2.Location = new Point(12, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(898, 103);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "筛选";
            // 
            // label6
            // 
            this.label6.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.label6.AutoSize = true;
            this.label6.Location = new Point(14, 46);
            this.label6.MaximumSize = new Size(90, 20);
            this.label6.Name = "label6";
            this.label6.Size = new Size(59, 20);
            this.label6.TabIndex = 26;
            this.label6.Text = "年  份：";
            // 
            // NF
            // 
            this.NF.DropDownStyle = ComboBoxStyle.DropDownList;
            this.NF.FormattingEnabled = true;
            this.NF.Items.AddRange(new object[] {
            "2022",
            "2021",
            "2023",
            "2024",
            "2025"});
            this.NF.Location = new Point(103, 43);
            this.NF.MaximumSize = new Size(200, 0);
            this.NF.Name = "NF";
            this.NF.Size = new Size(161, 28);
            this.NF.TabIndex = 27;
            // 
            // SelectDXJL
            // 
            this.SelectDXJL.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.SelectDXJL.Location = new Point(567, 36);
            this.SelectDXJL.MaximumSize = new Size(90, 50);
            this.SelectDXJL.Name = "SelectDXJL";
            this.SelectDXJL.Size = new Size(90, 40);
            this.SelectDXJL.TabIndex = 30;
            this.SelectDXJL.Text = "查询";
            this.SelectDXJL.UseVisualStyleBackColor = true;
            this.SelectDXJL.Click += new EventHandler(this.SelectDXJL_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.button1.Location = new Point(752, 36);
            this.button1.MaximumSize = new Size(90, 50);
            this.button1.Name = "button1";
            this.button1.Size = new Size(90, 40);
            this.button1.TabIndex = 31;
            this.button1.Text = "退出";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // LSSWLMDHlist2021
            // 
            this.AutoScaleDimensions = new SizeF(8F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(928, 484);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Font = new Font("微软雅黑", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4, 5, 4, 5);
            this.Name = "LSSWLMDHlist2021";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "2022年零售商物流码兑换明细";
            this.Load += new EventHandler(this.LSSWLMDHlist2021_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
