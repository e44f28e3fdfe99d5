/*
 * Test helpers: reach a form's private controls, click as a user does, answer the modal dialogs
 * that a click opens, and give each test an empty store.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DentoriKun.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DentoriKun.Tests
{
    static class UI
    {
        public static T Get<T>(object owner, string name)
        {
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(owner, args);
        }

        /// <summary>Shows a control in a window of its own, as the program hosts it.</summary>
        public static Form Host(Control control)
        {
            var form = new Form { ClientSize = new System.Drawing.Size(1300, 700) };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
            Application.DoEvents();
        }

        public static void Type(object owner, string box, string text)
        {
            Get<Control>(owner, box).Text = text;
        }

        /// <summary>
        /// Runs the action while answering each modal dialog it opens, in turn, with the next of the
        /// given results; returns what each dialog said (its message, or its title). A progress
        /// window is left to close itself.
        /// </summary>
        public static List<string> Answering(Action action, params DialogResult[] answers)
        {
            var said = new List<string>();
            var queue = new Queue<DialogResult>(answers);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Modal || !f.Visible || f is ProgressBarForm || f.DialogResult != DialogResult.None)
                        continue;
                    said.Add(f is CustomMessageBox ? Get<Label>(f, "messageText").Text : f.Text);
                    f.DialogResult = queue.Count > 0 ? queue.Dequeue() : DialogResult.Cancel;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return said;
        }

        /// <summary>An empty store and no registered files.</summary>
        public static void EmptyStore()
        {
            string files = TradingDatabase.Database.RegisteredFileDirectoryName;
            if (Directory.Exists(files))
                Directory.Delete(files, true);
            TradingDatabase.Database.SetNewDataSet(new TradesDataSet());
        }
    }
}
