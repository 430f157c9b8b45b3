/*
 * Exercises the dialogs LSSXGJL, LSSDD_LZMX and LSSWLMDHlist2021, which take their inputs from
 * static fields set before each form is created. The tests cover the program's command-line start,
 * the grids and captions built from the test data, the drill-down from summary to detail, Excel
 * export, and the messages shown when there is nothing to list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace mimenex.Tests
{
    public class RetailerDialogTests : IDisposable
    {
        public void Dispose()
        {
            Ui.CloseAll();
        }

        private static T Open<T>(T form) where T : Form
        {
            Assert.Empty(Ui.Run(form.Show));
            return form;
        }

        [Fact]
        public void StartOpensTheNamedFormWithItsFieldsSet()
        {
            // The entry point receives a form name and a field assignment. R002 has no log rows,
            // so the opened LSSXGJL reports that, and the static fields it left behind are then
            // checked.
            object[] args = { new[] { "LSSXGJL", "RetailerID=R002" } };
            Assert.Equal(new[] { "无零售商操作日志记录！" }, Ui.Run(() => typeof(SqlHelper).Assembly.EntryPoint.Invoke(null, args)));
            Assert.Equal("R002", LSSXGJL.RetailerID);
            Assert.Equal("1001", SqlHelper.UserID);
        }

        [Fact]
        public void DetailListsTheRetailersTransfers()
        {
            // LXID 1 is the detail mode, keyed by RetailerID; R001 has 3 transfer rows.
            LSSDD_LZMX.LXID = 1;
            LSSDD_LZMX.RetailerID = "R001";
            LSSDD_LZMX form = Open(new LSSDD_LZMX());
            Assert.Equal(3, Ui.Find<DataGridView>(form, "dataGridView1").Rows.Count);
            Assert.Equal("累转明细： 3 条", Ui.Find<GroupBox>(form, "groupBox1").Text);
        }

        [Fact]
        public void SummaryDoubleClickOpensTheChosenRetailersDetail()
        {
            // LXID 2 is the summary mode, keyed by AccountID and WangDianID.
            LSSDD_LZMX.LXID = 2;
            LSSDD_LZMX.AccountID = "A01";
            LSSDD_LZMX.WangDianID = "W01";
            LSSDD_LZMX form = Open(new LSSDD_LZMX());
            DataGridView grid = Ui.Find<DataGridView>(form, "dataGridView1");
            Assert.Equal("零售商个数：2个  ", Ui.Find<GroupBox>(form, "groupBox1").Text);

            grid.ClearSelection();
            grid.Rows[1].Selected = true;
            string detail = null;
            int mode = 0;
            // The double-click opens a modal detail dialog, and the callback reads LXID and the
            // caption while it is up. LXID reads 1 inside and 2 afterwards, so the summary
            // switches the shared mode for the detail and then restores it.
            Assert.Empty(Ui.Run(() => Ui.DoubleClick(grid), dialog =>
            {
                mode = LSSDD_LZMX.LXID;
                detail = Ui.Find<GroupBox>(dialog, "groupBox1").Text;
                dialog.Close();
            }));
            Assert.Equal("R002", LSSDD_LZMX.RetailerID);
            Assert.Equal(1, mode);
            Assert.Equal("累转明细： 2 条", detail);
            Assert.Equal(2, LSSDD_LZMX.LXID);
        }

        /// <summary>
        /// Both dialogs' 导出: the grid lands in the chosen file, a cancelled dialog writes
        /// nothing, and an empty grid says so.
        /// </summary>
        [Fact]
        public void ExportWritesTheGridToTheChosenFile()
        {
            LSSXGJL.RetailerID = "R001";
            LSSDD_LZMX.LXID = 1;
            LSSDD_LZMX.RetailerID = "R001";
            foreach (Form form in new Form[] { Open(new LSSXGJL()), Open(new LSSDD_LZMX()) })
            {
                DataGridView grid = Ui.Find<DataGridView>(form, "dataGridView1");
                Button export = Ui.Find<Button>(form, "button1");
                string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
                // A cancelled save dialog must produce no message and write nothing.
                Assert.Empty(Ui.Run(() => Ui.Click(export), Ui.SaveAs(null)));
                Assert.Equal(new[] { "数据导出成功!\r\n\r\n文件位置：" + file }, Ui.Run(() => Ui.Click(export), Ui.SaveAs(file)));

                ISheet sheet;
                using (FileStream stream = File.OpenRead(file))
                {
                    sheet = new XSSFWorkbook(stream).GetSheetAt(0);
                }
                File.Delete(file);
                // Sheet row 0 holds the headers and LastRowNum is zero-based, so 3 grid rows
                // occupy sheet rows 0 to 3 with LastRowNum 3; grid row 1 is sheet row 2.
                Assert.Equal(grid.Rows.Count, sheet.LastRowNum);
                Assert.Equal(grid.Columns[2].HeaderText, sheet.GetRow(0).GetCell(2).StringCellValue);
                Assert.Equal(grid.Rows[1].Cells[2].Value.ToString(), sheet.GetRow(2).GetCell(2).StringCellValue);
            }

            // R404 has no rows: the caption says so, and export refuses with a message.
            LSSDD_LZMX.RetailerID = "R404";
            LSSDD_LZMX empty = Open(new LSSDD_LZMX());
            Assert.Equal("累转明细：  无数据", Ui.Find<GroupBox>(empty, "groupBox1").Text);
            Assert.Equal(new[] { "列表内无数据，请检查！" }, Ui.Run(() => Ui.Click(Ui.Find<Button>(empty, "button1"))));
        }

        [Fact]
        public void RedemptionsListTheChosenYearWithTheTotal()
        {
            LSSWLMDHlist2021.LSSID = "R001";
            LSSWLMDHlist2021 form = Open(new LSSWLMDHlist2021());
            Assert.Equal("丰收农资店——2022年物流码兑换明细", form.Text);
            Button query = Ui.Find<Button>(form, "SelectDXJL");
            Assert.Empty(Ui.Run(() => Ui.Click(query)));
            Assert.Equal("2022年物流码兑换明细：   3条   合计件数： 14", Ui.Find<GroupBox>(form, "groupBox1").Text);

            // Choosing 2021, where this store has no rows, must clear the grid's DataSource as
            // well as show the notice.
            Ui.Find<ComboBox>(form, "NF").SelectedItem = "2021";
            Assert.Equal(new[] { "丰收农资店 暂无2021年物流码兑换明细数据！" }, Ui.Run(() => Ui.Click(query)));
            Assert.Null(Ui.Find<DataGridView>(form, "dataGridView1").DataSource);
        }

        [Fact]
        public void LogListsTheRetailersRowsOrSaysThereAreNone()
        {
            LSSXGJL.RetailerID = "R001";
            LSSXGJL form = Open(new LSSXGJL());
            Assert.Equal("零售商操作日志记录： 2 条", Ui.Find<GroupBox>(form, "groupBox1").Text);

            LSSXGJL.RetailerID = "R002";
            LSSXGJL none = new LSSXGJL();
            // With no rows, the log dialog reports this during Show and disposes itself.
            Assert.Equal(new[] { "无零售商操作日志记录！" }, Ui.Run(none.Show));
            Assert.True(none.IsDisposed);
        }
    }
}
