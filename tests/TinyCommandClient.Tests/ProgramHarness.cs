using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RobotStandIn;

namespace TinyCommandClient.Tests
{
    // Runs the main window as Program does (its constructor opens the robot finder), on a UI thread of
    // its own, against the robot stand-in on 127.0.0.1 or against no robot at all. Dialogs that the
    // program opens are answered by the handlers given to Answer, from a timer on the UI thread.
    // Tests that use it belong to the collection "Robot": the stand-in holds fixed ports.
    internal sealed class ProgramHarness : IDisposable
    {
        public Robot Robot;
        public frmTinyCommand Form;

        private readonly List<KeyValuePair<Type, Action<Form>>> m_answers = new List<KeyValuePair<Type, Action<Form>>>();
        private Thread m_ui;

        // robotArgs == null: no robot; the finder is cancelled. Otherwise the stand-in is started with
        // these arguments and the robot it lists is chosen with OK.
        public static ProgramHarness Start(string[] robotArgs)
        {
            Environment.SetEnvironmentVariable("PALRO_BROADCAST_ADDR", "127.0.0.1");
            ProgramHarness h = new ProgramHarness();
            if (robotArgs != null)
            {
                h.Robot = Robot.Start(robotArgs);
            }
            h.Answer<PalroSelector.SelectorForm>(delegate(PalroSelector.SelectorForm sel)
            {
                ListView list = (ListView)sel.Controls.Find("lvPalro", true)[0];
                Button ok = (Button)sel.AcceptButton;
                if (h.Robot == null)
                {
                    sel.DialogResult = DialogResult.Cancel;
                }
                else if (list.Items.Count > 1 && ok.Enabled && ok.Visible)
                {
                    list.Items[0].Selected = true;
                    ok.PerformClick();
                }
            }, false);

            ManualResetEvent shown = new ManualResetEvent(false);
            h.m_ui = new Thread(delegate()
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += delegate { h.AnswerOpenDialogs(); };
                timer.Start();
                h.Form = new frmTinyCommand();
                h.Form.Shown += delegate { shown.Set(); };
                Application.Run(h.Form);
                timer.Stop();
            });
            h.m_ui.SetApartmentState(ApartmentState.STA);
            h.m_ui.IsBackground = true;
            h.m_ui.Start();
            if (!shown.WaitOne(90000))
            {
                h.Dispose();
                throw new TimeoutException("the main window did not open");
            }
            return h;
        }

        // Registers what to do with a dialog of type T while it is open (once, unless bOnce is false).
        public void Answer<T>(Action<T> answer, bool bOnce = true) where T : Form
        {
            lock (m_answers)
            {
                Action<Form> act = null;
                act = delegate(Form f)
                {
                    if (bOnce)
                    {
                        m_answers.RemoveAll(kv => kv.Value == act);
                    }
                    answer((T)f);
                };
                m_answers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), act));
            }
        }

        private void AnswerOpenDialogs()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                KeyValuePair<Type, Action<Form>> found;
                lock (m_answers)
                {
                    found = m_answers.FirstOrDefault(kv => kv.Key.IsInstanceOfType(f));
                }
                // Mono puts a form on screen while its Load handler still runs (Windows shows it after
                // Load); a user acts on it once it has been shown (Mono's field shown_raised).
                if (found.Value != null && f.Visible && (bool)Field(f, typeof(Form), "shown_raised"))
                {
                    found.Value(f);
                }
            }
        }

        // Runs f on the UI thread, as a user's action there would.
        public T Ui<T>(Func<frmTinyCommand, T> f)
        {
            return (T)Form.Invoke(f, Form);
        }

        public void Ui(Action<frmTinyCommand> f)
        {
            Form.Invoke(f, Form);
        }

        // Waits until cond holds (checked on the UI thread), at most the given seconds.
        public bool WaitFor(Func<frmTinyCommand, bool> cond, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (DateTime.Now < end)
            {
                if (Ui(cond))
                {
                    return true;
                }
                Thread.Sleep(200);
            }
            return false;
        }

        // Mono shows file dialogs and message boxes as forms of its own types (CommonDialog.DialogForm,
        // MessageBox.MessageBoxForm). Answers the next file dialog: path is typed into its file name box
        // and its Open button pressed.
        public void AnswerFileDialog(string path)
        {
            AnswerMono(typeof(CommonDialog).GetNestedType("DialogForm", BindingFlags.NonPublic), delegate(Form f)
            {
                FileDialog dlg = (FileDialog)Field(f, f.GetType(), "owner");
                ((ComboBox)Field(dlg, typeof(FileDialog), "fileNameComboBox")).Text = path;
                ((Button)Field(dlg, typeof(FileDialog), "openSaveButton")).PerformClick();
            });
        }

        // Answers the next message box with result; seen gets its text.
        public void AnswerMessageBox(DialogResult result, Action<string> seen)
        {
            AnswerMono(typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic), delegate(Form f)
            {
                seen((string)Field(f, f.GetType(), "msgbox_text"));
                f.DialogResult = result;
            });
        }

        private void AnswerMono(Type type, Action<Form> answer)
        {
            lock (m_answers)
            {
                Action<Form> act = null;
                act = delegate(Form f)
                {
                    m_answers.RemoveAll(kv => kv.Value == act);
                    answer(f);
                };
                m_answers.Add(new KeyValuePair<Type, Action<Form>>(type, act));
            }
        }

        private static object Field(object obj, Type type, string name)
        {
            return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public void Dispose()
        {
            if (Form != null && m_ui.IsAlive)
            {
                // Leaves without the save prompt and the disconnect dialogs of a user's exit.
                Answer<Form>(f => { if (f != Form) f.DialogResult = DialogResult.No; }, false);
                try
                {
                    Form.BeginInvoke(new Action(delegate { Application.ExitThread(); }));
                }
                catch (InvalidOperationException)
                {
                }
                m_ui.Join(30000);
            }
            if (Robot != null)
            {
                Robot.Stop();
            }
        }
    }
}
