using System.Drawing;
using System.Windows.Forms;

namespace mimenex
{
    /// <summary>
    /// A small "please wait" window over its owner.
    /// </summary>
    public class SimpleLoading : Form
    {
        internal readonly Label Message = new Label();

        public SimpleLoading(Form owner)
        {
            Owner = owner;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Size = new Size(360, 80);
            Message.Dock = DockStyle.Fill;
            Message.TextAlign = ContentAlignment.MiddleCenter;
            Message.Font = new Font("微软雅黑", 11F);
            Controls.Add(Message);
        }
    }

    /// <summary>
    /// Shows a SimpleLoading while the synchronous work runs on the UI thread.
    /// </summary>
    public class Wait
    {
        private readonly SimpleLoading form;

        public Wait(SimpleLoading simpleLoading)
        {
            form = simpleLoading;
        }

        public void ShowLoading(string message)
        {
            form.Message.Text = message;
            Rectangle owner = form.Owner.Bounds;
            form.Location = new Point(owner.X + (owner.Width - form.Width) / 2, owner.Y + (owner.Height - form.Height) / 2);
            form.Show();
            form.Refresh();
        }

        /// <summary>
        /// Closes the window; a second call is harmless.
        /// </summary>
        public void CloseWaitForm()
        {
            form.Close();
        }
    }
}
