/*
 * Base for window-level tests: each test gets a fresh main window that is shown and given one pass
 * of events, and that window is closed afterwards with Ctrl released. Mouse input reaches the
 * panel by calling Control's protected handlers through reflection, so the tools see the same
 * events a real mouse would raise. Modal dialogs are answered by a timer that finds them once they
 * are open. Parallel runs are turned off because every test writes the same static keyboard state.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PaintFramework.Application;
using PaintFramework.Views;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PaintFramework.Tests
{
    /// <summary>
    /// Opens the main window for each test and drives it as a user does: tool bar buttons, mouse
    /// events on the panel, and the dialogs that open.
    /// </summary>
    public abstract class BoardTest : IDisposable
    {
        internal readonly MainForm form = new MainForm();

        protected BoardTest()
        {
            this.form.Show();
            // Processes the messages queued by Show before the test sends input.
            System.Windows.Forms.Application.DoEvents();
        }

        public void Dispose()
        {
            // Without this, a test that held Ctrl and then failed would leave Ctrl held for the
            // next test.
            Ctrl(false);
            this.form.Close();
        }

        protected IPage Page
        {
            get { return this.form.page; }
        }

        protected ToolStripItem ToolItem(string text)
        {
            return this.form.toolBar.Items.Cast<ToolStripItem>().First(i => i.Text == text);
        }

        protected void Drag(Point from, Point to)
        {
            this.Mouse("OnMouseDown", from);
            // One move event, with the left button set, carries the whole drag, so the main window
            // repaints once before the release.
            this.Mouse("OnMouseMove", to);
            this.Mouse("OnMouseUp", to);
        }

        protected void Click(Point p)
        {
            this.Mouse("OnMouseDown", p);
            this.Mouse("OnMouseUp", p);
        }

        private void Mouse(string handler, Point p)
        {
            // These handlers are protected on Control, hence the reflection; calling them raises
            // the panel's mouse events, which the main window listens to.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(this.form.panel, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
        }

        /// <summary>
        /// Holds or releases the Ctrl key in the key state that Control.ModifierKeys reads under Mono.
        /// </summary>
        protected static void Ctrl(bool down)
        {
            Type x11 = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11");
            object keyboard = x11.GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
            // The array is the toolkit's own, not a copy, so the change is seen by later
            // ModifierKeys reads.
            keys[(int)Keys.ControlKey] = (byte)(down ? 0x80 : 0);
        }

        /// <summary>
        /// Answers the next form of that type once it is open, as a user would.
        /// </summary>
        protected static void WhenOpen(string typeName, Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps running inside the
            // dialog's modal loop and can answer the dialog there; it must be started before the
            // action that opens the dialog.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                Form open = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
                if (open != null)
                {
                    // Disposed before answering, so a form that the answer or a later step opens
                    // is not answered again by this timer.
                    timer.Dispose();
                    answer(open);
                }
            };
            timer.Start();
        }

        protected static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                // Depth first: a matching control wins, otherwise its children are searched before
                // its next sibling.
                T found = c is T && match((T)c) ? (T)c : Find(c, match);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        protected Bitmap Render()
        {
            Bitmap bitmap = new Bitmap(this.form.panel.Width, this.form.panel.Height);
            // Runs the panel's painting, Paint handlers included, into a bitmap that the caller
            // owns.
            this.form.panel.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
            return bitmap;
        }
    }
}
