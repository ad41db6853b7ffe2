using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SupernovaPlanGenerator;

/// <summary>
/// Reaches Form1's designer controls and event handlers, which are private, so that a test can
/// drive the window as a user does.
/// </summary>
static class FormAccess
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    public static T Get<T>(object form, string field)
    {
        return (T)form.GetType().GetField(field, Private).GetValue(form);
    }

    public static void Click(object form, string handler)
    {
        form.GetType().GetMethod(handler, Private).Invoke(form, new object[] { null, EventArgs.Empty });
    }

    /// <summary>
    /// Clicks a handler and answers each message box it shows with answer, as a user would;
    /// returns the boxes' captions in the order they came.
    /// </summary>
    public static List<string> ClickAnswering(object form, string handler, DialogResult answer)
    {
        List<string> captions = new List<string>();
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.Modal).ToList())
            {
                captions.Add(box.Text);
                box.DialogResult = answer;
            }
        };
        timer.Start();
        Click(form, handler);
        timer.Stop();
        return captions;
    }

    /// <summary>
    /// A window as Form1_Load leaves it; it is never shown, so closing never writes the test
    /// host's settings.
    /// </summary>
    public static Form1 Started()
    {
        Form1 form = new Form1();
        Click(form, "Form1_Load");
        return form;
    }
}
