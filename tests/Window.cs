// The window and the files it writes are shared, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RENVILIN.Service.ZenleRio.Tests
{
    using RENVILIN.Data.Settings;
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// The settings window, shown as the program shows it, with its controls at hand.
    /// </summary>
    public class Window : IDisposable
    {
        public readonly wSettings Form = new wSettings();

        public Window()
        {
            this.Form.Show();
        }

        /// <summary>
        /// Starts each test with no saved settings.
        /// </summary>
        public static void Clean()
        {
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configure.json"));
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChannelSettings.json"));
            Restart();
        }

        /// <summary>
        /// Reads the settings again, as a new start of the program does.
        /// </summary>
        public static void Restart()
        {
            typeof(Configure).TypeInitializer.Invoke(null, null);
        }

        public T Get<T>(string name)
        {
            return (T)typeof(wSettings).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.Form);
        }

        /// <summary>
        /// Raises a control's event, such as DropDown or DoubleClick, as a user's action does.
        /// </summary>
        public void Raise(string control, string name)
        {
            object target = this.Get<object>(control);
            target.GetType().GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null).Invoke(target, new object[] { EventArgs.Empty });
        }

        public void Click(string button)
        {
            this.Get<Button>(button).PerformClick();
        }

        /// <summary>
        /// Does the action and closes the message box that it shows; gives the box's text, or
        /// null when it showed none.
        /// </summary>
        public string Answer(Action action)
        {
            string text = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    timer.Stop();
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            return text;
        }

        public void Dispose()
        {
            this.Form.Dispose();
        }
    }
}
