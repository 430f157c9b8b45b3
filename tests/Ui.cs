/*
 * Lets the tests act as a user without real input: protected click and double-click handlers are
 * raised by reflection, and Run answers any modal windows an action opens. Message box texts are
 * collected for tests to compare. Parallel runs are off because tests share Application.OpenForms
 * and static fields such as SqlHelper.UserID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mimenex.Tests
{
    /// <summary>
    /// Plays the user: clicks, and answers what a step shows modally. Each message box is read and
    /// closed; each other modal window is handed to the given answer.
    /// </summary>
    static class Ui
    {
        private const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance;

        public static List<string> Run(Action act, Action<Form> answer = null)
        {
            List<string> messages = new List<string>();
            HashSet<Form> answered = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, and modal loops keep pumping messages.
            // It can therefore close a box while act is still blocked inside MessageBox.Show or
            // ShowDialog, rescanning the open forms every 50 ms.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.GetType().Name == "MessageBoxForm")
                        {
                            // Trim drops padding such as the spaces after 已打开！, so tests compare
                            // plain text.
                            messages.Add(((string)Get(form, "msgbox_text")).Trim());
                            form.Close();
                        }
                        else if (form.Modal && answered.Add(form))
                        {
                            // answered keeps a modal form from being handed to answer again on
                            // later ticks while it stays open.
                            answer(form);
                        }
                    }
                };
                timer.Start();
                act();
            }
            return messages;
        }

        public static void CloseAll()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Runs over a copied list because disposing a form removes it from OpenForms.
                form.Dispose();
            }
        }

        /// <summary>
        /// Answers a save dialog with the path, or cancels it when the path is null.
        /// </summary>
        public static Action<Form> SaveAs(string path)
        {
            return dialog =>
            {
                // The modal form's owner field leads to the dialog object that holds its buttons
                // and file name box.
                object fileDialog = Get(dialog, "owner");
                if (path == null)
                {
                    ((Button)Get(fileDialog, "cancelButton")).PerformClick();
                    return;
                }
                ((ComboBox)Get(fileDialog, "fileNameComboBox")).Text = path;
                ((Button)Get(fileDialog, "openSaveButton")).PerformClick();
            };
        }

        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", Hidden).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static void DoubleClick(Control control)
        {
            typeof(Control).GetMethod("OnMouseDoubleClick", Hidden).Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 10, 40, 0) });
        }

        public static object Get(object target, string field)
        {
            // Walks up the base types until one declares the field; a field that no type declares
            // ends in a NullReferenceException once the chain runs out.
            for (Type type = target.GetType(); ; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, Hidden);
                if (info != null)
                {
                    return info.GetValue(target);
                }
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too and takes the first match; no match throws
            // IndexOutOfRangeException.
            return (T)form.Controls.Find(name, true)[0];
        }
    }
}
