/*
 * Drives the two menus and the grid screens through Ui against the test data. The tests check
 * which buttons a user sees, where they sit, what a click opens or refuses, and what each screen
 * lists. Every test ends with Ui.CloseAll, so open forms never leak into the next test's
 * already-open checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace mimenex.Tests
{
    public class MenuTests : IDisposable
    {
        public void Dispose()
        {
            Ui.CloseAll();
        }

        /// <summary>
        /// The user ID is set before the form exists because Load reads SqlHelper.UserID. An empty
        /// message list proves Load's catch never fired.
        /// </summary>
        private static Form OpenMenu(Func<Form> create, string userID)
        {
            SqlHelper.UserID = userID;
            Form menu = create();
            Assert.Empty(Ui.Run(menu.Show));
            return menu;
        }

        /// <summary>
        /// User 1002 holds some grants: those buttons take the stored locations 1, 2, 3 in the
        /// order the menu checks them, and the rest stay hidden, each time the menu opens.
        /// </summary>
        [Theory]
        [InlineData(true, new[] { "pictureBox4", "pictureBox3", "pictureBox6" }, new[] { "pictureBox1", "pictureBox2", "pictureBox5" })]
        [InlineData(false, new[] { "pictureBox2", "pictureBox3" }, new[] { "pictureBox5", "pictureBox1", "pictureBox4" })]
        public void MenuShowsGrantedButtonsAtStoredLocationsInGrantOrder(bool platform, string[] shown, string[] hidden)
        {
            // Slots 1 to 3 as the test data stores them; shown[i] must land on locations[i].
            Point[] locations = { new Point(39, 56), new Point(320, 56), new Point(600, 56) };
            // Opening the menu twice checks that the static slot counter restarts at 0 rather than
            // carrying over from the first opening.
            for (int opening = 0; opening < 2; opening++)
            {
                Form menu = OpenMenu(() => platform ? (Form)new PlatformMenuForm() : new MeetingMenuForm(), "1002");
                for (int i = 0; i < shown.Length; i++)
                {
                    PictureBox button = Ui.Find<PictureBox>(menu, shown[i]);
                    Assert.True(button.Visible, shown[i]);
                    Assert.Equal(locations[i], button.Location);
                }
                foreach (string name in hidden)
                {
                    Assert.False(Ui.Find<PictureBox>(menu, name).Visible, name);
                }
                menu.Close();
            }
        }

        /// <summary>
        /// Each button opens its screen; a second click says it is already open; and a button
        /// whose grant is gone (user 1003) refuses.
        /// </summary>
        [Theory]
        [InlineData(true, "pictureBox1=DNHSMTJ pictureBox2=RobotPush pictureBox3=LSSQSGL pictureBox4=DNHSXYHGL pictureBox5=DNHSXPG pictureBox6=DNHSMBI",
            "大农户扫码数据管理界面已打开！", "pictureBox2", "您没有权限进入实销推送管理界面！")]
        [InlineData(false, "pictureBox1=MTQD pictureBox2=SJTJ pictureBox3=DNHJYGL pictureBox4=BMMTGL pictureBox5=MTGL",
            "会议报名签到管理界面已打开！", "pictureBox5", "您没有权限进入会议上报管理界面！")]
        public void MenuButtonOpensItsScreenOnceAndOnlyWithGrant(bool platform, string screens, string alreadyOpen, string refused, string refusal)
        {
            Form menu = OpenMenu(() => platform ? (Form)new PlatformMenuForm() : new MeetingMenuForm(), "1001");
            // Each pair is button=Form.Name. Application.OpenForms indexes by that Name, so a
            // non-null result means the click opened the right screen.
            foreach (string pair in screens.Split(' '))
            {
                string[] parts = pair.Split('=');
                Assert.Empty(Ui.Run(() => Ui.Click(Ui.Find<PictureBox>(menu, parts[0]))));
                Assert.NotNull(Application.OpenForms[parts[1]]);
            }
            // pictureBox1's screen is still open, so a repeat click must produce only the
            // already-open warning.
            Assert.Equal(new[] { alreadyOpen }, Ui.Run(() => Ui.Click(Ui.Find<PictureBox>(menu, "pictureBox1"))));

            // The refused screen is closed first so the click reaches the grant check. The test
            // then switches to user 1003 without reopening the menu: the button stays visible from
            // Load, and only the click-time check can refuse.
            string screen = Array.Find(screens.Split(' '), pair => pair.StartsWith(refused + "=")).Split('=')[1];
            Application.OpenForms[screen].Close();
            SqlHelper.UserID = "1003";
            Assert.Equal(new[] { refusal }, Ui.Run(() => Ui.Click(Ui.Find<PictureBox>(menu, refused))));
            Assert.Null(Application.OpenForms[screen]);
        }

        [Fact]
        public void EachScreenListsItsRowsWithTheCountInItsCaption()
        {
            Type[] screens =
            {
                typeof(DNHSMTJ), typeof(RobotPush), typeof(LSSQSGL), typeof(DNHSXYHGL), typeof(DNHSXPG), typeof(DNHSMBI),
                typeof(MeetingCheckInForm), typeof(DataStatisticsForm), typeof(HouseholdMeetingForm), typeof(MiniProgramMeetingForm), typeof(MeetingReportForm),
            };
            foreach (Type type in screens)
            {
                Form screen = (Form)Activator.CreateInstance(type);
                Assert.Empty(Ui.Run(screen.Show));
                // Relies on ScreenForm adding the group box before the button and on the grid
                // being the group box's only child.
                DataGridView grid = (DataGridView)screen.Controls[0].Controls[0];
                Assert.True(grid.Rows.Count > 0, type.Name);
                Assert.Equal(screen.Text + "： " + grid.Rows.Count + " 条", screen.Controls[0].Text);
            }
        }
    }
}
